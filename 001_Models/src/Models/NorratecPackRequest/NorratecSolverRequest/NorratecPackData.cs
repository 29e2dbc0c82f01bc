/*
 * Packing input: the units to place and the weighted objectives.
 */
using System.Collections.Generic;

namespace Models.Norratec
{
    public sealed class NorratecPackData
    {
        public List<NorratecUnit> Units { get; set; }
        public List<NorratecObj> Objectives { get; set; }
    }
}
