/*
 * Describes one block in a modular building request: id, name, preset, orientation, base level and
 * its list of level descriptions.
 */
using System;
using Models.Aggregate;
using Models.Building.Residential;
using System.Collections.Generic;

namespace Models.Building.Modular.Request
{
    public sealed class BlockDescription
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string PresetId { get; set; }
        public TransferRotation Orientation { get; set; }
        /// <summary>
        /// Marked obsolete, so any use of Contour produces a build warning.
        /// </summary>
        [Obsolete]
        public Polygon Contour { get; set; }
        public double BaseLevel { get; set; }
        public List<LevelDescription> Levels { get; set; }
    }
}
