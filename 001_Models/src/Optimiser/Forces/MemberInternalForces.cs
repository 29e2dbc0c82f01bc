/*
 * Defines containers for member force results. MemberInternalForces ties a member ID to its
 * RSNForces list. ExtremeInternalForces records an RsnID and a location. ExtremeMemberForces keeps
 * twelve such lists, a min and a max list for each of N, Qy, Qz, T, My and Mz. Its ShallowCopy
 * builds new lists filled with memberwise clones of the items, so editing the copy's lists or
 * items leaves the source unchanged.
 */
using System.Collections.Generic;

namespace Models.SteelService
{
    public sealed class MemberInternalForces
    {
        public int MemberID;
        /// <summary>
        /// Each entry holds one RsnID's list of InternalForces samples for this member.
        /// </summary>
        public List<RSNForces> RsnForces;
    }

    public sealed class ExtremeInternalForces
    {
        public int RsnID;
        /// <summary>
        /// Location is stored as given here; unlike the InternalForces constructor, it is not
        /// clamped to 0..1.
        /// </summary>
        public double Location;

        /// <summary>
        /// Both fields are value types, so the memberwise clone shares nothing with its source.
        /// </summary>
        public ExtremeInternalForces ShallowCopy()
        {
            return (ExtremeInternalForces)this.MemberwiseClone();
        }
    }

    public sealed class ExtremeMemberForces
    {
        public List<ExtremeInternalForces> N_min;
        public List<ExtremeInternalForces> N_max;

        public List<ExtremeInternalForces> Qy_min;
        public List<ExtremeInternalForces> Qz_min;

        public List<ExtremeInternalForces> Qy_max;
        public List<ExtremeInternalForces> Qz_max;
        public List<ExtremeInternalForces> T_min;
        public List<ExtremeInternalForces> T_max;

        public List<ExtremeInternalForces> My_min;
        public List<ExtremeInternalForces> Mz_min;

        public List<ExtremeInternalForces> My_max;
        public List<ExtremeInternalForces> Mz_max;

        public ExtremeMemberForces()
        { }

        public ExtremeMemberForces ShallowCopy()
        {
            // A null list in the source stays null in the copy, while an empty list becomes a new
            // empty list. A null item inside a list throws when ShallowCopy is called on it.
            ExtremeMemberForces copy = new ExtremeMemberForces();
            // Every list field has its own block below. A list field added to the class needs a
            // block of its own here, or the copy will leave that field null.
            if (this.N_min != null)
            {
                copy.N_min = new List<ExtremeInternalForces>();
                foreach (var item in this.N_min)
                    copy.N_min.Add(item.ShallowCopy());
            }

            if (this.N_max != null)
            {
                copy.N_max = new List<ExtremeInternalForces>();
                foreach (var item in this.N_max)
                    copy.N_max.Add(item.ShallowCopy());
            }

            if (this.Qy_min != null)
            {
                copy.Qy_min = new List<ExtremeInternalForces>();
                foreach (var item in this.Qy_min)
                    copy.Qy_min.Add(item.ShallowCopy());
            }

            if (this.Qy_max != null)
            {
                copy.Qy_max = new List<ExtremeInternalForces>();
                foreach (var item in this.Qy_max)
                    copy.Qy_max.Add(item.ShallowCopy());
            }

            if (this.Qz_min != null)
            {
                copy.Qz_min = new List<ExtremeInternalForces>();
                foreach (var item in this.Qz_min)
                    copy.Qz_min.Add(item.ShallowCopy());
            }

            if (this.Qz_max != null)
            {
                copy.Qz_max = new List<ExtremeInternalForces>();
                foreach (var item in this.Qz_max)
                    copy.Qz_max.Add(item.ShallowCopy());
            }

            if (this.My_min != null)
            {
                copy.My_min = new List<ExtremeInternalForces>();
                foreach (var item in this.My_min)
                    copy.My_min.Add(item.ShallowCopy());
            }

            if (this.My_max != null)
            {
                copy.My_max = new List<ExtremeInternalForces>();
                foreach (var item in this.My_max)
                    copy.My_max.Add(item.ShallowCopy());
            }

            if (this.Mz_min != null)
            {
                copy.Mz_min = new List<ExtremeInternalForces>();
                foreach (var item in this.Mz_min)
                    copy.Mz_min.Add(item.ShallowCopy());
            }

            if (this.Mz_max != null)
            {
                copy.Mz_max = new List<ExtremeInternalForces>();
                foreach (var item in this.Mz_max)
                    copy.Mz_max.Add(item.ShallowCopy());
            }

            if (this.T_min != null)
            {
                copy.T_min = new List<ExtremeInternalForces>();
                foreach (var item in this.T_min)
                    copy.T_min.Add(item.ShallowCopy());
            }

            if (this.T_max != null)
            {
                copy.T_max = new List<ExtremeInternalForces>();
                foreach (var item in this.T_max)
                    copy.T_max.Add(item.ShallowCopy());
            }

            return copy;
        }
    }
}
