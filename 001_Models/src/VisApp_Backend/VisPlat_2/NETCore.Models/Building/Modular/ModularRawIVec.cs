/*
 * Holds a list of integer pod numbers.
 */
using System.Collections.Generic;

namespace Models.Building.Modular
{
    public sealed class ModularRawIVec
    {
        public List<int> PodNumbers { get; set; }
    }
}
