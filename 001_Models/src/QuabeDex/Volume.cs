/*
 * Describes one building volume: its names, 3D and flat bounds, elevation range, locked height,
 * total floor area, height, list of floors and integer origin.
 */
using System.Collections.Generic;

namespace Models.QuabeDex
{
    public sealed class Volume
    {
        public string Name { get; set; }

        public string DefaultName { get; set; }

        public Bounds Bounds { get; set; }

        public FlatBounds FlatBounds { get; set; }

        public double MinElevation { get; set; }

        public double MaxElevation { get; set; }

        public double LockedHeight { get; set; }

        public double TotalFloorArea { get; set; }

        public double Height { get; set; }

        public List<Floor> Floors { get; set; }

        public Position Origin { get; set; }
    }
}
