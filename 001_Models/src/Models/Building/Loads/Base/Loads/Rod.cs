/*
 * Lists the linear loads on one rod, identified by RodID.
 */
using System.Collections.Generic;

namespace Models.Loads
{
    public sealed class Rod
    {
        public int RodID { get; set; }

        public List<LoadRodLinear> LoadRodLinear { get; set; }
    }
}
