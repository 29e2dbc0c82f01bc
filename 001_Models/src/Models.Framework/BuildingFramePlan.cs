/*
 * Groups a building's frame plans into basement plans and block plans.
 */
using System.Collections.Generic;

namespace Models.FramePlan
{
    public sealed class BuildingFramePlan
    {
        public List<FramePlan> Basements { get; set; }
        
        public List<FramePlan> Blocks { get; set; }
    }
}
