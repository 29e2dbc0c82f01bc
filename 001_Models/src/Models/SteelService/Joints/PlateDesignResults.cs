/*
 * Holds the four utilization ratios of a plate check together with the design code and a rounding
 * count. isOk tests every ratio against a range, and GetMax returns the governing one.
 */
using System;
using System.Linq;

namespace Models.SteelService.Joints
{
    public sealed class PlateDesignResults
    {
        public int ResultRoudness { get; set; }
        public CheckedDesignCode DesignCode { get; set; }
        public double Shear { get; set; }
        public double Bending { get; set; }
        public double LTBuckling { get; set; }
        public double StructInteg { get; set; }

        /// <summary>
        /// True only when Shear, Bending, StructInteg and LTBuckling all lie in the inclusive
        /// range; with the defaults, a ratio of 1.0 passes and 1.0001 fails.
        /// </summary>
        public bool isOk(double min = 0.0, double max = 1.0)
        {
            bool retVal = false;
            if (Shear >= min
                && Shear <= max
                && Bending >= min
                && Bending <= max
                && StructInteg >= min
                && StructInteg <= max
                && LTBuckling >= min
                && LTBuckling <= max)
            {
                retVal = true;
            }
            return retVal;
        }

        public double GetMax()
        {
            // Largest of the four ratios, so one value can be compared against 1.0.
            return Math.Max(Math.Max(Math.Max(this.Shear, this.Bending), this.LTBuckling), this.StructInteg);
        }

        public PlateDesignResults ShallowCopy()
        {
            return (PlateDesignResults)this.MemberwiseClone();
        }

        /// <summary>
        /// New results start with rounding 3 and all ratios 0, which isOk accepts with its default
        /// range.
        /// </summary>
        public PlateDesignResults(int defaultResultRoudness = 3)
        {
            this.ResultRoudness = defaultResultRoudness;
            this.Shear = 0;
            this.Bending = 0;
            this.LTBuckling = 0;
            this.StructInteg = 0;
        }

        public PlateDesignResults(CheckedDesignCode designCode, int defaultResultRoudness = 3)
            : this(defaultResultRoudness)
        {
            this.DesignCode = designCode;
        }
    }
}
