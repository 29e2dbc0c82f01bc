/*
 * Stair data split into a stair and its runs, landings and supports, each carrying an element id,
 * unique id, name, family name and parameter list. The stair holds riser and tread counts and
 * sizes, elevations, height and story count. Runs add path, outline, width, riser flags and
 * extensions below the riser and tread base. Landings add thickness, base elevation, path and
 * outline. Every list except the run and landing Path and Outline starts empty, so new objects can
 * be filled without null checks.
 */
using Models.Architecture.Common;
using System.Collections.Generic;

namespace Models.Externals.Revit
{
    /// <summary>
    /// Carries both an int Id and a long ElementId as separate identifiers, and the class sets
    /// neither.
    /// </summary>
    public class UnitStairRevit
    {
        public List<UnitStairRunRevit> Runs { get; set; } = new List<UnitStairRunRevit>();
        public List<UnitStairLandingRevit> Landings { get; set; } = new List<UnitStairLandingRevit>();
        public List<UnitStairSupportRevit> Supports { get; set; } = new List<UnitStairSupportRevit>();
        public int Id { get; set; }
        public long ElementId { get; set; }
        public string UniqueId { get; set; }
        public string Name { get; set; } = string.Empty;
        public string FamilyName { get; set; } = string.Empty;
        /// <summary>
        /// Stored exactly as given; nothing here derives one value from another, for example Height
        /// is not computed as RiserHeight times RisersNumber.
        /// </summary>
        public float RiserHeight { get; set; }
        public int RisersNumber { get; set; }
        public float TreadDepth { get; set; }
        public int TreadsNumber { get; set; }
        public float BaseElevation { get; set; }
        public float TopElevation { get; set; }
        public float Height { get; set; }
        public int NumberOfStories { get; set; }
        public List<SpeckleParameterRevit> Properties { get; set; } = new List<SpeckleParameterRevit>();
    }

    /// <summary>
    /// One run of a stair, collected in UnitStairRevit.Runs.
    /// </summary>
    public class UnitStairRunRevit
    {
        public long ElementId { get; set; }
        public string UniqueId { get; set; }
        public string Name { get; set; } = string.Empty;
        public string FamilyName { get; set; } = string.Empty;
        public bool IsAutomaticLanding { get; set; }
        public float Thickness { get; set; }
        /// <summary>
        /// Path and Outline have no initializer and remain null until assigned.
        /// </summary>
        public List<Position> Path { get; set; }
        public List<Position> Outline { get; set; }
        public int RisersNumber { get; set; }
        public float RunWidth { get; set; }
        public int TreadsNumber { get; set; }
        public float Height { get; set; }
        public float BaseElevation { get; set; }
        public float TopElevation { get; set; }
        /// <summary>
        /// Two independent flags for whether the run starts and ends with a riser; the class does
        /// not check them against RisersNumber or TreadsNumber.
        /// </summary>
        public bool BeginsWithRiser { get; set; }
        public bool EndsWithRiser { get; set; }
        public float ExtensionBelowRiserBase { get; set; }
        public float ExtensionBelowTreadBase { get; set; }
        /// <summary>
        /// Kept as free text rather than an enum, so any string is accepted.
        /// </summary>
        public string RunStyle { get; set; }
        public List<SpeckleParameterRevit> Properties { get; set; } = new List<SpeckleParameterRevit>();
    }

    /// <summary>
    /// One landing of a stair, collected in UnitStairRevit.Landings.
    /// </summary>
    public class UnitStairLandingRevit
    {
        public long ElementId { get; set; }
        public string UniqueId { get; set; }
        public string Name { get; set; } = string.Empty;
        public string FamilyName { get; set; } = string.Empty;
        /// <summary>
        /// The same automatic-landing flag also appears on runs; each object stores its own value.
        /// </summary>
        public bool IsAutomaticLanding { get; set; }
        public float Thickness { get; set; }
        public float BaseElevation { get; set; }
        public List<Position> Path { get; set; }
        public List<Position> Outline { get; set; }
        public List<SpeckleParameterRevit> Properties { get; set; } = new List<SpeckleParameterRevit>();
    }

    /// <summary>
    /// A stair support that carries only identity, name, family and parameters, with no geometry.
    /// </summary>
    public class UnitStairSupportRevit
    {
        public long ElementId { get; set; }
        public string UniqueId { get; set; }
        public string Name { get; set; } = string.Empty;
        public string FamilyName { get; set; } = string.Empty;
        public List<SpeckleParameterRevit> Properties { get; set; } = new List<SpeckleParameterRevit>();
    }
}
