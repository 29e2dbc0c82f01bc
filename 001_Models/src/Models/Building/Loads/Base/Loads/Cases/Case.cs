/*
 * Groups the loads of one load case by element kind, namely slabs, walls and rods, tagged with the
 * case's type from the nested enum.
 */
using System.Collections.Generic;

namespace Models.Loads
{
    public sealed class Case
    {
        public enum LoadType
        {
            Dead,
            Life,
            Snow,
            Wind,
            GlobalImperfectons
        }

        public LoadType CaseLoadType { get; set; }

        public List<Slab> Slabs { get; set; }

        public List<Wall> Walls { get; set; }

        public List<Rod> Rods { get; set; }
    }
}
