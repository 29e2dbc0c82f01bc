/*
 * Hole size, spacing check and out-parameter spacing limits for bolted plates.
 */
using System;

namespace Models.SteelService.Joints
{
    public interface ISteelBoltsDesign
    {
        double diamHole(double diamBolt);

        /// <summary>
        /// Type defaults to ExposedSteelEN10025, whereas DefaultJointValues uses
        /// NotExposedSteelEN10025 for splices.
        /// </summary>
        bool CheckBoltSpacing(double d0, double e1, double p1, double e2, double p2, double tmin, PlateJointDetail Type = PlateJointDetail.ExposedSteelEN10025);

        void BoltSpacing(double d0, double tmin, PlateJointDetail Type, out double e1min, out double e1max, out double p1min, out double p1max, out double e2min, out double e2max, out double p2min, out double p2max);
    }
}
