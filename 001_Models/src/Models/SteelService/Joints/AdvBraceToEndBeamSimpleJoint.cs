/*
 * Models a bolted joint that attaches one end of a brace to a beam end next to a column, building
 * a tee plate, one or more end plates, a gusset plate and the bolt sets between them. The full
 * constructor checks the three elements and fills defaults for bolt counts, spacings, plate and
 * weld thicknesses. It then reads the geometry (brace direction, web or flange side,
 * brace-to-column angle tetta, beam end offset dx) and computes the brace setback l1.
 * CreateJointDetails then moves the brace end and creates the parts. Order matters because each
 * step reads fields set by earlier ones; for example, btp needs e2 and p2, and l1 needs dx, tetta
 * and btp. UpdateConfiguration changes one group of parameters, recomputes what depends on them,
 * drops the parts and rebuilds them, recording failures in Status instead of throwing.
 */
using Models.SteelService.Joints;
using System;
using System.Collections.Generic;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra;
using System.Linq;
using SpatialUtils;


namespace Models.SteelService.Joints
{
    /// <summary>
    /// The joint's MasterID is the brace, with the beam and column recorded as connected elements.
    /// </summary>
    public sealed class AdvBraceToEndBeamSimpleJoint : Joint, IBraceSimpleJoint
    {
        /// <summary>
        /// Added to the brace section height in SetDefaultDimention13 to get the smallest allowed
        /// tee plate width.
        /// </summary>
        public const double GAPBETWEENGUSSETS = 0.02;
        /// <summary>
        /// GetS only uses its first two characters, matching them against a plate grade to choose
        /// the weld factor.
        /// </summary>
        public const string DEFAULTPLATESTEEL = "S275";
        /// <summary>
        /// Digits and step passed to Utils.MyRound for the linear dimensions computed below.
        /// </summary>
        public const int PRECISEFORLINEARDIMENSION = 3;
        public const int PRECISEFORTHICKNESS = 3;
        public const double LINEARDIMENSIONMULTIPLICITY = 0.01;
        public const double THICKNESSMULTIPLICITY = 0.001;
        /// <summary>
        /// Added to the bolt diameter for the hole size when no bolt design storage is given.
        /// </summary>
        public const double DEFAULTHOLEGAP = 0.003;
        public const string DEFAULTBOLTDESCRIPTION = "M20x100-8.8|EN_ISO4014+EN1993-1-8";
        /// <summary>
        /// Also used as the default for d1 and d2 in SetDefaultDimention10.
        /// </summary>
        public const double DEFAULTBOLTDIAMETER = 0.020;


        /// <summary>
        /// Chooses one full-width end plate (TeePlateToEndPlate) or two half-width plates flanking
        /// the tee plate (TeePlateToBrace), and decides whether l3 and d4 are used.
        /// </summary>
        public JointTypeVariant Var { get; set; }

        public BoltSetType BoltSetType { get; set; }

        public string BoltSetDescription { get; set; }
        //number of bolts in first row (e2)
        public int n1 { get; set; }
        //number of bolts in second row (e1)
        public int n2 { get; set; }
        //diameter of bolt screw
        public double d { get; set; }
        //diameter of hole
        public double d0 { get {
                double retVal = 0;
                // With no storage the hole is d plus 0.003, so a 0.020 bolt gets a 0.023 hole.
                if (_BoltsDesign != null) retVal = _BoltsDesign.diamHole(d);
                else retVal = d + DEFAULTHOLEGAP;
                return retVal; } }
        //end distances in bolts (see joint figure);
        public double e2 { get; set; }
        //bolt pitches in bolts (see joint figure);
        public double p2 { get; set; }
        /// <summary>
        /// Distance from the tee plate edge to the first bolt row; UpdateBoltSet places row i at e1
        /// + i * p1, and p1 is 0 when n1 is 1.
        /// </summary>
        public double e1 { get; set; }
        public double p1 { get; set; }
        /// <summary>
        /// Brace setback from CalculateL1; the brace end is moved by l1 + l2, where l2 = htp + tep.
        /// </summary>
        public double l1 { get; set; }
        public double l2 { get; set; }
        /// <summary>
        /// Extra tee plate length used only by the TeePlateToBrace variant; 0 otherwise.
        /// </summary>
        public double l3 { get; set; }
        /// <summary>
        /// Absolute beam end offset at the insertion node; dy is half of ttp + tgp and reaches the
        /// gusset plate negated.
        /// </summary>
        public double dx { get; set; }
        public double dy { get; set; }
        //thickness of transverse horizontal stiffener
        public double d1 { get; set; }
        /// <summary>
        /// Added to htp in SetDefaultDimention13 and subtracted again from the gusset length in
        /// CreateGussetPlate.
        /// </summary>
        public double d2 { get; set; }
        public double d3 { get; set; }
        public double d4 { get; set; }
        /// <summary>
        /// End plate width: brace width plus 2 * d3, rounded; its height hep is always the tee
        /// plate width btp.
        /// </summary>
        public double bep { get; set; }
        public double hep { get { return btp; } }
        public double tep { get; set; }
        public double btp { get; set; }
        public double htp { get; set; }
        public double ttp { get; set; }
        public double tgp { get; set; }
        /// <summary>
        /// Added to half the tee plate width to give the gusset half-width f1 in CreateGussetPlate.
        /// </summary>
        public double extgp { get; set; }
        /// <summary>
        /// Dimensions of the extra end plate on the gusset, built only when oneEdgeSupport is
        /// false; hepgp is set in CreateGussetPlate, bepgp and tepgp in CreateJointDetails.
        /// </summary>
        public double bepgp { get; set; }
        public double hepgp { get; set; }
        public double tepgp { get; set; }
        /// <summary>
        /// Set by CreateGussetPlate in the two-edge case and used to position the extra end plate.
        /// </summary>
        public double dzz { get; set; }
        public double dyy { get; set; }
        //fillet welding
        public double sep { get; set; }
        public double stp { get; set; }
        public double sgp { get; set; }
        //angle between column and beam
        public double tetta { get; set; }
        /// <summary>
        /// Complement of tetta in degrees, e.g. tetta 60 gives gamma 30.
        /// </summary>
        public double gamma { get { return 90-tetta; } }
        /// <summary>
        /// Plan angle from WhereIsBraceConnected; nothing else in this class reads it.
        /// </summary>
        public double angle { get; set; }
        //to check possibility of internalSupport
        public double intdx { get; set; }
        public double intdy { get; set; }
        //
        public double tw { get; set; }
        /// <summary>
        /// tw is assigned the beam flange thickness and sets a lower bound for sgp; tbr is the
        /// brace section t, used for sep.
        /// </summary>
        public double tbr { get; set; }
        //
        public double alfa { get; set; }
        /// <summary>
        /// alfa, alfa0, betta and radius are assigned only in the two-edge branch of
        /// CreateGussetPlate; CalculateNEdMax divides by betta in both of its branches.
        /// </summary>
        public double alfa0 { get; set; }
        public double betta { get; set; }
        public double radius { get; set; }
        //
        public BraceDesignResults DesignResults { get; set; }
        //
        public int ind { get; set; }
        //connected to flange or web
        public bool connectToWeb { get; set; }
        //oneEdgeSupport
        public bool oneEdgeSupport { get; set; }

        //
        public List<EndPlate> EndPlate { get; set; }

        public TeePlate TeePlate { get; set; }

        public GussetPlate GussetPlate { get; set; }

        /// <summary>
        /// Rebuilt from scratch by UpdateBoltSet, with n1 * n2 entries.
        /// </summary>
        public List<BoltSet> Bolts { get; set; }

        //
        private int InsertionNodeNumber { get; set; }
        /// <summary>
        /// Position of the insertion node in the beam's node list, used to read beam.dX.
        /// </summary>
        private int InsertionNodeBeamIndex { get; set; }
        /// <summary>
        /// Half the beam height, computed once in the full constructor and reused by
        /// UpdateConfiguration.
        /// </summary>
        private double DeltaZ { get; set; }
        //
        private bool fromBelow {get;set;}

        //constructor by default
        public AdvBraceToEndBeamSimpleJoint() : base() { }

        //most simple constructor
        public AdvBraceToEndBeamSimpleJoint(ISteelServiceInterfaces _Factory, int _ID) :
            base(_Factory, _ID)
        {
            Type = JointType.SimpleBrace;
            //default joint parameters
            Var = JointTypeVariant.TeePlateToEndPlate;
            BoltSetType = BoltSetType.WasherWasherNut;
            // With no bolt design storage, d0 falls back to DEFAULTHOLEGAP.
            _BoltsDesign = null;
            //end plate
            EndPlate = new List<EndPlate>();
            //tee plate
            TeePlate = new TeePlate();
            //gusset plate
            GussetPlate = new GussetPlate();

            //bolts
            Bolts = new List<BoltSet>();

            //design results
            DesignResults = new BraceDesignResults();
            //zero by default
            ind = 0;
            //default is web connection
            connectToWeb = true;
            // Only the default; the full constructor resets it and CreateGussetPlate decides it
            // from geometry.
            oneEdgeSupport = true;
        }

        //full design constructor
        public AdvBraceToEndBeamSimpleJoint(ISteelServiceInterfaces _Factory, int _ID, 
            //calculated elements: brace must be previously initialized
            Element brace, Element beam, Element column,
            //index of end to attach brace to beam -> brace.Nodes[ind]
            int _index = 0,
            //storage for hole bolt diameters, if set to null different bolt diameters 
            //not supported for joint - all bolt sets would have the same diameter and each plate will have the same holes
            //joint class will search for real longitudal force in the brace[index]
            ISteelBoltsDesign __HoleDiameter = null,
            //default count of bolt columns
            int _n2 = 2,
            //default count of bolt top rows
            int _n1 = 1)
            : base(_Factory, _ID)
        {
            // Every element check throws ArgumentNullException, even when the element exists but
            // has the wrong type.
            if (brace == null || brace?.TypeElement != ElementType.SimpleBrace)
                throw new System.ArgumentNullException();
            if (beam == null || beam.IsBeam() == false || beam.Joints == null)
                throw new System.ArgumentNullException();
            if (column == null || column?.TypeElement != ElementType.SimpleColumn)
                throw new System.ArgumentNullException();
            // The constructor rejects n2 outside 2..3 here, although SetN1N2 would otherwise
            // silently reset it to 2.
            if (_n2 < 2 || _n2 > 3)
                throw new System.ArgumentException("n2 violates the rule: (_n2 < 2 || _n2 > 3)");

            _BoltsDesign = __HoleDiameter;
            ind = _index;
            // An index other than 0 or 1 falls back to 0 instead of failing.
            if (ind < 0 || ind > 1) ind = 0;
            //brace index in beam.Nodes (can not be -1)
            InsertionNodeNumber = brace.NodeIds[ind];
            // The beam must contain the brace node and already have a column joint there;
            // otherwise construction throws before the try block.
            InsertionNodeBeamIndex = beam.GetIndexOfNode(InsertionNodeNumber);
            if (InsertionNodeBeamIndex == -1) throw new System.ArgumentException("Beam is not connected to brace.Nodes[_index]");
            if (beam.GetJointInNode(InsertionNodeNumber) == null)
                throw new System.ArgumentNullException("Beam should have joint connection to column in brace.Nodes[_index]");

            // Any exception while computing sets Status to WrongJointType and leaves the remaining
            // fields at whatever they held.
            try
            {            
                //tricky part - use brace this. id, rather than beam this.id
                MasterID = brace.ID;
                ConnectedID.Add(beam.ID);
                ConnectedID.Add(column.ID);

                // CreateGussetPlate later overwrites this from geometry, before CreateJointDetails
                // reads it.
                this.oneEdgeSupport = false;

                Type = JointType.SimpleBrace;
                Var = JointTypeVariant.TeePlateToEndPlate;
                BoltSetType = BoltSetType.WasherWasherNut;
                BoltSetDescription = DEFAULTBOLTDESCRIPTION;
                d = DEFAULTBOLTDIAMETER;
                this.tw = beam.Sec.tf;
                this.tbr = brace.Sec.t;

                //calculate all dimensions and thicknesses
                SetN1N2(_n1, _n2);
                SetDefaultDimention10(brace.Sec.b);
                SetDefaultThicknesses();
                SetDefaultWeldThicknesses();
                SetDefaultDimention12(true);
                SetDefaultDimention13(brace.Sec.h);

                // Sets fromBelow, which controls the bolt packet and gusset flip, and
                // connectToWeb.
                WhereIsBraceConnected(brace, beam, column, ind);

                // dx, dy and tetta must be ready before CalculateL1 and the gusset geometry use
                // them.
                this.dx = CalculateDx(beam);
                this.dy = 0.5 * (ttp + tgp);
                SetDefaultDimention2(brace, column, ind);

                DeltaZ = this.CalculateDeltaZ(beam);
                this.CalculateL1(DeltaZ);
                this.CreateJointDetails(brace, beam, column, ind);

                DesignResults = new BraceDesignResults();

            }

            catch (System.Exception) { this.Status = DesignStatus.WrongJointType; ; }

       }
        //
        internal void WhereIsBraceConnected(Element brace, Element beam, Element column, int ind1)
        {
            // Web side unless the brace line is found to cross one of the column's h-edges below.
            connectToWeb = true;
            int ind2 = 1;
            if (ind1 == 1) ind2 = 0;
            var ticlCoords = brace.GetCenterLine();
            double x11 = ticlCoords[ind1].X, y11 = ticlCoords[ind1].Y, z11 = ticlCoords[ind1].Z;
            double x12 = ticlCoords[ind2].X, y12 = ticlCoords[ind2].Y;

            // The brace comes from below when its far end is lower than the connected end.
            if (ticlCoords[ind2].Z < z11)
            {
                fromBelow = true;
            }
            else
            {
                fromBelow = false;
            }

            // The angle is taken in plan (z set to 0) about the vertical axis.
            SSPoint3D vect0 = new SSPoint3D(0, 0, 1);
            SSPoint3D vect1 = new SSPoint3D(x12 - x11, y12 - y11, 0);

            angle = SSPoint3D.AngleBetweenVectors(column.YDirection, vect1, vect0);

            

            //
            double xdef = 0.5 * column.Sec.b;
            double ydef = 0.5 * column.Sec.h;

            // Corners of the column section (±b/2, ±h/2) are rotated by the column's rotation and
            // moved to the brace end's plan position; up1–up2 and down1–down2 are the two edges at
            // +h/2 and −h/2.
            Offset columnOffset = new Offset(column, 0);
            Vector<double> welpoint = Vector<double>.Build.Dense(new double[] { x11, y11, 0 });

            Vector<double> up1 = Vector<double>.Build.Dense(new double[] { xdef, ydef, 0 });
            up1 = columnOffset.rotXYZ.Multiply(up1) + welpoint;

            Vector<double> up2 = Vector<double>.Build.Dense(new double[] { -xdef, ydef, 0 });
            up2 = columnOffset.rotXYZ.Multiply(up2) + welpoint;

            Vector<double> down1 = Vector<double>.Build.Dense(new double[] { -xdef, -ydef, 0 });
            down1 = columnOffset.rotXYZ.Multiply(down1) + welpoint;

            Vector<double> down2 = Vector<double>.Build.Dense(new double[] { xdef, -ydef, 0 });
            down2 = columnOffset.rotXYZ.Multiply(down2) + welpoint;
            //---------
          
            double outX, outY;
            // If the plan line of the brace meets either h-edge, the brace is treated as
            // connecting to the flange side; the intersection point itself is discarded.
            bool where1 = Utils.GetLineIntersection(x11, y11, x12 , y12, up1[0], up1[1], 
                up2[0], up2[1], out outX, out outY);
            bool where2 = Utils.GetLineIntersection(x11, y11, x12, y12, down1[0], down1[1], 
                down2[0], down2[1], out outX, out outY);

            if (where1 || where2) connectToWeb = false;

            //internal support
            intdx = 0;
            intdy = 0;  
        }

        /// <summary>
        /// With b = 0.20, bep = 0.20 + 2 * 0.01 = 0.22 before rounding; the local dx hides the dx
        /// property.
        /// </summary>
        internal void SetDefaultDimention10(double b)
        {
            this.d1 = DEFAULTBOLTDIAMETER;
            this.d3 = LINEARDIMENSIONMULTIPLICITY;
            double dx = b + 2 * this.d3;
            bep = Utils.MyRound(dx, LINEARDIMENSIONMULTIPLICITY, 0d, PRECISEFORLINEARDIMENSION);
            this.d2 = DEFAULTBOLTDIAMETER;
            this.extgp = LINEARDIMENSIONMULTIPLICITY;
        }

        /// <summary>
        /// All three plates start at half the bolt diameter, e.g. d = 0.020 gives 0.010.
        /// </summary>
        internal void SetDefaultThicknesses()
        {
            ttp = Math.Round(0.5 * d, PRECISEFORTHICKNESS);
            tep = ttp;
            tgp = ttp;
        }
        /// <summary>
        /// In the full constructor the end plate list is still empty, so sep gets a null grade and
        /// the 0.6 factor.
        /// </summary>
        internal void SetDefaultWeldThicknesses()
        {
            stp = GetS(this.TeePlate?.SteelMaterial?.Grade, this.ttp);
            sep = GetS(this.EndPlate?.FirstOrDefault()?.SteelMaterial?.Grade, this.tbr);
            sgp = GetS(this.GussetPlate?.SteelMaterial?.Grade, this.tgp);
            //
            sgp = Math.Round(Math.Max(this.sgp, 1.2 * this.tw), PRECISEFORTHICKNESS);
        }
        /// <summary>
        /// With d = 0.020: e2 = 0.05, p2 = 0.06, e1 = 0.04, and p1 = 0.07 only if n1 &gt; 1;
        /// calculateAll false keeps the existing e1, e2 and p2.
        /// </summary>
        internal void SetDefaultDimention12(bool calculateAll = true)
        {
            if (calculateAll)
            {
                e2 = Utils.MyRound(2.5 * d, LINEARDIMENSIONMULTIPLICITY, 0d, PRECISEFORLINEARDIMENSION);
                p2 = Utils.MyRound(3 * d, LINEARDIMENSIONMULTIPLICITY, 0d, PRECISEFORLINEARDIMENSION);
                e1 = Utils.MyRound(2 * d, LINEARDIMENSIONMULTIPLICITY, 0d, PRECISEFORLINEARDIMENSION);
            }
            if (n1 > 1) p1 = Utils.MyRound(3.5 * d, LINEARDIMENSIONMULTIPLICITY, 0d, PRECISEFORLINEARDIMENSION);
            else p1 = 0;
        }

        /// <summary>
        /// The tee plate width is the larger of the bolt field width and brace height plus gap;
        /// with n2 = 2, e2 0.05, p2 0.06 and brace h 0.20, buf is 0.16, btp becomes 0.22 and p2 is
        /// respread to 0.12; n2 ≥ 2, so the division never uses 0.
        /// </summary>
        internal void SetDefaultDimention13(double braceh)
        {
            double buf = 2 * e2 + p2 * (n2 - 1);
            double buf2 = braceh + GAPBETWEENGUSSETS;
            buf2 = Utils.MyRound(buf2, LINEARDIMENSIONMULTIPLICITY, 0d, PRECISEFORLINEARDIMENSION);
            if (buf >= buf2) btp = buf;
            else
            {
                btp = buf2;
                //recalculate p2
                p2 = (buf2 - 2 * e2) / (n2 - 1);
            }
            // With n1 = 1, e1 0.04 and d2 0.02, htp = 0.10, and l2 = htp + tep.
            htp = 2 * e1 + (n1 - 1) * p1 + d2;
            l2 = htp + tep;
            // For the brace variant the tee plate is extended by l3 = 0.1 beyond l2.
            if (this.Var == JointTypeVariant.TeePlateToBrace) {
                this.d4 = LINEARDIMENSIONMULTIPLICITY;
                this.l3 = 0.1;
                this.htp = l2 + l3;
            }
            else
            { this.d4 = 0;
                this.l3 = 0;
            }
            htp = Utils.MyRound(htp, LINEARDIMENSIONMULTIPLICITY, 0d, PRECISEFORLINEARDIMENSION);
        }
        /// <summary>
        /// tetta is the brace-to-column angle about the reversed brace Y axis, folded into 0..90:
        /// for example, 250 becomes 70 and 120 becomes 60.
        /// </summary>
        internal void SetDefaultDimention2(Element brace, Element column, int ind1)
        {
            int ind2 = 1;
            if (ind1 == 1) ind2 = 0;
            var ticlCoords = brace.GetCenterLine();
            double x11 = ticlCoords[ind1].X, y11 = ticlCoords[ind1].Y, z11 = ticlCoords[ind1].Z;
            double x12 = ticlCoords[ind2].X, y12 = ticlCoords[ind2].Y, z12 = ticlCoords[ind2].Z;
            //
            SSPoint3D brvect = new SSPoint3D(x12 - x11, y12 - y11, z12 - z11);

            double x21 = column.NodeCoords[0].X, y21 = column.NodeCoords[0].Y, z21 = column.NodeCoords[0].Z;
            double x22 = column.NodeCoords[1].X, y22 = column.NodeCoords[1].Y, z22 = column.NodeCoords[1].Z;

            SSPoint3D colvect = new SSPoint3D(x22 - x21, y22 - y21, z22 - z21);

            SSPoint3D opbrvect = new SSPoint3D(-brace.YDirection.X, -brace.YDirection.Y, -brace.YDirection.Z);
            //
            tetta = SSPoint3D.AngleBetweenVectors(brvect, colvect, opbrvect);

            if (tetta > 180 && tetta <= 360)
                tetta -= 180;

            if (tetta > 90 && tetta <= 180)
                tetta = 180 - tetta;
        }

        /// <summary>
        /// Out-of-range counts are reset silently: n2 to 2, n1 to 1 (n1 may be 1..4).
        /// </summary>
        internal void SetN1N2(int _n1, int _n2)
        {
            if (_n2 < 2 || _n2 > 3)
                _n2 = 2;
            if (_n1 < 1 || _n1 > 4)
                _n1 = 1;
            n2 = _n2;
            n1 = _n1;
        }
        /// <summary>
        /// Fillet weld size: grades containing the first two characters of S275 give 0.5t/0.7,
        /// others 0.6t/0.7; t = 0.010 gives 0.007 or 0.009 after rounding.
        /// </summary>
        internal double GetS(string steelname, double _t)
        {
            double ret;
            if (string.IsNullOrEmpty(steelname) == false && steelname.Contains(DEFAULTPLATESTEEL.Substring(0, 2)) == true)
                ret = Math.Round((0.5 * _t) / 0.7, PRECISEFORTHICKNESS);
            else
                ret = Math.Round((0.6 * _t) / 0.7, PRECISEFORTHICKNESS);
            return ret;
        }

        /// <summary>
        /// Positions are relative to the bolt group centre, with n2 columns along x and n1 rows
        /// along y; for n2 = 2, p2 = 0.12 and n1 = 1, the bolts are at x = ±0.06 with r = 0.06.
        /// </summary>
        public List<BoltForce> GetBoltPositions()
        {
            //recalculate bolts and s1-s4 for grouted bolts
            List<BoltForce> data = new List<BoltForce>();
            //top line of bolts
            double s1y = -0.5 * (n1 - 1) * p1;
            //first row for brace
            double s1x = -0.5 * (n2 - 1) * p2;
            for (int j = 0; j < n2; ++j)
                for (int i = 0; i < n1; ++i)
                {
                    var x = j * p2 + s1x;
                    var y = i * p1 + s1y;
                    data.Add(new BoltForce()
                    {
                        X = 0,
                        Y = 0,
                        r = Math.Sqrt(x * x + y * y),
                        lp = new SSPoint2D(x, y)
                    }
                    );
                }
            return data;
        }
        internal double CalculateDx(Element beam)
        {
            // The absolute value is used because the sign of the beam end offset depends on which
            // end it is.
            return Math.Abs(beam.dX[InsertionNodeBeamIndex]);
        }

        /// <summary>
        /// l1 is the larger of (dx + d1)/cos γ + 0.5·btp/tan θ and 0.5·btp·tan θ + (d1 + ΔZ)/sin γ.
        /// With θ = γ = 45, dx 0.1, d1 0.02, btp 0.22 and ΔZ 0.15, that is max(0.280, 0.350) ≈
        /// 0.350 before rounding. The result is finite only for tetta strictly between 0 and 90.
        /// </summary>
        internal void CalculateL1(double deltaZ)
        {
            double sing = Math.Sin(gamma * Math.PI / 180);
            double cosg = Math.Cos(gamma * Math.PI / 180);
            double tgt = Math.Tan(tetta * Math.PI / 180);

            double f1 = dx + d1;
            l1 = f1 / (cosg);
            double f2 = 0.5 * btp / tgt;
            l1 = l1 + f2;

            double f3 = 0.5 * btp * tgt;
            double f4 = (d1 + deltaZ) / sing;
            double f5 = f3 + f4;
            l1 = Math.Max(l1, f5);
            //
            l1 = Utils.MyRound(l1, LINEARDIMENSIONMULTIPLICITY, 0d, PRECISEFORLINEARDIMENSION);
        }
        /// <summary>
        /// Splits NEd into Ny = NEd·cos θ and Nz = NEd·sin θ. With one edge, the result is
        /// √((Nz/K)² + Ny²)/(2β). With two edges, the share r0 = α0/(α0 + 2β) goes to the α0 side
        /// and the larger of the two edge values is returned; for example, α0 0.2 and β 0.1 give r0
        /// 0.5.
        /// </summary>
        public double CalculateNEdMax(double NEd, double K)
        {
            double ret = 0;
            double Nx = 0;
            double Nxfar = 0;
            double Nyfar = 0;
            double NyBOL20 = 0;
            double Ny = NEd * Math.Cos(tetta * Math.PI / 180);
            double Nz = NEd * Math.Sin(tetta * Math.PI / 180);
            
            if (oneEdgeSupport)
            {
                //
                double Nz2 = Nz;
                NyBOL20 = Ny;
                double S3_20 = Math.Sqrt(Nz2 * Nz2 / (K * K) + NyBOL20 * NyBOL20) / (2 * betta);
                ret = S3_20;
            }
            else
            {
                double delta = alfa0 + 2 * betta;
                double r0 = alfa0 / delta;
                Nx = Nz * r0;
                Nxfar = Nz - Nx;
                Nyfar = Ny * r0;
                NyBOL20 = Ny - Nyfar;
                double S3_20 = Math.Sqrt(Nxfar * Nxfar / (K * K) + NyBOL20 * NyBOL20) / (2 * betta);
                double S3_20_1 = Math.Sqrt(Nyfar * Nyfar / (K * K) + Nx * Nx) / (alfa0);
                ret = Math.Max(S3_20, S3_20_1);
            }
            return ret;
        }

        internal double CalculateDeltaZ(Element beam)
        {
            return 0.5 * beam.Sec.h;
        }
        /// <summary>
        /// End 0 gets +(l1 + l2) and end 1 gets −(l1 + l2), e.g. l1 0.35 and l2 0.11 give 0.46 or
        /// −0.46; the method always returns false.
        /// </summary>
        internal bool UpdateBraceOffset(Element brace, int ind1)
        {
            bool ret = false;
            //brace placement
            if (brace != null)
            {
                double sign = 1;
                if (ind1 == 1) sign = -1;
                brace.dX[ind1] = Math.Round(sign * (l1 + l2), PRECISEFORLINEARDIMENSION);
            }
            //beam will be placed in column using standard brace joint routines
            return ret;
        }
        /// <summary>
        /// Row i sits at x = e1 + i·p1 and column j at y centred on 0 with step p2; z is dZ plus
        /// the bolt head height k, plus the second washer for washer-washer-nut types. Each
        /// position gets a fresh BoltSet from the factory, transformed into the current
        /// InsertionPointOffset.
        /// </summary>
        internal void UpdateBoltSet(string Description, BoltSetType type, double dZ, double packetThickness)
        {
            //all BoltSet s will be created with the same description and BoltSetType
            // but joint class will search for real longitudal force in the brace[i]
            //near each bolt set 
            //
            //clean up bolts data
            this.Bolts = new List<BoltSet>();

            //
            for (int i = 0; i < n1; ++i)
            {
                double x = e1 + i * p1;
                //first row for brace
                double s1y = -0.5 * (n2 - 1) * p2;
                for (int j = 0; j < n2; ++j)
                {
                    BoltSet pBoltSet = this.Factory.GetBoltSetByDescription(type, Description, packetThickness);
                    double BoltHeight = pBoltSet._Bolt.k;
                    if (type == BoltSetType.WasherWasherNut || type == BoltSetType.WasherWasherNutNut)
                        BoltHeight += pBoltSet._Washer2.Geometry.s;

                    double y = s1y + j * p2;
                    SSPoint3D boltpos = new SSPoint3D(x, y, dZ + BoltHeight);
                    boltpos.Transform(InsertionPointOffset);
                    Offset finalPointOffset = new Offset(InsertionPointOffset);
                    finalPointOffset.dX = boltpos.X;
                    finalPointOffset.dY = boltpos.Y;
                    finalPointOffset.dZ = boltpos.Z;

                    pBoltSet.UpdatePosition(InsertionPoint, finalPointOffset);
                    this.Bolts.Add(pBoltSet);
                }
            }
        }

        /// <summary>
        /// The brace offset is updated first; the insertion frame is then rebuilt from the brace
        /// end, so repeated calls start from a fresh frame.
        /// </summary>
        internal void CreateJointDetails(Element brace, Element beam, Element column, int ind)
        {
            //UPDATE BRACE
            this.UpdateBraceOffset(brace, ind);

            //brace insertion point
            int dir = 1;
            PlateBinding bind = PlateBinding.Bottom;
            if (ind == 0)
            {
                dir = -1;
                bind = PlateBinding.Top;
            }
            var coords = brace.GetCenterLine();
            this.InsertionPoint = new SSPoint3D(coords[ind]);
            this.InsertionPointOffset = new Offset(brace, ind);

            //create end and tee plates
            Offset PointOffsetEP;
            SSPoint3D deltaEPP;
            //EndPlate
            string steelGrade = brace.Mat.Grade.Substring(0,4);
            string norm = "EN10025-2"; //make steel
            Material steelMat = this.Factory.CreateMaterial(norm, steelGrade, true);
            // The grade with the norm appended is used only for the single end plate; the split
            // plates, tee plate and gusset get the bare grade.
            string steelMatGrade = steelMat.Grade + "|" + norm;

            if (this.EndPlate == null)
                this.EndPlate = new List<EndPlate>();

            if (this.Var == JointTypeVariant.TeePlateToEndPlate)
            {
                PointOffsetEP = this.InsertionPointOffset.ShallowCopy();
                EndPlate ep = new EndPlate(this.InsertionPoint, PointOffsetEP, this.bep, this.hep,
                    this.tep, 0, steelMatGrade, bind);

                ep.UpdateSteel(steelMat);
                this.EndPlate.Add(ep);
            }
            else if (this.Var == JointTypeVariant.TeePlateToBrace)
            {
                // Each half plate is (bep − ttp)/2 wide and centred at ±(EPw + ttp)/2; bep 0.22
                // and ttp 0.010 give EPw 0.105 at ±0.0575.
                double EPw = 0.5 * (this.bep - this.ttp);
                double deltaEP = 0.5 * (EPw + this.ttp);
                deltaEPP = new SSPoint3D(-deltaEP, 0, 0);
                deltaEPP.Transform(this.InsertionPointOffset);
                PointOffsetEP = this.InsertionPointOffset.ShallowCopy();
                PointOffsetEP.dX = deltaEPP.X;
                PointOffsetEP.dY = deltaEPP.Y;
                PointOffsetEP.dZ = deltaEPP.Z;
                EndPlate ep1 = new EndPlate(this.InsertionPoint, PointOffsetEP, EPw, this.hep,
                    this.tep, 0, steelGrade, bind);
                ep1.UpdateSteel(steelMat);
                this.EndPlate.Add(ep1);

                deltaEPP = new SSPoint3D(deltaEP, 0, 0);
                deltaEPP.Transform(this.InsertionPointOffset);
                PointOffsetEP = this.InsertionPointOffset.ShallowCopy();
                PointOffsetEP.dX = deltaEPP.X;
                PointOffsetEP.dY = deltaEPP.Y;
                PointOffsetEP.dZ = deltaEPP.Z;
                EndPlate ep2 = new EndPlate(this.InsertionPoint, PointOffsetEP, EPw, this.hep,
                    this.tep, 0, steelGrade, bind);
                ep2.UpdateSteel(steelMat);
                this.EndPlate.Add(ep2);
            }

            //TeePlate
            PointOffsetEP = this.InsertionPointOffset.ShallowCopy();
            Offset RotationCompensationTP;
            // Rotating ±90 by end and moving −l2 along the new x changes InsertionPointOffset
            // itself, so the bolts and gusset below use this frame.
            if (ind == 0)
            {
                RotationCompensationTP = new Offset(0, 0, 0, 0, -90, 0);
            }
            else
            {
                RotationCompensationTP = new Offset(0, 0, 0, 0, 90, 0);
            }
            this.InsertionPointOffset.AddOffset(RotationCompensationTP);

            deltaEPP = new SSPoint3D(-this.l2, 0, 0);
            deltaEPP.Transform(this.InsertionPointOffset);
            this.InsertionPointOffset.dX = deltaEPP.X;
            this.InsertionPointOffset.dY = deltaEPP.Y;
            this.InsertionPointOffset.dZ = deltaEPP.Z;

            this.TeePlate = new TeePlate(this.InsertionPoint, this.InsertionPointOffset, this.btp, this.htp,
                this.ttp, 0, steelGrade);
            this.TeePlate.UpdateSteel(steelMat);

            //create bolt holes
            this.TeePlate.CreateHoles(n1, this.d0, this.e2, this.p2, this.e1, this.n2, this.p1);
            //update bolts (after end plate and tee plate creation)
            double packetThickness;

            // The bolt z offset is half the tee plate, plus the gusset thickness when the brace
            // comes from below; the clamped packet is always ttp + tgp.
            if (fromBelow==false)
                packetThickness = 0.5 * this.ttp;
            else 
                packetThickness = this.tgp + 0.5 * this.ttp;

            this.UpdateBoltSet(BoltSetDescription, BoltSetType, packetThickness, this.ttp + this.tgp);
            //CreateGussetPlate
            CreateGussetPlate(steelGrade, steelMat, DeltaZ);

            if (oneEdgeSupport == false)
            {
                //EndPlate CreateAndPlace
                Joint pcolumn = beam.GetJointInNode(this.InsertionNodeNumber);
                if (pcolumn != null)
                {
                    //max size need for GussetPlateRefactoring
                    this.bepgp = beam.Sec.b;
                    // The extra plate's thickness is the gap the column joint reports between beam
                    // and support.
                    this.tepgp = pcolumn.GetGapBetweenBeamAndSupport() ;
                    if (fromBelow)
                        deltaEPP = new SSPoint3D(0, dyy, dir * (l2 - dzz));
                    else deltaEPP = new SSPoint3D(0, -dyy, dir * (l2 - dzz));
                    deltaEPP.Transform(PointOffsetEP);
                    Offset PointOffsetEPRot;
                    // The tilt sign depends on which end is used and on whether the brace comes
                    // from below.
                    if ((ind == 0 && fromBelow) || (ind==1 && fromBelow==false))
                        PointOffsetEPRot = new Offset(0, 0, 0, -gamma, 0, 0);
                    else PointOffsetEPRot = new Offset(0, 0, 0, gamma, 0, 0);
                    Offset PointOffsetEP1 = PointOffsetEP.ShallowCopy();
                    PointOffsetEP1.AddOffset(PointOffsetEPRot);
                    PointOffsetEP1.dX = deltaEPP.X;
                    PointOffsetEP1.dY = deltaEPP.Y;
                    PointOffsetEP1.dZ = deltaEPP.Z;
                    EndPlate epgp = new EndPlate(this.InsertionPoint, PointOffsetEP1, this.bepgp, this.hepgp,
                        this.tepgp, 0, steelGrade, bind);
                    epgp.UpdateSteel(steelMat);

                    this.EndPlate.Add(epgp);
                }
            }

        }
        /// <summary>
        /// f1 is half the tee plate width plus extgp, f2 = f1/sin γ, f3 = ΔZ·tan θ and f4 = f3 −
        /// dx. One edge is assumed when f4 ≥ f2. With btp 0.22, θ = 45, ΔZ 0.15 and dx 0.1, f4 is
        /// 0.05, which is below f2 ≈ 0.170, so two edges are used.
        /// </summary>
        internal void CreateGussetPlate(string steelPlate, Material plateSteel, double deltaZ)
        {
            double sing = Math.Sin(gamma * Math.PI / 180);
            double cosg = Math.Cos(gamma * Math.PI / 180);
            double sint = Math.Sin(tetta * Math.PI / 180);
            double tgt = Math.Tan(tetta * Math.PI / 180);
            //distance in primary model
            double f1 = 0.5 * this.btp + extgp;
            double f2 = f1 / sing;
            //the distance of triangle
            double f3 = deltaZ * tgt;
            double f4 = f3 - this.dx;

            if (f4 >= f2)
            {
                oneEdgeSupport = true;
            }
            else
            {
                //the distance of top rectangle
                oneEdgeSupport = false;
            }
            //
            double f11 = 0;
            double l21 = 0;

            // Usable gusset length: the setback plus tee plate length, minus the end plate
            // thickness and d2.
            double l31 = this.l1 + this.l2 - tep - d2;
            double l32 = this.l1;
            //
            double dx1 = 0;
            double dDx = dx / sint;
            
            //offsets
            double oFSglp = 0;//over second support placement
            double oSecLength = 0; //length on over second support
            double dDx2 = dDx;

            // The shortening dDx2 depends on the case: ΔZ/sin γ minus f1·tan θ for one edge, or
            // dx/sin θ plus the triangle part for two edges.
            if (oneEdgeSupport)
            {
                dDx = deltaZ / sing;
                double h = f1 * tgt;
                dDx2 = dDx - h;
            }
            else
            {
                dx1 = f4 * sing;
                double h = dx1 / tgt;
                dDx2 = dDx + h;
            }
            l21 = l31 - dDx2;
            l32 = l32 - dDx2;

            //
            double f23 = f1 / tgt;
            oSecLength = (l31 + f23) * cosg;
            

            double f24 = (oSecLength - f3) * sing;
            
            // Only the two-edge branch sets oFSglp, the extra end plate height hepgp, its
            // placement dzz/dyy, and betta, alfa and alfa0 for CalculateNEdMax.
            if (oneEdgeSupport)
            {
                f11 = f1 + f24;
            }
            else
            {
                double h = l31 * sing;
                double h1 = f1 * sint;
                double h2 = dDx * sing;
                oFSglp = (h + h1 - h2) * cosg;
                f11 = f24 + oFSglp;
                hepgp = oFSglp / cosg - dx1 / sint;
                double h3 = (oFSglp - f1) * tgt;
                double h4 = 0.5 * hepgp * sing;
                dzz = -(h3 + h4 - l21 + l32);
                dyy = -(oFSglp - 0.5 * hepgp * cosg);
                betta = 0.5 * hepgp;
                alfa = 0.5 * (oSecLength - this.dx);
                alfa0 = 2 * alfa;
                radius = betta / sing;
            }
            //
            Offset PointOffset1 = InsertionPointOffset.ShallowCopy();

            //standard
            if (this.fromBelow == false)
            {
                // A brace coming from above flips the gusset 180 degrees about the first rotation
                // axis.
                Offset PointOffsetRot = new Offset(0, 0, 0, 180, 0, 0);
                PointOffset1.AddOffset(PointOffsetRot);
            }

            this.GussetPlate = new GussetPlate(this.InsertionPoint, PointOffset1, l21, f11, tgp,
                l32, f1, dx1, f24, oFSglp, this.oneEdgeSupport, this.gamma, -this.dy, steelPlate);

            this.GussetPlate.UpdateSteel(plateSteel);
            this.GussetPlate.CreateHoles(n1, this.d0, this.e2, this.p2, this.e1, this.n2, this.p1);
        }


        //
        public void UpdateConfiguration(Element brace, Element beam, Element column,
            ReCreationType reCreationType,
            BraceSimpleJointParams newConfig = null)
        {
            if (brace == null) throw new System.ArgumentNullException();
            if (beam == null) throw new System.ArgumentNullException();
            if (column == null) throw new System.ArgumentNullException();
            try
            {
                // Any change marks the joint as not designed, until UpdateStatus is called again.
                this.Status = DesignStatus.NonDesigned;

                //         amount of bolts and bolt diameters shoud be changed
                if (reCreationType == ReCreationType.NewBolts)
                {
                    if (newConfig == null) throw new System.ArgumentNullException();

                    // New bolts reset every spacing, the tee plate width and height, and l1.
                    this.BoltSetDescription = newConfig._boltDescrip;
                    this.d = newConfig._d;

                    SetDefaultDimention12(true);
                    SetDefaultDimention13(brace.Sec.h);
                    this.CalculateL1(DeltaZ);

                }

                //update only n1 and n2
                else if (reCreationType == ReCreationType.NewN1N2)
                {
                    if (newConfig == null) throw new System.ArgumentNullException();

                    // Only the counts change: e1, e2 and p2 are kept, but p1 and the tee plate
                    // size are recomputed.
                    this.SetN1N2(newConfig._n1, newConfig._n2);

                    SetDefaultDimention12(false);
                    SetDefaultDimention13(brace.Sec.h);
                    this.CalculateL1(DeltaZ);

                }
                else if (reCreationType == ReCreationType.NewThicknesses)
                {
                    if (newConfig == null) throw new System.ArgumentNullException();

                    // Negative inputs are taken as their absolute value; welds, l2 and dy follow
                    // the new thicknesses.
                    this.ttp = Math.Abs(newConfig._ttp);
                    this.tep = Math.Abs(newConfig._tep);
                    this.tgp = Math.Abs(newConfig._tgp);

                    SetDefaultWeldThicknesses();

                    SetDefaultDimention13(brace.Sec.h);

                    this.dy = 0.5 * (ttp + tgp);

                    this.CalculateL1(DeltaZ);

                }
                else if (reCreationType == ReCreationType.ChangeTeePlateType)
                {
                    if (newConfig == null) throw new System.ArgumentNullException();
                    // The variant switch takes l3 and htp as given and does not recompute l1 or
                    // the tee plate width.
                    Var = JointTypeVariant.TeePlateToBrace;

                    this.tep = Math.Abs(newConfig._tep);
                    this.stp = Math.Abs(newConfig._stp);
                    this.sep = Math.Abs(newConfig._sep);
                    this.sgp = Math.Abs(newConfig._sgp);
                    
                    this.l3 = newConfig._l3;
                    d4 = LINEARDIMENSIONMULTIPLICITY;
                    this.htp = newConfig._htp;
                }
                else
                {
                    throw new System.ArgumentException("Uknown ReCreation type variant:" + reCreationType.ToString());                    
                }
                //need to recreate joint
                this.EndPlate = null;
                this.TeePlate = null;
                this.GussetPlate = null;
                this.CreateJointDetails(brace, beam, column, this.ind);                
            }
            catch (System.Exception )
            {
                // A failed update sets Status to Failed; parts not yet rebuilt stay null.
                this.Status = DesignStatus.Failed;
            }
        }
        //
        public void UpdateStatus(DesignStatus newStatus)
        {
            this.Status = newStatus;
        }
        //
        public void UpdateDesignResults(BraceDesignResults newDesignResults)
        {
            // A null result leaves the previous results in place.
            if (newDesignResults != null)
                this.DesignResults = newDesignResults;
        }
        //
        public void UpdateWeldings(double _sep, double _stp, double _sgp)
        {
            // Weld sizes are stored as absolute values and nothing else is recomputed.
            this.sep = Math.Abs(_sep);
            this.stp = Math.Abs(_stp);
            this.sgp = Math.Abs(_sgp);
        }
        public override List<Plate> PlatesExport()
        {
            // Missing plates are skipped, and a null end plate list counts as empty.
            var pOut = new List<Plate>() { this.TeePlate, this.GussetPlate }.Where(o => o != null).ToList();
            pOut.AddRange(this.EndPlate ?? new List<EndPlate>());
            return pOut;
        }
        public override List<BoltSet> BoltSetsExport()
        {
            // This returns the joint's own list instance.
            return this.Bolts;
        }

        public override int GetInsertionNodeIndex()
        {
            // The brace end index, 0 or 1, given to the full constructor.
            return  this.ind;
        }
    }
}
