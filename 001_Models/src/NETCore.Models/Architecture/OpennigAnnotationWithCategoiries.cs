/*
 * Extends an asset annotation with door category, leaf count, opening method and a glazing flag.
 */
namespace Models.Architecture
{
    public sealed class OpennigAnnotationWithCategoiries : ArchAssetWithOpeningAnnotation
    {
        public DoorCategory Function { get; set; }

        public NumberOfLeafs LeafNumber { get; set; }

        public OpeningMethod OpeningType { get; set; }

        public bool Glazing { get; set; }
    }
}
