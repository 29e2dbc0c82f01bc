/*
 * Sizes, places and rebuilds a fin-plate joint between a secondary beam and a primary beam: it
 * derives default bolt and plate dimensions from the two sections, then builds the plate and its
 * bolts in model space. The two-beam constructor runs GetDefaultDimetion1, GetDefaultDimetion2,
 * GetS, GetLn and GetDefaultDimetion3 in that order, each reading values set by the earlier ones,
 * and ends in CreateJointDetails. CreateJointDetails moves the secondary beam end through
 * UpdateBeamOffset, fixes InsertionPoint and InsertionPointOffset, then creates the FinPlate and,
 * through UpdateBoltSet, the bolts, which are placed with that offset. The copy constructors and
 * UpdateConfiguration change a few dimensions and call CreateJointDetails again. Lengths are in
 * metres, as the M20 default of 20e-3 shows.
 */
using System;
using System.Collections.Generic;
using Models.Construction;
using SpatialUtils;

namespace Models.SteelService.Joints
{
    /// <summary>
    /// The joint geometry is held in mutable properties that must agree with each other, e.g. hp =
    /// 2*e1 + (n1-1)*p1 and bp = gh + e2b + (n2-1)*p2 + e2 wherever the code derives them itself,
    /// because CreateJointDetails uses them without recomputing.
    /// </summary>
    public sealed class AdvBeamToBeamSimpleJoint : Joint, IFinPlateSimpleJoint
    {
        public const double GAPBETWEENBEAMFLANGES = 2e-2;
        public const string DEFAULTBEAMSTEEL = "S275";
        public const string DEFAULTFINPLATESTEEL = "S275";
        /// <summary>
        /// Decimal digits passed to Math.Round; 3 digits rounds metre values to whole millimetres,
        /// e.g. 0.2857 becomes 0.286.
        /// </summary>
        public const int PRECISEFORLINEARDIMENSION = 3;
        public const int PRECISEFORTHICKNESS = 3;
        /// <summary>
        /// Step passed with EPSFORLINERDIMENSION and PRECISEFORLINEARDIMENSION to Utils.MyRound for
        /// the height limits and candidate dimensions; isCanIncreasingDiam also uses it directly as
        /// gh for shallow sections.
        /// </summary>
        public const double LINEARDIMENSIONMULTIPLICITY = 1e-2;
        public const double THICKNESSMULTIPLICITY = 1e-3;
        /// <summary>
        /// Added to d when no ISteelBoltsDesign is set, so an M20 bolt of 0.02 gets a 0.023 hole.
        /// </summary>
        public const double DEFAULTHOLEGAP = 3e-3;
        public const double EPSFORLINERDIMENSION = 1.0e-1;

        /// <summary>
        /// Set by the two-beam constructor; UpdateBoltSet passes the description to
        /// Factory.GetBoltSetByDescription once per bolt.
        /// </summary>
        public const string DEFAULTBOLTDESCRIPTION = "M20x100-8.8|EN_ISO4014+EN1993-1-8";

        public const double DEFAULTBOLTDIAMETER = 0.02;

        // тип соединения (пластина/ уголки) применительно к стыку прогонов
        public JointTypeVariant Var { get; set; }
        // набор болтов на соединениии;
        public BoltSetType BoltSetType { get; set; }
        //8.8 M20
        public string BoltSetDescription { get; set; } = null;

        /// <summary>
        /// Bolt diameter; GetDefaultDimetion1 sets 0.02, and UpdateAllByBolt or a new configuration
        /// can replace it. Most default distances are multiples of it.
        /// </summary>
        public double d { get; set; } = 0.0;
        /// <summary>
        /// Hole diameter used for the plate holes and for the 1.2*d0 check in isCanIncreasingN1;
        /// when _BoltsDesign is set, its diamHole decides.
        /// </summary>
        public double d0 => _BoltsDesign != null ? _BoltsDesign.diamHole(d) : d + DEFAULTHOLEGAP;

        /// <summary>
        /// Gap on the primary side: 0.01 for sections shallower than 0.61, otherwise 0.02. It puts
        /// the plate origin at x = -gh, moves the beam end in UpdateBeamOffset and shortens the
        /// reach in GetLn.
        /// </summary>
        public double gh { get; set; }

        /// <summary>
        /// Equals e2 - gh in every default, so gh + e2b + e2 gives a one-column plate width of
        /// 2*e2.
        /// </summary>
        public double e2b { get; set; } = 0;
        public double e2 { get; set; } = 0;
        public double p2 { get; set; } = 0.0;
        
        /// <summary>
        /// Distance from a plate end to the nearest bolt row, used at both ends, which is why hp =
        /// 2*e1 + (n1-1)*p1.
        /// </summary>
        public double e1 { get; set; } = 0.0;
        public double e1b { get; set; } = 0.0; // for upper flange
        public double p1 { get; set; } = 0.0;

        /// <summary>
        /// Reach computed by GetLn from the primary flange width and the secondary web slenderness.
        /// </summary>
        public double ln { get; set; } = 0.0;

        /// <summary>
        /// Depth left below the lowest bolt row: section depth minus dnt, e1b and the bolt group
        /// height. The double-notched case sets it to primHpMax instead. Each added row reduces it
        /// by p1.
        /// </summary>
        public double he { get; set; } = 0.0;
        /// <summary>
        /// Default 0.05; CreateJointDetails puts the plate's upper edge at 0.5*h - toUpperFlange in
        /// the secondary section's local y.
        /// </summary>
        public double toUpperFlange { get; set; } = 0.0;
        /// <summary>
        /// In the defaults dnt equals toUpperFlange; dnb is 0 for Notched and h - dnt - he for
        /// DoubleNotched.
        /// </summary>
        public double dnt { get; set; } = 0.0;
        public double dnb { get; set; } = 0.0;
        
        public double hp { get; set; } = 0.0;
        public double bp { get; set; } = 0.0;
        /// <summary>
        /// Plate thickness defaults to half the bolt diameter, 0.01 for M20.
        /// </summary>
        public double tp { get; set; } = 0.0;

        /// <summary>
        /// Bolt group centre, recomputed and stored by CreateJointDetails on each rebuild.
        /// </summary>
        public double dx { get; set; } = 0.0;
        public double dy { get; set; } = 0.0;
        /// <summary>
        /// Set by GetS from a steel grade and tp.
        /// </summary>
        public double s { get; set; } = 0.0; // FinPlateToSupportSeam
       
        /// <summary>
        /// Counts bolts along p1, in the plate's local y spanning hp. The defaults keep it within
        /// 2..8.
        /// </summary>
        public int n1 { get; set; } //number Cols
        /// <summary>
        /// Counts bolts along p2, in the plate's local x spanning bp. Defaults and re-creations set
        /// it to 1 or 2.
        /// </summary>
        public int n2 { get; set; } //number Lines

        public FinPlateDesignResult DesignResults { get; set; } = null;

        /// <summary>
        /// Plate height limits from GetDefaultDimetion3: the primary depth less 2*toUpperFlange,
        /// and 60% of the secondary depth. hp must stay within primHpMax and secHpMax.
        /// </summary>
        public double primHpMax { get; set; } = 0.0;
        public double secHpMin { get; set; } = 0.0;

        /// <summary>
        /// Secondary depth less toUpperFlange, flange thickness and root radius. GetMaxHe returns
        /// it.
        /// </summary>
        public double secHpMax { get; set; } = 0.0;
       
        /// <summary>
        /// Secondary web thickness and depth, copied at sizing so UpdateAllByBolt and
        /// isCanIncreasingDiam can work without the beam object.
        /// </summary>
        public double tw { get; set; } = 0.0;
        public double sech { get; set; } = 0.0;
        
        /// <summary>
        /// Node index of the secondary beam end that carries the joint. It picks the node, the ±90
        /// turn in CreateJointDetails and the sign in UpdateBeamOffset.
        /// </summary>
        public int ind { get; set; } = 0;

        public double tmin => Math.Min(tp, tw);

        /// <summary>
        /// True, если уголки/пластина соединения будут привариваться к стенке профиля
        /// </summary>
        public bool connectToWeb { get; set; }

        // информация о пластине для отображения
        public FinPlate FinPlate { get; set; } = null;
        // информация о болтах для отображения
        public List<BoltSet> Bolts { get; set; } = null;

        /// <summary>
        /// Leaves FinPlate, Bolts and DesignResults null and every dimension zero.
        /// </summary>
        public AdvBeamToBeamSimpleJoint()
        {
        }

        /// <summary>
        /// Sets type, variant and empty details only. No sizing runs, so n1, n2 and the plate sizes
        /// stay zero until a configuration is applied.
        /// </summary>
        public AdvBeamToBeamSimpleJoint(ISteelServiceInterfaces _Factory, int _ID) : base(_Factory, _ID)
        {
            Type = JointType.FinPlate;
            Var = JointTypeVariant.Notched;

            BoltSetType = BoltSetType.WasherWasherNut;

            _BoltsDesign = null; 
            FinPlate = new FinPlate();
            Bolts = new List<BoltSet>();
            DesignResults = new FinPlateDesignResult();
            primHpMax = 0;
            secHpMin = 0;
            secHpMax = 0;
            ind = 0;
            connectToWeb = true;
        }

        /// <summary>
        /// Designs a default joint at end ind of secBeam. An ind outside 0..1 becomes 0, and
        /// GetDefaultDimetion1 turns an _n2 outside 1..2 into 1. Any exception during sizing or
        /// placement marks the joint WrongJointType, with fields left as far as they got.
        /// </summary>
        public AdvBeamToBeamSimpleJoint(ISteelServiceInterfaces _Factory, int _ID, Element secBeam, Element primBeam, 
            int _index = 0, ISteelBoltsDesign __HoleDiameter = null, int _n2=1) : base(_Factory, _ID)
        {
            if (secBeam == null) throw new ArgumentNullException();
            if (primBeam == null) throw new ArgumentNullException();

            _BoltsDesign = __HoleDiameter;
            ind = _index;
            if (ind < 0 || ind > 1) ind = 0;
            try
            {
                Type = JointType.FinPlate;
                Var = JointTypeVariant.Notched;
                // Set before GetDefaultDimetion3, which can itself switch the status to
                // WrongJointType when the plate does not fit.
                Status = DesignStatus.NonDesigned;
                MasterID = secBeam.ID;
                ConnectedID.Add(primBeam.ID);


                // Order matters: GetDefaultDimetion2 needs d, GetS needs tp, GetLn needs gh, and
                // GetDefaultDimetion3 needs toUpperFlange, e1 and p1.
                GetDefaultDimetion1(secBeam.Sec.h, secBeam.Sec.tw, _n2);
                GetDefaultDimetion2();
                // Recomputed from the secondary beam's grade. This replaces the value
                // GetDefaultDimetion2 took from FinPlate, which is still null here.
                s = GetS(secBeam.Mat.Grade);
                ln = GetLn(primBeam, secBeam, gh, ind);
                GetDefaultDimetion3(primBeam, secBeam);

                BoltSetType = BoltSetType.WasherWasherNut;
                BoltSetDescription = DEFAULTBOLTDESCRIPTION;

                // создать все детали соединения - накладку, болты
                CreateJointDetails(secBeam, primBeam, ind);
            }
            catch (Exception)
            {
                Status = DesignStatus.WrongJointType;
            }
        }

        /// <summary>
        /// Rebuilds from OldJoint with one more bolt row (IncN1ByOne, which also resets n2 to 1) or
        /// with a second column (IncN2ToTwo). Any other ReCreationType throws inside the try and
        /// ends as Failed. Unlisted dimensions are copied, so OldJoint must hold a complete layout.
        /// </summary>
        public AdvBeamToBeamSimpleJoint(AdvBeamToBeamSimpleJoint OldJoint, Element secBeam, Element primBeam,
           ReCreationType reCreationType) : base(OldJoint.Factory, OldJoint.ID)
        {
            if (OldJoint == null) throw new ArgumentNullException();
            if (secBeam == null) throw new ArgumentNullException();
            if (primBeam == null) throw new ArgumentNullException();

            _BoltsDesign = OldJoint._BoltsDesign;
            Type = OldJoint.Type;
            Var = OldJoint.Var;
            Status = DesignStatus.NonDesigned;

            MasterID = OldJoint.MasterID;
            ConnectedID.AddRange(OldJoint.ConnectedID);
            d = OldJoint.d;
            ind = OldJoint.ind;
            try
            {
                if (reCreationType == ReCreationType.IncN1ByOne)
                {
                    n2 = 1;
                    n1 = OldJoint.n1 + 1;
                }
                else if (reCreationType == ReCreationType.IncN2ToTwo)
                {
                    n2 = 2;
                    n1 = OldJoint.n1;
                }
                else
                {
                    throw new ArgumentException("Uknown ReCreation type variant:" + reCreationType.ToString());
                }
                // base param
                tw = OldJoint.tw;
                sech = OldJoint.sech;

                gh = OldJoint.gh;

                e2b = OldJoint.e2b;
                e2 = OldJoint.e2;
                // A new second column gets a pitch of 3*d, 0.06 for M20. With gh 0.01, e2b 0.04
                // and e2 0.05, bp becomes 0.01 + 0.04 + 0.06 + 0.05 = 0.16, matching the 8*d
                // default.
                p2 = reCreationType == ReCreationType.IncN2ToTwo ? 3 * d : OldJoint.p2;
                bp = gh + e2b + (n2 - 1) * p2 + e2;
                tp = OldJoint.tp;

                toUpperFlange = OldJoint.toUpperFlange;

                e1 = OldJoint.e1;
                p1 = OldJoint.p1;
                s = OldJoint.s;

                ln = GetLn(primBeam, secBeam, gh, ind);
                primHpMax = OldJoint.primHpMax;
                secHpMax = OldJoint.secHpMax;
                secHpMin = OldJoint.secHpMin;
                // Re-derived for the new n1: with e1 0.04 and p1 0.07, n1 going from 3 to 4 gives
                // 0.08 + 0.21 = 0.29.
                hp = Math.Round(2.0 * e1 + ((n1 - 1) * p1), PRECISEFORLINEARDIMENSION);

                e1b = e1;
                // The added row takes p1 from the depth left below the group.
                he = reCreationType == ReCreationType.IncN1ByOne ? OldJoint.he - p1 : OldJoint.he;
                dnt = OldJoint.dnt;
                dnb = OldJoint.dnb;

                BoltSetType = OldJoint.BoltSetType;
                BoltSetDescription = OldJoint.BoltSetDescription;


                // создать все детали соединения - накладку, болты
                CreateJointDetails(secBeam, primBeam, ind);
            }
            catch (Exception)
            {
                Status = DesignStatus.Failed;
            }
        }

        /// <summary>
        /// Applies a candidate layout such as the one isCanIncreasingDiam returns. Plate and bolt
        /// distances come from newConfig, while n1, n2, ln, he, dnb, dnt and the height limits stay
        /// as in OldJoint, so newConfig must be built for that row count.
        /// </summary>
        public AdvBeamToBeamSimpleJoint(AdvBeamToBeamSimpleJoint OldJoint, Element secBeam, Element primBeam,
            string newBoltDesc, FinPlateJointParams newConfig) : base(OldJoint.Factory, OldJoint.ID)
        {
            if (OldJoint == null) throw new ArgumentNullException();
            if (newConfig == null) throw new ArgumentNullException();
            

            _BoltsDesign = OldJoint._BoltsDesign;

            Type = OldJoint.Type;
            Var = OldJoint.Var;
            
            Status = DesignStatus.NonDesigned;

            MasterID = OldJoint.MasterID;
            ConnectedID.AddRange(OldJoint.ConnectedID);
            d = newConfig._d;
            ind = OldJoint.ind;
           
            try
            {
                {
                    // base param
                    tw = OldJoint.tw;
                    sech = OldJoint.sech;

                    gh = newConfig._gh;
                    e2b = newConfig._e2b;
                    e2 = newConfig._e2;
                    p2 = newConfig._p2;
                    bp = newConfig._bp;
                    tp = newConfig._tp;
  
                    n2 = OldJoint.n2;

                    toUpperFlange = OldJoint.toUpperFlange;

                    e1 = newConfig._e1;
                    p1 = newConfig._p1;
                    s = newConfig._s;
     
                    ln = OldJoint.ln;
                    primHpMax = OldJoint.primHpMax;
                    secHpMax = OldJoint.secHpMax;
                    secHpMin = OldJoint.secHpMin;
                    hp = newConfig._hp;

                    e1b = e1;
                    dnt = toUpperFlange;

                    he = OldJoint.he;

                    dnb = OldJoint.dnb;
                    dnt = OldJoint.dnt;

                    n1 = OldJoint.n1;
                    BoltSetType = OldJoint.BoltSetType;
                    BoltSetDescription = newBoltDesc;
                    // создать все детали соединения - накладку, болты
                    CreateJointDetails(secBeam, primBeam, ind);
                }
            }
            catch (Exception)
            {
                Status = DesignStatus.Failed;
            }
        }

        /// <summary>
        /// Expects every dimension to be set. It changes secBeam's end offset, resets
        /// InsertionPoint and InsertionPointOffset, and replaces FinPlate and Bolts, so calling it
        /// again rebuilds the details from scratch.
        /// </summary>
        internal void CreateJointDetails(Element secBeam, Element primBeam, int ind)
        {

            // идеальная позиция по YDim для размещения болтовой группы на накладке
            dy = secBeam.Sec.h * 0.5 - toUpperFlange - e1b - 0.5 * p1 * (n1 - 1); 
            // With h 0.4, toUpperFlange 0.05, e1b 0.04, p1 0.07 and n1 3, dy is 0.2 - 0.05 - 0.04
            // - 0.07 = 0.04. dx is the plate-local x of the column centre plus half the primary
            // web.
            dx = bp - e2 - 0.5 * p2 * (n2 - 1) + 0.5 * primBeam.Sec.tw;

            //деталь в точке крепления к опоре с нулловым относительным смещением
            UpdateBeamOffset(primBeam, secBeam, ind);
            // Each rebuild starts again from the node at end ind, so earlier changes to
            // InsertionPointOffset do not accumulate.
            InsertionPoint = new SSPoint3D(secBeam.NodeCoords[ind]);
            InsertionPointOffset = new Offset(secBeam, ind);

            Offset newOff;
            // The two ends get opposite turns in the fifth Offset component.
            if (ind == 0) newOff = new Offset(0, 0, 0, 0, -90, 0);
            else newOff = new Offset(0, 0, 0, 0, 90, 0);

            InsertionPointOffset.AddOffset(newOff);

            // задан offset пластины так, что ее начало - не точка InsertionPoint, а некоторая другая, относительно этой точки
            SSPoint3D bunchOfBolts0 = new SSPoint3D(-gh, 0.5 * secBeam.Sec.h - toUpperFlange - hp, 0);
            // в эту точки пересчитываются координаты начала пластины в элементе соединения
            bunchOfBolts0.Transform(InsertionPointOffset);
            // изменяет смещение детали
            InsertionPointOffset.dX = bunchOfBolts0.X;
            // Only the translation is replaced and the rotation stays. Points later transformed
            // with this offset are measured from the plate's lower edge at x = -gh.
            InsertionPointOffset.dY = bunchOfBolts0.Y;
            InsertionPointOffset.dZ = bunchOfBolts0.Z;

            // физические параметры стали для накладки
            string s2 = secBeam.Mat.Grade + "|" + secBeam.Mat.Standard;

            // задание параметров накладки - ширина хар-ка профиля tw/2, болтовая группа по координатам
            FinPlate = new FinPlate(InsertionPoint, InsertionPointOffset, bp, hp, tp, -0.5 * secBeam.Sec.tw, s2);
            // The Factory builds the material from the secondary beam's standard and grade, the
            // same pair that s2 joins into one string.
            Material s1 = Factory.CreateMaterial(secBeam.Mat.Standard, secBeam.Mat.Grade, false);
            FinPlate.UpdateSteel(s1);


            // Holes use d0, so a change of d or of _BoltsDesign changes every hole.
            FinPlate.CreateHoles(n1, d0, e2, p1, e1, n2, p2);

            // Bolts are set tp plus half the secondary web out, and the clamped packet is one
            // plate plus the whole web.
            UpdateBoltSet(BoltSetDescription, BoltSetType, tp + 0.5 * secBeam.Sec.tw, tp + secBeam.Sec.tw);
        }
        
        /// <summary>
        /// Chooses the bolt diameter and the horizontal plate sizes by secondary depth. Below 0.61
        /// the plate is 5*d wide (8*d for two columns), with e2 2.5*d and gh 0.01; otherwise it is
        /// 6*d (9*d), with e2 3*d and gh 0.02. For M20 below 0.61 this gives bp 0.1, tp 0.01, e2
        /// 0.05 and e2b 0.04.
        /// </summary>
        internal void GetDefaultDimetion1(double _sech, double _tw, int _n2 = 1)
        {
            var defaultBolt = 20.0e-3; // M20
            var w = defaultBolt;
            d = w;
            if (_n2 < 1 || _n2 > 2) _n2 = 1;
            tw = _tw;
            sech = _sech;

            if (sech < 0.61)
            {
                n2 = _n2;
                if (n2 == 2) bp = 8 * d;
                else bp = 5 * d;
                tp = 0.5 * d;
                e2 = 2.5 * d;
                gh = 0.01;
                e2b = e2 - gh;
            }
            else
            {
                n2 = _n2; 
                if (n2 == 2) bp = 9 * d;
                else  bp = 6 * d;

                tp = 0.5 * d;

                e2 = 3 * d; 
                gh = 0.02;
                e2b = e2 - gh;
            }
            // p2 is written only for two columns. A single column keeps its previous value, which
            // is 0 on a new joint.
            if (n2 > 1)
            {
                p2 = 3 * d;
            }
        }

        /// <summary>
        /// For M20, e1 = 2*d gives 0.04 and p1 = 3.5*d gives 0.07.
        /// </summary>
        internal void GetDefaultDimetion2()
        {
            toUpperFlange = 0.05;
            e1 = 2 * d;
            p1 = 3.5 * d;
            
            // On a new joint FinPlate is still null, so the grade is null and GetS takes its 0.6
            // branch.
            var steelname = FinPlate?.SteelMaterial?.Grade;
            s = GetS(steelname);
        }

        /// <summary>
        /// Sets the row count, plate height, notch heights and height limits, and picks Notched or
        /// DoubleNotched depending on which beam limits the plate height.
        /// </summary>
        internal void GetDefaultDimetion3(Element PrimeBeam, Element SecondBeam)
        {
            var max1 = 0.0;
            // максимальная высота накладки 'на связевом прогоне'
            primHpMax = Utils.MyRound(PrimeBeam.Sec.h - 2.0 * toUpperFlange, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORLINEARDIMENSION);
            secHpMin = Utils.MyRound(0.6 * SecondBeam.Sec.h, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORLINEARDIMENSION);
           // максимальная высота накладки 'основного прогона' - высота профиля за вычетом толщин полок и закруглений
            secHpMax = Utils.MyRound(SecondBeam.Sec.h - toUpperFlange - SecondBeam.Sec.tf - SecondBeam.Sec.r, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORLINEARDIMENSION);

            // When secHpMax is no larger than primHpMax, rows are sized from secHpMin. Otherwise
            // the primary limit governs and a cut below the plate (dnb) is added.
            if (secHpMax <= primHpMax)
            {
                // то геометрия с одной треугольной частью выреза
                Var = JointTypeVariant.Notched;
                e1b = e1; // расстояние от верхней границы накладки до первого ряда болтов - для полки 2-го профиля
                // With secHpMin 0.24, e1 0.04 and p1 0.07: (0.24 - 0.08) / 0.07 = 2.29, which
                // rounds up to 3, so n1 = 4 and hp = 0.08 + 0.21 = 0.29.
                n1 = (int)Math.Ceiling((secHpMin - 2.0 * e1) / p1) + 1;
                if (n1 < 2) n1 = 2;
                if (n1 > 8) n1 = 8;

                hp = Math.Round(2.0 * e1 + ((n1 - 1) * p1), PRECISEFORLINEARDIMENSION);

                // At most one row is removed, and only while more than two remain. If hp still
                // exceeds secHpMax, the check below flags the joint.
                if (hp > secHpMax)
                    if (n1 > 2)
                    {
                        n1--;
                        hp = Math.Round(2.0 * e1 + ((n1 - 1) * p1), PRECISEFORLINEARDIMENSION);
                    }

                dnt = toUpperFlange;
                dnb = 0;
                
                // One more row is added only if it fits both limits. For example, 0.08 + 4*0.07 =
                // 0.36 is rejected when secHpMax is 0.31.
                max1 = Math.Round(2.0 * e1 + (n1) * p1, PRECISEFORLINEARDIMENSION); // добавляем еще ряд
                if (max1 <= secHpMax && max1 <= primHpMax)
                {
                    n1++;
                    hp = max1;
                }

                // With h 0.4, dnt 0.05, e1b 0.04, n1 4 and p1 0.07, this leaves he = 0.10.
                he = SecondBeam.Sec.h - dnt - e1b - (n1 - 1) * p1;

                if (hp > secHpMax)  /* если и так не n1 = 2 - не укладываемся */
                {
                    Status = DesignStatus.WrongJointType;
                }

            }
            else
            {
                // то геометрия с двумя треугольными вырезами
                Var = JointTypeVariant.DoubleNotched;
                // Rows are sized to fill primHpMax instead of 60% of the secondary depth.
                n1 = (int)Math.Ceiling((primHpMax - 2.0 * e1) / p1) + 1;
                if (n1 < 2) n1 = 2;
                if (n1 > 8) n1 = 8;
                
                hp = Math.Round(2.0 * e1 + ((n1 - 1) * p1), PRECISEFORLINEARDIMENSION);
                
                if (hp > primHpMax)
                    if (n1 > 2)
                    {
                        n1--;
                        hp = Math.Round(2.0 * e1 + ((n1 - 1) * p1), PRECISEFORLINEARDIMENSION);
                    }
                
                dnt = toUpperFlange;
                
                e1b = e1; // расстояние от верхней границы накладки до первого ряда болтов - для полки 2-го профиля
                // he takes the whole primHpMax, and dnb takes the rest of the secondary depth
                // below it.
                he = primHpMax;
                dnb = Math.Round(SecondBeam.Sec.h - dnt - he, PRECISEFORLINEARDIMENSION);
                
                max1 = Math.Round(2.0 * e1 + (n1) * p1, PRECISEFORLINEARDIMENSION); // добавляем еще ряд
                // Recomputed with Math.Round alone, replacing the MyRound value, before the
                // extra-row test.
                secHpMax = Math.Round(SecondBeam.Sec.h - toUpperFlange - SecondBeam.Sec.tf - SecondBeam.Sec.r, PRECISEFORLINEARDIMENSION);
                if (max1 <= secHpMax && max1 <= primHpMax)
                {
                    // если запас достаточный
                    n1++;
                    hp = max1;
                }
            }
        }

        /// <summary>
        /// Returns 0 when either beam is null. The reach is half the primary flange width plus
        /// 0.02, less half the primary web and gh, capped by the secondary depth or, for a slender
        /// web, by a reduced value.
        /// </summary>
        internal double GetLn(Element PrimeBeam, Element SecondBeam, double gh, int ind)
        {
            var ln = 0.0;
            if (PrimeBeam != null && SecondBeam != null)
            {
                ln = 0.5 * PrimeBeam.Sec.b + 0.02 - 0.5 * PrimeBeam.Sec.tw - gh;

                var sechForBeam = SecondBeam.Sec.h;

                var lambdaW = sechForBeam / SecondBeam.Sec.tw;

                var ElService = 0.0;
                var lambdaWMin = 0.0;
                // Grades containing the first two characters of the default grade ("S2") use the
                // higher pair of constants.
                if (SecondBeam.Mat.Grade.Contains(DEFAULTFINPLATESTEEL.Substring(0, 2)))
                {
                    ElService = 160.0 / 1000.0 * 1e6;
                    lambdaWMin = 54.3;// Значения предельных 'гибкостей' λw взяты из СП 16.13330 Таблица 51*
                                      //  для разных марок стали.
                }
                else
                {
                    ElService = 110.0 / 1000.0 * 1e6;
                    lambdaWMin = 48.0;
                }

                if (lambdaW > lambdaWMin)
                {
                    // For a slender web the cap is ElService*h/λw³. With h 0.6 and tw 0.008, λw =
                    // 75 exceeds 54.3, so the cap is 160000*0.6/421875 = 0.228.
                    sechForBeam = ElService * sechForBeam / lambdaW / lambdaW / lambdaW;
                }
                ln = Math.Min(ln, sechForBeam);
            }
            return ln;
        }

        internal double GetS(string steelname = null) => GetS(steelname, tp);

        /// <summary>
        /// For an "S2" grade the factor is 0.5, otherwise 0.6, and a null or empty grade takes 0.6.
        /// With tp 0.01 this gives 0.007 or 0.009 after rounding.
        /// </summary>
        internal double GetS(string steelname, double _tp)
        {
            // расчет нормального расстояния между осью углового шва и линией реза
            double s;
            if (!string.IsNullOrEmpty(steelname) && (steelname.Contains(AdvBeamToBeamSimpleJoint.DEFAULTBEAMSTEEL.Substring(0, 2))))
            {
                s = Math.Round(0.5 * _tp / 0.7, PRECISEFORLINEARDIMENSION);
            }
            else
            {
                s = Math.Round(0.6 * _tp / 0.7, PRECISEFORLINEARDIMENSION);
            }
            return s;
        }

        /// <summary>
        /// Lists bolts relative to the group centre, column by column, with r as each bolt's
        /// distance from the centre. For n1 3 and p1 0.07 the y values are -0.07, 0 and 0.07. X and
        /// Y are left at 0.
        /// </summary>
        public List<BoltForce> GetBoltPositions()
        {
            var positions = new List<BoltForce>();

            double forceX = 0;

            double xy = -0.5 * (n1 - 1) * p1;
            double xx = -0.5 * (n2 - 1) * p2;

            for (int i = 0; i < n2; i++)
                for (int j = 0; j < n1; j++)
                {
                    double xcoord1 = i * p2 + xx;
                    double ycoord1 = j * p1 + xy;

                    positions.Add(new BoltForce()
                    {
                        X = forceX,
                        Y = 0,

                        r = Math.Sqrt(xcoord1 * xcoord1 + ycoord1 * ycoord1),
                        lp = new SSPoint2D(xcoord1, ycoord1)
                    });
                }
            return positions;
        }

        /// <summary>
        /// Returns secHpMax, the secondary beam's plate height limit.
        /// </summary>
        public double GetMaxHe()
        {
            return secHpMax;
        }

        /// <summary>
        /// Changes the bolt size without touching plate dimensions or pitches. It uses the stored
        /// tw because no beam is passed, and a null bolt changes nothing. FinPlate must already
        /// exist.
        /// </summary>
        public void UpdateAllByBolt(Bolt nextBolt)
        {
            if (nextBolt != null)
            {
                d = nextBolt.Diameter;
                FinPlate.UpdateHolesDiameter(d0);
                UpdateBoltSet(nextBolt.GetDescription(), BoltSetType, tp + 0.5 * tw, tp + tw);
            }
        }

        /// <summary>
        /// Replaces Bolts with one new set per position, each requested from the Factory
        /// separately. It must run after InsertionPointOffset is set, because every position is
        /// transformed with it.
        /// </summary>
        internal void UpdateBoltSet(string Description, BoltSetType type, double dZ, double packetThickness)
        {
            // болты расставляются по соотв углам накладок
            Bolts = new List<BoltSet>();
            for (int i = 0; i < n2; i++)
            {
                // Columns are counted inward from the plate edge at x = bp, and rows run upward
                // from e1.
                var xcoordBolt = bp - e2 - i * p2;
                var ycoordBolt = e1;
                for (int j = 0; j < n1; j++)
                {
                    var yOffset = j * p1;
                    // толщина пакета пока жестко привязана к сумме полотна и пластин
                    BoltSet bolt = Factory.GetBoltSetByDescription(type, Description, packetThickness);
                    var dZBolt = dZ;
                    var upBoltPart = bolt._Bolt.k;
                    // The bolt reference is raised above dZ by the head height k, plus the second
                    // washer's thickness for the washer types.
                    if (type == BoltSetType.WasherWasherNut || type == BoltSetType.WasherWasherNutNut)
                    {
                        upBoltPart +=  bolt._Washer2.Geometry.s;
                    }
                    dZBolt += upBoltPart;
                    var yLocal = ycoordBolt + yOffset;
                    var bp0 = new SSPoint3D(xcoordBolt, yLocal, dZBolt);
                    bp0.Transform(InsertionPointOffset);
                    // Each bolt gets its own Offset built from the joint's, keeping the rotation.
                    // Only the translation becomes the transformed point.
                    Offset newLocOff = new Offset(InsertionPointOffset);
                    newLocOff.dX = bp0.X;
                    newLocOff.dY = bp0.Y;
                    newLocOff.dZ = bp0.Z;
                    bolt.UpdatePosition(InsertionPoint, newLocOff);
                    Bolts.Add(bolt);
                }
            }
        }

        /// <summary>
        /// A null result is ignored and the previous results stay.
        /// </summary>
        public void UpdateDesignResults(FinPlateDesignResult newDesignResults)
        {
            if (newDesignResults != null)
            {
                DesignResults = newDesignResults;
            }
        }

        /// <summary>
        /// Changes the layout in place and rebuilds the details. Unknown types, or a missing
        /// newConfig for NewFinPlate and NewConfig, throw inside the try, which sets Status to
        /// Failed.
        /// </summary>
        public void UpdateConfiguration(Element secBeam, Element primBeam, ReCreationType reCreationType,
            FinPlateJointParams newConfig = null)
        {
            if (secBeam == null) throw new ArgumentNullException();
            if (primBeam == null) throw new ArgumentNullException();

            try
            {
                Status = DesignStatus.NonDesigned;

                if (reCreationType == ReCreationType.IncN1ByOne)
                {
                    // добавляем еще ряд для n1
                    hp = Math.Round(2.0 * e1 + (n1) * p1, PRECISEFORLINEARDIMENSION); 
                    // hp was computed with the old n1, so it already equals 2*e1 + (n1-1)*p1 for
                    // the new count.
                    n1 += 1;
                    he -= p1;
                }
                else if (reCreationType == ReCreationType.IncN2ToTwo)
                {
                    n2 = 2;
                   p2 = 3 * d;
                   // Same width rule as in the re-creation constructor: 0.16 for M20 with gh 0.01,
                   // e2b 0.04 and e2 0.05.
                   bp = gh + e2b + (n2 - 1) * p2 + e2;
                }
                else if (reCreationType == ReCreationType.NewFinPlate)
                {
                    if (newConfig == null) throw new ArgumentNullException();
                    tp = newConfig._tp;
                    hp = newConfig._hp;

                    var steelname = FinPlate?.SteelMaterial?.Grade;
                    // tp is assigned first because GetS reads it.
                    s = GetS(steelname);

                    // Re-centres the rows in the new height: hp 0.31, n1 4 and p1 0.07 give newE1
                    // = 0.5*(0.31 - 0.21) = 0.05. Going from e1 0.04 lowers toUpperFlange by 0.01.
                    var newE1 = 0.5 * (hp - ((n1 - 1) * p1));
                    var dE1 = (newE1 - e1);
                    e1 = newE1;
                    // toUpperFlange + e1 stays constant, and the top row lies at 0.5*h -
                    // toUpperFlange - e1, so the bolts keep their height while the plate grows
                    // evenly above and below them.
                    toUpperFlange -= dE1;
                }
                else if (reCreationType == ReCreationType.NewConfig)
                {
                    // Every dimension and the bolt description come from newConfig; n1, n2 and the
                    // height limits stay.
                    if (newConfig == null) throw new ArgumentNullException();
                    d = newConfig._d;

                    gh = newConfig._gh;
                    e2b = newConfig._e2b;
                    e2 = newConfig._e2;
                    p2 = newConfig._p2;
                    bp = newConfig._bp;
                    tp = newConfig._tp;

                    e1 = newConfig._e1;
                    p1 = newConfig._p1;
                    s = newConfig._s;

                    hp = newConfig._hp;

                    e1b = newConfig._e1b;
                    dnt = newConfig._dnt;
                    dnb = newConfig._dnb;
                    he = newConfig._he;
                    toUpperFlange = newConfig._toUpperFlange;
                   
                    BoltSetDescription = newConfig._boltDescrip;
                    
                }
                else
                {
                    throw new ArgumentException("Uknown ReCreation type variant:" + reCreationType.ToString());
                }
                // создать все детали соединения - накладку, болты
                CreateJointDetails(secBeam, primBeam, ind);
            }
            catch (Exception)
            {
                Status = DesignStatus.Failed;
            }
        }

        /// <summary>
        /// Sets secBeam.dX[ind] so that the beam end sits clear of the primary web by half its
        /// thickness plus gh, adjusted for the primary beam's own offset and binding. A primary
        /// beam with a null Offset is given an empty one.
        /// </summary>
        internal bool UpdateBeamOffset(Element primBeam, Element secBeam, int ind)
        {
            bool changed = false;
            if (primBeam != null && secBeam != null)
            {
                if (primBeam.Offset == null)
                {
                    primBeam.Offset = new Offset();
                }
                double bigK = 1;
                if (ind == 1)
                    bigK = -1;

                var secToPrim = new SSPoint3D(secBeam);
                var angle = SSPoint3D.AngleBetweenVectors(primBeam.YDirection, secToPrim);
                double neg = 1;
                // An angle over 90 between the primary's YDirection and the point built from
                // secBeam flips the sign of the primary offset terms.
                if (angle > 90)
                    neg = -1;

                var a1 = 0.5 * primBeam.Sec.tw + gh;

                var offYDim = primBeam.Offset.dY;

                // смещение касательно размеров профиля связи
                var yOffset = 0.5 * primBeam.Sec.bf;
                // Right-side bindings shift by minus half the flange width, while Middle, NotSet
                // and Bottom bindings do not shift.
                if (primBeam.Binding == Binding.BottomRight || primBeam.Binding == Binding.Right || primBeam.Binding == Binding.TopRight)
                {
                    yOffset = -yOffset;
                }
                else if (primBeam.Binding == Binding.Middle || primBeam.Binding == Binding.NotSet || primBeam.Binding == Binding.Bottom)
                {
                    yOffset = 0;
                }
                // With primary tw 0.0086, gh 0.01, end 0, neg 1, dY 0 and Middle binding, dX is
                // 0.0143.
                secBeam.dX[ind] = bigK * (a1) + neg * (offYDim + yOffset);
            }

            // changed is never set to true, so the method returns false in every path.
            return changed;
        }

        public void UpdateStatus(DesignStatus newStatus)
        {
            Status = newStatus;
        }

        /// <summary>
        /// True if one more row fits both height limits and the depth below the group keeps at
        /// least 1.2*d0. For example, he 0.10 minus p1 0.07 leaves 0.03, which passes against
        /// 1.2*0.023 = 0.0276.
        /// </summary>
        public bool isCanIncreasingN1()
        {
            var nextHp = 2.0 * e1 + (n1) * p1;
            return nextHp <= primHpMax && nextHp <= secHpMax
                    && he - p1 >= 1.2 * d0;
        }

        /// <summary>
        /// Builds a layout for curBolt's diameter while keeping n1, n2, dnt, dnb and toUpperFlange.
        /// It returns null if curBolt is null or the new hp exceeds either limit, and the joint
        /// itself is not changed.
        /// </summary>
        public FinPlateJointParams isCanIncreasingDiam(Bolt curBolt)
        {
            if (curBolt == null) return null;

            var config = new FinPlateJointParams();

             config._d = curBolt.Diameter;
            config._tp = Math.Round(0.5 * config._d, PRECISEFORLINEARDIMENSION);

            if (sech <= 0.61)
            {
                config._e2 = Utils.MyRound(2.5 * config._d, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORLINEARDIMENSION);
                config._p2 = Utils.MyRound(3 * config._d, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORLINEARDIMENSION);

                config._gh = LINEARDIMENSIONMULTIPLICITY;
                config._e2b = config._e2 - config._gh;
            }
            else
            {
                config._e2 = Utils.MyRound(3 * config._d, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORLINEARDIMENSION);
                config._p2 = Utils.MyRound(3 * config._d, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORLINEARDIMENSION);

                config._gh = 0.02;
                config._e2b = config._e2 - config._gh;
            }

            if (n2 == 2)
            {
                config._p2 = Utils.MyRound(3 * config._d, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORLINEARDIMENSION);
                // 2*e2 + p2 equals gh + e2b + p2 + e2, because e2b = e2 - gh.
                config._bp = 2 * config._e2 + config._p2;
            }
            else
            {
                config._bp = 2 * config._e2;
            }
            

            config._e1 = Utils.MyRound(2 * config._d, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORLINEARDIMENSION);
            config._p1 = Utils.MyRound(3.5 * config._d, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORLINEARDIMENSION);

            config._s = GetS(FinPlate?.SteelMaterial?.Grade, config._tp);

            // With n1 4, e1 0.05 and p1 0.08, hp is 0.34, which is refused when secHpMax is 0.31.
            config._hp = 2.0 * config._e1 + ((n1 - 1) * config._p1);
            

            config._e1b = config._e1;
            config._dnt = dnt;
            config._dnb = dnb;

            // Uses the stored secondary depth sech because no beam is passed.
            config._he = sech - config._dnt - config._e1b - (n1 - 1) * config._p1;




            config._toUpperFlange = toUpperFlange;

            if ((config._hp <= secHpMax) && (config._hp <= primHpMax))
            {
                config._boltDescrip = curBolt.GetDescription();
                return config;
            }
            return null;
        }


        /// <summary>
        /// The export list holds just the current FinPlate.
        /// </summary>
        public override List<Plate> PlatesExport()
        {
            return new List<Plate>() { FinPlate };
        }
        public override List<BoltSet> BoltSetsExport()
        {
            // Returns the joint's own Bolts list, which UpdateBoltSet replaces on each rebuild.
            return Bolts;
        }

        /// <summary>
        /// Returns the secondary beam end index chosen at construction.
        /// </summary>
        public override int GetInsertionNodeIndex()
        {
            return ind;
        }

        #region IJoint
        /// <summary>
        /// Returns gh, the gap between the primary web and the plate.
        /// </summary>
        public override double GetGapBetweenBeamAndSupport()
        {
            return gh;
        }
        #endregion
    }
}
