/*
 * Wall kinds with power-of-two values but no Flags attribute, so Structure | NonStructure prints
 * as 3.
 */
namespace Models.MixuseBuilding
{
    public enum WallTypeEnum
    {
        Unknown = 0,
        Structure = 1,
        NonStructure = 2,
        Shaft = 4,
        Section = 8,
        Basement = 16,
        Balcony = 32,
        Parapet = 64,
        SectionBasement = 128
    }
}
