/*
 * Descriptive text for a generic element entry: mark, usage and a free description.
 */
namespace Models.Scenarios.ArchitecturalData
{
    public sealed class InfoObject
    {
        public string Mark { get; set; }
        public string Usage { get; set; }
        public string Description { get; set; }

        public InfoObject()
        {
        }
    }
}
