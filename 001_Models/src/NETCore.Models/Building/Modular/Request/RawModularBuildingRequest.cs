/*
 * Top-level request for a modular building. It carries the site polygon, preset, orientation and
 * list of block descriptions, plus a flag that switches roof elements off.
 */
using Models.Aggregate;
using Models.Building.Residential;
using System.Collections.Generic;

namespace Models.Building.Modular.Request
{
    public sealed class RawModularBuildingRequest
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string PresetId { get; set; }
        public Polygon ConstructionSite { get; set; }
        public TransferRotation Orientation { get; set; }
        public List<BlockDescription> Blocks { get; set; }
        public bool RoofElementsOff { get; set; }
    }
}
