/*
 * Builds the geometry of a brace-to-column simple joint from a brace element and a column element.
 * The constructor sets bolt counts, default spacings, plate sizes, thicknesses and weld sizes,
 * then works out where the brace meets the column (web or flange, plan angle, brace-to-column
 * angle tetta). From these it derives the offsets dx and dy and the length l1, and places end
 * plate(s), a tee plate, a bolt group and a gusset plate. CreateJointDetails rotates and shifts
 * InsertionPointOffset into the tee-plate frame before UpdateBoltSet and CreateGussetPlate read
 * it, so those calls must come after that shift. UpdateConfiguration recomputes only the values a
 * given ReCreationType affects and then rebuilds every part; failures inside its try block go into
 * Status instead of being thrown. CalculateNEdMax splits a brace force over the gusset edges,
 * using betta and alfa0 set while the gusset was created.
 */
using MathNet.Numerics.LinearAlgebra;
using SpatialUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.SteelService.Joints
{
    /// <summary>
    /// Holds both the input dimensions and the created parts; every length is in the same unit as
    /// DEFAULTHOLEGAP (metres), and angles are kept in degrees and converted where used.
    /// </summary>
    public sealed class AdvBraceToColumnSimpleJoint : Joint, IBraceSimpleJoint
    {
        public const double GAPBETWEENGUSSETS = 0.020;
        public const string DEFAULTPLATESTEEL = "S275";
        public const int PRECISEFORLINEARDIMENSION = 3;
        public const int PRECISEFORTHICKNESS = 3;
        /// <summary>
        /// Rounding step passed to Utils.MyRound for plate lengths and bolt spacings, together with
        /// PRECISEFORLINEARDIMENSION decimals.
        /// </summary>
        public const double LINEARDIMENSIONMULTIPLICITY = 0.01;//cm
        public const double THICKNESSMULTIPLICITY = 0.001;//mm
        /// <summary>
        /// Added to the bolt diameter when no bolts-design object is set, e.g. d 0.020 gives a hole
        /// of 0.023.
        /// </summary>
        public const double DEFAULTHOLEGAP = 0.003;//m
        public const string DEFAULTBOLTDESCRIPTION = "M20x100-8.8|EN_ISO4014+EN1993-1-8";
        public const double DEFAULTBOLTDIAMETER = 0.020;
        #region Members      
        public JointTypeVariant Var { get; set; }
        public BoltSetType BoltSetType { get; set; }
        public string BoltSetDescription { get; set; }
        /// <summary>
        /// n1 counts bolts along the e1/p1 direction (1..4 after SetN1N2) and n2 counts them across
        /// the e2/p2 direction (2..3).
        /// </summary>
        public int n1 { get; set; }     //numbers 
        public int n2 { get; set; }     //numbers
        public double d { get; set; }
        /// <summary>
        /// Hole diameter comes from the optional ISteelBoltsDesign passed to the constructor when
        /// one is present, otherwise from d plus DEFAULTHOLEGAP; it is recomputed on every read, so
        /// changing d changes d0.
        /// </summary>
        public double d0 { get { double val = 0; if (_BoltsDesign != null) { val = _BoltsDesign.diamHole(d); } else { val = d + DEFAULTHOLEGAP; } return val; } }
        public double e2 { get; set; }
        /// <summary>
        /// SetDefaultDimention13 may widen p2 beyond 3d so that the bolts span a tee plate
        /// stretched to the brace height.
        /// </summary>
        public double p2 { get; set; }                       //2d ( not less than 80/ 2d )
        public double e1 { get; set; }
        public double p1 { get; set; }
        /// <summary>
        /// l1 is set by CalculateL1, and l2 = htp + tep by SetDefaultDimention13; their sum becomes
        /// the brace end offset written by UpdateBraceOffset.
        /// </summary>
        public double l1 { get; set; }
        public double l2 { get; set; }
        /// <summary>
        /// l3 is nonzero only in the TeePlateToBrace variant, where it lengthens the tee plate.
        /// </summary>
        public double l3 { get; set; }

        
        /// <summary>
        /// dx comes from CalculateDx; dy is half of tee plus gusset thickness, and its negation is
        /// passed to the gusset plate as its lateral offset.
        /// </summary>
        public double dx { get; set; }
        public double dy { get; set; }

        /// <summary>
        /// Thickness of  concrete. The distanse from steel column flange bottom edge to concrete
        /// </summary>
        public double d1 { get; set; }
        /// <summary>
        /// Set to DEFAULTBOLTDIAMETER by SetDefaultDimention10, added to htp, and subtracted from
        /// the gusset length L1.
        /// </summary>
        public double d2 { get; set; }     //bolts offset from end of the connected part of bars
        public double d3 { get; set; }
        public double d4 { get; set; } //distans from 0.5*btp point to l23 direction

        #region End Plate Dimentions
        public double bep { get; set; }
        /// <summary>
        /// Read-only, so the end plate height always equals the tee plate width btp.
        /// </summary>
        public double hep { get { return btp; } }    /*h1*/
        public double tep { get; set; }
        #endregion

        #region Tee Plate Dimentions
        public double btp { get; set; }
        public double htp { get; set; }
        public double ttp { get; set; }
        #endregion

        #region Gusset Plate Dimentions
        public double tgp { get; set; }
        public double extgp { get; set; }
        #endregion

        #region Welding catets
        #region End plate
        public double sep { get; set; }
        #endregion

        #region Tee plate
        public double stp { get; set; }
        #endregion

        #region Gusset plate
        public double sgp { get; set; }
        #endregion
        #endregion

        /// <summary>
        /// angle between the the axis of the member and the end plate
        /// </summary>
        public double tetta { get; set; }
        /// <summary>
        /// Complement of tetta in degrees, e.g. tetta 40 gives gamma 50; it is used by CalculateL1
        /// and CreateGussetPlate.
        /// </summary>
        public double gamma { get { return 90-tetta; } }
        /// <summary>
        /// Plan angle in degrees about global Z between the column Y direction and the brace, set
        /// by WhereIsBraceConnected; CalculateDx chooses its sign and extra thickness from the
        /// quadrant of this angle.
        /// </summary>
        public double angle { get; set; }
        /// <summary>
        /// Plan offset from the brace node to the point where the brace line crosses a column
        /// flange edge; it is set only when connectToWeb becomes false.
        /// </summary>
        public double intdx { get; set; }
        public double intdy { get; set; }

        #region Column Parameters
        public double tw { get; set; }                         //column web thickness
        public double tbr { get; set; }
        #endregion

        #region Full Support
        #region One Edge Supported
        /// <summary>
        /// radius of rouding in the corner of the gussetPlate
        /// </summary>
        public double alfa { get; set; }
        /// <summary>
        /// vertex distance from the column axis
        /// </summary>
        public double alfa0 { get; set; }
        /// <summary>
        /// distanse to the  middle of the stiffner 
        /// </summary>
        public double betta { get; set; }
        #endregion

        #region TwoEdgesSupported
        /// <summary>
        /// radius of circumference
        /// </summary>
        public double radius { get; set; }
        #endregion
        #endregion

        public BraceDesignResults DesignResults { get; set; }
        /// <summary>
        /// The constructor resets any value outside 0..1 to 0, and this index selects the brace
        /// node used for geometry and offsets.
        /// </summary>
        public int ind { get; set; }    //where the plate is connected (0- i node, 1- j node in brace)        
        /// <summary>
        /// Показывает существуют ли пересечения фланцев ригеля сечения с лсжкой
        /// </summary>
        public bool connectToWeb { get; set; }
        /// <summary>
        /// gussetPlate has support only for one edge
        /// </summary>
        public bool oneEdgeSupport { get; set; }
        /// <summary>
        /// Члены соеденения
        /// </summary>
        public List<EndPlate> EndPlate { get; set; }
        public TeePlate TeePlate { get; set; }
        public GussetPlate GussetPlate { get; set; }
        public List<BoltSet> Bolts { get; set; }
        #endregion

        /// <summary>
        /// Leaves the part lists and plates null; only the other constructors create them.
        /// </summary>
        public AdvBraceToColumnSimpleJoint() : base() { }
        /// <summary>
        /// Fabric method for joint creation based on already created tube-to-column compatible joint
        /// </summary>
        /// <param name="_Factory"></param>
        /// <param name="_ID"></param>
        public AdvBraceToColumnSimpleJoint(ISteelServiceInterfaces _Factory, int _ID) : base(_Factory, _ID) 
        {
            // Creates empty parts and default flags; dimensions stay unset until a calculation
            // routine fills them.
            Type = JointType.SimpleBrace;
            Var = JointTypeVariant.TeePlateToEndPlate;
            BoltSetType = BoltSetType.WasherWasherNut;
            _BoltsDesign = null;
            EndPlate = new List<EndPlate>();
            TeePlate = new TeePlate();
            GussetPlate = new GussetPlate();
            Bolts = new List<BoltSet>();
            DesignResults = new BraceDesignResults();
            ind = 0;
            connectToWeb = true;
            oneEdgeSupport = true;
            //другие параметры не трогаются они вычисляются в погружениях
        }
        /// <param name="_n2">Колонки стенки фланца</param>
        /// <param name="_n1">колонки профиля</param>
        public AdvBraceToColumnSimpleJoint(ISteelServiceInterfaces _Factory, int _ID, Element brace, Element column, int _index = 0, ISteelBoltsDesign __HoleDiameter = null, int _n2 = 2, int _n1 = 1) : base(_Factory, _ID)
        {
            // These argument checks sit outside the try block, so their exceptions reach the
            // caller, while any failure during construction below only sets Status.
            if (brace == null || brace?.TypeElement != ElementType.SimpleBrace)
                throw new ArgumentNullException();
            if (column == null || column?.TypeElement != ElementType.SimpleColumn)
                throw new ArgumentNullException();
            // An _n2 outside 2..3 throws here, while SetN1N2 later silently resets an out-of-range
            // _n1 to 1.
            if (_n2 < 2 || _n2 > 3)
                throw new ArgumentNullException();
            _BoltsDesign = __HoleDiameter;
            ind = _index;
            // An out-of-range node index falls back to 0, the i node of the brace.
            if (ind < 0 || ind > 1)
                ind = 0;
            try
            {
                MasterID = brace.ID;
                ConnectedID.Add(column.ID);
                oneEdgeSupport = false;
                Type = JointType.SimpleBrace;
                Var = JointTypeVariant.TeePlateToEndPlate;
                BoltSetType = BoltSetType.WasherWasherNut;
                BoltSetDescription = AdvBraceToColumnSimpleJoint.DEFAULTBOLTDESCRIPTION;
                d = AdvBraceToColumnSimpleJoint.DEFAULTBOLTDIAMETER;
                tw = column.Sec.tw;
                tbr = brace.Sec.t;
                // The order matters: p1 depends on n1, the thicknesses must exist before GetS
                // sizes welds from ttp and tgp, and SetDefaultDimention13 needs e1, e2, p1, p2, d2
                // and tep from the calls before it.
                SetN1N2(_n1, _n2);
                SetDefaultDimention10(brace.Sec.b);
                SetDefaultThicknesses();
                SetDefaultWeldThicknesses();
                SetDefaultDimention12(true);
                SetDefaultDimention13(brace.Sec.h);
                #region Create joint
                // WhereIsBraceConnected must run before CalculateDx (it sets connectToWeb, angle,
                // intdx, intdy), and SetDefaultDimention2 must set tetta before CalculateL1 and
                // the gusset geometry use gamma.
                WhereIsBraceConnected(brace, column, ind);
                dx = CalculateDx();
                dy = 0.5 * (ttp + tgp);
                SetDefaultDimention2(brace, column, ind);
                CalculateL1();
                CreateJointDetails(brace, column, ind);
                #endregion
                DesignResults = new BraceDesignResults();
                //Осталюные данные расчитываются внешним провельдером
            }
            catch (Exception) //Плохой профиль затем ошибка.
            {
                // Any exception in the body, such as a short steel grade name, marks the joint
                // WrongJointType and leaves the dimensions computed so far in place.
                Status = DesignStatus.WrongJointType;
            }
        }

        #region Methods
        internal void WhereIsBraceConnected(Element brace,Element column, int ind1)
        {
            // The web is assumed until the brace line is found to cross one of the two section
            // edges at ±h/2.
            connectToWeb = true;
            int anotherInd = 1;
            if(ind1==1)
            {
                anotherInd = 0;
            }
            
            Offset braceOffset = new Offset(brace,0);
            SSPoint3D[] braceLinePnts = brace.GetCenterLine();

            // The chosen node is the start point, and the other node gives the brace direction; Z
            // is dropped, so the test works in plan only.
            double nodex1 = braceLinePnts[ind1].X;
            double nodey1 = braceLinePnts[ind1].Y;
            double nodex2 = braceLinePnts[anotherInd].X;
            double nodey2 = braceLinePnts[anotherInd].Y;

            SSPoint3D dirZ = new SSPoint3D(0, 0, 1);
            SSPoint3D direction1 = new SSPoint3D(nodex2 - nodex1, nodey2 - nodey1, 0);

            // The angle is measured about +Z from the column's Y direction to the brace direction
            // in plan.
            angle = SSPoint3D.AngleBetweenVectors(column.YDirection, direction1, dirZ);

            double w2 = 0.5 * column.Sec.b;
            double h2 = 0.5 * column.Sec.h;

            Offset colOffset = new Offset(column, 0);

            // The column section rectangle is rotated by the column's rotation and centred on the
            // brace node, so the brace line is tested against the section outline around that
            // node.
            Vector<double> P1 = Vector<double>.Build.Dense(new double[] { nodex1, nodey1, 0 });
            //Точки прямоугольника сечения колонны
            Vector<double> X1Y1 = Vector<double>.Build.Dense(new double[] { w2, h2, 0 });
            X1Y1 = colOffset.rotXYZ * X1Y1 + P1;
            Vector<double> X2Y2 = Vector<double>.Build.Dense(new double[] { -w2, h2, 0 });
            X2Y2 = colOffset.rotXYZ * X2Y2 + P1;
            Vector<double> X3Y3 = Vector<double>.Build.Dense(new double[] { -w2, -h2, 0 });
            X3Y3 = colOffset.rotXYZ * X3Y3 + P1;
            Vector<double> X4Y4 = Vector<double>.Build.Dense(new double[] { w2, -h2, 0 });
            X4Y4 = colOffset.rotXYZ * X4Y4 + P1;

            //Проверка наличия пересечений
            double x11, y11, x22, y22;
            // Only the two edges parallel to the section's local x (at +h2 and -h2) are tested;
            // crossing either of them counts as a flange connection.
            bool inters1 = Utils.GetLineIntersection(nodex1, nodey1, nodex2, nodey2,
                                        X1Y1[0], X1Y1[1], X2Y2[0], X2Y2[1], out x11, out y11);
            bool inters2 = Utils.GetLineIntersection(nodex1, nodey1, nodex2, nodey2,
                                        X3Y3[0], X3Y3[1], X4Y4[0], X4Y4[1], out x22, out y22);
            if (inters1 || inters2)
            {
                connectToWeb = false;
                intdx = 0;
                intdy = 0;
                // When both edges report a hit, the +h2 edge wins, and intdx/intdy measure from
                // the brace node to that crossing point.
                if (inters1)
                {
                    intdx = x11 - nodex1;
                    intdy = y11 - nodey1;
                }
                else if (inters2)
                {
                    intdx = x22 - nodex1;
                    intdy = y22 - nodey1;
                }
            }
        }
        internal void CreateJointDetails(Element brace,Element column, int ind)
        {
            // The brace end offset is written first from the current l1 and l2, so those must
            // already be calculated.
            UpdateBraceOffset(brace, ind);
            PlateBinding r = PlateBinding.Top;

            // When node 0 is higher than node 1, the end plates are bound at the bottom instead of
            // the top.
            if (brace.NodeCoords[0].Z > brace.NodeCoords[1].Z)
            {
                r = PlateBinding.Bottom;
            }

            SSPoint3D[] braceLinePnts = brace.GetCenterLine();
            // The insertion point and offset are rebuilt from the brace on every call, so repeated
            // rebuilds start from the same frame rather than compounding the later shift.
            InsertionPoint = new SSPoint3D(braceLinePnts[ind]);
            InsertionPointOffset = new Offset(brace, ind);

            // Only the first four characters of the brace grade are used; a grade shorter than
            // that makes Substring throw.
            string steelName = brace.Mat.Grade.Substring(0, 4);
            string steelCode = "EN10025-2";
            Material plateMat = Factory.CreateMaterial(steelCode, steelName, true);
            string plateSteel = plateMat.Grade + "|" + steelCode;

            #region End Plate is absent yet
            // UpdateConfiguration sets EndPlate to null before rebuilding, so a fresh list is
            // needed here.
            if (this.EndPlate == null)
            {
                this.EndPlate = new List<EndPlate>();
            }
            #endregion

            #region EndPlate
            Offset offs;
            SSPoint3D pnt;
            // One full-width end plate for TeePlateToEndPlate; for TeePlateToBrace, two pieces
            // flank the tee plate, each of width dL centred at ±dX along local x.
            if(Var == JointTypeVariant.TeePlateToEndPlate)
            {
                offs = InsertionPointOffset.ShallowCopy();
                EndPlate ePlate = new EndPlate(InsertionPoint, offs, bep, hep, tep, 0, plateSteel, r);
                ePlate.UpdateSteel(plateMat);
                this.EndPlate.Add(ePlate);
            }else if(Var == JointTypeVariant.TeePlateToBrace)
            {
                // For example, with bep 0.12 and ttp 0.01, dL is 0.055 and dX is 0.0325, so each
                // piece runs from 0.005 to 0.06, touching a tee plate face and reaching the edge
                // at half of bep.
                double dL = 0.5 * (bep - this.ttp);
                double dX = 0.5*(dL + ttp);

                pnt = new SSPoint3D(-dX,0,0);
                // The local centre is transformed by the insertion frame and then used as the
                // copied offset's translation, which keeps the same rotation.
                pnt.Transform(InsertionPointOffset);

                offs = InsertionPointOffset.ShallowCopy();
                offs.dX = pnt.X;
                offs.dY = pnt.Y;
                offs.dZ = pnt.Z;
                EndPlate ePlate = new EndPlate(InsertionPoint, offs, dL, hep, tep, 0, steelName, r);
                ePlate.UpdateSteel(plateMat);
                this.EndPlate.Add(ePlate);

                pnt = new SSPoint3D(dX, 0, 0);
                pnt.Transform(InsertionPointOffset);

                offs = InsertionPointOffset.ShallowCopy();
                offs.dX = pnt.X;
                offs.dY = pnt.Y;
                offs.dZ = pnt.Z;
                ePlate = new EndPlate(InsertionPoint, offs, dL, hep, tep, 0, steelName, r);
                ePlate.UpdateSteel(plateMat);
                this.EndPlate.Add(ePlate);
            }
            #endregion

            #region TeePlate
            Offset offs2;
            // Rotates the frame ±90 degrees, with the sign chosen by which brace end is connected,
            // so the tee plate lies along the brace.
            if (ind == 0)
            {
                offs2 = new Offset(0, 0, 0, 0, -90, 0);
            }
            else
            {
                offs2 = new Offset(0, 0, 0, 0, 90, 0);
            }
            InsertionPointOffset.AddOffset(offs2);
            // Moves the origin back by l2 along the rotated local x; InsertionPointOffset itself
            // keeps this change, and the bolts and gusset placed afterwards depend on it.
            pnt = new SSPoint3D(-l2, 0, 0);
            pnt.Transform(InsertionPointOffset);
            InsertionPointOffset.dX = pnt.X;
            InsertionPointOffset.dY = pnt.Y;
            InsertionPointOffset.dZ = pnt.Z;


            TeePlate = new TeePlate(InsertionPoint, InsertionPointOffset, btp, htp, ttp, 0, steelName);
            TeePlate.UpdateSteel(plateMat);
            // The same hole arguments are given to the gusset plate later, so the two hole
            // patterns coincide.
            TeePlate.CreateHoles(n1, d0, e2, p2, e1, n2, p1);

            #endregion

            #region Update Bolt Set
            // The bolts start at the gusset thickness plus half the tee thickness, and the clamped
            // packet is the tee plus gusset thickness.
            UpdateBoltSet(BoltSetDescription, this.BoltSetType, tgp + 0.5 * ttp, ttp + tgp);
            #endregion

            #region GussetPlate
            CreateGussetPlate(steelName, plateMat);
            #endregion
        }

        internal void CreateGussetPlate(string steelPlate, Material plateSteel)
        {
            #region Calculate Lengthes and Distances
            // Angles are stored in degrees and converted to radians here.
            double cosGamma = Math.Cos(this.gamma*Math.PI/180);
            double cosTetta = Math.Cos(this.tetta * Math.PI / 180);

            double tgGamma = Math.Tan(this.gamma * Math.PI / 180);

            double l23 = 0.5*this.btp+this.extgp;

            double dx2 = l23/cosGamma;

            // For example, with tetta 45, btp 0.14 and extgp 0.01, l23 is 0.08 and dx2 is about
            // 0.113; dx 0.05 gives maxdx 0.05, which is below dx2, so both edges are supported.
            double maxdx = this.dx * tgGamma;

            if (maxdx >= dx2)  //Тольку один внешний край гуссет платы частично располагается по тае ТP
            {
                this.oneEdgeSupport = true;
            }
            else
            {
                this.oneEdgeSupport = false;
            }

            double L123 = 0.0;
            double dx22 = 0.0;
            // The gusset length is l1 + l2 minus the end plate thickness, d2 and the projection of
            // dx along gamma; the one-edge case then shortens it further by the overhang beyond
            // dx2.
            double L1 = this.l1 + this.l2-tep-this.d2-this.dx*cosGamma;
            double L1c1 = this.l1-this.dx*cosGamma;

            if (this.oneEdgeSupport)
            {
                dx22 = (maxdx - dx2) * cosTetta;
                L1 = L1 - dx22;
                L1c1 = L1c1 - dx22;
            }
            else
            {
                // L123 is set only in the two-edge case and is passed on to the gusset plate and
                // to alfa0.
                L123 = this.dx * cosTetta;      //gussetPlate с обоих
            }

            #endregion

            #region создание гуссет платы
            // Only L1 is rounded; L1c1 keeps full precision, so L1 - L1c1 may carry a small
            // rounding difference.
            L1=Math.Round(L1, PRECISEFORLINEARDIMENSION);

            // A gusset corner point is taken into the tee-plate frame, and its transformed Z sets
            // both the second gusset length L2 and betta.
            SSPoint3D pntG = new SSPoint3D(L1-L1c1, l23, 0);
            pntG.Transform(this.InsertionPointOffset);
            double L2 = l23+(pntG.Z-maxdx)*cosGamma;
            
            this.betta = 0.5 * pntG.Z;
            // alfa, alfa0 and radius are refreshed only for two-edge support and otherwise keep
            // earlier values; CalculateNEdMax reads alfa0 only in that same case.
            if(!this.oneEdgeSupport)
            {
                alfa = this.betta * Math.Tan(tetta*Math.PI / 180);
                alfa0 = (l23 - L123) / cosTetta;
                radius = this.betta / cosTetta;
            }

            this.GussetPlate = new GussetPlate(this.InsertionPoint, this.InsertionPointOffset, L1,L2, this.tgp, L1c1, l23, L123, 
                this.oneEdgeSupport,this.gamma,-dy, steelPlate);
            this.GussetPlate.UpdateSteel(plateSteel);
            this.GussetPlate.CreateHoles(n1, d0, e2, p2, e1, n2, p1);

            #endregion
        }

        #region Set Default
        internal void SetDefaultDimention10(double b)
        {
            // d1 and d2 default to the bolt diameter and d3 to one rounding step, so for example b
            // 0.10 gives bep 0.10 + 2*0.01 = 0.12.
            d1 = AdvBraceToColumnSimpleJoint.DEFAULTBOLTDIAMETER;
            d3 = AdvBraceToColumnSimpleJoint.LINEARDIMENSIONMULTIPLICITY;
            double _bEP = b + 2* d3;

            bep= Utils.MyRound(_bEP, AdvBraceToColumnSimpleJoint.LINEARDIMENSIONMULTIPLICITY, 0, AdvBraceToColumnSimpleJoint.PRECISEFORLINEARDIMENSION);
            d2 = AdvBraceToColumnSimpleJoint.DEFAULTBOLTDIAMETER;

            extgp = AdvBraceToColumnSimpleJoint.LINEARDIMENSIONMULTIPLICITY;
        }
        internal void SetDefaultThicknesses()
        {
            // All three plates default to half the bolt diameter, e.g. d 0.020 gives 0.010.
            ttp = Math.Round(0.5 * d, AdvBraceToColumnSimpleJoint.PRECISEFORTHICKNESS);
            tep = ttp;
            tgp = ttp;
        }
        internal void SetDefaultWeldThicknesses()
        {
            // In the detailed constructor the plates are still null here, so each grade is null
            // and GetS takes its 0.6 branch; the end plate weld is sized from the brace wall tbr
            // rather than tep.
            stp = GetS(TeePlate?.SteelMaterial?.Grade, ttp);
            sep = GetS(EndPlate?.FirstOrDefault()?.SteelMaterial?.Grade, tbr);
            sgp = GetS(GussetPlate?.SteelMaterial?.Grade, tgp);
            // The gusset weld is at least 1.2 times the column web thickness, e.g. tw 0.0065 gives
            // at least 0.0078.
            sgp = Math.Round(Math.Max(sgp, 1.2 * tw),PRECISEFORTHICKNESS);
        }

        internal void SetDefaultDimention12(bool calculateAll = true)
        {
            if (calculateAll)
            {
                // With d 0.020: e2 0.05, p2 0.06, e1 0.04, and p1 0.07 when n1 > 1; calculateAll
                // false keeps the current e2, p2 and e1 and only refreshes p1.
                e2 = Utils.MyRound(2.5 * d, AdvBraceToColumnSimpleJoint.LINEARDIMENSIONMULTIPLICITY, 0, AdvBraceToColumnSimpleJoint.PRECISEFORLINEARDIMENSION);
                p2 = Utils.MyRound(3 * d, AdvBraceToColumnSimpleJoint.LINEARDIMENSIONMULTIPLICITY, 0, AdvBraceToColumnSimpleJoint.PRECISEFORLINEARDIMENSION);
                e1 = Utils.MyRound(2 * d, AdvBraceToColumnSimpleJoint.LINEARDIMENSIONMULTIPLICITY, 0, AdvBraceToColumnSimpleJoint.PRECISEFORLINEARDIMENSION);
            }
            if (n1 > 1)
            {
                p1 = Utils.MyRound(3.5 * d, AdvBraceToColumnSimpleJoint.LINEARDIMENSIONMULTIPLICITY, 0, AdvBraceToColumnSimpleJoint.PRECISEFORLINEARDIMENSION);
            }
            else
            {
                p1 = 0;
            }
        }
        internal void SetDefaultDimention13(double braceh)
        {
            // Width needed by the bolts versus brace height plus 0.02. For example n2 2, e2 0.05
            // and p2 0.06 give 0.16; a brace h of 0.20 gives s 0.22, so btp becomes 0.22 and p2 is
            // widened to (0.22-0.10)/1 = 0.12.
            double _btp = 2 * e2 + p2 * (n2 - 1);
            double s = braceh + 0.02;
            s = Utils.MyRound(s, AdvBraceToColumnSimpleJoint.LINEARDIMENSIONMULTIPLICITY, 0, AdvBraceToColumnSimpleJoint.PRECISEFORLINEARDIMENSION);


            if (_btp >= s)
            {
                btp = _btp;
            }
            else
            {
                btp = s;
                p2 = (s - 2* e2) / (n2-1);
            }
            // For example n1 1, e1 0.04 and d2 0.02 give htp 0.10 and, with tep 0.01, l2 0.11; l2
            // is fixed before the TeePlateToBrace branch adds l3 to htp.
            htp = 2 * e1 + (n1 - 1) * p1 + d2;            
            l2 = htp + tep;
            
            if (Var == JointTypeVariant.TeePlateToBrace)
            {
                d4 = AdvBraceToColumnSimpleJoint.LINEARDIMENSIONMULTIPLICITY;
                l3 = 0.1;
                htp = l2 + l3;
            } else
            {
                d4 = 0;
                l3 = 0;
            }
            htp = Utils.MyRound(htp, AdvBraceToColumnSimpleJoint.LINEARDIMENSIONMULTIPLICITY, 0, AdvBraceToColumnSimpleJoint.PRECISEFORLINEARDIMENSION);
            
        }

        /// <param name="ind1">indeks of brace connection</param>
        internal void SetDefaultDimention2(Element brace,Element column, int ind1)
        {
            int anotherInd = 1;
            if (ind1 == 1)
            {
                anotherInd = 0;
            }
            SSPoint3D[] angLinePnts = brace.GetCenterLine();
            double nodex1 = angLinePnts[ind1].X;
            double nodey1 = angLinePnts[ind1].Y;
            double nodez1 = angLinePnts[ind1].Z;

            double nodex2 = angLinePnts[anotherInd].X;
            double nodey2 = angLinePnts[anotherInd].Y;
            double nodez2 = angLinePnts[anotherInd].Z;

            SSPoint3D direction1 = new SSPoint3D(nodex2 - nodex1, nodey2 - nodey1, nodez2 - nodez1);
            double nodex3 = column.NodeCoords[0].X;
            double nodey3 = column.NodeCoords[0].Y;
            double nodez3 = column.NodeCoords[0].Z;

            double nodex4 = column.NodeCoords[1].X;
            double nodey4 = column.NodeCoords[1].Y;
            double nodez4 = column.NodeCoords[1].Z;

            SSPoint3D direction2 = new SSPoint3D(nodex4 - nodex3, nodey4 - nodey3, nodez4 - nodez3);
            SSPoint3D dir1 = new SSPoint3D(-brace.YDirection.X, -brace.YDirection.Y, -brace.YDirection.Z);
            // The angle between the brace and column axes is measured about the negated brace Y
            // axis and then folded into 0..90: 250 becomes 70, and 130 becomes 50.
            tetta = SSPoint3D.AngleBetweenVectors(direction1, direction2, dir1);
            if (tetta > 180 && tetta <= 360)
            {
                tetta = tetta - 180;
            }
            if (tetta > 90 && tetta <= 180)
            {
                tetta = 180 - tetta;
            }                     
        }


        internal void SetN1N2(int _n1, int _n2)
        {
            #region Column numbers check
            // Out-of-range counts reset to the lowest allowed value, not the nearest bound; for
            // example n1 5 becomes 1.
            if (_n2 < 2 || _n2 > 3)
            {
                _n2 = 2;
            }
            if(_n1 <1|| _n1 > 4)
            {
                _n1 = 1;
            }
            #endregion
            this.n2 = _n2;
            this.n1 = _n1;
        }
         /// <summary>
         /// calculate defoult weld size
         /// </summary>
         /// <param name="steelname"></param>
         /// <param name="_t"></param>
         /// <returns></returns>
        internal double GetS(string steelname, double _t)
        {
            double s;
            // A grade containing the first two characters of DEFAULTPLATESTEEL gets a weld of
            // 0.5t/0.7, any other grade or a null grade gets 0.6t/0.7; t 0.010 gives 0.007 or
            // 0.009.
            if (!string.IsNullOrEmpty(steelname) && steelname.Contains(DEFAULTPLATESTEEL.Substring(0, 2)))
            {
                s = Math.Round(0.5 * _t / 0.7,PRECISEFORTHICKNESS);
            }
            else
            {
                s = Math.Round(0.6 * _t / 0.7,PRECISEFORTHICKNESS);
            }
            return s;
        }
        #endregion

        public List<BoltForce> GetBoltPositions()
        {
            List<BoltForce> boltForces = new List<BoltForce>();
            // Bolt coordinates are centred on the group, with u across the p2 spacing and v along
            // the p1 spacing, and r is the distance to the centre. For example n2 2, p2 0.06 and
            // n1 1 give u ±0.03 and r 0.03. The list runs column by column, unlike the Bolts list.
            double v0 = -0.5 * (n1 - 1) * p1;
            double u0 = -0.5 * (n2 - 1) * p2;
            for (int j = 0; j < n2; j++)
            {
                for (int i = 0; i < n1; i++)
                {
                    double u = j * p2 + u0;
                    double v = i * p1 + v0;
                    boltForces.Add(new BoltForce() { X = 0, Y = 0, r = Math.Sqrt(u * u + v * v), lp = new SSPoint2D(u, v) });
                }
            }
            return boltForces;
        }

        internal double CalculateDx()
        {
            double mindx = 0;
            double addthick = 0.0;
            double sign = -1;
            // The quadrant of angle decides whether the gusset thickness is added and whether the
            // tee-plate term increases or reduces dx; the web and flange cases use opposite
            // quadrant pairs.
            if (this.connectToWeb)
            {
                if ((this.angle > 90 && this.angle < 180) || (this.angle > 270 && this.angle < 360))
                {
                    addthick = this.tgp;
                    sign = 1.0;
                }
            }
            else
            {
                if ((this.angle > 0 && this.angle < 90) || (this.angle > 180 && this.angle < 270))
                {
                    addthick = this.tgp;
                    sign = 1.0;
                }
            }


            if (!connectToWeb)
            {
                mindx = Math.Sqrt(intdx * intdx + intdy * intdy);
                mindx += sign * (0.5 * ttp + addthick) * Math.Abs(Math.Tan((angle - 90) * Math.PI / 180));
            }
            else
            {
                // Web case: half the web thickness projected along the brace, plus or minus the
                // tee term. For example, angle 30, tw 0.01 and ttp 0.01 give 0.00577 - 0.00289 =
                // 0.00289.
                mindx = Math.Abs(0.5 * this.tw / Math.Cos(this.angle * Math.PI / 180));
                mindx += sign * (0.5 * ttp + addthick) * Math.Abs(Math.Tan(this.angle * Math.PI / 180));
            }

            return mindx;

        }
        internal void CalculateL1()
        {
            // l1 is the larger of two values. For tetta 45, dx 0.05, d1 0.02 and btp 0.16, the
            // first is 0.07/0.707 + 0.08/1 ≈ 0.179 and the second is (0.0566+0.02)/0.707 ≈ 0.108,
            // so the result is about 0.179 before rounding to the 0.01 step.
            double l0 = this.dx + d1;
            double cosGamma = Math.Cos(this.gamma * Math.PI / 180);
            l1 = l0 / cosGamma;
            double tanTetta = Math.Tan(this.tetta * Math.PI / 180);

            l1 = l1 + 0.5 * this.btp / tanTetta;

            double dl1 = 0.5*this.btp*cosGamma + d1;

            double sinGamma = Math.Sin(this.gamma * Math.PI / 180);

            double ll3 = dl1 / sinGamma;

            l1 = Math.Max(l1, ll3);

            l1 = Utils.MyRound(l1,AdvBraceToColumnSimpleJoint.LINEARDIMENSIONMULTIPLICITY, 0, AdvBraceToColumnSimpleJoint.PRECISEFORLINEARDIMENSION);
        }

        public double CalculateNEdMax(double NEd, double K)
        {
            double NEd1 = 0;
            double NEd2 = 0;
            double NEdx = 0;
            double NEdy = 0;
            double NEdx1 = 0;

            // The brace force is split into Nby = NEd·cos(tetta) and Nbz = NEd·sin(tetta); K
            // divides only the Nbz-derived part in each resultant.
            double Nby = NEd * Math.Cos(this.tetta*Math.PI / 180);
            double Nbz = NEd * Math.Sin(this.tetta * Math.PI / 180);

            if (this.oneEdgeSupport == true)
            {
                double Nbz2 = Nbz;
                NEdy = Nby;
                // One supported edge of length 2*betta carries the whole force. For example NEd
                // 100, tetta 30, K 1 and betta 0.1 give sqrt(50²+86.6²)/0.2 = 500.
                NEd1 = Math.Sqrt(Nbz2 * Nbz2 / K / K + NEdy * NEdy) / (2 * this.betta);
            }
            else
            {
                // With two edges, the share alfa0/(alfa0+2*betta) of each component goes to the
                // alfa0 edge and the rest to the 2*betta edge; the larger force per unit edge
                // length is returned.
                double nn = this.alfa0 + 2 * this.betta;
                double alfan = this.alfa0 / nn;

                NEdx1 = Nbz * alfan;

                double Nbz2 = Nbz - NEdx1;

                NEdx = Nby * alfan;

                NEdy = Nby - NEdx;

                NEd1 = Math.Sqrt(Nbz2 * Nbz2 / K / K + NEdy * NEdy) / (2 * this.betta);
                NEd2 = Math.Sqrt(NEdx * NEdx / K / K + NEdx1 * NEdx1) / this.alfa0;
            }
            double NEdmax = Math.Max(NEd1, NEd2);

            return NEdmax;
        }

        internal bool UpdateBraceOffset(Element brace, int ind1)
        {
            bool result = false;
            if (brace != null)
            {
                double sign = 1.0;

                if (ind1 == 1)
                    sign = -1.0;
                    
                // The brace end is shortened by l1 + l2, positive at the i node and negative at
                // the j node, e.g. ±0.29 for l1 0.18 and l2 0.11.
                brace.dX[ind1] = Math.Round(sign * (this.l1 + this.l2),PRECISEFORLINEARDIMENSION);
            }
            return result;
        }

        internal void UpdateBoltSet(string Description, BoltSetType type, double dZ, double packetThickness)
        {
            #region Update bolt set
            // The list is rebuilt and each bolt set comes from its own Factory call; rows run
            // along local x at e1 + i*p1, and columns are centred across y.
            Bolts = new List<BoltSet>();
            for (int i = 0; i < n1; i++)
            {
                double x = e1 + i * p1;
                double y0 = -0.5 * (n2 - 1) * p2;
                for (int j = 0; j < n2; j++)
                {
                    BoltSet _bSet = Factory.GetBoltSetByDescription(type, Description, packetThickness);
                    // The bolt is raised by its head height, plus the second washer thickness for
                    // washer-washer-nut types, above the packet offset dZ.
                    double bHeight = _bSet._Bolt.k;
                    if (type == BoltSetType.WasherWasherNut ||
                        type == BoltSetType.WasherWasherNutNut)
                    {
                        bHeight += _bSet._Washer2.Geometry.s;
                    }
                    double y = y0 + j * p2;
                    SSPoint3D pnt1 = new SSPoint3D(x, y, dZ + bHeight);
                    pnt1.Transform(this.InsertionPointOffset);
                    Offset boltOffset = new Offset(this.InsertionPointOffset);
                    boltOffset.dX = pnt1.X; boltOffset.dY = pnt1.Y; boltOffset.dZ = pnt1.Z;


                    _bSet.UpdatePosition(InsertionPoint, boltOffset);
                    Bolts.Add(_bSet);
                }
            }
            #endregion
        }
        /// <param name="newConfig">Если заполнен, то выбираем значения из него вместо рассчета</param>
        public void UpdateConfiguration(Element brace, Element beam, Element column, ReCreationType reCreationType, BraceSimpleJointParams newConfig = null)
        {
            // The brace and column checks throw to the caller, while a missing newConfig inside
            // the try block only sets Status to Failed.
            if (brace == null)
                throw new ArgumentNullException();
            if (column == null)
                throw new ArgumentNullException();
            try
            {
                Status = DesignStatus.NonDesigned;
                if (reCreationType == ReCreationType.NewBolts)
                {
                    if (newConfig == null)
                        throw new ArgumentNullException();
                    
                    // New bolts reset e1, e2, p1 and p2 from the new diameter and recompute the
                    // tee plate, dx and l1; plate thicknesses and weld sizes are kept.
                    BoltSetDescription = newConfig._boltDescrip;
                    d = newConfig._d;
                    
                    #region Re calculate joint
                    SetDefaultDimention12(true);

                    SetDefaultDimention13(brace.Sec.h);
                    dx = CalculateDx();
                   
                    CalculateL1();
                    
                    #endregion
                }
                else if (reCreationType == ReCreationType.NewN1N2)
                {
                    if (newConfig == null)
                        throw new ArgumentNullException();
                    SetN1N2(newConfig._n1, newConfig._n2);
                    
                    #region Re calculate joint
                    // New bolt counts keep e2, e1 and the current, possibly widened, p2, refresh
                    // only p1, and leave dx unchanged.
                    SetDefaultDimention12(false);

                    SetDefaultDimention13(brace.Sec.h);
                    
                    CalculateL1();
                    #endregion
                }
                else if (reCreationType == ReCreationType.NewThicknesses)
                {
                    if (newConfig == null)
                        throw new ArgumentNullException();
                    ttp = Math.Abs(newConfig._ttp);
                    tep = Math.Abs(newConfig._tep);
                    tgp = Math.Abs(newConfig._tgp);
                    
                    #region Re calculate joint
                    // New thicknesses reset the weld sizes to GetS defaults, replacing any sizes
                    // set through UpdateWeldings.
                    SetDefaultWeldThicknesses();
                    SetDefaultDimention13(brace.Sec.h);
                    dx = CalculateDx();
                    dy = 0.5 * (ttp + tgp);
                    CalculateL1();
                    #endregion
                }
                else if(reCreationType == ReCreationType.ChangeTeePlateType)
                {
                    if (newConfig == null)
                        throw new ArgumentNullException();
                    // The tee plate type change takes htp and l3 straight from the configuration
                    // and skips SetDefaultDimention13, so l2 and l1 keep their previous values.
                    Var = JointTypeVariant.TeePlateToBrace;
                    tep = Math.Abs(newConfig._tep);
                    stp = Math.Abs(newConfig._stp);
                    sep = Math.Abs(newConfig._sep);
                    sgp = Math.Abs(newConfig._sgp);
                    l3 = newConfig._l3;
                    d4 = AdvBraceToColumnSimpleJoint.LINEARDIMENSIONMULTIPLICITY;
                    htp = newConfig._htp;
                }
                else
                {
                    throw new ArgumentException("Uknown ReCreation type variant:" + reCreationType.ToString());
                }
                // All parts are discarded and rebuilt from the updated values; the bolts are
                // replaced inside CreateJointDetails.
                EndPlate = null;
                TeePlate = null;
                GussetPlate = null;
                CreateJointDetails(brace, column, ind);
            }
            catch (Exception)
            {
                Status = DesignStatus.Failed;
            }
        }
        public void UpdateStatus(DesignStatus newStatus)
        {
            Status = newStatus;
        }
        public void UpdateDesignResults(BraceDesignResults newDesignResults)
        {
            if (newDesignResults != null)
            {
                // A null argument leaves the previous results in place.
                DesignResults = newDesignResults;
            }
        }
        public void UpdateWeldings(double _sep, double _stp, double _sgp)
        {
            // Negative inputs are stored as their absolute values.
            sep = Math.Abs(_sep);
            stp = Math.Abs(_stp);
            sgp = Math.Abs(_sgp);
        }

        public override List<Plate> PlatesExport()
        {
            // Parts are listed as tee, gusset, then end plates, and null parts are skipped.
            List<Plate> listOfPlates = new List<Plate>();
            if (this.TeePlate != null)
                listOfPlates.Add(this.TeePlate);
            if (this.GussetPlate != null)
                listOfPlates.Add(this.GussetPlate);
            if (this.EndPlate != null)
                listOfPlates.AddRange(this.EndPlate);
            return listOfPlates;
        }

        public override List<BoltSet> BoltSetsExport()
        {
            // Returns the joint's own list, so changes made by the caller affect the joint.
            return Bolts;
        }
        public override int GetInsertionNodeIndex()
        {
            return ind;
        }
        #endregion

    }
}
