/*
 * Holds one generated building: its source block data, floor layouts, a report string, and view
 * data with a length.
 */
namespace Models.Feasibility.ViewModels
{
    using Models.Externals;

    public sealed class GeneratedBuilding
    {
        public int Id { get; set; }

        public BlockViewModel ModelData { get; set; }

        public BlockLayoutsModel ModelLayouts { get; set; }

        public string MathReport { get; set; }

        public EngineData ModelView { get; set; }

        public int ModelViewLength { get; set; }
    }
}
