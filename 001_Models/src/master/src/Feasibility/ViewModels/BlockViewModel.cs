/*
 * Carries one block's id, name, description and three form sections, with Version starting at 1
 * unless set otherwise.
 */
namespace Models.Feasibility.ViewModels
{
    public sealed class BlockViewModel
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public BlockForm BlockForm { get; set; }

        public UnitsForm UnitsForm { get; set; }

        public AreasForm AreasForm { get; set; }

        public int Version { get; set; } = 1;
    }
}
