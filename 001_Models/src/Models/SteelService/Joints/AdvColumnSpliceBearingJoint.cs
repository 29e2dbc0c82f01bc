/*
 * Builds the geometry of a bolted splice between a bottom column and the top column standing on
 * it. It picks the layout from the two cross-sections: internal flange splice plates when the
 * clear depths match, otherwise an end plate with outer flange plates. The bolt and plate
 * dimensions are sized first, then turned into positioned plate and bolt-set objects around the
 * bottom column's node. The main constructor runs IsUsingEndPlate, then the web sizing,
 * SetDefaultN1N2, the flange sizing and CreateJointDetails, in that order. Each step reads
 * dimension properties written by the one before it. The Update methods clear the affected lists
 * and rerun sizing and creation; PlatesExport and BoltSetsExport collect the results.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SpatialUtils;

namespace Models.SteelService.Joints
{
    /// <summary>
    /// Represents a connection between two columns typically found at mid-height 
    /// of the multi-story structure, designed to transfer bearing forces.
    /// </summary>
    public sealed class AdvColumnSpliceBearingJoint : Joint
    {
        #region private Static Fields

        /// <summary>
        /// Gap between plates for the design of the node having beams with gusset plates [m] for LS look graphical interface
        /// </summary>
        public static readonly double GAPBETWEENGUSSETS = 0.02;

        /// <summary>
        /// Default splice plate standard.
        /// </summary>
        public static readonly string DEFAULTPLATESTEEL = "S275";

        /// <summary>
        /// Precise for Linear Dimension
        /// </summary>
        public static readonly int PRECISEFORLINEARDIMENSION = 3;

        /// <summary>
        /// Precise for thickness
        /// </summary>
        public static readonly int PRECISEFORTHICKNESS = 3;

        /// <summary>
        /// Dimension multiplicity in m 
        /// </summary>
        public static readonly double LINEARDIMENSIONMULTIPLICITY = 0.01;

        /// <summary>
        /// Thickness multiplicity in m 
        /// </summary>
        public static readonly double THICKNESSMULTIPLICITY = 0.001;

        /// <summary>
        /// Addition to diameter for Hole diameter in m 
        /// </summary>
        public static readonly double DEFAULTHOLEGAP = 0.003;

        /// <summary>
        /// Tolerance for packing plate creation in m
        /// </summary>
        public static readonly double DEFAULTTOLERANCEFORPACKING = 0.001;

        /// <summary>
        /// Default Bolt Description
        /// </summary>
        public static readonly string DEFAULTBOLTDESCRIPTION = "M20x100-8.8|EN_ISO4014+EN1993-1-8";

        /// <summary>
        /// Default Bolt Diameter
        /// </summary>
        public static readonly double DEFAULTBOLTDIAMETER = 0.02;

        /// <summary>
        /// Default Thickness of Splices Designed to Transfer Shear Forces In Webs
        /// </summary>
        public static readonly double DEFAULTWEBSPLICETHICKNESS = 0.006;

        /// <summary>
        /// Default Thickness of Splices Designed to Transfer Shear Forces In Flanges
        /// </summary>
        public static readonly double DEFAULTFLANGESPLICETHICKNESS = 0.010;

        /// <summary>
        /// Default for Steel Bolt Spacing
        /// </summary>
        public static readonly PlateJointDetail DEFAULTSPLICEDETAIL = PlateJointDetail.NotExposedSteelEN10025;

        /// <summary>
        /// For Walking through web area [-]
        /// </summary>
        public static readonly double MINLINEAREPSILON = 0.9;

        /// <summary>
        /// For Walking through web area [-]
        /// </summary>
        public static readonly double MAXLINEAREPSILON = 1.05;

        /// <summary>
        /// Default Splice plate standard.
        /// </summary>
        public static readonly string DEFAULTPLATESTANDARD = "EN10025-2";

        #endregion

        #region Public Local Properties

        /// <summary>
        /// Variant of the Joint
        /// </summary>
        public JointTypeVariant Var { get; set; }

        /// <summary>
        /// Bolt Set Type: EN1993-1-8 4.5.2(12)+(14)
        /// </summary>
        public BoltSetType BoltSetType { get; set; }

        /// <summary>
        /// Bolt Set Description
        /// </summary>
        public string BoltSetDescription { get; set; }

        /// <summary>
        /// Number of bolts in the flange
        /// </summary>
        public int fl_n1 { get; set; }

        /// <summary>
        /// Number of bolts in the flange
        /// </summary>
        public int fl_n2 { get; set; }

        /// <summary>
        /// Number of bolts in the web 
        /// </summary>
        public int web_n1 { get; set; }

        /// <summary>
        /// Number of bolts in the web 
        /// </summary>
        public int web_n2 { get; set; }

        /// <summary>
        /// Number of bolts in the end plate
        /// </summary>
        public int end_n1 { get; set; }

        /// <summary>
        /// Bolt 
        /// </summary>
        public double d { get; set; }

        /// <summary>
        /// Hole 
        /// </summary>
        public double d0
        {
            get
            {
                // The hole diameter comes from the bolt design service when one was supplied.
                // Otherwise it is the bolt diameter plus DEFAULTHOLEGAP, e.g. 0.020 + 0.003 =
                // 0.023 m. It is worked out on every read, so changing d also changes d0 for all
                // later sizing and hole creation.
                if (_BoltsDesign != null)
                    return _BoltsDesign.diamHole(d);
                else
                    return d + DEFAULTHOLEGAP;
            }
        }

        /// <summary>
        /// Bolt end distance
        /// </summary>
        public double fl_e2 { get; set; }

        /// <summary>
        /// Bolt spacing 
        /// </summary>
        public double fl_p2 { get; set; }

        /// <summary>
        /// Bolt end distance
        /// </summary>
        public double fl_e1 { get; set; }

        /// <summary>
        /// Last Bolt set spacing 
        /// </summary>
        public double fl_p1i { get; set; }

        /// <summary>
        /// Bolt spacing 
        /// </summary>
        public double fl_p1 { get; set; }

        /// <summary>
        /// Bolt end distance
        /// </summary>
        public double web_e2 { get; set; }

        /// <summary>
        /// Bolt spacing 
        /// </summary>
        public double web_p2 { get; set; }

        /// <summary>
        /// Bolt end distance
        /// </summary>
        public double web_e1 { get; set; }

        /// <summary>
        /// Bolt spacing
        /// </summary>
        public double web_p1 { get; set; }

        /// <summary>
        /// Bolt end distance from Bottom of the column
        /// </summary>
        public double end_e1 { get; set; }

        /// <summary>
        /// Bolt spacing
        /// </summary>
        public double end_p1 { get; set; }


        /// <summary>
        /// Plate width in accordance to a section steel profile
        /// </summary>
        public double endPl_b { get; set; }

        /// <summary>
        /// Plate height in accordance to a section steel profile
        /// </summary>
        public double endPl_h { get; set; }

        /// <summary>
        /// Plate thickness
        /// </summary>
        public double endPl_t { get; set; }

        /// <summary>
        /// End Plate Steel Grade.
        /// </summary>
        public Material endPl_Steel { get; set; }

        /// <summary>
        /// Splice plate width in accordance to a section steel profile
        /// </summary>
        public double webPl_b { get; set; }

        /// <summary>
        /// Splice plate height in accordance to a section steel profile
        /// </summary>
        public double webPl_h { get; set; }

        /// <summary>
        /// Splice plate thickness
        /// </summary>
        public double webPl_t { get; set; }

        /// <summary>
        /// Web Splice Plate Steel Grade.
        /// </summary>
        public Material webPl_Steel { get; set; }

        /// <summary>
        /// Splice plate width in accordance to a section steel profile
        /// </summary>
        public double flangePl_b { get; set; }

        /// <summary>
        /// Splice plate height in accordance to a section steel profile
        /// </summary>
        public double flangePl_h { get; set; }

        /// <summary>
        /// Splice plate thickness
        /// </summary>
        public double flangePl_t { get; set; }

        /// <summary>
        /// Flange Splice Plate Steel Grade.
        /// </summary>
        public Material flangePl_Steel { get; set; }

        /// <summary>
        /// Web End Plate Height [m]
        /// </summary>
        public double webEndPl_h { get; set; }

        /// <summary>
        /// Column Thickness to which Web Splice Plates are welded [m].
        /// </summary>
        private double topColT { get; set; }

        /// <summary>
        /// Distance between plates.
        /// </summary>
        public double sep { get; set; }

        /// <summary>
        /// Design results of the connection.
        /// </summary>
        public ColumnSpliceDesignResults DesignResults { get; set; }

        /// <summary>
        /// Risk of introducing second order effects caused by the eccentricity of the secondary axial force and force of the tope supported column;
        /// When documontation is open on site flatness is usually not perfect and there is no possibility to in the vertical plane to spread mortar properly
        /// between faying surfaces to push them to be level and continous, over the complete surface
        /// </summary>
        public bool UsingEndPlate { get; set; }

        /// <summary>
        /// flange plates on the inner side of the column flanges
        /// </summary>
        public bool UsingInternalFlangeSplicePlates { get; set; }

        /// <summary>
        /// Set only through UpdatePreStressed; none of the geometry code in this class reads it.
        /// </summary>
        public bool UsingPreStressesBolts { get; set; }

        /// <summary>
        /// List of designed end plates linking columns in a joint.
        /// </summary>        
        public List<EndPlate> EndPlates { get; set; }

        /// <summary>
        /// Set of designed splice plates linking columns in a joint within flange.
        /// </summary>        
        public List<SplicePlate> FlangeSplices { get; set; }

        /// <summary>
        /// Set of designed packing plates linking columns in a joint within flange.
        /// </summary>        
        public List<SplicePlate> FlangePackingPlates { get; set; }

        /// <summary>
        /// Packing plates are needed due to deviations in the flanges. 
        /// This packing is less than 6 mm thick and within the specified tolerances.
        /// </summary>
        public bool UsingFlangePackings { get; set; }

        /// <summary>
        /// Set of designed splice plates linking columns in a joint within web.
        /// </summary>        
        public List<SplicePlate> WebSplices { get; set; }

        /// <summary>
        /// Set of designed packing plates linking columns in a joint within web.
        /// </summary>        
        public List<SplicePlate> WebPackingPlates { get; set; }

        /// <summary>
        /// Packing plates are needed due to deviations in the flanges. 
        /// This packing is less than 6 mm thick and within the specified tolerances.
        /// </summary>
        public bool UsingWebPackings { get; set; }

        /// <summary>
        /// Rebuilt on every read by BoltSetsExport, so it returns a new list that joins the flange,
        /// web and end bolt sets.
        /// </summary>
        public List<BoltSet> BoltSets
        {
            get { return BoltSetsExport(); }
        }

        /// <summary>
        /// Starts empty in the full constructor; in this class the end-plate bolts are added to
        /// WebBoltSets by UpdateEndPlateBoltSets, and nothing here adds to this list.
        /// </summary>
        public List<BoltSet> EndBoltSets { get; set; }

        /// <summary>
        /// Filled by CreateFlangeBoltSets: two flanges times both sides of the splice line.
        /// </summary>
        public List<BoltSet> FlangeBoltSets { get; set; }

        /// <summary>
        /// Holds the web splice bolts, and also the end-plate bolts when an end plate is used.
        /// </summary>
        public List<BoltSet> WebBoltSets { get; set; }

        /// <summary>
        /// Gets and sets the index of the element which represents
        /// the position of this join. So 0 is in in the begnining of the element
        /// and 1 in the end of the element
        /// </summary>
        public int ind { get; set; }


        /// <summary>
        /// Correct N1 Combinations For Flange
        /// </summary>
        public readonly IList<int> CorrectFlangeN1 = new ReadOnlyCollection<int>(new List<int>
            {
            2, 3, 4, 5
            });

        /// <summary>
        /// Correct N2 Combinations For Flange
        /// </summary>
        public readonly IList<int> CorrectFlangeN2 = new ReadOnlyCollection<int>(new List<int>
            {
                2, 4
            });

        /// <summary>
        /// Correct N1 Combinations For Web
        /// </summary>
        public readonly IList<int> CorrectWebN1 = new ReadOnlyCollection<int>(new List<int>
            {
                1,2, 3
            });

        /// <summary>
        /// Correct N2 Combinations For Web
        /// </summary>
        public readonly IList<int> CorrectWebN2 = new ReadOnlyCollection<int>(new List<int>
            {
                2
            });

        #endregion

        #region Public Constructors

        /// <summary>
        /// Leaves every list and the results object null until a caller sets them.
        /// </summary>
        public AdvColumnSpliceBearingJoint()
        {
        }

        /// <summary>
        /// Gives the joint its type, variant and bolt set type, and empty plate and bolt lists.
        /// Both layout flags start false; only the column-aware constructor decides them from the
        /// sections.
        /// </summary>
        public AdvColumnSpliceBearingJoint(ISteelServiceInterfaces _Factory, int _ID) : base(_Factory, _ID)
        {
            Type = JointType.ColumnSplice;
            Var = JointTypeVariant.BearingColumnSplice;
            BoltSetType = BoltSetType.WasherWasherNut;
            _BoltsDesign = null;
            _BoltsDesign = null;
            EndPlates = new List<EndPlate>();
            FlangeSplices = new List<SplicePlate>();
            FlangePackingPlates = new List<SplicePlate>();
            WebSplices = new List<SplicePlate>();
            WebPackingPlates = new List<SplicePlate>();
            FlangeBoltSets = new List<BoltSet>();
            WebBoltSets = new List<BoltSet>();
            EndBoltSets = new List<BoltSet>();
            DesignResults = new ColumnSpliceDesignResults();
            UsingEndPlate = false;
            UsingInternalFlangeSplicePlates = false;
        }

        /// <summary>
        /// Index 1 places the splice at the end node of the bottom column.
        /// </summary>
        public AdvColumnSpliceBearingJoint(ISteelServiceInterfaces _Factory, int _ID, Element botColumn, Element topColumn)
            : this(_Factory, _ID, botColumn, topColumn, 1)
        { }

        /// <summary>
        /// With no bolt design service, the spacing limits stay unbounded during sizing, and d0
        /// falls back to d + DEFAULTHOLEGAP.
        /// </summary>
        public AdvColumnSpliceBearingJoint(ISteelServiceInterfaces _Factory, int _ID, Element botColumn, Element topColumn, int _index)
            : this(_Factory, _ID, botColumn, topColumn, _index, null)
        { }

        /// <summary>
        /// Full construction. It checks the two columns, fixes the node index, stores the bolt
        /// defaults, and then sizes and builds all plates and bolts from the two sections.
        /// </summary>
        public AdvColumnSpliceBearingJoint(ISteelServiceInterfaces _Factory, int _ID, Element botColumn, Element topColumn, int _index, ISteelBoltsDesign __BoltsDesing)
            : this(_Factory, _ID)
        {
            // Both members must be simple columns; the exceptions are thrown before the try block,
            // so the caller receives them instead of a status.
            if (botColumn == null || botColumn?.TypeElement != ElementType.SimpleColumn)
            {
                throw new ArgumentNullException(); //first FaceElement ==null
            }

            if (topColumn == null || topColumn.TypeElement != ElementType.SimpleColumn)
            {
                throw new ArgumentNullException(); //second FaceElement ==null
            }

            // Any index other than 0 or 1 falls back to 1, e.g. 2 or -1 becomes 1.
            ind = _index;
            if (ind < 0 || ind > 1)
            {
                ind = 1;
            }

            // Any exception during sizing or creation, such as a steel grade shorter than four
            // characters, is caught. The status becomes WrongJointType, and any plates or bolts
            // already added stay in their lists.
            try
            {

                // The bottom column owns the joint, and the top column is recorded as the
                // connected member.
                MasterID = botColumn.ID;
                ConnectedID.Add(topColumn.ID);
                BoltSetDescription = DEFAULTBOLTDESCRIPTION;
                d = DEFAULTBOLTDIAMETER;
                // The service must be stored before sizing, because d0 and the spacing limits both
                // read it.
                _BoltsDesign = __BoltsDesing;

                // This order is required. IsUsingEndPlate sets UsingEndPlate,
                // UsingInternalFlangeSplicePlates and the end plate dimensions. The web sizing
                // reads UsingEndPlate, SetDefaultN1N2 reads the internal flag, and the flange
                // sizing reads fl_n1 and endPl_t. CreateJointDetails then reads every stored
                // dimension.
                UsingEndPlate = IsUsingEndPlate(botColumn, topColumn);
                SetDefaultWebSplicesDimentions(botColumn, topColumn);
                SetDefaultN1N2();
                SetDefaultFlangeSplicesDimentions(botColumn, topColumn);
                CreateJointDetails(botColumn, topColumn, ind);
                // Results are reset after the geometry is rebuilt.
                DesignResults = new ColumnSpliceDesignResults();
            }
            catch (Exception)
            {
                // Flags the joint instead of throwing, so the caller must check Status after
                // construction.
                Status = DesignStatus.WrongJointType;
            }
        }

        /// <summary>
        /// Both layouts start with two rows per side of the splice. fl_n2 is 1 for internal plates,
        /// but CreateFlangeBoltSets always uses two bolts across in that case, one per internal
        /// plate.
        /// </summary>
        private void SetDefaultN1N2()
        {
            if (UsingInternalFlangeSplicePlates)
            {
                fl_n1 = 2;
                fl_n2 = 1;
            }
            else
            {
                fl_n1 = 2;
                fl_n2 = 2;
            }
        }

        #endregion

        #region Private Functions
        /// <summary>
        /// Sizes the web splice plates and their bolt grid. It sets the thickness, starts from one
        /// row of two bolts per side, and clamps edge distances and spacings to the service limits.
        /// It then widens or narrows the bolt gauge against limits taken from the top column's
        /// clear web depth. When changeE1E2P1P2 is false, only the thickness and plate height are
        /// recomputed from the existing spacings.
        /// </summary>
        internal void SetDefaultWebSplicesDimentions(Element BC, Element TC, bool changeE1E2P1P2 = true)
        {
            // Clear depth between the top column's flanges, e.g. h 0.30 and tf 0.015 give z1 =
            // 0.27 m.
            double z1 = TC.Sec.h - 2 * TC.Sec.tf;
            double z1perce = 0.5;
            double z1perce2 = 0.9;
            if (UsingEndPlate)
            {
                // With an end plate the height limit drops from 0.9 to 0.8 of the clear depth.
                z1perce2 = 0.80;
            }
            // The thickness is the larger of half the top web thickness and 6 mm, e.g. tw 0.0086
            // gives max(0.0043, 0.006) = 0.006 m.
            webPl_t = Math.Round(Math.Max(0.5 * TC.Sec.tw, DEFAULTWEBSPLICETHICKNESS), 3);

            //Maxial available space 
            double p1_min = 0;
            // The maximum limits stay at double.MaxValue and the minimums at 0 when no service is
            // present, so the clamps below then only rarely change anything.
            double p1_max = double.MaxValue;
            double e1_min = 0;
            double e1_max = double.MaxValue;
            double p2_min = 0;
            double p2_max = double.MaxValue;
            double e2_min = 0;
            double e2_max = double.MaxValue;

            // Only the outputs of BoltSpacing are used to clamp; the four spacing pairs follow its
            // out-parameter order.
            if (changeE1E2P1P2)
            {
                if (_BoltsDesign != null)
                {
                    _BoltsDesign.BoltSpacing(d0, webPl_t, DEFAULTSPLICEDETAIL,
                    out e1_min, out e1_max, out p1_min, out p1_max, out e2_min, out e2_max, out p2_min, out p2_max);
                }

                // Each sizing restarts from one row along the column axis and two bolts across the
                // web, so earlier n1/n2 changes are discarded.
                web_n1 = 1;
                web_n2 = 2;

                // For d = 0.02 the starting values before rounding are e2 = 0.05, p2 = 0.06 and e1
                // = 0.05 m.
                web_e2 = Utils.MyRound(2.5 * d, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                web_p2 = Utils.MyRound(3.0 * d, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                web_e1 = Utils.MyRound(2.5 * d, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                // web_n1 was just set to 1, so this always takes the else branch and web_p1 starts
                // at 0.
                if (web_n1 > 1)
                {
                    web_p1 = Utils.MyRound(3.50 * d, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION); ;
                }
                else
                {
                    web_p1 = 0;
                }

                // Each value below a minimum is raised to that minimum. Each value above a maximum
                // is set one LINEARDIMENSIONMULTIPLICITY step below it, so it ends strictly under
                // the limit.
                if (web_e1 < e1_min)
                {
                    web_e1 = Utils.MyRound(e1_min, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                }

                if (web_e1 > e1_max)
                {
                    web_e1 = Utils.MyRound(e1_max - LINEARDIMENSIONMULTIPLICITY, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                }

                if (web_e2 < e2_min)
                {
                    web_e2 = Utils.MyRound(e2_min, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                }

                if (web_e2 > e2_max)
                {
                    web_e2 = Utils.MyRound(e2_max - LINEARDIMENSIONMULTIPLICITY, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                }

                if (web_p1 < p1_min)
                {
                    web_p1 = Utils.MyRound(p1_min, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                }

                if (web_p1 > p1_max)
                {
                    web_p1 = Utils.MyRound(p1_max - LINEARDIMENSIONMULTIPLICITY, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                }

                if (web_p2 < p2_min)
                {
                    web_p2 = Utils.MyRound(p2_min, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                }

                if (web_p2 > p2_max)
                {
                    web_p2 = Utils.MyRound(p2_max - LINEARDIMENSIONMULTIPLICITY, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                }

                // (1) Setting Width - > in[m] its w - second row that is not related to direct shear load transfer;
                // Starting wt,1
                double max_web_pl_b = Utils.MyRound(z1perce * z1, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);

                // The width follows the bolt grid, e.g. 0.06 × (2 − 1) + 2 × 0.05 = 0.16 m.
                webPl_b = web_p2 * (web_n2 - 1) + 2 * web_e2;
                // The height limit is 90% (or 80%) of the clear depth less one step, e.g. 0.9 ×
                // 0.27 − 0.01 = 0.233 m.
                double max_web_pl_h = Utils.MyRound(z1perce2 * z1 - LINEARDIMENSIONMULTIPLICITY, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);

                // This is the gauge that would fill the width limit, e.g. 0.135 − 0.10 − 0.01 =
                // 0.025 m.
                double new_p2 = Utils.MyRound(max_web_pl_b - 2 * web_e2 - LINEARDIMENSIONMULTIPLICITY, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);

                // A width below 90% of the limit widens the gauge. For h 0.50 and tf 0.02: z1 =
                // 0.46, limit 0.23, and 0.16 < 0.207, so new_p2 = 0.23 − 0.10 − 0.01 = 0.12. For
                // the 0.30 section, 0.16 is neither under 0.1215 nor over 1.05 × 0.233, so nothing
                // changes.
                if (webPl_b < MINLINEAREPSILON * max_web_pl_b)
                {
                    // In order to make a symmetrical positioning of the middle row
                    UpdatingWebBoltDimentions1(p2_min, p2_max, max_web_pl_h, new_p2);
                }
                else if (webPl_b > MAXLINEAREPSILON * max_web_pl_h)
                {
                    // The upper test and this call both use the height limit max_web_pl_h.
                    UpdatingWebBoltDimentions2(p2_min, p2_max, max_web_pl_h);
                }
            }

            // With an end plate, each plate carries only the top column's rows, e.g. 2 × 0.05 =
            // 0.10 m. Without one it spans both columns: 4 × 0.05 = 0.20 m for a single row.
            if (UsingEndPlate)
            {
                webPl_h = 2 * web_e1 + (web_n1 - 1) * web_p1;
            }
            else
            {
                webPl_h = 4 * web_e1 + 2 * (web_n1 - 1) * web_p1;
            }
        }

        /// <summary>
        /// Sizes the flange splice plates. It sets width, thickness, the gauge across the flange,
        /// and the edge distance and pitch along the column. It then tries to lengthen the plate
        /// toward twice the top flange width by changing the row count or pitch. With
        /// changeE1E2P1P2 false, only the height is recomputed from the stored fl_n1 and spacings.
        /// </summary>
        internal void SetDefaultFlangeSplicesDimentions(Element BC, Element TC, bool changeE1E2P1P2 = true)
        {
            // Despite its name, this holds the top column's flange width.
            double BotFlange = TC.Sec.bf;

            // These are assigned only by BoltSpacing. p1_max gets a default so that the Math.Min
            // below has a value without a service; the others are read only inside that call's
            // branch.
            double p1_min, p1_max, e1_min, e1_max, p2_min, p2_max, e2_min, e2_max;

            p1_max = double.MaxValue;

            if (changeE1E2P1P2)
            {
                if (UsingInternalFlangeSplicePlates)
                {
                    // Internal plates fit between the web root and the flange tip: 0.5 × (bf − tw
                    // − 2r), e.g. 0.5 × (0.30 − 0.011 − 0.054) = 0.1175 m.
                    flangePl_b = Math.Round(0.5 * (BotFlange - TC.Sec.tw - (2 * TC.Sec.r)), PRECISEFORLINEARDIMENSION);
                }
                else
                {
                    // Outer plates cover the full flange width.
                    flangePl_b = Utils.MyRound(BotFlange, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                }

                // The thickness is max(half the flange thickness, 10 mm). It only ever increases,
                // so a thicker value set earlier through UpdatePlatesFlangeSplices is kept.
                double t_max = Math.Round(Math.Max(0.5 * TC.Sec.tf, DEFAULTFLANGESPLICETHICKNESS), 3);

                if (t_max > flangePl_t)
                {
                    flangePl_t = t_max;
                }

                if (_BoltsDesign != null)
                {
                    _BoltsDesign.BoltSpacing(d0, flangePl_t, DEFAULTSPLICEDETAIL,
                    out e1_min, out e1_max, out p1_min, out p1_max, out e2_min, out e2_max, out p2_min, out p2_max);
                }

                // The minimum gauge clears the root radius and web on both sides, computed for
                // each column: 2 × (1.5 d0 + r + 0.5 tw). E.g. 2 × (0.0345 + 0.027 + 0.0055) =
                // 0.134 m before rounding. The larger of the two is used.
                double fl_p2min = Utils.MyRound(2 * (1.5 * d0 + TC.Sec.r + 0.5 * TC.Sec.tw), LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                double fl_p2bott = Utils.MyRound(2 * (1.5 * d0 + BC.Sec.r + 0.5 * BC.Sec.tw), LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);


                fl_p2 = Math.Max(fl_p2min, fl_p2bott);

                fl_e2 = Utils.MyRound(1.5 * d, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                double e2_Inside = Math.Round(0.5 * flangePl_b, PRECISEFORLINEARDIMENSION);

                if (UsingInternalFlangeSplicePlates)
                {
                    // For internal plates the bolts run on each plate's centre line. With a 0.12
                    // plate, e2 = 0.06, and on a 0.30 flange p2 = 0.30 − 0.12 = 0.18 m, the
                    // distance between the two plates' bolt lines.
                    fl_e2 = e2_Inside;
                    fl_p2 = Utils.MyRound(BotFlange - 2 * fl_e2, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                }
                else
                {
                    // For outer plates the gauge is centred on the plate, e.g. (0.30 − 0.14) / 2 =
                    // 0.08 m.
                    fl_e2 = 0.5 * (flangePl_b - fl_p2);
                }


                // For d = 0.02: e1 = 0.05 m, and the pitch is 5d = 0.10 m, capped at p1_max.
                fl_e1 = Utils.MyRound(2.5 * d, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                fl_p1 = 5 * d;

                fl_p1 = Math.Min(fl_p1, p1_max);

                fl_p1 = Utils.MyRound(fl_p1, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);

                // fl_p1i is the bolt gap across the splice line. With an end plate it is 4 d0 +
                // endPl_t, e.g. 0.092 + 0.02 = 0.112 m. Otherwise it is max(2 e1, p1), e.g.
                // max(0.10, 0.10) = 0.10 m.
                if (UsingEndPlate)
                {
                    fl_p1i = Utils.MyRound(4 * d0 + (endPl_t), LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                }
                else
                {
                    fl_p1i = Math.Max(2 * fl_e1, fl_p1);
                }
            }

            // The height covers both columns' rows plus the gap, e.g. 2 × (0.05 + 1 × 0.10) + 0.10
            // = 0.40 m for fl_n1 = 2.
            flangePl_h = 2 * (fl_e1 + (fl_n1 - 1) * fl_p1) + fl_p1i;

            var TC_hi = BotFlange;

            // we want the maximum possible flange plate heigth!
            if (changeE1E2P1P2 && flangePl_h < 2 * TC_hi)
            {
                // This pitch would make one side reach the flange width, e.g. (0.30 − 0.05 − 0.05)
                // / (2 − 1) = 0.20 m. It divides by fl_n1 − 1, so it relies on fl_n1 being at
                // least 2.
                double new_p1 = (TC_hi - fl_e1 - 0.5 * fl_p1i) / (fl_n1 - 1);

                // Rows needed at the current pitch, e.g. ceil(0.20 / 0.10) = 2. That is an allowed
                // count, so fl_n1 stays 2 and the height stays 0.40 m.
                int new_n1 = (int)Math.Ceiling((TC_hi - fl_e1 - 0.5 * fl_p1i) / fl_p1);
                if (CorrectFlangeN1.Contains(new_n1))
                {
                    fl_n1 = new_n1;
                }
                else
                {
                    // Reached when the needed row count is outside 2 to 5. A pitch above the limit
                    // adds a row and spreads the same length over it. A pitch within the limit is
                    // used directly.
                    if (new_p1 > p1_max)
                    {
                        // 1St Try
                        new_n1 = fl_n1 + 1;
                        // The same side length over one more row: fl_n1 × new_p1 / (fl_n1 + 1). It
                        // is accepted only if it is still larger than the current pitch; the gap
                        // across the splice is then widened to at least that pitch.
                        if (fl_n1 * new_p1 / new_n1 > fl_p1)
                        {
                            new_p1 = fl_n1 * new_p1 / new_n1;
                            fl_n1++;
                            fl_p1 = Utils.MyRound(new_p1, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                            fl_p1i = Math.Max(fl_p1i, fl_p1);
                        }
                        // 2nd Try 
                        else if (fl_n1 * new_p1 / new_n1 > p1_max)
                        {
                            fl_n1++;
                        }
                    }
                    // 1st solution doesn't work -> try to spread holes further
                    else
                    {
                        // Spreads the existing rows out to the longer pitch and keeps the gap
                        // across the splice at least as large.
                        fl_p1 = Utils.MyRound(new_p1, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                        fl_p1i = Math.Max(fl_p1i, fl_p1);
                    }
                }

                // Recomputed because fl_n1, fl_p1 or fl_p1i may have changed above.
                flangePl_h = 2 * (fl_e1 + (fl_n1 - 1) * fl_p1) + fl_p1i;
            }
        }

        /// <summary>
        /// Widens the web bolt gauge when the plate is narrow. If the proposed gauge is within
        /// p2max it is used. Otherwise a third column of bolts is added and the gauge is recomputed
        /// over the limit width less one step, then clamped to p2min/p2max. The caller passes the
        /// height limit as webPl_b_max. The width is then rebuilt from the new gauge, e.g. 0.12 +
        /// 0.10 = 0.22 m.
        /// </summary>
        private void UpdatingWebBoltDimentions1(double p2min, double p2max, double webPl_b_max, double new_p2)
        {
            if (new_p2 <= p2max)
            {
                web_p2 = new_p2;
                webPl_b = web_p2 * (web_n2 - 1) + 2 * web_e2;
            }
            else
            {
                // oly 3 bolt rows are possible in this case
                // 2nd Try
                web_n2++;
                new_p2 = (webPl_b_max - 2 * web_e2) / (web_n2 - 1);
                new_p2 = Utils.MyRound(new_p2 - LINEARDIMENSIONMULTIPLICITY, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                if (new_p2 < p2min)
                {
                    new_p2 = Utils.MyRound(p2min, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                }

                if (new_p2 > p2max)
                {
                    new_p2 = Utils.MyRound(p2max - LINEARDIMENSIONMULTIPLICITY, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                }

                web_p2 = new_p2;
                webPl_b = web_p2 * (web_n2 - 1) + 2 * web_e2;
            }
        }

        /// <summary>
        /// Shrinks the gauge so the plate fits the limit: (limit − 2 e2) / (n2 − 1), one step less.
        /// If that still exceeds p2max, a column of bolts is added and the gauge is recomputed and
        /// clamped the same way as in UpdatingWebBoltDimentions1.
        /// </summary>
        private void UpdatingWebBoltDimentions2(double p2min, double p2max, double webPl_b_max)
        {
            // in thise case its webPlate width is greater than allowed so we must reduce all bolt position
            double new_p2 = (webPl_b_max - 2 * web_e2) / (web_n2 - 1);
            new_p2 = Utils.MyRound(new_p2 - LINEARDIMENSIONMULTIPLICITY, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
            if (new_p2 <= p2max)
            {
                web_p2 = new_p2;
                webPl_b = web_p2 * (web_n2 - 1) + 2 * web_e2;
            }
            else
            {
                web_n2++;
                new_p2 = (webPl_b_max - 2 * web_e2) / (web_n2 - 1);
                new_p2 = Utils.MyRound(new_p2 - LINEARDIMENSIONMULTIPLICITY, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);

                // oly 3 bolt rows are possible in this case
                if (new_p2 < p2min)
                {
                    new_p2 = Utils.MyRound(p2min, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                }

                if (new_p2 > p2max)
                {
                    new_p2 = Utils.MyRound(p2max - LINEARDIMENSIONMULTIPLICITY, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                }

                web_p2 = new_p2;
                webPl_b = web_p2 * (web_n2 - 1) + 2 * web_e2;
            }

        }

        /// <summary>
        /// The column offset must be applied before the insertion point and offset are taken from
        /// the bottom column. Every plate and bolt position below is built from InsertionPoint and
        /// InsertionPointOffset. Only the bearing splice variant creates plates.
        /// </summary>
        internal void CreateJointDetails(Element BC, Element TC, int ind)
        {
            UpdateColumnOffset(BC, ind);
            InsertionPoint = new SSPoint3D(BC.NodeCoords[ind]);
            InsertionPointOffset = new Offset(BC, ind);

            if (Var == JointTypeVariant.BearingColumnSplice)
            {
                if (UsingEndPlate)
                {
                    CreateEndPlate(BC);
                }

                CreateWebSplicePlates(BC, TC);
                CreateFlangeSplicePlates(BC, TC);
            }
        }

        /// <summary>
        /// Creates the single end plate at the insertion point, bound to the bottom, using the
        /// stored endPl_b, endPl_h and endPl_t. It is appended to EndPlates, so calling this twice
        /// gives two plates.
        /// </summary>
        internal void CreateEndPlate(Element BC)
        {
            PlateBinding plateBinding = PlateBinding.Bottom;

            // Substring(0, 4) throws when the grade has fewer than four characters; during
            // construction that exception is caught and sets WrongJointType.
            string grade = BC.Mat.Grade.Substring(0, 4); //- we take only first 4 letters from column steel grade, because cross-section could have different standard
            string standard = DEFAULTPLATESTANDARD;

            endPl_Steel = Factory.CreateMaterial(standard, grade, true); //- input element are needed to define Steel type

            // Plates get a "grade|standard" name built from the created material.
            string endPl_Steel_name = endPl_Steel.Grade + "|" + endPl_Steel.Standard;

            if (EndPlates == null)
                EndPlates = new List<EndPlate>();

            // A copy is passed so that the plate does not share the joint's own offset object.
            Offset new_InsertionPointOffset = InsertionPointOffset.ShallowCopy();
            EndPlate ep1 = new EndPlate(InsertionPoint, new_InsertionPointOffset, endPl_b, endPl_h, endPl_t, 0, endPl_Steel_name, plateBinding);

            ep1.UpdateSteel(endPl_Steel);

            EndPlates.Add(ep1);
        }

        /// <summary>
        /// Creates the two web splice plates either side of the web, their bolt sets, and any web
        /// packing plates. With an end plate, it also creates two lower plates bound to the bottom
        /// and the end-plate bolts. It stores the top web thickness in topColT for
        /// UpdateEndPlateBoltSets.
        /// </summary>
        private void CreateWebSplicePlates(Element BC, Element TC)
        {
            //Bottom and Top Column Web Thicknesses
            double BotWeb = BC.Sec.tw;
            topColT = TC.Sec.tw;
            double c1;

            if (UsingEndPlate)
            {
                // c1 is the plate's centre distance from the web centre line, e.g. 0.5 × (0.011 +
                // 0.006) = 0.0085 m. Without an end plate the thicker of the two webs is used so
                // the plates clear both columns.
                c1 = 0.5 * (topColT + webPl_t);
            }
            else
            {
                c1 = 0.5 * (Math.Max(BotWeb, topColT) + webPl_t);
            }

            string grade = BC.Mat.Grade.Substring(0, 4);
            string standard = DEFAULTPLATESTANDARD;

            webPl_Steel = Factory.CreateMaterial(standard, grade, true);
            string webPlSteelName = webPl_Steel.Grade + "|" + webPl_Steel.Standard;

            // Splice plates centered with steel positioned in the middle

            Offset offsetTurn = new Offset(0, 0, 0, 0, -90, 0);

            // Each plate starts from a fresh copy rotated by -90 degrees. With an end plate it is
            // lifted by endPl_t, so the plate sits on top of the end plate.
            Offset new_InsertionPointOffset = InsertionPointOffset.ShallowCopy();

            new_InsertionPointOffset.AddOffset(offsetTurn);

            if (UsingEndPlate)
            {
                new_InsertionPointOffset.dZ += endPl_t;
            }

            // The plates are placed at -c1 and +c1, and each gets the same hole pattern from the
            // web bolt grid.
            SplicePlate leftPlate = new SplicePlate(InsertionPoint, new_InsertionPointOffset, webPl_b, webPl_h, webPl_t, -c1, webPlSteelName, UsingEndPlate);

            leftPlate.UpdateSteel(webPl_Steel);
            if (WebSplices == null)
                WebSplices = new List<SplicePlate>();

            WebSplices.Add(leftPlate);
            leftPlate.CreateHoles(web_n1, d0, web_e2, web_p2, web_e1, web_n2, web_p1);

            new_InsertionPointOffset = InsertionPointOffset.ShallowCopy();

            new_InsertionPointOffset.AddOffset(offsetTurn);

            if (UsingEndPlate)
            {
                new_InsertionPointOffset.dZ += endPl_t;
            }

            leftPlate = new SplicePlate(InsertionPoint, new_InsertionPointOffset, webPl_b, webPl_h, webPl_t, c1, webPlSteelName, UsingEndPlate);
            leftPlate.UpdateSteel(webPl_Steel);

            WebSplices.Add(leftPlate);

            leftPlate.CreateHoles(web_n1, d0, web_e2, web_p2, web_e1, web_n2, web_p1);

            double webTotalThickness;

            // The bolt clamps web plus two plates, e.g. 0.011 + 2 × 0.006 = 0.023 m.
            if (UsingEndPlate)
            {
                webTotalThickness = topColT + 2 * webPl_t;
            }
            else
            {
                webTotalThickness = Math.Max(BotWeb, topColT) + 2 * webPl_t;
            }

            // The bolt reference depth is the plate's outer face, c1 + 0.5 t, e.g. 0.0085 + 0.003
            // = 0.0115 m.
            UpdateWebSpliceBoltSets(BoltSetDescription, BoltSetType, c1 + 0.5 * (webPl_t), webTotalThickness, UsingEndPlate);

            // back column
            if (UsingEndPlate)
            {
                // The end-plate bolt rows reuse the web edge distance, pitch and row count.
                end_e1 = web_e1;
                end_p1 = web_p1;
                end_n1 = web_n1;

                // The lower plate height is 2 e1, plus half the web thickness difference, less one
                // plate thickness. It is then rounded with that thickness added back, and the
                // thickness removed again. E.g. 0.10 + 0.001 − 0.006 = 0.095 before rounding.
                webEndPl_h = 2 * end_e1 + 0.5 * (BotWeb - topColT) - webPl_t;
                webEndPl_h = Utils.MyRound(webEndPl_h + webPl_t, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION) - webPl_t;
                // The lower plates sit just outside the top web: 0.5 × 0.011 + 0.006 = 0.0115 m
                // from its centre, at the end plate's top face.
                double c12 = 0.5 * topColT + webPl_t;

                // left web plate

                new_InsertionPointOffset = InsertionPointOffset.ShallowCopy();
                SSPoint3D CenterPlate = new SSPoint3D(c12, 0, endPl_t);

                // The local centre point is moved into global coordinates, and its result becomes
                // the plate's offset position while the rotation from the copy is kept.
                CenterPlate.Transform(new_InsertionPointOffset);

                Offset offsetTmp = new_InsertionPointOffset.ShallowCopy();

                offsetTmp.dX = CenterPlate.X;
                offsetTmp.dY = CenterPlate.Y;
                offsetTmp.dZ = CenterPlate.Z;

                leftPlate = new SplicePlate(InsertionPoint, offsetTmp, webPl_b, webEndPl_h, webPl_t, 0, webPlSteelName, UsingEndPlate);
                leftPlate.UpdateSteel(webPl_Steel);
                leftPlate.Binding = PlateBinding.Bottom;

                WebSplices.Add(leftPlate);
                leftPlate.CreateHoles(end_n1, d0, web_e2, web_p2, end_e1, web_n2, end_p1);

                // turn faces
                offsetTurn = new Offset(0, 0, 0, 0, 0, 180);
                new_InsertionPointOffset.AddOffset(offsetTurn);

                CenterPlate = new SSPoint3D(c12, 0, endPl_t);
                CenterPlate.Transform(new_InsertionPointOffset);

                offsetTmp = new_InsertionPointOffset.ShallowCopy();

                offsetTmp.dX = CenterPlate.X;
                offsetTmp.dY = CenterPlate.Y;
                offsetTmp.dZ = CenterPlate.Z;
                leftPlate = new SplicePlate(InsertionPoint, offsetTmp, webPl_b, webEndPl_h, webPl_t, 0, webPlSteelName, UsingEndPlate);
                leftPlate.UpdateSteel(webPl_Steel);
                leftPlate.Binding = PlateBinding.Bottom;

                WebSplices.Add(leftPlate);
                leftPlate.CreateHoles(end_n1, d0, web_e2, web_p2, end_e1, web_n2, end_p1);

                // The end-plate bolts clamp end plate plus lower web plate, used both as depth and
                // packet thickness.
                double cTotalSet = endPl_t + webPl_t;
                UpdateEndPlateBoltSets(BoltSetDescription, BoltSetType, cTotalSet, cTotalSet);
            }
            else
            {
                // Packing plates needed when flange heights are different and less than 6 mm
                if (BotWeb > topColT)
                {
                    // Packing is added only when the bottom web is thicker by more than 2 mm in
                    // total. E.g. 0.015 vs 0.011 gives 0.002 m plates at ±0.5 × (0.011 + 0.002) =
                    // ±0.0065 m, covering half the splice plate height. offsetTurn is still the
                    // -90 degree rotation in this branch.
                    if (0.5 * (BotWeb - topColT) > DEFAULTTOLERANCEFORPACKING)
                    {
                        UsingWebPackings = true;

                        double packTh = 0.5 * (BotWeb - topColT);
                        double packTh_between = 0.5 * (topColT + packTh);

                        if (WebPackingPlates == null)
                            WebPackingPlates = new List<SplicePlate>();

                        new_InsertionPointOffset = InsertionPointOffset.ShallowCopy();

                        new_InsertionPointOffset.AddOffset(offsetTurn);
                        leftPlate = new SplicePlate(InsertionPoint, new_InsertionPointOffset,
                            webPl_b, 0.5 * webPl_h, packTh, -packTh_between, webPlSteelName, true);

                        leftPlate.UpdateSteel(webPl_Steel);
                        WebPackingPlates.Add(leftPlate);
                        leftPlate.CreateHoles(web_n1, d0, web_e2, web_p2, web_e1, web_n2, web_p1);

                        new_InsertionPointOffset = InsertionPointOffset.ShallowCopy();

                        new_InsertionPointOffset.AddOffset(offsetTurn);
                        leftPlate = new SplicePlate(InsertionPoint, new_InsertionPointOffset,
                            webPl_b, 0.5 * webPl_h, packTh, packTh_between, webPlSteelName, true);

                        leftPlate.UpdateSteel(webPl_Steel);
                        WebPackingPlates.Add(leftPlate);
                        leftPlate.CreateHoles(web_n1, d0, web_e2, web_p2, web_e1, web_n2, web_p1);
                    }
                }
            }

        }

        /// <summary>
        /// Creates the flange splice plates, any flange packing plates and the flange bolt sets.
        /// The internal layout, used only without an end plate, puts four plates inside the flanges
        /// beside the web. Otherwise one outer plate goes on each flange, with packing when the
        /// section depths differ by more than 2 mm.
        /// </summary>
        private void CreateFlangeSplicePlates(Element BC, Element TC)
        {
            // Top Column Bottom Flange
            double TC_H = TC.Sec.h;

            // Bottom Column Top Flange
            double BC_H = BC.Sec.h;

            // Half the depth difference, e.g. 0.5 × |0.30 − 0.31| = 0.005 m. This is the packing
            // thickness needed on each flange.
            double c = 0.5 * Math.Abs(TC_H - BC_H);

            string grade = BC.Mat.Grade.Substring(0, 4);
            string standard = DEFAULTPLATESTANDARD;

            flangePl_Steel = Factory.CreateMaterial(standard, grade, true);
            string flPlSteelName = flangePl_Steel.Grade + "|" + flangePl_Steel.Standard;

            // Collumn Bottom Flange
            if (FlangeSplices == null)
                FlangeSplices = new List<SplicePlate>();

            if (UsingInternalFlangeSplicePlates && !UsingEndPlate)
            {
                // TC tf - Partially Penetrated but still normal flange weld https://en.wikipedia.org/wiki/Arc_welding#Pipe_welding
                // In this case z2 needs to be avoided since there is no easy way to do final welding 
                // when member is passced through another - e.g. passing through
                double z2TC = TC.Sec.h - 2 * TC.Sec.tf;
                double z2BC = BC.Sec.h - 2 * BC.Sec.tf;
                // Only if is Internal Splice
                double DistFromOutEdge = 0.5 * Math.Min(z2TC, z2BC);  //Valid also when underSized column in column splice

                //splstrutur15.4.1Fig15.3-flangespliceinside-internal
                // Cystom made cross section with possibly irregular punching, web stiffeners and so on
                // profile flange is taken as reference not to exceed r where r2 relates
                // and is on a smaller value than you can take from web
                Offset new_InsertionPointOffset = new Offset(0, 0, 0, -90, -90, 0);
                Offset new_IP = InsertionPointOffset.ShallowCopy();
                new_IP.AddOffset(new_InsertionPointOffset);
                // Each internal plate is centred on a bolt line at ±0.5 fl_p2 across and
                // ±DistFromOutEdge through the depth. That gives four plates, bound top or bottom
                // in alternation.
                SSPoint3D platePOSloc = new SSPoint3D(0, 0.5 * fl_p2, DistFromOutEdge);
                platePOSloc.Transform(new_IP);
                Offset offsetTmp = new_IP.ShallowCopy();
                offsetTmp.dX = platePOSloc.X;
                offsetTmp.dY = platePOSloc.Y;
                offsetTmp.dZ = platePOSloc.Z;

                var s1 = new SplicePlate(InsertionPoint, offsetTmp, flangePl_b, flangePl_h, flangePl_t, 0, flPlSteelName);
                s1.Binding = PlateBinding.Top;
                s1.UpdateSteel(flangePl_Steel);

                s1.CreateHoles(fl_n1, d0, fl_e2, fl_p2, fl_e1, fl_n2, fl_p1, fl_p1i);

                FlangeSplices.Add(s1);

                platePOSloc = new SSPoint3D(0, 0.5 * fl_p2, -DistFromOutEdge);
                platePOSloc.Transform(new_IP);
                offsetTmp = new_IP.ShallowCopy();
                offsetTmp.dX = platePOSloc.X;
                offsetTmp.dY = platePOSloc.Y;
                offsetTmp.dZ = platePOSloc.Z;

                s1 = new SplicePlate(InsertionPoint, offsetTmp, flangePl_b, flangePl_h, flangePl_t, 0, flPlSteelName);
                s1.Binding = PlateBinding.Bottom;
                s1.UpdateSteel(flangePl_Steel);

                s1.CreateHoles(fl_n1, d0, fl_e2, fl_p2, fl_e1, fl_n2, fl_p1, fl_p1i);
                FlangeSplices.Add(s1);

                platePOSloc = new SSPoint3D(0, -0.5 * fl_p2, DistFromOutEdge);
                platePOSloc.Transform(new_IP);
                offsetTmp = new_IP.ShallowCopy();
                offsetTmp.dX = platePOSloc.X;
                offsetTmp.dY = platePOSloc.Y;
                offsetTmp.dZ = platePOSloc.Z;

                s1 = new SplicePlate(InsertionPoint, offsetTmp, flangePl_b, flangePl_h, flangePl_t, 0, flPlSteelName);
                s1.Binding = PlateBinding.Top;
                s1.UpdateSteel(flangePl_Steel);

                s1.CreateHoles(fl_n1, d0, fl_e2, fl_p2, fl_e1, fl_n2, fl_p1, fl_p1i);
                FlangeSplices.Add(s1);

                platePOSloc = new SSPoint3D(0, -0.5 * fl_p2, -DistFromOutEdge);
                platePOSloc.Transform(new_IP);
                offsetTmp = new_IP.ShallowCopy();
                offsetTmp.dX = platePOSloc.X;
                offsetTmp.dY = platePOSloc.Y;
                offsetTmp.dZ = platePOSloc.Z;

                s1 = new SplicePlate(InsertionPoint, offsetTmp, flangePl_b, flangePl_h, flangePl_t, 0, flPlSteelName);
                s1.Binding = PlateBinding.Bottom;
                s1.UpdateSteel(flangePl_Steel);

                s1.CreateHoles(fl_n1, d0, fl_e2, fl_p2, fl_e1, fl_n2, fl_p1, fl_p1i);
                FlangeSplices.Add(s1);

                // Each column's bolts clamp its own flange plus the plate, so the two sides of the
                // splice can use different bolt lengths.
                double TotalThck = TC.Sec.tf + flangePl_t;
                double BotThck = BC.Sec.tf + flangePl_t;

                // The depth passed is the plate's inner face, and the internal flag makes the bolt
                // placement use two bolts across with per-side offsets.
                UpdateFlangeSpliceBoltSets(BoltSetDescription, BoltSetType, DistFromOutEdge - flangePl_t, BotThck, TotalThck, true);
            }
            else
            {
                // Its upper / bellow flange - we don't have at least 1 'row' of bolts ot the web of the profile because we moved out.
                // geometry based on max / high flange
                Offset new_InsertionPointOffset = new Offset(0, 0, 0, -90, -90, 0);
                Offset new_IP = InsertionPointOffset.ShallowCopy();
                new_IP.AddOffset(new_InsertionPointOffset);
                //Z location of Each plate
                if (UsingEndPlate)
                {
                    // With an end plate the outer plates are moved by half the end plate
                    // thickness, centring them on the end plate.
                    new_IP.dZ += 0.5 * endPl_t;
                }

                // The outer plates sit at half the deeper section's depth, so the shallower column
                // needs packing to reach them.
                double c1_new = 0.5 * Math.Max(TC_H, BC_H);
                SplicePlate s1 = new SplicePlate(InsertionPoint, new_IP, flangePl_b, flangePl_h, flangePl_t, -c1_new, flPlSteelName);
                s1.Binding = PlateBinding.Bottom;
                s1.UpdateSteel(flangePl_Steel);
                s1.CreateHoles(fl_n1, d0, fl_e2, fl_p2, fl_e1, fl_n2, fl_p1, fl_p1i);

                FlangeSplices.Add(s1);

                s1 = new SplicePlate(InsertionPoint, new_IP, flangePl_b, flangePl_h, flangePl_t, c1_new, flPlSteelName);
                s1.Binding = PlateBinding.Top;
                s1.UpdateSteel(flangePl_Steel);
                s1.CreateHoles(fl_n1, d0, fl_e2, fl_p2, fl_e1, fl_n2, fl_p1, fl_p1i);

                FlangeSplices.Add(s1);


                // Packing plates needed when flange heights are different and less than 6 mm
                if (c > DEFAULTTOLERANCEFORPACKING)
                {
                    // When the bottom column is deeper, the packing serves the top column. Its
                    // packet gains c, e.g. tf 0.015 + 0.005 + t. The bottom packet is just its
                    // flange plus plate.
                    if (BC_H > TC_H)
                    {
                        if (FlangePackingPlates == null)
                        {
                            FlangePackingPlates = new List<SplicePlate>();
                        }
                        UsingFlangePackings = true;

                        new_InsertionPointOffset = new Offset(0, 0, 0, -90, -90, 0);
                        new_IP = InsertionPointOffset.ShallowCopy();
                        new_IP.AddOffset(new_InsertionPointOffset);

                        //Z location of Each plate
                        double packWidth = 0.5 * flangePl_h;
                        double packWidth_hole = fl_p1i;
                        // Upper (+c) plate threfore it also affects bottom column - we don't
                        // change dimenzions for top columnss due to deficiency
                        double c1_pack = TC.Sec.tf + c + flangePl_t;
                        double c2_pack = BC.Sec.tf + flangePl_t;

                        if (UsingEndPlate)
                        {
                            new_IP.dZ += endPl_t;
                            packWidth = 0.5 * (flangePl_h - endPl_t);
                            packWidth_hole = fl_p1i - endPl_t;
                        }

                        s1 = new SplicePlate(InsertionPoint, new_IP, flangePl_b, packWidth, c, c1_new, flPlSteelName, true);
                        s1.Binding = PlateBinding.Bottom;
                        s1.UpdateSteel(flangePl_Steel);
                        s1.CreateHoles(fl_n1, d0, fl_e2, fl_p2, fl_e1, fl_n2, fl_p1, packWidth_hole);

                        FlangePackingPlates.Add(s1);

                        s1 = new SplicePlate(InsertionPoint, new_IP, flangePl_b, packWidth, c, -c1_new, flPlSteelName, true);
                        s1.Binding = PlateBinding.Top;
                        s1.UpdateSteel(flangePl_Steel);
                        s1.CreateHoles(fl_n1, d0, fl_e2, fl_p2, fl_e1, fl_n2, fl_p1, packWidth_hole);

                        FlangePackingPlates.Add(s1);

                        UpdateFlangeSpliceBoltSets(BoltSetDescription, BoltSetType, c1_new + flangePl_t, c2_pack, c1_pack);
                    }
                    else
                    {
                        if (FlangePackingPlates == null)
                        {
                            FlangePackingPlates = new List<SplicePlate>();
                        }
                        UsingFlangePackings = true;

                        // Here the top column is deeper, so the layout is turned the other way and
                        // the bottom column's packet gains c.
                        new_InsertionPointOffset = new Offset(0, 0, 0, 90, 90, 0);
                        new_IP = InsertionPointOffset.ShallowCopy();
                        new_IP.AddOffset(new_InsertionPointOffset);

                        //Z location of Each plate
                        double packWidth = 0.5 * flangePl_h;
                        double packWidth_hole = fl_p1i;
                        // Upper (+c) plate thereore it also affects bottom column - we don't
                        // change dimenzions for upper columns due to deficiency 
                        double c1_pack = TC.Sec.tf + flangePl_t;
                        double c2_pack = BC.Sec.tf + c + flangePl_t;

                        if (UsingEndPlate)
                        {
                            packWidth = 0.5 * (flangePl_h - endPl_t);
                            packWidth_hole = fl_p1i - endPl_t;
                        }

                        s1 = new SplicePlate(InsertionPoint, new_IP, flangePl_b, packWidth, c, c1_new, flPlSteelName, true);
                        s1.Binding = PlateBinding.Bottom;
                        s1.UpdateSteel(flangePl_Steel);
                        s1.CreateHoles(fl_n1, d0, fl_e2, fl_p2, fl_e1, fl_n2, fl_p1, packWidth_hole);
                        FlangePackingPlates.Add(s1);

                        s1 = new SplicePlate(InsertionPoint, new_IP, flangePl_b, packWidth, c, -c1_new, flPlSteelName, true);
                        s1.Binding = PlateBinding.Top;
                        s1.UpdateSteel(flangePl_Steel);
                        s1.CreateHoles(fl_n1, d0, fl_e2, fl_p2, fl_e1, fl_n2, fl_p1, packWidth_hole);
                        FlangePackingPlates.Add(s1);

                        UpdateFlangeSpliceBoltSets(BoltSetDescription, BoltSetType, c1_new + flangePl_t, c2_pack, c1_pack);
                    }
                }
                else
                {
                    // No packing: each side clamps its own flange plus the plate.
                    UpdateFlangeSpliceBoltSets(BoltSetDescription, BoltSetType, c1_new + flangePl_t, BC.Sec.tf + flangePl_t, TC.Sec.tf + flangePl_t);
                }
            }
        }

        /// <summary>
        /// Prepares the flange bolt layout and places it on both flanges with opposite rotations. A
        /// packetThickness2 of zero or less means both sides use packetThickness1. y0 is half the
        /// gap across the splice, e.g. 0.05 for fl_p1i 0.10. x0 centres the gauge, e.g. −0.5 × 1 ×
        /// 0.14 = −0.07. For internal plates x0 is set to −0.5 fl_p2.
        /// </summary>
        internal void UpdateFlangeSpliceBoltSets(string Description, BoltSetType type, double dZ, double packetThickness1, double packetThickness2 = 0, bool internalFlangeSplicePlates = false)
        {
            if (FlangeBoltSets == null)
                FlangeBoltSets = new List<BoltSet>();

            Offset offsetTurn;
            double pt1 = packetThickness1;
            double pt2 = packetThickness2;
            if (packetThickness2 <= 0)
                pt2 = pt1;

            double y0 = 0.5 * fl_p1i;

            if (UsingEndPlate)
                y0 = 0.5 * (fl_p1i - endPl_t);

            double x0 = -0.5 * (fl_n2 - 1) * fl_p2;
            if (internalFlangeSplicePlates)
                x0 = -0.5 * fl_p2;

            // upper plate
            offsetTurn = new Offset(0, 0, 0, 90, -90, 0);
            Offset new_insertionPointOffset = InsertionPointOffset.ShallowCopy();
            new_insertionPointOffset.AddOffset(offsetTurn);
            // y0 and x0 are passed in that order into CreateFlangeBoltSets' x0 and y0 parameters.
            // There, the first steps along fl_p1 and the second along fl_p2.
            CreateFlangeBoltSets(Description, type, dZ, pt1, pt2, new_insertionPointOffset, y0, x0,
                internalFlangeSplicePlates);

            // bottom plate
            offsetTurn = new Offset(0, 0, 0, -90, -90, 0);
            new_insertionPointOffset = InsertionPointOffset.ShallowCopy();
            new_insertionPointOffset.AddOffset(offsetTurn);
            CreateFlangeBoltSets(Description, type, dZ, pt1, pt2, new_insertionPointOffset, y0, x0,
                internalFlangeSplicePlates);
        }

        /// <summary>
        /// Places one flange's bolts: fl_n1 rows on each side of the splice line, N2 bolts per row.
        /// The first side uses packet pt1 and the second pt2. For x0 0.05, p1 0.10 and n1 2, the
        /// first side's rows lie at −0.05 and −0.15. The second side's rows lie at 0.05 + endPl_t
        /// and 0.15 + endPl_t. With y0 −0.07 and p2 0.14, the bolts across lie at −0.07 and 0.07.
        /// </summary>
        private void CreateFlangeBoltSets(string Description, BoltSetType type, double dZ, double pt1, double pt2, Offset NewInsertionPointOffset, double x0, double y0, bool internalFlangeSplicePlates = false)
        {
            double N2 = fl_n2;
            double z1 = 0;
            double z2 = 0;

            if (internalFlangeSplicePlates)
            {
                // For internal plates there are always two bolts across, one per plate. Each
                // side's bolts are lifted by its own packet thickness.
                N2 = 2;
                z1 = pt1;
                z2 = pt2;
            }

            for (int i = 0; i < fl_n1; i++)
            {
                double x = -x0 - i * fl_p1;

                for (int j = 0; j < N2; j++)
                {
                    double y = y0 + j * fl_p2;

                    // A bolt set is fetched for every hole, with a length matching the clamped
                    // packet.
                    BoltSet n1 = Factory.GetBoltSetByDescription(type, Description, pt1);

                    // The bolt is lifted by its head height and, for the washer types, the second
                    // washer thickness. Its reference point then lands at the head side.
                    double adds = n1._Bolt.k;
                    if (type == BoltSetType.WasherWasherNut || type == BoltSetType.WasherWasherNutNut)
                    {
                        adds += n1._Washer2.Geometry.s;
                    }

                    SSPoint3D BoltPOSloc = new SSPoint3D(x, y, dZ + adds + z1);
                    BoltPOSloc.Transform(NewInsertionPointOffset);
                    Offset offsetTmp = NewInsertionPointOffset.ShallowCopy();
                    offsetTmp.dX = BoltPOSloc.X;
                    offsetTmp.dY = BoltPOSloc.Y;
                    offsetTmp.dZ = BoltPOSloc.Z;
                    n1.UpdatePosition(InsertionPoint, offsetTmp);

                    FlangeBoltSets.Add(n1);
                }

                x = x0 + endPl_t + i * fl_p1;

                for (int j = 0; j < N2; j++)
                {
                    double y = y0 + j * fl_p2;
                    BoltSet n1 = Factory.GetBoltSetByDescription(type, Description, pt2);
                    double adds = n1._Bolt.k;
                    if (type == BoltSetType.WasherWasherNut || type == BoltSetType.WasherWasherNutNut)
                    {
                        adds += n1._Washer2.Geometry.s;
                    }
                    SSPoint3D BoltPOSloc = new SSPoint3D(x, y, dZ + adds + z2);
                    BoltPOSloc.Transform(NewInsertionPointOffset);

                    Offset offsetTmp = NewInsertionPointOffset.ShallowCopy();
                    offsetTmp.dX = BoltPOSloc.X;
                    offsetTmp.dY = BoltPOSloc.Y;
                    offsetTmp.dZ = BoltPOSloc.Z;
                    n1.UpdatePosition(InsertionPoint, offsetTmp);

                    FlangeBoltSets.Add(n1);
                }
            }


        }

        /// <summary>
        /// Places the web bolts in the same rotated frame as the web plates. Without an end plate,
        /// rows sit on both sides of the splice at x = ∓(e1 + i p1). With one, only the positive
        /// side is placed and raised by endPl_t, since the lower plates use UpdateEndPlateBoltSets.
        /// E.g. e1 0.05, n2 2 and p2 0.06 give bolts at x ±0.05 and y −0.03 and 0.03.
        /// </summary>
        internal void UpdateWebSpliceBoltSets(string Description, BoltSetType type, double dZ, double packetThickness, bool withEndPlate = false)
        {
            if (WebBoltSets == null)
                WebBoltSets = new List<BoltSet>();

            // Rotating 90°

            Offset new_insertionPointOffset = new Offset(0, 0, 0, 0, -90, 0);
            Offset new_IP = InsertionPointOffset.ShallowCopy();
            new_IP.AddOffset(new_insertionPointOffset);

            for (int i = 0; i < web_n1; i++)
            {
                // Left
                double x = -web_e1 - i * web_p1;
                // Centres the gauge about the web axis: −0.5 × (n2 − 1) × p2.
                double y0 = -0.5 * (web_n2 - 1) * web_p2;

                if (!withEndPlate)
                {
                    for (int j = 0; j < web_n2; j++)
                    {
                        double y = y0 + j * web_p2;

                        BoltSet n1 = Factory.GetBoltSetByDescription(type, Description, packetThickness);

                        double adds = n1._Bolt.k;
                        if (type == BoltSetType.WasherWasherNut || type == BoltSetType.WasherWasherNutNut)
                        {
                            adds += n1._Washer2.Geometry.s;
                        }

                        SSPoint3D BoltPOSloc = new SSPoint3D(x, y, dZ + adds);
                        BoltPOSloc.Transform(new_IP);

                        Offset offsetTmp = new_IP.ShallowCopy();
                        offsetTmp.dX = BoltPOSloc.X;
                        offsetTmp.dY = BoltPOSloc.Y;
                        offsetTmp.dZ = BoltPOSloc.Z;
                        n1.UpdatePosition(InsertionPoint, offsetTmp);

                        WebBoltSets.Add(n1);
                    }
                }

                // Right
                x = web_e1 + i * web_p1;
                for (int j = 0; j < web_n2; j++)
                {
                    double y = y0 + j * web_p2;
                    BoltSet n1 = Factory.GetBoltSetByDescription(type, Description, packetThickness);

                    double adds = n1._Bolt.k;
                    if (type == BoltSetType.WasherWasherNut || type == BoltSetType.WasherWasherNutNut)
                    {
                        adds += n1._Washer2.Geometry.s;
                    }

                    SSPoint3D BoltPOSloc = new SSPoint3D(x, y, dZ + adds);
                    BoltPOSloc.Transform(new_IP);

                    Offset offsetTmp = new_IP.ShallowCopy();
                    offsetTmp.dX = BoltPOSloc.X;
                    offsetTmp.dY = BoltPOSloc.Y;
                    offsetTmp.dZ = BoltPOSloc.Z;

                    if (withEndPlate)
                    {
                        offsetTmp.dZ += endPl_t;
                    }
                    n1.UpdatePosition(InsertionPoint, offsetTmp);

                    WebBoltSets.Add(n1);
                }

            }
        }

        /// <summary>
        /// Places the bolts for the lower web plates on the end plate, without a rotation. Rows sit
        /// at ±(webPl_t + 0.5 topColT + e1 + i p1), e.g. ±(0.006 + 0.0055 + 0.05) = ±0.0615 m. They
        /// reuse the web gauge across and are appended to WebBoltSets. It relies on topColT having
        /// been set by CreateWebSplicePlates.
        /// </summary>
        internal void UpdateEndPlateBoltSets(string Description, BoltSetType type, double dZ, double packetThickness)
        {
            if (WebBoltSets == null)
                WebBoltSets = new List<BoltSet>();

            Offset new_IP = InsertionPointOffset.ShallowCopy();

            for (int i = 0; i < end_n1; i++)
            {
                // Left
                double x = -(webPl_t + 0.5 * topColT) - end_e1 - i * end_p1;

                double y0 = -0.5 * (web_n2 - 1) * web_p2;

                for (int j = 0; j < web_n2; j++)
                {
                    double y = y0 + j * web_p2;

                    BoltSet n1 = Factory.GetBoltSetByDescription(type, Description, packetThickness);

                    double adds = n1._Bolt.k;
                    if (type == BoltSetType.WasherWasherNut || type == BoltSetType.WasherWasherNutNut)
                    {
                        adds += n1._Washer2.Geometry.s;
                    }

                    SSPoint3D BoltPOSloc = new SSPoint3D(x, y, dZ + adds);
                    BoltPOSloc.Transform(new_IP);

                    Offset offsetTmp = new_IP.ShallowCopy();
                    offsetTmp.dX = BoltPOSloc.X;
                    offsetTmp.dY = BoltPOSloc.Y;
                    offsetTmp.dZ = BoltPOSloc.Z;
                    n1.UpdatePosition(InsertionPoint, offsetTmp);

                    WebBoltSets.Add(n1);
                }

                // Right
                x = webPl_t + 0.5 * topColT + end_e1 + i * end_p1;

                for (int j = 0; j < web_n2; j++)
                {
                    double y = y0 + j * web_p2;
                    BoltSet n1 = Factory.GetBoltSetByDescription(type, Description, packetThickness);

                    double adds = n1._Bolt.k;
                    if (type == BoltSetType.WasherWasherNut || type == BoltSetType.WasherWasherNutNut)
                    {
                        adds += n1._Washer2.Geometry.s;
                    }

                    SSPoint3D BoltPOSloc = new SSPoint3D(x, y, dZ + adds);
                    BoltPOSloc.Transform(new_IP);

                    Offset offsetTmp = new_IP.ShallowCopy();
                    offsetTmp.dX = BoltPOSloc.X;
                    offsetTmp.dY = BoltPOSloc.Y;
                    offsetTmp.dZ = BoltPOSloc.Z;
                    n1.UpdatePosition(InsertionPoint, offsetTmp);

                    WebBoltSets.Add(n1);
                }

            }

        }

        /// <summary>
        /// With an end plate, the bottom column's end is moved by endPl_t so the plate fits within
        /// the original length. At index 1 the move is −endPl_t, at index 0 it is +endPl_t, e.g.
        /// −0.02 m. It returns true only when no end plate is used and nothing was changed.
        /// </summary>
        internal bool UpdateColumnOffset(Element BC, int ind1)
        {
            bool corrected = false;

            if (UsingEndPlate)
            {
                if (BC != null)
                {
                    double newPos = 1;
                    if (ind1 == 1)
                        newPos = -1;

                    BC.dX[ind1] = Math.Round(newPos * endPl_t, PRECISEFORLINEARDIMENSION);
                }
            }
            else
            {
                corrected = true;
            }

            return corrected;
        }


        #endregion

        #region Public Functions

        /// <summary>
        /// Set a new status to the connection.
        /// </summary>
        /// <param name="newStatus">
        /// Connection's new status of design.
        /// </param>
        public void UpdateStatus(DesignStatus newStatus)
        {
            this.Status = newStatus;
        }

        public void UpdateDesignResults(ColumnSpliceDesignResults newDesignResults)
        {
            // A null argument leaves the existing results unchanged.
            if (newDesignResults != null)
                this.DesignResults = newDesignResults;
        }

        /// <summary>
        /// Updates thickness of web splices.
        /// </summary>
        /// <param name="new_web_tp">
        /// Set up thickness of splice plate.
        /// </param>
        public void UpdatePlatesWebSplices(double new_web_tp)
        {
            UpdatePlatesWebSplices(new_web_tp, null);
        }

        /// <summary>
        /// Updates thickness of web splices.
        /// </summary>
        /// <param name="new_web_tp">
        /// Set up thickness of web splice plate.
        /// </param>
        /// <param name="new_WebPlateSteel">
        /// New web splice steel type.
        /// </param>
        public void UpdatePlatesWebSplices(double new_web_tp, Material new_WebPlateSteel)
        {
            // Only the entries in WebSplices get the new thickness and steel. Packing plates, bolt
            // sets and plate dimensions keep the values from the last build.
            webPl_t = Utils.PositiveNotZero(new_web_tp);
            foreach (SplicePlate sp in WebSplices)
            {
                sp.Tp = webPl_t;
            }

            if (new_WebPlateSteel != null)
            {
                webPl_Steel = new_WebPlateSteel;
                foreach (SplicePlate sp in WebSplices)
                {
                    sp.UpdateSteel(new_WebPlateSteel);
                }
            }
        }

        /// <summary>
        /// Updates Thickness of flange splices.
        /// </summary>
        /// <param name="new_fl_tp">
        /// Set up thickness of splice plate.
        /// </param>
        public void UpdatePlatesFlangeSplices(double new_fl_tp)
        {
            UpdatePlatesFlangeSplices(new_fl_tp, null);
        }

        /// <summary>
        /// Updates Thickness of flange splices.
        /// </summary>
        /// <param name="new_fl_tp">
        /// Set up thickness of splice plate.
        /// </param>
        /// <param name="new_FlangePlateSteel">
        /// New flange splice steel type.
        /// </param>
        public void UpdatePlatesFlangeSplices(double new_fl_tp, Material new_FlangePlateSteel)
        {
            // Only the entries in FlangeSplices get the new thickness and steel. A later flange
            // rebuild keeps this thickness if it exceeds the computed minimum, because the sizing
            // only ever raises flangePl_t.
            flangePl_t = Utils.PositiveNotZero(new_fl_tp);
            foreach (SplicePlate sp in FlangeSplices)
            {
                sp.Tp = flangePl_t;
            }

            if (new_FlangePlateSteel != null)
            {
                flangePl_Steel = new_FlangePlateSteel;
                foreach (SplicePlate sp in FlangeSplices)
                {
                    sp.UpdateSteel(new_FlangePlateSteel);
                }
            }
        }

        /// <summary>
        /// Swaps the bolt used by the splice. A null bolt does nothing. The new diameter also
        /// changes d0, and each selected part is rebuilt with all spacings recomputed from the new
        /// diameter.
        /// </summary>
        public void UpdateSpliceBolts(Element botColumn, Element topColumn, Bolt nextBolt, ReCreationType reCreationType)
        {
            if (nextBolt != null)
            {
                this.d = nextBolt.Diameter;
                this.BoltSetDescription = nextBolt.GetDescription();
                if (reCreationType == ReCreationType.UpdateFlangeSpliceBolts || reCreationType == ReCreationType.UpdateBothSpliceBolts)
                    UpdateFlangesConfiguration(botColumn, topColumn, changeE1E2P1P2: true);
                if (reCreationType == ReCreationType.UpdateWebSpliceBolts || reCreationType == ReCreationType.UpdateBothSpliceBolts)
                    UpdateWebConfiguration(botColumn, topColumn, changeE1E2P1P2: true);
            }
        }

        public void UpdateFlangesConfiguration(Element botColumn, Element topColumn, bool changeE1E2P1P2)
        {
            // The lists are set to null before the rebuild; the creation methods recreate any null
            // list, so the old plates and bolts are dropped rather than kept next to the new ones.
            FlangeSplices = null;
            FlangePackingPlates = null;
            FlangeBoltSets = null;

            SetDefaultFlangeSplicesDimentions(botColumn, topColumn, changeE1E2P1P2);
            CreateFlangeSplicePlates(botColumn, topColumn);
        }

        public void UpdateWebConfiguration(Element botColumn, Element topColumn, bool changeE1E2P1P2)
        {
            // Clearing WebBoltSets also drops the end-plate bolts, which CreateWebSplicePlates
            // adds again when an end plate is used.
            WebSplices = null;
            WebPackingPlates = null;
            WebBoltSets = null;

            SetDefaultWebSplicesDimentions(botColumn, topColumn, changeE1E2P1P2);
            CreateWebSplicePlates(botColumn, topColumn);
        }

        /// <summary>
        /// Accepts only a different row count from CorrectFlangeN1 (2 to 5). It keeps the current
        /// spacings and changes only the plate height, e.g. 2 × (0.05 + 2 × 0.10) + 0.10 = 0.60 m
        /// for three rows.
        /// </summary>
        public void UpdateFlangeSpliceBoltsConfiguration(Element botColumn, Element topColumn, int new_n1)
        {
            bool update = false;
            if (new_n1 != fl_n1 && CorrectFlangeN1.Contains(new_n1))
            {
                update = true;
                fl_n1 = new_n1;
            }

            if (update)
                UpdateFlangesConfiguration(botColumn, topColumn, changeE1E2P1P2: false);
        }

        /// <summary>
        /// Accepts only a different count from CorrectWebN1 (1 to 3). It keeps the stored spacings,
        /// including web_p1, for the rebuild.
        /// </summary>
        public void UpdateWebSpliceBoltsConfiguration(Element botColumn, Element topColumn, int new_n1)
        {
            bool update = false;
            if (new_n1 != web_n1 && CorrectWebN1.Contains(new_n1))
            {
                update = true;
                web_n1 = new_n1;
            }

            if (update)
                UpdateWebConfiguration(botColumn, topColumn, changeE1E2P1P2: false);
        }

        public void UpdatePreStressed(bool _usingPreStressedBolts)
        {
            this.UsingPreStressesBolts = _usingPreStressedBolts;
        }



        public override int GetInsertionNodeIndex()
        {
            return ind;
        }
        #endregion

        #region private Functions
        /// <summary>
        /// Decides the layout. If the clear depths differ by at most 2 mm in total and the bottom
        /// column is at least as deep, no end plate is used, the end plate size is zeroed and
        /// internal flange plates are chosen. Otherwise it sizes the end plate. The flags and end
        /// plate dimensions are written as side effects; the local result only shadows the property
        /// until the caller assigns it.
        /// </summary>
        private bool IsUsingEndPlate(Element BC, Element TC)
        {
            bool UsingEndPlate;
            double BotH = BC.Sec.h; // BottomColumn Heigh
            double BotTf = BC.Sec.tf; // BottomColumn flange thickness
            double TopH = TC.Sec.h; //TopColumn Heigh
            double TopTf = TC.Sec.tf; //TopColumn flange thickness

            double flBotWidth = BotH - (2 * BotTf);
            double flTopWidth = TopH - (2 * TopTf);

            if ((0.5 * Math.Abs(flBotWidth - flTopWidth) <= DEFAULTTOLERANCEFORPACKING) && BotH >= TopH)
            {
                UsingEndPlate = false;

                // Setting End Plates Data
                endPl_b = 0;
                endPl_h = 0;
                endPl_t = 0;
                UsingInternalFlangeSplicePlates = true;
            }
            else
            {
                UsingEndPlate = true;

                UsingInternalFlangeSplicePlates = false;
                // Setting End Plates Data
                double endPl_tmin;
                if (BotH >= TopH)
                {
                    // Thickness is half the clear depth difference, at least the bottom flange
                    // thickness. E.g. clear depths 0.31 and 0.27 give 0.02, and with tf 0.02 the
                    // result is 0.02 m.
                    endPl_tmin = 0.5 * (BotH - 2 * BotTf - (TopH - 2 * TopTf));
                    endPl_tmin = Math.Max(endPl_tmin, BotTf);
                    endPl_t = Utils.MyRound(endPl_tmin, THICKNESSMULTIPLICITY, 0, PRECISEFORTHICKNESS);

                    endPl_h = Math.Round(BotH, PRECISEFORLINEARDIMENSION); ;

                    // Rounding to three decimals can make the plate deeper than the section, e.g.
                    // 0.3106 becomes 0.311. One THICKNESSMULTIPLICITY step is then removed, giving
                    // 0.310.
                    if (endPl_h > BotH)
                    {
                        endPl_h -= THICKNESSMULTIPLICITY;
                    }
                }
                else
                {
                    // When the top column is deeper, the thickness is half the full depth
                    // difference, still at least the bottom flange thickness.
                    endPl_tmin = 0.5 * (TopH - BotH);
                    endPl_tmin = Math.Max(endPl_tmin, BotTf);
                    endPl_t = Utils.MyRound(endPl_tmin, THICKNESSMULTIPLICITY, 0, PRECISEFORTHICKNESS);

                    endPl_h = Math.Round(TopH, PRECISEFORLINEARDIMENSION); ;

                    if (endPl_h > TopH)
                    {
                        endPl_h -= THICKNESSMULTIPLICITY;
                    }
                }

                // The plate width follows the wider of the two flanges.
                endPl_tmin = Math.Max(BC.Sec.bf, TC.Sec.bf);
                endPl_b = Utils.MyRound(endPl_tmin, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
            }

            return UsingEndPlate;
        }

        #endregion

        #region Public export of results

        /// <summary>
        /// Collects the plates in a fixed order: end plates, flange splices, flange packing, web
        /// splices, web packing. Null or empty lists are skipped, so the result can be empty but is
        /// never null.
        /// </summary>
        public override List<Plate> PlatesExport()
        {
            List<Plate> rlist = new List<Plate>();

            if (EndPlates != null)
            {
                if (EndPlates?.Count > 0)
                    rlist.AddRange(EndPlates);
            }

            if (FlangeSplices != null)
            {
                if (FlangeSplices?.Count > 0)
                    rlist.AddRange(FlangeSplices);
            }

            if (FlangePackingPlates != null)
            {
                if (FlangePackingPlates?.Count > 0)
                    rlist.AddRange(FlangePackingPlates);
            }

            if (WebSplices != null)
            {
                if (WebSplices?.Count > 0)
                    rlist.AddRange(WebSplices);
            }

            if (WebPackingPlates != null)
            {
                if (WebPackingPlates?.Count > 0)
                    rlist.AddRange(WebPackingPlates);
            }

            return rlist;
        }

        /// <summary>
        /// Collects the bolt sets in order: flange, web (including the end-plate bolts), then end.
        /// Null lists are skipped and a new list is always returned.
        /// </summary>
        public override List<BoltSet> BoltSetsExport()
        {
            List<BoltSet> rlist = new List<BoltSet>();

            if (FlangeBoltSets != null)
            {
                if (FlangeBoltSets?.Count > 0)
                    rlist.AddRange(FlangeBoltSets);
            }

            if (WebBoltSets != null)
            {
                if (WebBoltSets?.Count > 0)
                    rlist.AddRange(WebBoltSets);
            }

            if (EndBoltSets != null)
            {
                if (EndBoltSets?.Count > 0)
                    rlist.AddRange(EndBoltSets);
            }

            return rlist;
        }


        #endregion
    }
}
