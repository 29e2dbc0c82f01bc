/*
 * Modular frame kinds including corridor and free mass; Unknown is the default.
 */
namespace Models.Building.Modular
{
    public enum ModularFrameType
    {
        Unknown,
        Frame,
        Concrete,
        Corridor,
        FreeMass
    }
}
