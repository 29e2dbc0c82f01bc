/*
 * Holds bounds for generated district shapes: area and edge-count ranges, minimum angle and
 * length, offset, grid step, shape and rotation. Two factories return preset instances.
 */
namespace Models.District
{
    public sealed class DistrictProperties
    {
        public double AreaMin { get; set; }
        public double AreaMax { get; set; }
        public int EdgesMin { get; set; }
        public int EdgesMax { get; set; }
        public double AngleMin { get; set; }
        public double LengthMin { get; set; }
        public double Offset { get; set; }
        public double GridStep { get; set; }
        public double Shape { get; set; }
        public double Rotation { get; set; }
        /// <summary>
        /// Builds a new instance on every call, so callers can change the result without affecting
        /// the presets. It allows 4 to 5 edges, an area of 1500 to 4500, grid step 20 and rotation
        /// 19.
        /// </summary>
        public static DistrictProperties GetDefaultDistrictProperties()
        {

            return new DistrictProperties() {
                AngleMin = 0,
                AreaMin = 1500,
                AreaMax = 4500,
                EdgesMin = 4,
                EdgesMax = 5,
                GridStep = 20,
                LengthMin = 0,
                Offset = 5,
                Rotation = 19,
                Shape = 1
            };
        }

        /// <summary>
        /// A tighter preset: exactly 4 edges, a minimum angle of 75, an area of 300 to 3000, grid
        /// step 1, no rotation and shape 0.85.
        /// </summary>
        public static DistrictProperties GetDefaultDistrictPropertiesForWarehouse()
        {

            return new DistrictProperties()
            {
                AngleMin = 75,
                AreaMin = 300,
                AreaMax = 3000,
                EdgesMin = 4,
                EdgesMax = 4,
                GridStep = 1,
                LengthMin = 0,
                Offset = 5,
                Rotation = 0,
                Shape = 0.85
            };
        }
    }
}
