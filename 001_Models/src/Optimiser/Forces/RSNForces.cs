/*
 * Groups the InternalForces samples of one member under an RsnID and picks the sample holding the
 * largest value, or the largest absolute value, of the force chosen by index through
 * InternalForces.ValueByIndex. The methods that return a double throw ArgumentNullException when
 * the list is null. The methods that return InternalForces pass the chosen sample to the copy
 * constructor, so callers get a new object. Overloads with minLoc and maxLoc search only samples
 * whose Location lies between those bounds, inclusive.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Models.SteelService
{
    public sealed class RSNForces
    {
        /// <summary>
        /// Marks a set built by the parameterless constructor, which has no RsnID.
        /// </summary>
        public readonly static int NONE_ID = -1;

        public int RsnID { get; private set; }
        public List<InternalForces> MemberForces { get; private set; }

        public RSNForces()
        {
            this.RsnID = NONE_ID;
            MemberForces = new List<InternalForces>();
        }

        public RSNForces(int RsnID, InternalForces curForce)
        {
            this.RsnID = RsnID;
            this.MemberForces = new List<InternalForces>();
            this.MemberForces.Add(curForce);
        }

        public RSNForces(int RsnID, List<InternalForces> curRSN)
        {
            this.RsnID = RsnID;
            // Stores the caller's list itself, so later edits to that list show up here.
            this.MemberForces = curRSN;
        }

        public double MaxAbsForce(int index)
        {
            if (MemberForces == null)
                throw new ArgumentNullException(String.Format("MemberForces cannot be equal to null: check rsnID={0}", RsnID));

            // OrderByDescending is stable, so ties keep list order; for example, N values 5, -8, 8
            // give -8. An empty list makes FirstOrDefault return null, and the next line then
            // throws NullReferenceException.
            InternalForces maxInternalForces = MemberForces.OrderByDescending(o => Math.Abs(o.ValueByIndex(index))).FirstOrDefault();
            return maxInternalForces.ValueByIndex(index);
        }

        public double MaxAbsForceLocation(int index)
        {
            if (MemberForces == null)
                throw new ArgumentNullException(String.Format("MemberForces cannot be equal to null: check rsnID={0}", RsnID));

            InternalForces maxInternalForces = MemberForces.OrderByDescending(o => Math.Abs(o.ValueByIndex(index))).FirstOrDefault();
            return maxInternalForces.Location;

        }

        public InternalForces MaxAbsInternalForce(int index)
        {
            // A null or empty list, or an empty location range, yields null, and the copy
            // constructor then throws NullReferenceException.
            return new InternalForces(MemberForces?.OrderByDescending(o => Math.Abs(o.ValueByIndex(index))).FirstOrDefault());
        }

        public InternalForces MaxAbsInternalForce(int index, double minLoc, double maxLoc)
        {
            return new InternalForces(this.MemberForces?.Where(o => o.Location >= minLoc && o.Location <= maxLoc).OrderByDescending(o => Math.Abs(o.ValueByIndex(index))).FirstOrDefault());
        }

        public double MaxForce(int index)
        {
            if (MemberForces == null)
                throw new ArgumentNullException(String.Format("MemberForces cannot be equal to null: check rsnID={0}", RsnID));

            // The ordering here is signed: for My values -10, 4, 2 this returns 4, whereas
            // MaxAbsForce returns -10.
            InternalForces maxInternalForces = MemberForces.OrderByDescending(o => o.ValueByIndex(index)).FirstOrDefault();
            return maxInternalForces.ValueByIndex(index);
        }

        public double MaxForceLocation(int index)
        {
            if (MemberForces == null)
                throw new ArgumentNullException(String.Format("MemberForces cannot be equal to null: check rsnID={0}", RsnID));

            InternalForces maxInternalForces = MemberForces.OrderByDescending(o => o.ValueByIndex(index)).FirstOrDefault();
            return maxInternalForces.Location;
        }

        public InternalForces MaxInternalForce(int index)
        {
            return new InternalForces(MemberForces?.OrderByDescending(o => o.ValueByIndex(index)).FirstOrDefault());
        }

        public InternalForces MaxInternalForce(int index, double minLoc, double maxLoc)
        {
            return new InternalForces(this.MemberForces?.Where(o => o.Location >= minLoc && o.Location <= maxLoc).OrderByDescending(o => o.ValueByIndex(index)).FirstOrDefault());
        }
    }
}
