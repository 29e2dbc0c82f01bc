/*
 * One level of a construction section: an elevation and an Elevations record, plus lists of slabs,
 * columns, beams, braces, walls, stair flights, panels and cells. Each list starts empty, so a new
 * level can take elements without null checks.
 */
using System.Collections.Generic;
using Models.Aggregate;

namespace Models.Construction
{
    public sealed class Level
    {
        public float Elevation { get; set; }

        public Elevations Elevations { get; set; }
        
        public List<Slab> Slabs { get; set; } = new List<Slab>();
        
        public List<Column> Columns { get; set; } = new List<Column>();
        
        public List<Beam> Beams { get; set; } = new List<Beam>();
        
        public List<Brace> Braces { get; set; } = new List<Brace>();
        
        public List<Wall> Walls { get; set; } = new List<Wall>();
        
        public List<StairFlight> StairFlights { get; set; } = new List<StairFlight>();
        
        public List<Panel> Panels { get; set; } = new List<Panel>();
        
        public List<Cell> Cells { get; set; } = new List<Cell>();
    }
}
