/*
 * Holds the settings for modular unit generation: dimensions in the unit named by UnitType, a
 * floor count, and preset and assembly names, alongside tolerance values. GetModularUnitData and
 * GetAssemblyNames build instances whose nested objects exist but whose strings are null and whose
 * numbers are zero, apart from the property defaults. ConvertToMeters in
 * ModularMetricTypeExtension rescales the length fields when UnitType is not meters.
 */
using Models.Scenarios.ArchitecturalData;

namespace Models.Scenarios.Cost
{
    public sealed class ModularUnitData
    {
        /// <summary>
        /// Names the unit of every length field below and of PresetProperty's heights. It defaults
        /// to meters, the case ConvertToMeters leaves alone.
        /// </summary>
        public UnitsEnum UnitType { get; set; } = UnitsEnum.m;

        public double ThicknessExternalWalls { get; set; }

        public double ThicknessInternalWalls { get; set; }

        public double ThicknessCoreWalls { get; set; }

        public double WindowsHeight { get; set; }

        public double BalconeyWindowsHeight { get; set; }

        public double TransferStructureThickness { get; set; }

        public double StairLandingWidth { get; set; }

        public double StairLandingLength { get; set; }

        public double ThicknessCoreSlab { get; set; }

        public double BasementLevelHeight { get; set; }

        public double GroundLevelHeight { get; set;}

        public double ParapetHeight { get; set; }

        /// <summary>
        /// A count rather than a length, so unit conversion does not touch it; it defaults to one.
        /// </summary>
        public int GroundFloorsNumber { get; set; } = 1;

        public string DefaultPreset { get; set; }

        public AssemblyNames Assemblies { get; set; }

        public PresetProperty PresetProperty { get; set; }

        /// <summary>
        /// Gives non-null Assemblies, with its three nested groups, and a non-null PresetProperty,
        /// so callers can set their members without null checks. DefaultPreset and all the assembly
        /// names stay null.
        /// </summary>
        public static ModularUnitData GetModularUnitData()
        {
            return new ModularUnitData()
            {
                Assemblies = AssemblyNames.GetAssemblyNames(),
                PresetProperty = new PresetProperty()
            };
        }
    }

    public sealed class AssemblyNames
    {
        public string RoofLevelFloor { get; set; }

        public string GroundLevelCeiling { get; set; }

        public string GroundLevelFloor { get; set; }

        public string BasementWalls { get; set; }

        public string ParapetWalls { get; set; }

        public FreeUnitAssemblies FreeUnitAssemblies { get; set; }

        public FreeMassAssemblies FreeMassAssemblies { get; set; }

        public CorridorAssemblies CorridorAssemblies { get; set; }

        /// <summary>
        /// Creates the three nested assembly groups empty; the five top-level names stay null.
        /// </summary>
        public static AssemblyNames GetAssemblyNames()
        {
            return new AssemblyNames()
            {
                FreeUnitAssemblies = new FreeUnitAssemblies(),
                FreeMassAssemblies = new FreeMassAssemblies(),
                CorridorAssemblies = new CorridorAssemblies()
            };
        }
    }

    public sealed class FreeMassAssemblies
    {
        public string FreeMassWall { get; set; }

        public string FreeMassSlab { get; set; }

        public string FreeMassCeiling { get; set; }
    }

    public sealed class FreeUnitAssemblies
    {
        public string FreeUnitWall { get; set; }

        public string FreeUnitSlab { get; set; }

        public string FreeUnitCeiling { get; set; }
    }

    public sealed class CorridorAssemblies
    {
        public string CorridorWall { get; set; }

        public string CorridorSlab { get; set; }

        public string CorridorCeiling { get; set; }
    }

    /// <summary>
    /// Not part of ModularUnitData, so ConvertToMeters does not scale these values.
    /// </summary>
    public sealed class ModularCheckingTolerance
    {
        public float GapForSeparation { get; set; }

        public float ToleranceForIntersection { get; set; }
    }

    /// <summary>
    /// RailingHeight and Height are float lengths that ConvertToMeters scales with the rest; the
    /// string members are names and are left as they are.
    /// </summary>
    public sealed class PresetProperty
    {
        public string ExternalWall { get; set; }

        public string InternalWall { get; set; }

        public string Railing { get; set; }

        public float RailingHeight { get; set; }

        public string CeilingAssemblyName { get; set; }

        public string FloorAssemblyName { get; set; }

        public string BalconyAssemblyName { get; set; }

        public float Height { get; set; }
    }
}
