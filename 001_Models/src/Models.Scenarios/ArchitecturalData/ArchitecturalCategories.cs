/*
 * Groups integer lists by building element category, such as doors, walls, floors, roofs and
 * stairs, plus a list of SpaceCategory values for units. Nothing here fills or checks the lists,
 * so each stays null until set.
 */
#region Using...
using System.Collections.Generic;
#endregion

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class ArchitecturalCategories
    {
        public List<int> Doors { get; set; }

        public List<int> Windows { get; set; }

        public List<int> Walls { get; set; }

        public List<int> CurtainWalls { get; set; }

        public List<int> Columns { get; set; }

        public List<int> Foundations { get; set; }

        public List<int> Floors { get; set; }

        public List<int> Roofs { get; set; }

        public List<int> Stairs { get; set; }

        public List<int> SteelElements { get; set; }

        public List<int> Objects { get; set; }

        public List<int> Modulars { get; set; }

        public List<SpaceCategory> Units { get; set; }
    }
}
