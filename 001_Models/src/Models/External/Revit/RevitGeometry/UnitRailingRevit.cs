/*
 * Railing data: an int Id and long ElementId, a unique id, an optional host element id, a flip
 * flag, a path of positions and parameters. Its top rail is a separate object with its own
 * identity, name and parameters, and both types implement IPatchObjectRevit.
 */
using Models.Architecture.Common;
using System.Collections.Generic;

namespace Models.Externals.Revit
{
    public class UnitRailingRevit : IUnitLineElementRevit, IHostObjectRevit, IPatchObjectRevit
    {
        public int Id { get; set; }
        public long ElementId { get; set; }
        public string UniqueId { get; set; }
        /// <summary>
        /// Nullable, so a railing can carry no host id at all.
        /// </summary>
        public long? HostObject { get; set; }
        public string Name { get; set; } = string.Empty;
        public string FamilyName { get; set; } = string.Empty;
        public bool Flipped { get; set; }
        public List<Position> Path { get; set; }
        /// <summary>
        /// Starts empty, unlike Path, which stays null until assigned.
        /// </summary>
        public List<SpeckleParameterRevit> Properties { get; set; } = new List<SpeckleParameterRevit>();
        /// <summary>
        /// Stays null until a top rail is assigned.
        /// </summary>
        public UnitTopRailingRevit TopRail { get; set; }
    }
    public class UnitTopRailingRevit : IPatchObjectRevit
    {
        public long ElementId { get; set; }
        public string UniqueId { get; set; }
        public string Name { get; set; } = string.Empty;
        public string FamilyName { get; set; } = string.Empty;
        public List<SpeckleParameterRevit> Properties { get; set; } = new List<SpeckleParameterRevit>();
    }
}
