/*
 * One space on a floor layout: unit type and category, an id, contour category and outline
 * polygon.
 */
namespace Models.Feasibility.ViewModels
{
    using Aggregate;

    public sealed class SpaceArea
    {
        public ApartmentType UnitType { get; set; }

        public ApartmentCategory UnitCategory { get; set; }

        public int SpaceAreaId { get; set; }

        public ContourCategory SpaceAreaCategory { get; set; }

        public Polygon Contour { get; set; }
    }
}
