/*
 * Degree unit of angle: a serializable marker struct hidden from editor browsing that reports
 * DegToRad as its conversion factor and keeps a multiplication operator.
 */
using System;
using System.ComponentModel;
using MathNet.Spatial.Units;

namespace SpatialUtils.MathNet.Spatial.Units
{
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct Degrees : IAngleUnit
    {
        internal const string Name = "°";
        private const double DegToRad = 0.017453292519943295;
        double IUnit.Conversionfactor => ConversionFactor;

        public double ConversionFactor => DegToRad;

        public string ShortName => Name;

        [Obsolete("This operator will be removed, use factory method FromDegrees or FromRadians. Made obsolete 2017-12-04.")]
        public static Angle operator *(double left, Degrees right)
        {
            // The Degrees operand is ignored, and the number alone becomes the angle.
            return Angle.FromDegrees(left);
        }
    }
}
