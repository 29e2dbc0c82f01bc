/*
 * Wraps a load site with a format Version that defaults to 1.
 */
namespace Models.Loads
{
    public sealed class Environmental
    {
        public Site Site { get; set; }

        public int Version { get; set; } = 1;
    }
}
