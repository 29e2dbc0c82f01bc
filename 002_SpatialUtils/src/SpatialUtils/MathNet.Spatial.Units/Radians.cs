/*
 * Radian unit of angle: a marker struct whose conversion factor is 1 through both the public
 * property and the explicit IUnit member.
 */
using System;
using System.ComponentModel;
using MathNet.Spatial.Units;

namespace SpatialUtils.MathNet.Spatial.Units
{
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct Radians : IAngleUnit
    {
        internal const string Name = "rad";

        double IUnit.Conversionfactor => 1;

        public double ConversionFactor => 1d;

        public string ShortName => Name;
    }
}
