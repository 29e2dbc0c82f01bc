// Stand-in for the bolt design service that the callers of the steel joints hand in as ISteelBoltsDesign.
// Hole diameters by the normal round-hole clearances of EN 1090-2 (Table 11) and spacing limits by
// EN 1993-1-8 Table 3.3. Lengths in metres.
using System;
using Models.SteelService.Joints;

namespace SteelCatalogue
{
    public sealed class BoltsDesign : ISteelBoltsDesign
    {
        public double diamHole(double diamBolt)
        {
            double d = Math.Round(diamBolt * 1000.0);
            double clearance = d <= 14 ? 1 : d <= 24 ? 2 : 3;
            return (d + clearance) / 1000.0;
        }

        public void BoltSpacing(double d0, double tmin, PlateJointDetail Type, out double e1min, out double e1max, out double p1min, out double p1max,
            out double e2min, out double e2max, out double p2min, out double p2max)
        {
            e1min = e2min = 1.2 * d0;
            p1min = 2.2 * d0;
            p2min = 2.4 * d0;
            switch (Type)
            {
                case PlateJointDetail.ExposedSteelEN10025:
                    e1max = e2max = 4 * tmin + 0.040;
                    p1max = p2max = Math.Min(14 * tmin, 0.200);
                    break;
                case PlateJointDetail.NotExposedSteelEN10025:
                    e1max = e2max = double.MaxValue;
                    p1max = p2max = Math.Min(14 * tmin, 0.200);
                    break;
                default:
                    e1max = e2max = Math.Max(8 * tmin, 0.125);
                    p1max = p2max = Math.Min(14 * tmin, 0.175);
                    break;
            }
        }

        public bool CheckBoltSpacing(double d0, double e1, double p1, double e2, double p2, double tmin, PlateJointDetail Type = PlateJointDetail.ExposedSteelEN10025)
            => throw new NotSupportedException();
    }
}
