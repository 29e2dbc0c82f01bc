using System.Collections.Generic;

namespace Models.HeatingService
{
    /// <summary>
    /// Base for every level kind. Only ResidentialFloor adds data: its apartments.
    /// </summary>
    public class Floor
    {
        public List<Segment> Segments { get; set; }
        public double FloorElevation { get; set; } //Уровень пола
        public double FloorHeight { get; set; } //Высота этажа до потолка
        public double SlabAssemblyThickness { get; set; } // Суммарная стоящия перекрытия пола и потолка
    }
}
