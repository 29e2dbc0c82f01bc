/*
 * Holds the calculation output for one section as per-element lists, where each element is an id
 * with results grouped per LocaCaseId. Slab and wall nodes carry M and N as XX/YY/XY triples and Q
 * as a vector. Columns, beams and braces share the nested Beam type, whose nodes carry F and M
 * vectors. Inside this class, the nested Slab, Beam and Wall hide the namespace types of the same
 * names.
 */
using System.Collections.Generic;

namespace Models.Calculation
{
    public sealed class CalculationResults
    {
        public List<Slab> Slabs { get; set; }

        public List<Beam> Columns { get; set; }

        public List<Beam> Beams { get; set; }

        public List<Beam> Braces { get; set; }

        public List<Wall> Walls { get; set; }

        /// <summary>
        /// Not sealed, which lets Wall derive from it.
        /// </summary>
        public class Slab
        {
            /// <summary>
            /// Id of slab in building model.
            /// </summary>
            public int Id { get; set; }

            public List<SlabResult> Results { get; set; }
        }

        public sealed class SlabResult
        {
            public int LocaCaseId { get; set; }
            
            public List<SlabNode> Nodes { get; set; }
        }

        public sealed class SlabNode
        {
            public Vector Position { get; set; }

            public VectorComb M { get; set; }

            public VectorComb N { get; set; }

            public Vector Q { get; set; }
        }
            
        public sealed class Beam
        {
            /// <summary>
            /// Id of beam in building model.
            /// </summary>
            public int Id { get; set; }

            public List<BeamResult> Results { get; set; }
        }

        public sealed class BeamResult
        {
            public int LocaCaseId { get; set; }
            
            public List<BeamNode> Nodes { get; set; }
        }

        public sealed class BeamNode
        {
            public Vector Position { get; set; }

            public Vector F { get; set; }

            public Vector M { get; set; }
        }

        public sealed class Vector
        {
            public float X { get; set; }
            
            public float Y { get; set; }
            
            public float Z { get; set; }
        }

        public sealed class VectorComb
        {
            public float XX { get; set; }
            
            public float YY { get; set; }
            
            public float XY { get; set; }
        }

        /// <summary>
        /// Adds nothing to Slab, so wall results have the same id and node layout as slab results.
        /// </summary>
        public sealed class Wall : Slab
        {
        }
    }
}
