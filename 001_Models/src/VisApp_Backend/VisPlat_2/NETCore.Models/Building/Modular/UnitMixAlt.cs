using System.Collections.Generic;

namespace Models.Building.Modular
{
    /// <summary>
    /// list from <see cref="UnitMixDescAlt"/>
    /// </summary>
    public sealed class UnitMixAlt : List<UnitMixDescAlt> { }

    /// <summary>
    /// One share applied to a group of type identities rather than a single type.
    /// </summary>
    public sealed class UnitMixDescAlt
    {
        /// <summary>
        /// 0 .. 1
        /// </summary>
        public float Percent { get; set; }
        /// <summary>
        /// type identities
        /// </summary>
        public List<string> Ids { get; set; }
    }
}
