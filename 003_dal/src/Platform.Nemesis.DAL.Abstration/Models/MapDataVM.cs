/*
 * Mirrors MapDataDB's map fields without ID or MapImage, with long timestamps and a nullable
 * IsContextFailed.
 */
using System.Collections.Generic;

namespace Platform.Nemesis.DAL.Models
{
    public sealed class MapDataVM
    {
        public string Url { get; set; }
        public string Buildings { get; set; }
        public List<BaseBuilding> Buildings3D { get; set; }
        public long CreationTime { get; set; }
        public long UpdatingTime { get; set; }
        public bool? IsContextFailed { get; set; }
        public List<string> Images { get; set; }
    }
}
