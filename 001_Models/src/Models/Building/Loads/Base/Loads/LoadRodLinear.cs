/*
 * Linear rod load: a direction vector and a load value.
 */
namespace Models.Loads
{
    public sealed class LoadRodLinear
    {
        public LocalVector Vector { get; set; }

        public double valueLoad { get; set; }
    }
}
