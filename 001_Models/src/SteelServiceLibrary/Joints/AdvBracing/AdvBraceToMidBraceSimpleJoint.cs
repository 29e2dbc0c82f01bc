using System;
using System.Collections.Generic;
using System.Linq;

using SpatialUtils;

namespace Models.SteelService.Joints
{
    public sealed class AdvBraceToMidBraceSimpleJoint : Joint, IBraceSimpleJoint
    {
        /// <summary>
        /// All lengths are in metres; this is 20 mm.
        /// </summary>
        public const double GAPBETWEENGUSSETS = 20 / 1000.0;
        public const string DEFAULTPLATESTEEL = "S275";
        public const int PRECISEFORLINEARDIMENSION = 3;
        public const int PRECISEFORTHICKNESS = 3;
        public const double LINEARDIMENSIONMULTIPLICITY = 10 / 1000.0;
        public const double THICKNESSMULTIPLICITY = 1 / 1000.0;
        public const double DEFAULTHOLEGAP = 3 / 1000.0;
        public const string DEFAULTBOLTDESCRIPTION = "M20x100-8.8|EN_ISO4014+EN1993-1-8";
        public const double DEFAULTBOLTDIAMETER = 20 / 1000.0; // m

        #region Design Data

        #region InitialData
        private double angleBetweenVectors;
        public JointTypeVariant Var { get; set; }
        public BoltSetType BoltSetType { get; set; }
        public string BoltSetDescription { get; set; }
        /// <summary> Number of bolts along y-direction (n1 -vertical direction along plate height) </summary>
        public int n1 { get; set; }
        /// <summary>Number of bolts along z-direction (n2 -horizontal direction along plate width)</summary>
        public int n2 { get; set; }
        /// <summary>Bolt diameter</summary>
        public double d { get; set; }
        /// <summary>Hole diameter (based on bolt diameter)</summary>
        public double d0
        {
            get
            {
                double _d0 = 0.0;
                if (_BoltsDesign != null)
                    _d0 = _BoltsDesign.diamHole(d);
                else
                    _d0 = d + DEFAULTHOLEGAP;
                return _d0;
            }
        }
        /// <summary>Horizontal distance between bolt rows (in z direction)</summary>
        public double e2 { get; set; } //Property 12 = l4
        /// <summary>Spacing between bolt row (along width direction)</summary>
        public double p2 { get; set; }//Property 12
        /// <summary>Horizontal distance between bolt columns (in y direction)</summary>
        public double e1 { get; set; } //Property 11 = l5
        /// <summary>Spacing between bolt column (along height direction)</summary>
        public double p1 { get; set; } //Property 11
        /// <summary>Distance along Global z from the bottom flange of the base beam to the beveled edge of the teeplate along the vertical direction</summary>
        public double l1 { get; set; }
        /// <summary>Endplate height</summary>
        public double l2 { get; set; }
        /// <summary>Width of the triangular plate and the insertion of the bolt in this plate (along global Z)</summary>
        public double l3 { get; set; }
        /// <summary> Horizontal distance between the outermost row of bolts and plate edge, in x direction</summary>
        public double dx { get; set; } //Property 1
        /// <summary> Vertical distance between the outermost row of bolts and plate edge, in y direction</summary>
        public double dy { get; set; } //Property 1
        /// <summary> Horizontal distance from the bottom edge of tape plate to bolts , in y direction</summary>
        public double d1 { get; set; } //Property 2
        /// <summary> Horizontal distance from the edge of the tape plate to bolts , in z direction</summary>
        public double d2 { get; set; } //Property 10
        /// <summary>Vertical distance from the triangle and tee plate to the bolts , in y direction</summary>
        public double d3 { get; set; } //Property 14
        /// <summary>Vertical distance from the top edge of triangular plate  to bolts , in y direction</summary>
        public double d4 { get; set; } //Property 14
        /// <summary>Endplate width - along probeam axis - Global z</summary>
        public double bep { get; set; } //Property 10
        /// <summary>End plate height - along probrace axis - Global y</summary>
        public double hep { get { return btp; } } //Property 13
        /// <summary>End plate thickness - Depth - along Global x</summary>
        public double tep { get; set; } //Property 13
        /// <summary>TEe plate width attached along the web  - along global z - it is normal to the web</summary>
        public double btp { get; set; } //Property 13

        /// <summary>Tee plate height  - along probrace axis - Global y</summary>
        public double htp { get; set; } //Property 13
        /// <summary>Tee plate thickness attached along the flange - along global x</summary>
        public double ttp { get; set; } //Property 13
        public double tgp { get; set; }
        /// <summary> While  width = btp  And depth = extgp  they should form a minimal concrete square region around the bolts</summary>
        public double extgp { get; set; }
        /// <summary>Gusset plate width along global z from support edge to tee plate</summary>
        public double bepgp { get; set; }
        /// <summary>Gusset plate height</summary>
        public double hepgp { get; set; }
        /// <summary>Gusset plate thickness</summary>
        public double tepgp { get; set; }

        /// <summary>2D distance along x - from the out bolt to the edge</summary>
        public double dzz { get; set; }
        /// <summary>2D distance along x </summary>
        public double dyy { get; set; }

        /// <summary> Weld from brace to tee plate</summary>
        public double sep { get; set; }
        /// <summary> Weld length for TEEPLATE from triangle plate along flange</summary>
        public double stp { get; set; }
        /// <summary> Weld around the gusset plate</summary>
        public double sgp { get; set; }

        /// <summary>Angle between vertical and brace axis (columns along y, brace along x and teeplate normal to flange along z)</summary>
        public double tetta { get; set; }// usually 30 but between 15-> 45 degrees
        /// <summary>
        /// Complement of tetta in degrees: 30 gives 60.
        /// </summary>
        public double gamma { get { return 90 - tetta; } }
        public double angle { get; set; }
        /// <summary>Distance between plate  and beam's surface - along x</summary>
        public double intdx { get; set; } //End plate - teeplate
        public double intdy { get; set; } //Teeplate -beam

        /// <summary>Web's thickness</summary>
        public double tw { get; set; }
        /// <summary>Brace's thickness</summary>
        public double tbr { get; set; }

        /// <summary>Angle between Horizontal (Φ)and brace  axis  - the base beam is vertical to X axis</summary>
        public double alfa { get; set; }
        /// <summary>Angle between elevation (α)and brace on Z axis  - this angle is always 90  ° </summary>
        public double alfa0 { get; set; }
        /// <summary>Angle between brace  axis and vertical (β)</summary>
        public double betta { get; set; }

        /// <summary> if b/t < 30 radius = b else radius = 30 t</summary>
        public double radius { get; set; }
        #endregion
        public BraceDesignResults DesignResults { get; set; }

        /// <summary> Index of bracing (0 - first brace, 1-second brace)</summary>
        public int ind { get; set; }

        public bool connectToWeb { get; set; }
        public bool oneEdgeSupport { get; set; }

        public List<EndPlate> EndPlate { get; set; }
        public TeePlate TeePlate { get; set; }
        public GussetPlate GussetPlate { get; set; }
        public List<BoltSet> Bolts { get; set; }
        private bool fromBelow { get; set; }
        #endregion

        public AdvBraceToMidBraceSimpleJoint()
        {
        }

        public AdvBraceToMidBraceSimpleJoint(ISteelServiceInterfaces _Factory, int _ID)
            : base(_Factory, _ID)
        {
            Type = JointType.SimpleBrace;
            Var = JointTypeVariant.TeePlateToEndPlate;
            BoltSetType = BoltSetType.WasherWasherNut;

            // bolt holes factory
            _BoltsDesign = null;

            EndPlate = new List<EndPlate>();
            TeePlate = new TeePlate();

            GussetPlate = new GussetPlate();
            Bolts = new List<BoltSet>();

            DesignResults = new BraceDesignResults();

            ind = 0;
            connectToWeb = true;
            oneEdgeSupport = true;
        }

        /// <summary>
        /// Construct a connection joint between 2 elements
        /// </summary>
        /// <param name="_Factory"></param>
        /// <param name="_ID"></param>
        /// <param name="brace"></param>
        /// <param name="baseBrace">Connected brace. The tested brace will be located below this brace</param>
        /// <param name="_index">Index of node where brace will be connected to baseBrace.0-first node, 1-second node</param>
        /// <param name=" __HoleDiameter"></param>
        /// <param name="_n2">Number of bolts along z-direction (n2 -horizontal direction along plate width)</param>
        /// <param name="_n1">Number of bolts along y-direction (n1 -vertical direction along plate height)</param>

        public AdvBraceToMidBraceSimpleJoint(ISteelServiceInterfaces _Factory, int _ID, Element brace, Element baseBrace, int _index = 0, ISteelBoltsDesign __HoleDiameter = null, int _n2 = 2, int _n1 = 1)
            : base(_Factory, _ID)
        {
            // The brace must exist and be a SimpleBrace.
            if (brace == null
                || brace != null && brace.TypeElement != ElementType.SimpleBrace)
                throw new ArgumentNullException();

            // The base element must be a SimpleBrace with a non-null Joints list.
            if (baseBrace == null
                || baseBrace != null && ((baseBrace.TypeElement != ElementType.SimpleBrace)
                || baseBrace.Joints == null))
                throw new ArgumentNullException();

            // Only 2 or 3 bolts across are accepted here. n1 outside 1..4 is not rejected but
            // reset to 1 by SetN1N2.
            if (_n2 < 2 || _n2 > 3)
                throw new ArgumentException("n2 violates the rule: (_n2 < 2 || _n2 > 3)");

            // bolt holes factory
            _BoltsDesign = __HoleDiameter;

            ind = _index;
            // An index other than 0 or 1 falls back to node 0.
            if (ind < 0 || ind > 1) ind = 0;

            try
            {
                MasterID = brace.ID;
                ConnectedID.Add(baseBrace.ID);
                oneEdgeSupport = true;

                Type = JointType.SimpleBrace;
                Var = JointTypeVariant.TeePlateToEndPlate;
                BoltSetType = BoltSetType.WasherWasherNut;
                BoltSetDescription = DEFAULTBOLTDESCRIPTION;

                //1 Initial data
                d = DEFAULTBOLTDIAMETER;
                tw = baseBrace.Sec.t;
                // Initialize thickness of wall (brace)
                tbr = brace.Sec.t;

                // Declare n1, n2 and set them
                SetN1N2(_n1, _n2);

                // Set other initial data
                SetDefaultDimention10(brace.Sec.b);
                // The sizing steps depend on order. Thicknesses need d. Welds need the
                // thicknesses. Dimension 12 needs d and n1. Dimension 13 needs e1, e2, p1, p2, d2
                // and tep. CalculateL1 needs dx, d1, btp and the tetta set just before it.
                SetDefaultThicknesses();
                // calculate default weld dimentions
                SetDefaultWeldThicknesses();
                SetDefaultDimention12(true);
                SetDefaultDimention13(brace.Sec.h);

                // location of connected brace
                WhereIsBraceConnected(brace, ind);

                dx = CalculateDx(baseBrace);
                // Half the combined tee and gusset thickness: 10 mm plates give 0.01.
                dy = 0.5 * (ttp + tgp);

                // calculate initial angle between brace and base beam
                SetDefaultDimention2(brace, baseBrace, ind);

                // calculate depth of end triangular plate
                CalculateL1();

                //2 Create joint detailed paramerets

                CreateJointDetails(brace, baseBrace, ind);

                // 4 SetDesignResults
                DesignResults = new BraceDesignResults();
            }
            catch (Exception)
            {
                // Any exception raised while sizing or building parts is absorbed here and only
                // reported through Status.
                Status = DesignStatus.WrongJointType;
            }
        }

        internal void WhereIsBraceConnected(Element brace, int ind1)
        {
            connectToWeb = true;
            int _indOther = 1;
            if (ind1 == 1)
                _indOther = 0;

            SSPoint3D[] centerLine = brace.GetCenterLine();
            double z1 = centerLine[ind1].Z;
            double z2 = centerLine[_indOther].Z;
            // fromBelow is set when the far end of the brace is lower than the connected end.
            if (z2 < z1)
                fromBelow = true;
            else
                fromBelow = false;
        }
        internal void CreateJointDetails(Element brace, Element baseBrace, int ind)
        {
            // Update offset for brace
            UpdateBraceOffset(brace, ind);

            // Node 0 binds the end plate at the top and node 1 at the bottom.
            PlateBinding _type = PlateBinding.Bottom;
            if (ind == 0)
                _type = PlateBinding.Top;

            // update Insertion Point with orientation
            SSPoint3D[] centerLine = brace.GetCenterLine();
            InsertionPoint = new SSPoint3D(centerLine[ind]);
            InsertionPointOffset = new Offset(brace, ind);

            // 1 Update End Plate parameters 
            Offset p;
            SSPoint3D OffsetPoint;
            //end plates
            string steelGrade = brace.Mat.Grade.Substring(0, 4);
            string standard = "EN10025-2";
            Material mat = Factory.CreateMaterial(standard, steelGrade, true);
            string description = mat.Grade + "|" + standard;
            if (EndPlate == null)
                EndPlate = new List<EndPlate>();
            if (Var == JointTypeVariant.TeePlateToEndPlate)
            {
                p = InsertionPointOffset.ShallowCopy();
                var plate = new EndPlate(InsertionPoint,
                    p, bep, hep, tep, 0, description,
                    _type);
                plate.UpdateSteel(mat);
                EndPlate.Add(plate);
            }
            else if (Var == JointTypeVariant.TeePlateToBrace)
            {
                // Tape plates attached to brace

                double _bep = 0.5 * (bep - ttp);
                double _d = 0.5 * (_bep + ttp);
                OffsetPoint = new SSPoint3D(-_d, 0, 0);
                OffsetPoint.Transform(InsertionPointOffset);
                p = InsertionPointOffset.ShallowCopy();
                p.dX = OffsetPoint.X;
                p.dY = OffsetPoint.Y;
                p.dZ = OffsetPoint.Z;
                var plate1 = new EndPlate(InsertionPoint,
                    p, _bep, hep, tep, 0, steelGrade,
                    _type);
                plate1.UpdateSteel(mat);
                EndPlate.Add(plate1);


                OffsetPoint = new SSPoint3D(_d, 0, 0);
                OffsetPoint.Transform(InsertionPointOffset);
                p = InsertionPointOffset.ShallowCopy();
                p.dX = OffsetPoint.X;
                p.dY = OffsetPoint.Y;
                p.dZ = OffsetPoint.Z;
                plate1 = new EndPlate(InsertionPoint,
                    p, _bep, hep, tep, 0, steelGrade,
                    _type);
                plate1.UpdateSteel(mat);
                EndPlate.Add(plate1);
            }

            // 2 Update TeePlate parameters 
            p = InsertionPointOffset.ShallowCopy();
            Offset pr;
            // Node 0 and node 1 rotate in opposite senses, mirroring the tee plate for each brace
            // end.
            if (ind == 0)
            {
                pr = new Offset(0, 0, 0, 0, -90, 0);
            }
            else
            {
                pr = new Offset(0, 0, 0, 0, 90, 0);
            }
            InsertionPointOffset.AddOffset(pr);

            // update tee plate z - endplate.htp - tepl.htp
            OffsetPoint = new SSPoint3D(-l2, 0, 0);
            OffsetPoint.Transform(InsertionPointOffset);
            InsertionPointOffset.dX = OffsetPoint.X;
            InsertionPointOffset.dY = OffsetPoint.Y;
            InsertionPointOffset.dZ = OffsetPoint.Z;


            TeePlate = new TeePlate(InsertionPoint,
                InsertionPointOffset, btp, htp, ttp, 0, steelGrade);
            TeePlate.UpdateSteel(mat);
            TeePlate.CreateHoles(n1, d0, e2, p2, e1, n2, p1);


            // 3 Update GussetPlate parameters ** 
            SSPoint3D globalY0 = baseBrace.YDirection;
            SSPoint3D globalY = brace.YDirection;
            angleBetweenVectors = SSPoint3D.AngleBetweenVectors(globalY0, globalY);

            // The bolt head offset depends on two things: which end is higher, and whether the two
            // braces' Y directions are parallel (angle below 1E-08). The extra tgp moves the bolts
            // past the gusset when it lies on that side. The packet clamped by each bolt is always
            // ttp + tgp.
            double x;
            if (fromBelow)
            {
                if (angleBetweenVectors < 1E-08)
                {
                    x = tgp + 0.5 * ttp;
                }
                else
                {
                    x = 0.5 * ttp;
                }
            }
            else
            {
                if (angleBetweenVectors < 1E-08)
                {
                    x = 0.5 * ttp;
                }
                else
                {
                    x = tgp + 0.5 * ttp;
                }
            }
            UpdateBoltSet(BoltSetDescription, BoltSetType, x, ttp + tgp);

            //gussets attached to brace
            CreateGussetPlate(steelGrade, mat);
        }
        internal void CreateGussetPlate(string steelPlate, Material plateSteel)
        {
            double a = Math.Tan(tetta * Math.PI / 180);

            // Half-height is half the tee plate width plus the extension. For example, btp = 0.2
            // and extgp = 0.01 give hp = 0.11 and H = 0.22.
            double hp = 0.5 * btp + extgp;
            double H = 2 * hp;

            oneEdgeSupport = true;

            double x = l1 + l2 - tep - d2;
            // At 30 degrees, 0.11/0.577 ≈ 0.19 is added to the gusset length. The offset then also
            // includes l1.
            double offsetY = hp / a;
            x += offsetY;
            offsetY += l1;
            Offset offset = InsertionPointOffset.ShallowCopy();
            if (!fromBelow)
            {
                Offset offsetAngle = new Offset(0, 0, 0, 180, 0, 0);
                offset.AddOffset(offsetAngle);
            }
            double y = dy;
            // The same parallel-Y test as the bolt offset flips the gusset to the opposite face of
            // the tee plate, keeping the plate and the bolts on matching sides.
            if (angleBetweenVectors < 1E-08)
            {
                y = -dy;

            }
            GussetPlate = new GussetPlate(InsertionPoint, offset, x,
                H, tgp, offsetY, hp, hp, hp, gamma, y, steelPlate);
            GussetPlate.UpdateSteel(plateSteel);

            GussetPlate.CreateHoles(n1, d0, e2, p2, e1, n2, p1);
        }

        internal void SetDefaultDimention10(double b)
        {
            d1 = DEFAULTBOLTDIAMETER;
            d3 = LINEARDIMENSIONMULTIPLICITY;
            d2 = DEFAULTBOLTDIAMETER;
            // The end plate is 10 mm wider than the brace on each side, passed through MyRound
            // with the 10 mm step.
            double _bep = b + 2 * d3;
            bep =  Utils.MyRound(_bep,LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);

            extgp = LINEARDIMENSIONMULTIPLICITY;
        }

        internal void SetDefaultThicknesses()
        {
            //minimal thickness for elements

            //Tee plate thickness
            ttp = Math.Round((0.5 * d), PRECISEFORTHICKNESS);
            tep = ttp;
            //Gusset plate thickness
            tgp = ttp;
        }
        internal void SetDefaultWeldThicknesses()
        {
            // Called from the element constructor before any plate exists, so every grade here is
            // null and the 0.6 factor applies.
            stp = GetS(TeePlate?.SteelMaterial?.Grade, ttp);
            sep = GetS(EndPlate?.FirstOrDefault()?.SteelMaterial?.Grade, tbr);
            sgp = GetS(GussetPlate?.SteelMaterial?.Grade, tgp);
            // The gusset weld is never thinner than 1.2 times the base brace wall.
            sgp = Math.Round(Math.Max(sgp, 1.2 * tw), PRECISEFORTHICKNESS);
        }
        internal void SetDefaultDimention12(bool calculateAll = true)
        {
            if (calculateAll)
            {
                // For d = 20 mm: e2 = 50, e1 = 40, p2 = 60 mm. With calculateAll false these keep
                // their current values.
                e2 = Utils.MyRound(2.5 * d, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                e1 = Utils.MyRound(2.0 * d, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                p2 = Utils.MyRound(3.0 * d, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
            }
            // p1 is always recomputed because it depends on n1. A single row has no pitch.
            if (n1 > 1)
            {
                p1 = Utils.MyRound(3.5 * d, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
            }
            else
            {
                p1 = 0;
            }
        }

        internal void SetDefaultDimention13(double braceh)
        {
            // The bolt pattern sets the tee plate width: 2*e2 + p2*(n2-1). With d = 20 mm and n2 =
            // 2 this gives 0.05*2 + 0.06 = 0.16 m. If brace h + 20 mm is larger, the plate takes
            // that width and p2 is spread to fill it. For example, h = 0.2 gives btp = 0.22 and p2
            // = 0.12. SetN1N2 keeps n2 at 2 or 3, so the division is never by zero.
            double _btp = 2.0 * e2 + p2 * (n2 - 1);

            double htp_t = braceh + GAPBETWEENGUSSETS;
            htp_t = Utils.MyRound(htp_t, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
            if (_btp >= htp_t)
            {
                btp = _btp;
            }
            else
            {
                btp = htp_t;
                p2 = (htp_t - 2.0 * e2) / (n2 - 1);
            }

            // For n1 = 1 and d = 20 mm: 2*0.04 + 0 + 0.02 = 0.10 m. The end plate length along the
            // brace, l2, then adds tep.
            htp = 2.0 * e1 + (n1 - 1) * p1 + d2;

            l2 = htp + tep;
            // In the brace variant the tee plate runs a further l3 = 0.1 m past l2 into the brace.
            if (Var == JointTypeVariant.TeePlateToBrace)
            {
                d4 = LINEARDIMENSIONMULTIPLICITY;
                l3 = 0.1;
                htp = l2 + l3;
            }
            else
            {
                d4 = 0;
                l3 = 0;
            }
            htp = Utils.MyRound(htp, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
        }
        internal void SetDefaultDimention2(Element brace, Element baseBrace, int ind1)
        {
            int _indOther = 1;
            if (ind1 == 1)
                _indOther = 0;
            SSPoint3D[] _baLine = brace.GetCenterLine();
            // insertion point
            double x1 = _baLine[ind1].X;
            double y1 = _baLine[ind1].Y;
            double z1 = _baLine[ind1].Z;
            // not below
            double x2 = _baLine[_indOther].X;
            double y2 = _baLine[_indOther].Y;
            double z2 = _baLine[_indOther].Z;
            SSPoint3D vect1 = new SSPoint3D(x2 - x1, y2 - y1, z2 - z1);

            int ind = 0;
            int secondInd = 1;
            // The lower node of the base brace is taken as its start.
            if (!(baseBrace.NodeCoords[0].Z < baseBrace.NodeCoords[1].Z))
            {
                ind = 1;
                secondInd = 0;
            }

            SSPoint3D[] _baseLine = baseBrace.GetCenterLine();
            double xb = _baseLine[ind].X;
            double yb = _baseLine[ind].Y;
            double zb = _baseLine[ind].Z;
            // not below
            double xbb = _baseLine[secondInd].X;
            double ybb = _baseLine[secondInd].Y;
            double zbb = _baseLine[secondInd].Z;
            SSPoint3D vectorBase = new SSPoint3D(xbb - xb, ybb - yb, zbb - zb);
            SSPoint3D vY = new SSPoint3D(-brace.YDirection.X, -brace.YDirection.Y, -brace.YDirection.Z);
            // The angle is measured around the reversed brace Y axis. The base vector runs from
            // the base brace's lower node to its upper node, so the result does not depend on node
            // order.
            tetta = SSPoint3D.AngleBetweenVectors(vect1, vectorBase, vY);

            // This folds the angle into 0..90 degrees. For example, 210 becomes 30, 150 becomes
            // 30, and 300 becomes 120 and then 60.
            if (tetta > 180 && tetta <= 360)
                tetta -= 180;
            if (tetta > 90 && tetta <= 180)
            {
                tetta = 180 - tetta;
            }
        }

        internal void SetN1N2(int _n1, int _n2)
        {
            if (_n2 < 2 || _n2 > 3)
                _n2 = 2;
            if (_n1 < 1 || _n1 > 4)
                _n1 = 1;
            n2 = _n2;
            n1 = _n1;
        }
        internal double GetS(string steelname, double _t)
        {
            double _s;
            // Any grade containing "S2" (the prefix of S275) gets the 0.5 factor; all others get
            // 0.6. For t = 10 mm this gives 0.007 against 0.009 after rounding to 3 decimals.
            if (!string.IsNullOrEmpty(steelname) && steelname.Contains(DEFAULTPLATESTEEL.Substring(0, 2)))
                _s = Math.Round(0.5 * _t / 0.7, 3);
            else
                _s = Math.Round(0.6 * _t / 0.7, 3);
            return _s;
        }
        /// <summary>
        /// returns bolt positions relative to the bolt group center
        /// </summary>
        /// <returns></returns>
        public List<BoltForce> GetBoltPositions()
        {
            List<BoltForce> _BoltList = new List<BoltForce>();
            // Positions are centred on the group. For n2 = 2, p2 = 0.06 and n1 = 1 the bolts sit
            // at (-0.03, 0) and (0.03, 0), each with r = 0.03.
            double hz0 = -0.5 * (n1 - 1) * p1;
            double h0 = -0.5 * (n2 - 1) * p2;

            for (int i = 0; i < n2; i++)
                for (int j = 0; j < n1; j++)
                {
                    double hz = i * p2 + h0;
                    double h = j * p1 + hz0;
                    // distance to the center
                    double r = Math.Sqrt(hz * hz + h * h);
                    _BoltList.Add(new BoltForce() { X = 0, Y = 0, r = r, lp = new SSPoint2D(hz, h) });
                }
            return _BoltList;
        }
        internal double CalculateDx(Element baseBrace)
        {
            return 0.5 * baseBrace.Sec.h;
        }
        internal void CalculateL1()
        {
            double _tetta = tetta * Math.PI / 180;
            double a = Math.Tan(_tetta);

            double b = Math.Sin(_tetta);
            double _dy = dx + d1;
            // l1 is the slanted run that clears dx + d1 at angle tetta, plus the triangle depth
            // 0.5*btp/tan(tetta). For example, at 30 degrees with dx = 0.1, d1 = 0.02 and btp =
            // 0.2: 0.12/0.5 + 0.1/0.577 ≈ 0.24 + 0.173 = 0.413, before rounding.
            l1 = _dy / b;

            // depth of a triangle
            double x = 0.5 * btp / a;
            l1 += x;
            l1 = Utils.MyRound(l1, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
        }
        public double CalculateNEdMax(double NEd, double K)
        {
            return 0;
        }

        /// <summary>
        /// update the value of connected brace.dX[ind]
        /// </summary>
        /// <param name="brace"></param>
        /// <param name="ind1"></param>
        /// <returns></returns>
        internal bool UpdateBraceOffset(Element brace, int ind1)
        {

            bool result = false;
            if (brace != null)
            {
                double dX = 1;
                if (ind1 == 1)
                    dX = -1;

                // The brace end is pulled back by l1 + l2, rounded to 3 decimals. The sign is
                // positive at node 0 and negative at node 1, so the cut always moves into the
                // brace. l1 and l2 must be computed before this runs.
                brace.dX[ind1] = Math.Round(dX * (l1 + l2), PRECISEFORTHICKNESS);
            }
            return result;
        }
        internal void UpdateBoltSet(string Description, BoltSetType type, double dZ, double packetThickness)
        {
            Bolts = new List<BoltSet>();
            for (int j = 0; j < n1; j++)
            {
                // Rows start e1 from the plate end and step by p1. Columns are centred across the
                // width.
                double y = e1 + j * p1;
                double h0 = -0.5 * (n2 - 1) * p2;
                for (int i = 0; i < n2; i++)
                {
                    // A new bolt set is fetched for every position, so each bolt has its own
                    // position.
                    BoltSet Bolt = Factory.GetBoltSetByDescription(type, Description, packetThickness);

                    // The bolt is lifted by its head height, plus the second washer for the
                    // washer-washer variants.
                    double k0 = Bolt._Bolt.k;
                    if (type == BoltSetType.WasherWasherNut || type == BoltSetType.WasherWasherNutNut)
                    {
                        k0 += Bolt._Washer2.Geometry.s;
                    }
                    double z = h0 + i * p2;
                    SSPoint3D offsetPoint = new SSPoint3D(y, z, dZ + k0);
                    // transform to gloabal coordinates
                    offsetPoint.Transform(InsertionPointOffset);
                    Offset offsetValue = new Offset(InsertionPointOffset);
                    offsetValue.dX = offsetPoint.X;
                    offsetValue.dY = offsetPoint.Y;
                    offsetValue.dZ = offsetPoint.Z;
                    Bolt.UpdatePosition(InsertionPoint, offsetValue);
                    Bolts.Add(Bolt);
                }
            }
        }

        public void UpdateConfiguration(Element brace, Element beam, Element column, ReCreationType reCreationType, BraceSimpleJointParams newConfig = null)
        {
            if (brace == null)
                throw new ArgumentNullException();
            if (beam == null)
                throw new ArgumentNullException();

            try
            {
                // Change status of joint 
                Status = DesignStatus.NonDesigned;

                // Each recreation mode throws without newConfig. A throw anywhere leaves Status as
                // Failed rather than NonDesigned.
                if (reCreationType == ReCreationType.NewBolts)
                {
                    if (newConfig == null)
                        throw new ArgumentNullException();

                    // Change bolt set and hole diameter
                    BoltSetDescription = newConfig._boltDescrip;
                    d = newConfig._d;

                    // calculate other dimensions 
                    SetDefaultDimention12(true);
                    SetDefaultDimention13(brace.Sec.h);
                    CalculateL1();
                }
                else if (reCreationType == ReCreationType.NewN1N2)
                {
                    if (newConfig == null)
                        throw new ArgumentNullException();

                    // change vertical and horizontal number of bolts in a bolt set
                    SetN1N2(newConfig._n1, newConfig._n2);
                    // calculate other dimensions 
                    SetDefaultDimention12(false);
                    SetDefaultDimention13(brace.Sec.h);
                    CalculateL1();

                }
                else if (reCreationType == ReCreationType.NewThicknesses)
                {
                    if (newConfig == null)
                        throw new ArgumentNullException();

                    // change all thickness
                    ttp = Math.Abs(newConfig._ttp);
                    tep = Math.Abs(newConfig._tep);
                    tgp = Math.Abs(newConfig._tgp);

                    // update weldings for plates based on their thickness
                    SetDefaultWeldThicknesses();
                    SetDefaultDimention13(brace.Sec.h);
                    dy = 0.5 * (ttp + tgp);
                    // calculate other dimensions 
                    CalculateL1();

                }
                else if (reCreationType == ReCreationType.ChangeTeePlateType)
                {

                    // change teeplate type
                    if (newConfig == null)
                        throw new ArgumentNullException();
                    // Initial data
                    Var = JointTypeVariant.TeePlateToBrace;
                    // This mode takes htp and l3 as given instead of deriving them from the bolt
                    // pattern.
                    tep = Math.Abs(newConfig._tep);
                    //welding
                    stp = Math.Abs(newConfig._stp);
                    sep = Math.Abs(newConfig._sep);
                    sgp = Math.Abs(newConfig._sgp);
                    //dimensions
                    l3 = newConfig._l3;
                    d4 = LINEARDIMENSIONMULTIPLICITY;
                    htp = newConfig._htp;
                }
                else
                {
                    throw new ArgumentException("Uknown ReCreation type variant:" + reCreationType.ToString());
                }

                EndPlate = null;
                TeePlate = null;
                GussetPlate = null;

                CreateJointDetails(brace, beam, ind);
            }
            catch (Exception)
            {
                Status = DesignStatus.Failed;
            }
        }

        /// <summary>
        /// Update joint status
        /// </summary>
        /// <param name="newStatus"></param>
        public void UpdateStatus(DesignStatus newStatus)
        {
            Status = newStatus;
        }
        public void UpdateDesignResults(BraceDesignResults newDesignResults)
        {
            if (newDesignResults != null)
            {
                DesignResults = newDesignResults;
            }
        }
        public void UpdateWeldings(double _sep, double _stp, double _sgp)
        {
            sep = Math.Abs(_sep);
            stp = Math.Abs(_stp);
            sgp = Math.Abs(_sgp);
        }
        /// <summary>
        /// Export all plates
        /// </summary>
        /// <returns></returns>
        public override List<Plate> PlatesExport()
        {
            // Missing parts are left out, and a null EndPlate list counts as empty.
            List<Plate> plates = new List<Plate>() { TeePlate, GussetPlate }.Where(o => o != null).ToList(); ;
            plates.AddRange(EndPlate ?? new List<EndPlate>());
            return plates;
        }


        public override List<BoltSet> BoltSetsExport()
        {
            // This returns the joint's own list, not a copy.
            return Bolts;
        }

        public override int GetInsertionNodeIndex()
        {
            return ind;
        }

    }
}
