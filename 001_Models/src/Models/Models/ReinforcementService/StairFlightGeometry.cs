/*
 * A stair flight described by its path segments, slab and stair thicknesses and widths, slab type
 * and group number. DeepCopy copies every instance member, and a null Path stays null.
 */
using MathNet.Spatial.Euclidean;
using System.Collections.Generic;
using System.Linq;

namespace Models.ReinforcementService
{
    public sealed class StairFlightGeometry : IDeepCopy<StairFlightGeometry>
    {
        /// <summary>
        /// STEP_WIDTH and STEP_HEIGHT are static and writable, so changing either one affects every
        /// instance.
        /// </summary>
        public static double STEP_WIDTH = 300;

        public static double STEP_HEIGHT = 150;

        public List<Line3D> Path { get; set; }

        public double SlabThickness { get; set; }

        public double StairThickness { get; set; }

        public double SlabWidth { get; set; }

        public double StairWidth { get; set; }

        public SlabType SlabType { get; set; }

        public int StairGroup {get; set;}

        public StairFlightGeometry DeepCopy()
        {
            return new StairFlightGeometry
            {
                Path = Path?.Select(o => o).ToList(),
                SlabThickness = SlabThickness,
                StairThickness = StairThickness,
                SlabWidth = SlabWidth,
                StairWidth = StairWidth,
                SlabType = SlabType,
                StairGroup = StairGroup
            };
        }
    }
}
