/*
 * Groups a block's floor layouts; each layout gives a floor type id, floor number, outline polygon
 * and its spaces.
 */
namespace Models.Feasibility.ViewModels
{
    using System.Collections.Generic;
    using Models.Aggregate;

    public sealed class BlockLayoutsModel
    {
        public List<Layout> Layouts { get; set; }
    }

    public sealed class Layout
    {
        public int FloorTypeId { get; set; }

        public int FloorNumber { get; set; }

        public Polygon Contour { get; set; }

        public List<SpaceArea> Spaces { get; set; }
    }
}
