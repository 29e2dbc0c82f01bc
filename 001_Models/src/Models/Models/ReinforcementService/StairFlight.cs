/*
 * One stair flight. DeepCopy calls DeepCopy on geometry, reinforcement and mark without null
 * checks, so all three must be set.
 */
namespace Models.ReinforcementService
{
    public sealed class StairFlight : IDeepCopy<StairFlight>
    {
        public int Id { get; set; }

        public StairFlightGeometry Geometry { get; set; }

        public Reinforcement Reinforcement { get; set; }

        public StairFlightMark Mark { get; set; }

        public StairFlight DeepCopy()
        {
            return new StairFlight { Id = Id, Geometry = Geometry.DeepCopy(), Reinforcement = Reinforcement.DeepCopy(), Mark = Mark.DeepCopy() };
        }
    }
}
