using Models.Scenarios.ArchitecturalData;

namespace Models.Scenarios.StructuralData
{
    public sealed class Structural3DViewModel
    {
        public Building Ids { get; set; } //For walls, floors, windows, doors, rebars and entire building
        public Properties Properties { get; set; } //for walls, floors, windows, doors, rebars
        public Categories Categories { get; set; } //for walls, floors, windows, doors
        /// <summary>
        /// Version defaults to 1, as in the other view models.
        /// </summary>
        public int Version { get; set; } = 1;
        public StructuralFilter Filter { get; set; }
    }
}
