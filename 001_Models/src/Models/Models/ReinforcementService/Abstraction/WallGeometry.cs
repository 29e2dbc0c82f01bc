namespace Models.ReinforcementService.Abstraction
{
    /// <summary>
    /// Geometry of a reinforced wall.
    /// </summary>
    public sealed class WallGeometry : IDeepCopy<WallGeometry>
    {
        public WallGeometry DeepCopy()
        {
            return new WallGeometry();
        }
    }
}
