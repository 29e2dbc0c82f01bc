/*
 * Bundles curtain wall path geometry as MathNet 3D line lists, nested one level deeper in
 * NewPaths. It also holds level values, span lists, a vertical mullion section and a gap.
 */
using MathNet.Spatial.Euclidean;
using System.Collections.Generic;

namespace Models.Architecture
{
    public sealed class CurtainWallPathsAndLevels
    {
        public List<List<Line3D>> Path { get; set; }

        public List<List<List<Line3D>>> NewPaths { get; set; }

        public List<float> Levels { get; set; }

        public List<List<float>> Spans { get; set; }

        public ColumnSection VerticalMullion { get; set; }

        public float Gap { get; set; }
    }
}
