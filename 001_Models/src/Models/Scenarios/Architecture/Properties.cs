/*
 * Collects element entries by category, one list per category. Several categories share an entry
 * type: Window and Door both hold OpeningProperty; Foundation, Floor and Roof hold FloorProperty;
 * Column and SteelElement hold ColumnProperty.
 */
using System;
using System.Collections.Generic;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class Properties
    {
        public List<OpeningProperty> Window { get; set; }
        public List<OpeningProperty> Door { get; set; }
        public List<WallProperty> Wall { get; set; }
        public List<ColumnProperty> Column { get; set; }
        public List<FloorProperty> Foundation { get; set; }
        public List<FloorProperty> Floor { get; set; }
        public List<FloorProperty> Roof { get; set; }
        public List<StairProperty> Stair { get; set; }
        public List<ColumnProperty> SteelElement { get; set; }
        public List<ElementProperty> Object { get; set; }
        public List<ModularProperty> Modulars { get; set; }
        public List<CurtainWallProperty> CurtainWalls { get; set; }

        /// <summary>
        /// Every list stays null until it is assigned.
        /// </summary>
        public Properties()
        {
        }
    }
}
