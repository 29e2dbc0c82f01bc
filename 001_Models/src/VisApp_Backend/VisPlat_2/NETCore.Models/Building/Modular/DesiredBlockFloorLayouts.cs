/*
 * Wraps a list of desired floor layout cases.
 */
using System.Collections.Generic;

namespace Models.Building.Modular
{
    public sealed class DesiredBlockFloorLayouts
    {
        public List<DesiredFloorLayout> Cases { get; set; }
    }
}
