using System;

namespace Models.Architecture.Common
{
    public sealed class Position : IDeepCopy<Position>
    {
        public float X { get; set; }

        public float Y { get; set; }

        public float Z { get; set; }

        /// <summary>
        /// True when every coordinate is closer to zero than eps (no direction given).
        /// </summary>
        public bool IsNull(double eps)
        {
            return Math.Abs(X) < eps && Math.Abs(Y) < eps && Math.Abs(Z) < eps;
        }

        public Position DeepCopy()
        {
            return new Position
            {
                X = X,
                Y = Y,
                Z = Z
            };
        }
    }
}
