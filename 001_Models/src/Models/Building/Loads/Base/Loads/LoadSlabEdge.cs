/*
 * Load along one slab edge, chosen by numberEdge, with a vector and a value.
 */
namespace Models.Loads
{
    public sealed class LoadSlabEdge
    {
        public int numberEdge { get; set; }

        public LocalVector Vector { get; set; }

        public double valueLoad { get; set; }
    }
}
