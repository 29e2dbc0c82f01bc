/*
 * Adds a string Id to an architectural asset annotation with openings.
 */
using Models.Architecture;
using Newtonsoft.Json;

namespace Models.Norratec
{
    public sealed class NorratecAssetAnnotation : ArchAssetWithOpeningAnnotation
    {
        public string Id { get; set; }
    }
}
