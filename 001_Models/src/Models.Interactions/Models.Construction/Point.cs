/*
 * A 3D float point compared by its exact X, Y and Z values, with a hash built from their raw bits.
 */
using System;

namespace Models.Construction
{
    public sealed class Point
    {
        public float X { get; set; }

        public float Y { get; set; }

        public float Z { get; set; }

        public Point()
        {
            // EMPTY
        }
        
        public Point(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
        
        public override bool Equals(object other)
        {
            return !(other is Point otherPointModel)
                ? false
                : X == otherPointModel.X && Y == otherPointModel.Y && Z == otherPointModel.Z;
        }
		
        public override int GetHashCode()
        {
            int convert2Int(float f)
            {
                return BitConverter.ToInt32(BitConverter.GetBytes(f), 0);
            }

            var a = convert2Int(Y);
            var b = convert2Int(Z);
            var c = convert2Int(X);
            // Shifts bind tighter than XOR, so this is X bits ^ (Y bits << 13) ^ (Z bits << 23);
            // for (1, 0, 0) the hash is the bit pattern of 1f, 0x3F800000.
            return c ^ a << 13 ^ b << 23;
        }
    }
}
