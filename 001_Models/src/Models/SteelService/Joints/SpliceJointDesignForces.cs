/*
 * Collects the governing internal force sets of a beam splice and splits each into the share
 * carried by the bottom flange, the top flange and the web. CalculateSpliceForces must run before
 * the three splice lists are read: they stay null until then and are rebuilt on every call. The
 * split moves half of N, Qy and Mz to each flange, turns My into an opposing flange force pair
 * over lever arm hmin, and gives Qz to the web.
 */
using System.Collections.Generic;

using SpatialUtils;

namespace Models.SteelService.Joints
{
    public sealed class SpliceJointDesignForces
    {
        /// <summary>
        /// Each of these six governing sets is optional; a null set is skipped when splitting.
        /// </summary>
        public InternalForces maxNTension { get; set; }
        public InternalForces maxNCompression { get; set; }
        public InternalForces maxMy { get; set; }
        public InternalForces maxMz { get; set; }
        public InternalForces maxQz { get; set; }
        public InternalForces maxQy { get; set; }

        /// <summary>
        /// Lever arm between the flange forces, set from the argument of CalculateSpliceForces.
        /// </summary>
        public double hmin { get; private set; }

        /// <summary>
        /// The three lists are parallel: entry k of each comes from the same governing set, in the
        /// order tension, compression, My, Mz, Qy, Qz.
        /// </summary>
        public List<InternalForces> botSplices { get; private set; }

        public List<InternalForces> topSplices { get; private set; }

        public List<InternalForces> webSplices { get; private set; }
        
        public SpliceJointDesignForces()
        {

        }

        /// <summary>
        /// The copy holds the same force objects and list instances as the original until
        /// CalculateSpliceForces replaces the lists on one of them.
        /// </summary>
        public SpliceJointDesignForces ShallowCopy()
        {
            return (SpliceJointDesignForces)this.MemberwiseClone();
        }

        /// <summary>
        /// Without any governing set assigned, the three lists end up empty.
        /// </summary>
        public void CalculateSpliceForces(double _hmin)
        {
            botSplices = new List<InternalForces>();
            topSplices = new List<InternalForces>();
            webSplices = new List<InternalForces>();
            hmin = Utils.PositiveNotZero(_hmin);

            InternalForces[] intForce = null;
            if (maxNTension != null)
            {
                intForce = SplitSpliceJointDesignForces(maxNTension, hmin);
                botSplices.Add(intForce[0]);
                topSplices.Add(intForce[1]);
                webSplices.Add(intForce[2]);
            }
            if (maxNCompression != null)
            {
                intForce = SplitSpliceJointDesignForces(maxNCompression, hmin);
                botSplices.Add(intForce[0]);
                topSplices.Add(intForce[1]);
                webSplices.Add(intForce[2]);
            }
            if (maxMy != null)
            {
                intForce = SplitSpliceJointDesignForces(maxMy, hmin);
                botSplices.Add(intForce[0]);
                topSplices.Add(intForce[1]);
                webSplices.Add(intForce[2]);
            }
            if (maxMz != null)
            {
                intForce = SplitSpliceJointDesignForces(maxMz, hmin);
                botSplices.Add(intForce[0]);
                topSplices.Add(intForce[1]);
                webSplices.Add(intForce[2]);
            }
            if (maxQy != null)
            {
                intForce = SplitSpliceJointDesignForces(maxQy, hmin);
                botSplices.Add(intForce[0]);
                topSplices.Add(intForce[1]);
                webSplices.Add(intForce[2]);
            }
            if (maxQz != null)
            {
                intForce = SplitSpliceJointDesignForces(maxQz, hmin);
                botSplices.Add(intForce[0]);
                topSplices.Add(intForce[1]);
                webSplices.Add(intForce[2]);
            }
        }

        /// <summary>
        /// Returns bottom, top and web shares in that order, or null for a null set. With N 100, My
        /// 50 and hMin 0.5, the couple force is 100, so the bottom gets N -50 and the top 150. Qy
        /// 20 and Mz 8 give each flange 10 and 4, and the web takes all of Qz.
        /// </summary>
        private InternalForces[] SplitSpliceJointDesignForces(InternalForces curSet, double _hmin)
        {
            // in FEM Nx, Mz, Qz are in the plane of the beam
            // Qy and My are in the normal plane of the beam
            // With My present Nx has to be split into two opposite forces
            double hMin = Utils.PositiveNotZero(_hmin);
            InternalForces[] retVal = null;
            if (curSet != null)
            {
                InternalForces botF = new InternalForces();
                InternalForces topF = new InternalForces();
                InternalForces webF = new InternalForces();
                botF.N = topF.N = curSet.N / 2;
                botF.N = botF.N - curSet.My / hMin;
                topF.N = topF.N + curSet.My / hMin;

                botF.Qy = topF.Qy = curSet.Qy / 2;

                webF.Qz = curSet.Qz;
                botF.Mz = topF.Mz = curSet.Mz / 2;
                retVal = new InternalForces[] { botF, topF, webF };
            }
            return retVal;
        }
    }
}
