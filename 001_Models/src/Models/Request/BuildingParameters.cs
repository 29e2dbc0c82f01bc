/*
 * Building inputs: total height, height to floor, dead load and live load as doubles, plus a fire
 * resistance value.
 */
using Models.FramePlan;

namespace Models.Building.DalnoVel
{
    public sealed class BuildingParameters
    {
        public double TotalHeight { get; set; }

        public double HeightToFloor { get; set; }

        public double DeadLoad { get; set; }

        public double LiveLoad { get; set; }

        public FireResistance FireResistance { get; set; }
    }
}
