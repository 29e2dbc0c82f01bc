/*
 * Floor kinds from basement to roof and parapet; Unknown is the default.
 */
namespace Models.Construction
{
    public enum TypeFloor
    {
        Unknown,
        Basement,
        BaseFloor,
        TechnicalFloor,
        Roof,
        GroundFloor,
        Attic,
        Ceiling,
        Parapet
    }
}
