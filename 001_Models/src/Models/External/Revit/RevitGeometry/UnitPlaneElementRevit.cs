/*
 * Plane-element data for floors and ceilings: identity, name, family, parameters, a slope with a
 * direction segment, and contours stored as lists of position lists. The floor type adds a
 * Structural flag, and the ceiling type adds nothing.
 */
using Models.Architecture.Common;
using System.Collections.Generic;

namespace Models.Externals.Revit {

    public class UnitPlaneElementRevit : IUnitPlaneElementRevit {
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string FamilyName { get; set; } = string.Empty;
        public long? ElementId { get; set; }
        public List<SpeckleParameterRevit> Properties { get; set; }

        public double Slope { get; set; }
        public Segment SlopeDirection { get; set; }
        /// <summary>
        /// Contours starts as an empty list, so callers can append without a null check. Properties
        /// has no initializer and can be null.
        /// </summary>
        public List<List<Position>> Contours { get; set; } = new List<List<Position>>();
    }

    public sealed class UnitFloorRevit : UnitPlaneElementRevit {
        public bool Structural { get; set; }
    }

    public sealed class UnitCeilingRevit : UnitPlaneElementRevit {
    }
}
