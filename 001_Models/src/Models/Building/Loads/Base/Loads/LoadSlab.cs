/*
 * Slab load: a direction vector and a load value.
 */
namespace Models.Loads
{
    public sealed class LoadSlab
    {
        public LocalVector Vector { get; set; }

        public double valueLoad { get; set; }
    }
}
