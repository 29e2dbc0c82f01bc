/*
 * Holds the six force values N, Qy, Qz, T, My and Mz at one Location along a member. It offers a
 * copy constructor, a shallow copy and an index-based lookup, which RSNForces uses to rank
 * samples.
 */
using System;

namespace Models.SteelService
{
    public sealed class InternalForces
    {
        public double Location;
        public double N;
        public double Qy;
        public double Qz;
        public double T;
        public double My;
        public double Mz;

        public InternalForces() { }

        public InternalForces(double Location, double N, double Qy, double Qz, double T, double My, double Mz)
        {
            // Location is clamped to the range 0..1, so -0.2 becomes 0 and 1.3 becomes 1. The
            // parameterless constructor and the copy constructor skip this clamp.
            if (Location < 0) this.Location = 0;
            else if (Location > 1) this.Location = 1;
            else this.Location = Location;

            this.N = N;
            this.Qy = Qy;
            this.Qz = Qz;
            this.T = T;
            this.My = My;
            this.Mz = Mz;
        }

        /// <summary>
        /// Copies each field in turn; a null source throws NullReferenceException.
        /// </summary>
        public InternalForces(InternalForces other)
        {
            this.Location = other.Location;
            this.N = other.N;
            this.Qy = other.Qy;
            this.Qz = other.Qz;
            this.T = other.T;
            this.My = other.My;
            this.Mz = other.Mz;
        }

        public double ValueByIndex(int Ind0)
        {
            // Negative indices map by absolute value and any index above 5 maps to 5. For example,
            // -2 reads Qz and 9 reads Mz, so the default branch is never reached.
            int index = Math.Min(Math.Abs(Ind0), 5);
            double val = 0;
            switch (index)
            {
                case 0:
                    val = this.N;
                    break;
                case 1:
                    val = this.Qy;
                    break;
                case 2:
                    val = this.Qz;
                    break;
                case 3:
                    val = this.T;
                    break;
                case 4:
                    val = this.My;
                    break;
                case 5:
                    val = this.Mz;
                    break;
                default:
                    break;
            }
            return val;
        }

        public InternalForces ShallowCopy()
        {
            return (InternalForces)this.MemberwiseClone();
        }
    }
}
