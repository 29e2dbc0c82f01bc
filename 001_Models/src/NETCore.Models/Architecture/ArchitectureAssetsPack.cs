/*
 * Groups asset annotations into separate lists for openings, internal, external, lift and balcony
 * doors, and windows. A further Doors list holds entries that also carry category, leaf count,
 * opening method and glazing.
 */
using System.Collections.Generic;

namespace Models.Architecture
{
    public sealed class ArchitectureAssetsPack
    {
        public List<ArchAssetWithOpeningAnnotation> Openings { get; set; }
        public List<ArchAssetWithOpeningAnnotation> InternalDoor { get; set; }
        public List<ArchAssetWithOpeningAnnotation> ExternalDoor { get; set; }
        public List<ArchAssetWithOpeningAnnotation> LiftDoor { get; set; }
        public List<ArchAssetWithOpeningAnnotation> BalconyDoor { get; set; }
        public List<ArchAssetWithOpeningAnnotation> Window { get; set; }
        public List<OpennigAnnotationWithCategoiries> Doors { get; set; }
    }
}
