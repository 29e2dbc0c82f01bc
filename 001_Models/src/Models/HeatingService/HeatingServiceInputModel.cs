/*
 * Input to the heating service: building sections, building type and the catalogue of segment
 * types.
 */
using System.Collections.Generic;

namespace Models.HeatingService
{
    public sealed class HeatingServiceInputModel
    {
        public List<Section> Section { get; set; }
        public BuildingType BuildingType { get; set; }
        public BuildingSegmentTypes BuildingSegmentTypes { get; set; }
    }
}
