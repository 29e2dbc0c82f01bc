/*
 * A unit mix is a list of entries, each pairing a floor space type with a percentage.
 */
using System.Collections.Generic;

namespace Models.Building.Modular
{
    /// <summary>
    /// list from <see cref="UnitMixDesc"/>
    /// </summary>
    public sealed class UnitMix : List<UnitMixDesc> { }

    public sealed class UnitMixDesc
    {
        public FloorSpaceType Type { get; set; }
        public double Percent { get; set; }
    }
}
