/*
 * One building section: its height and ground level, plus its basement, ground floor, residential
 * floors and attic.
 */
using System.Collections.Generic;

namespace Models.HeatingService
{
    public sealed class Section
    {
        public double SectionHeight { get; set; }
        public double GroundLevel { get; set; }
        public Basement Basement { get; set; }
        public GroundFloor GroundFloor { get; set; }
        public List<ResidentialFloor> ResidentialFloors { get; set; }
        public Attic Attic { get; set; }
    }
}
