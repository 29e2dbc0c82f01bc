/*
 * The columns, slabs, walls and stair flights at one elevation. ReinIdentifer.GetLastId skips any
 * of these lists that is null.
 */
using System.Collections.Generic;
using Models.Construction;

namespace Models.ReinforcementService
{
    public sealed class Level
    {
        public double Elevation { get; set; }

        public List<Column> Columns { get; set; }

        public List<Slab> Slabs { get; set; }

        public List<Wall> Walls { get; set; }

        public List<StairFlight> StairFlights { get; set; }

        public Elevations Elevations { get; set; }
    }
}
