using Models.Aggregate;

namespace Models.Building.Residential
{
    public sealed class TransferRotation : IDeepCopy<TransferRotation>
    {
        /// <summary>
        /// Origin point for new coordinate system
        /// </summary>
        public Point Origin { get; set; }

        /// <summary>
        /// Vector1 for new coordinate point
        /// </summary>
        public Point VectorX { get; set; }

        /// <summary>
        /// Vector2 for new coordinate point. Vector2 is perpendicular to Vector1
        /// </summary>
        public Point VectorY { get; set; }

        /// <summary>
        /// Builds a new rotation from DeepCopy of each of the three points.
        /// </summary>
        public TransferRotation DeepCopy()
        {
            return new TransferRotation
            {
                Origin      = this.Origin.DeepCopy(),
                VectorX     = this.VectorX.DeepCopy(),
                VectorY     = this.VectorY.DeepCopy()
            };
        }

        /// <summary>
        /// Returns TransferRotation for cartesian system.
        /// </summary>
        /// <returns></returns>
        public static TransferRotation GetDefaultCartesian()
        {
            return new TransferRotation
            {
                Origin = new Point(), // EMPTY
                VectorX = new Point
                {
                    X = 1,
                    Y = 0
                },
                VectorY = new Point
                {
                    X = 0,
                    Y = 1
                }
            };
        }
    }
}
