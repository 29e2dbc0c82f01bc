/*
 * One wall. DeepCopy calls DeepCopy on geometry, reinforcement and mark without null checks, so
 * all three must be set.
 */
using Models.ReinforcementService.Abstraction;

namespace Models.ReinforcementService
{
    public sealed class Wall : IDeepCopy<Wall>
    {
        public int Id { get; set; }

        public WallGeometry Geometry { get; set; }

        public Reinforcement Reinforcement { get; set; }

        public WallMark Mark { get; set; }

        public Wall DeepCopy()
        {
            return new Wall { Id = Id, Geometry = Geometry.DeepCopy(), Reinforcement = Reinforcement.DeepCopy(), Mark = Mark.DeepCopy() };
        }
    }
}
