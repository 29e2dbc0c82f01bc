/*
 * Models reinforcement as a list of rebar sets. Each set holds bars, a spacing, an id and a
 * material, and each bar is a polyline of segments with a diameter, a shape code and a type.
 * DeepCopy cascades from Reinforcement to RebarSet to Rebar to each Segment, so a copy's lists are
 * new lists, and a null list stays null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.MixuseBuilding
{
    public sealed class Reinforcement
        :IDeepCopy<Reinforcement>
    {
        public List<RebarSet>Rebars { get; set; }
        public Reinforcement DeepCopy()
        {
            return new Reinforcement()
            {
                Rebars = Rebars?.Select(o => o.DeepCopy()).ToList(),
            };
        }

    }
    public sealed class RebarSet
        :IDeepCopy<RebarSet>
    {
        public int RebarSetId { get; set; }
        public List<Rebar> Rebars { get; set; }
        public double Space { get; set; }

        public RebarSet() { }
        /// <summary>
        /// Wraps one bar in a new single-item set with spacing 0, and Material stays null until it
        /// is set.
        /// </summary>
        public RebarSet(Rebar rebar, int rebarSetId)
        {
            Rebars = new List<Rebar>() { rebar };
            Space = 0;
            RebarSetId = rebarSetId;
        }
        /// <summary>
        /// Keeps the caller's list reference itself, so later changes to that list show up in this
        /// set.
        /// </summary>
        public RebarSet(List<Rebar> rebars, int rebarSetId, double space)
        {
            Rebars = rebars;
            Space = space;
            RebarSetId = rebarSetId;
        }

        /// <summary>
        /// Copies Material too, though the property is declared below; every list element must be
        /// non-null, since DeepCopy is called on each one.
        /// </summary>
        public RebarSet DeepCopy()
        {
            return new RebarSet()
            {
                Rebars = Rebars?.Select(o => o.DeepCopy()).ToList(),
                RebarSetId = RebarSetId,
                Space = Space,
                Material = Material?.DeepCopy()
            };
        }

        public Material Material { get; set; }
    }
    public sealed class Rebar
        :IDeepCopy<Rebar>
    {
        public List<Models.Architecture.Common.Segment> Polyline { get; set; }
        public double Diameter { get; set; }
        public string ShapeCode { get; set; }
        public int Type { get; set; }//0 lab, 1 pre
        public Rebar()
        {

        }
        public Rebar(List<Models.Architecture.Common.Segment> polyline,  string shapeCode, double diameter, int type = 0)
        {
            Polyline = polyline;
            ShapeCode = shapeCode;
            Diameter = diameter;
            Type = type;
        }

        public Rebar DeepCopy()
        {
            return new Rebar()
            {
                Polyline = Polyline?.Select(o => o.DeepCopy()).ToList(),
                Diameter = Diameter,
                ShapeCode = ShapeCode,
                Type=Type
            };
        }
    }
}
