/*
 * One bar, stored as a chain of 3D segments with a diameter, a shape code and an integer type.
 * Equals ignores where the bar lies: it compares shape code, diameter and the set of segment
 * lengths. DeepCopy builds a new list that holds the same segment elements.
 */
using MathNet.Spatial.Euclidean;
using System.Collections.Generic;
using System.Linq;

namespace Models.ReinforcementService
{
    public sealed class Rebar : IDeepCopy<Rebar>
    {
        public List<Line3D> Polyline { get; set; }

        public double Diameter { get; set; }

        public string ShapeCode { get; set; }

        public int Type { get; set; }

        public Rebar()
        {
        }

        public Rebar(List<Line3D> polyline, string shapeCode, double diameter, int type = 0)
        {
            Polyline = polyline;
            ShapeCode = shapeCode;
            Diameter = diameter;
            Type = type;
        }

        public Rebar(Line3D line, double diameter, int type = 0)
        {
            Polyline = new List<Line3D> { line };
            ShapeCode = "01";
            Diameter = diameter;
            Type = type;
        }

        public override bool Equals(object other)
        {
            var otherRebar = other as Rebar;
            if (otherRebar == null)
            {
                return false;
            }

            // Diameters within 0.00001 of each other count as equal.
            if (ShapeCode == otherRebar.ShapeCode && System.Math.Abs(Diameter - otherRebar.Diameter) < 0.00001)
            {
                // Except compares sets, so order and duplicates are ignored: lengths {100, 100,
                // 200} match {200, 100}.
                return !Polyline.Select(l => l.Length).Except(otherRebar.Polyline.Select(l => l.Length)).Any()
                    && !otherRebar.Polyline.Select(l => l.Length).Except(Polyline.Select(l => l.Length)).Any();
            }

            return false;
        }

        public override int GetHashCode()
        {
            // The result comes from the segment count and the truncated total length. Example:
            // segments 100 and 200 give (2 + 300) ^ 2 = 300.
            return ((int)Diameter) ^ ((int)Diameter) ^ (Polyline.Count() + (int)Polyline.Sum(p => p.Length)) ^ (Polyline.Count());
        }

        public Rebar DeepCopy()
        {
            return new Rebar { Polyline = Polyline.Select(o => o).ToList(), Diameter = Diameter, ShapeCode = ShapeCode, Type = Type };
        }
    }
}
