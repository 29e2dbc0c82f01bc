/*
 * An element's rebar sets. The three-argument constructor wraps a rebar list in one set with zero
 * spacing. DeepCopy copies each set in turn.
 */
using System.Collections.Generic;
using System.Linq;

namespace Models.ReinforcementService
{
    public sealed class Reinforcement : IDeepCopy<Reinforcement>
    {
        public List<RebarSet> Rebars { get; set; }

        public Reinforcement()
        {
        }

        public Reinforcement(List<RebarSet> rebars)
        {
            Rebars = rebars;
        }

        public Reinforcement(List<Rebar> rebars, int rebarSetId, Material material)
        {
            Rebars = new List<RebarSet>() { new RebarSet(rebars, rebarSetId, 0, material) };
        }

        public Reinforcement DeepCopy()
        {
            return new Reinforcement { Rebars = Rebars.Select(o => o.DeepCopy()).ToList() };
        }
    }
}
