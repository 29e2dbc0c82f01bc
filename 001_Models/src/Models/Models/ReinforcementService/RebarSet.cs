/*
 * Groups rebars under one id, with a spacing value and a material. The single-rebar constructor
 * leaves Material null and sets Space to zero.
 */
using System.Collections.Generic;
using System.Linq;

namespace Models.ReinforcementService
{
    public sealed class RebarSet : IDeepCopy<RebarSet>
    {
        public int RebarSetId { get; set; }

        public List<Rebar> Rebars { get; set; }

        public double Space { get; set; }

        public Material Material { get; set; }


        public RebarSet()
        {
        }

        public RebarSet(Rebar rebar, int rebarSetId)
        {
            Rebars = new List<Rebar>() { rebar };
            Space = 0;
            RebarSetId = rebarSetId;
        }

        public RebarSet(List<Rebar> rebars, int rebarSetId, double space, Material material)
        {
            Rebars = rebars;
            Space = space;
            RebarSetId = rebarSetId;
            Material = material;
        }

        public RebarSet DeepCopy()
        {
            // Each rebar is copied through Rebar.DeepCopy, and the material only when it is
            // present. If Rebars is null, Select throws.
            return new RebarSet { RebarSetId = RebarSetId, Rebars = Rebars.Select(o => o.DeepCopy()).ToList(), Space = Space, Material = Material?.DeepCopy() };
        }
    }
}
