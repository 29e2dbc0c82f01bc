/*
 * Pairs an element ID with RSNForces results. The list constructor stores the caller's list
 * itself, while the single-item constructor starts a new list.
 */
using System.Collections.Generic;

namespace Models.SteelService
{
    public sealed class ResultsElement
    {
        public int ID;
        public List<RSNForces> MemberRSN;

        public ResultsElement()
        { }

        public ResultsElement(int ID, RSNForces curRSN)
        {
            this.ID = ID;
            this.MemberRSN = new List<RSNForces>();
            this.MemberRSN.Add(curRSN);
        }

        public ResultsElement(int ID, List<RSNForces> MemberRSN)
        {
            this.ID = ID;
            this.MemberRSN = MemberRSN;
        }
    }
}
