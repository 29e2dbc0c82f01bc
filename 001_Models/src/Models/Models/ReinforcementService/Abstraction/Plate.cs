namespace Models.ReinforcementService.Abstraction
{
    /// <summary>
    /// Geometry of a reinforced slab.
    /// </summary>
    public sealed class Plate : IDeepCopy<Plate>
    {
        public Plate DeepCopy()
        {
            return new Plate();
        }
    }
}
