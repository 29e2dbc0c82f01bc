/*
 * Groups six enums for mixed-use building elements: slab kinds, element kinds, textures,
 * architecture objects, and element and wall bindings. Several share names with enums in other
 * namespaces, such as SlabTypeEnum in Models.Architecture, so code importing both namespaces must
 * qualify them.
 */
namespace Models.MixuseBuilding
{
    public enum SlabTypeEnum
    {
        Unknown,
        Floor,
        Roof,
        GroundFloor,
        BaseBalconey,
        FirstBalconey,
        RoofBalconey,
        FoundationSlab,
        Ceiling,
        ColumnFooting,
        PVPanel,
        SlabOnGrade
    }

    public enum ElementType
    {
        Unknown,
        Brace,
        Beam,
        Column,
        Ramp
    }

    public enum Texture
    {
        Concrete,
        Wood,
        Steel,
        Norratec
    }

    public enum ArchitectureObjectEnum
    {
        Unknown,
        Stall,
        Border,
        StairBorder,
        NorratecJoint,
        GradeBeam,
        SlabOnGrade,
        SolarPanelEdge,
        SolarPanelMid,
        CarCountingSystem,
        Parcs,
        EvChargingStation
    }

    public enum ElementBinding
    {
        Middle,
        Top,
        Bottom
    }

    public enum WallBinding
    {
        Middle,
        Left,
        Right
    }
}
