/*
 * Describes a building: its 3D and flat bounds, an ID, visibility and facade flags, curve unit
 * width, heights and floor area, a wall section and its list of volumes.
 */
using System.Collections.Generic;

namespace Models.QuabeDex
{
    public sealed class Building
    {
        public Bounds Bounds { get; set; }

        public FlatBounds FlatBounds { get; set; }

        public string Vicutyid { get; set; }

        public bool Visible { get; set; }

        public bool WindowFacades { get; set; }

        public bool StyledFacades { get; set; }

        public double CurveUnitWidth { get; set; }

        public double BaseFloorHeight { get; set; }

        public double TotalFloorArea { get; set; }

        public double MaxHeight { get; set; }

        public double MinHeight { get; set; }

        public WallSection WallSection { get; set; }

        public List<Volume> Volumes { get; set; }
    }
}
