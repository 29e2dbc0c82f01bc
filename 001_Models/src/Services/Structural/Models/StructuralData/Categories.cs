/*
 * Sorts element ids into one list per building category, from walls and beams to railings and
 * curtain walls, and records reinforcement as host ids with their rebar sets. Every list is null
 * until assigned, so readers must check before iterating.
 */
using System.Collections.Generic;

namespace Models.Scenarios.StructuralData
{
    public sealed class Categories
    {
        public List<int> Walls { get; set; }

        public List<int> Beams { get; set; }

        public List<int> Braces { get; set; }

        public List<int> Columns { get; set; }

        public List<int> Ceiling { get; set; }

        public List<int> SteelJoints { get; set; }

        public List<int> Slabs { get; set; }

        public List<int> Panels { get; set; }

        public List<int> Ramps { get; set; }

        public List<int> Stairs { get; set; }

        public List<int> FoundationSlabs { get; set; }

        public List<int> PileCaps { get; set; }

        public List<int> Modulars { get; set; }

        public List<int> Windows { get; set; }

        public List<int> Doors { get; set; }

        public List<int> Joints { get; set; }

        public List<int> Foundations { get; set; }

        public List<int> Services { get; set; }

        public List<int> Canopies { get; set; }

        public List<int> Railings { get; set; }

        public List<int> CurtainWall { get; set; }

        public List<ObjectWithReinforcement> Reinforcement { get; set; }
    }
}
