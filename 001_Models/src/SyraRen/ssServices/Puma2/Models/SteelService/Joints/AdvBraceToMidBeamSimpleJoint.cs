using System;
using System.Collections.Generic;
using System.Linq;
using SpatialUtils;

namespace Models.SteelService.Joints
{
    public sealed class AdvBraceToMidBeamSimpleJoint:Joint, IBraceSimpleJoint
    {
        public JointTypeVariant Var { get; set; }
        public BoltSetType BoltSetType { get; set; }
        public string BoltSetDescription { get; set; }
        public const double GAPBETWEENGUSSETS = 0.02;
        public const string DEFAULTPLATESTEEL = "S275";
        public const int PRECISEFORLINEARDIMENSION = 3;
        public const int PRECISEFORTHICKNESS = 3;
        public const double LINEARDIMENSIONMULTIPLICITY = 0.01;
        public const double THICKNESSMULTIPLICITY = 0.001;
        public const double DEFAULTHOLEGAP = 0.003;
        public const string DEFAULTBOLTDESCRIPTION = "M20x100-8.8|EN_ISO4014+EN1993-1-8";
        public const double DEFAULTBOLTDIAMETER = 0.02;

        private double angleBetweenVectors;

        // end plate dimentions (n1*n2)
        /// <summary>l1 width</summary>
        public int n1 { get; set; }
        /// <summary>l2 height</summary>
        public int n2 { get; set; }
        public double dx { get; set; }
        /// <summary>Distance from point "zero" at tee plate coordinates to brace end radius concentrated forse</summary>
        public double d1 { get; set; }
        /// <summary>Distance from tee plate to end plates </summary>
        public double d2 { get; set; }
        public double d3 { get; set; }
        public double dy { get; set; }
        public double d { get; set; }
        /// <summary>
        /// Hole diameter follows the bolt catalogue when _BoltsDesign is set. Otherwise it is the
        /// bolt diameter plus DEFAULTHOLEGAP, e.g. 0.02 + 0.003 = 0.023.
        /// </summary>
        public double d0 { get
            {
                double d0 = 0;
                // если есть дополнительные данные, то использовать их
                if (_BoltsDesign != null)
                {
                   d0 = _BoltsDesign.diamHole(this.d);
                }
                else
                {
                    d0 = this.d + DEFAULTHOLEGAP;
                }
                return d0;
            } }
        /// <summary>
        /// Висячая сторона рёбер жесткости (Свес) (dZ' = dZ + s)
        /// </summary>
        public double e2 { get; set; }
        /// <summary>
        /// Шаг отверчтий по высоте
        /// </summary>
        public double p2 { get; set; }
        /// <summary>
        /// Висячая сторона рёбер жесткости (Свес) (по b)
        /// </summary>
        public double e1 { get; set; }
        /// <summary>
        /// Шаг отверчтий по ширине
        /// </summary>
        public double p1 { get; set; }
	    public int ind { get; set; }
        public double l1 { get; set; }
        public double l2 { get; set; }
        public double l3 { get; set; }
        public double d4 { get; set; }
        public double bep { get; set; }
        /// <summary>
        /// End plate height always equals the tee plate width, so changing btp resizes the end
        /// plates too.
        /// </summary>
        public double hep { get { return btp; } }
        /// <summary>
        /// End Plate Thickness
        /// </summary>
        public double tep { get; set; }
        public double btp { get; set; }
        public double htp { get; set; }
        public double ttp { get; set; }
        public double tgp { get; set; }
        public double extgp { get; set; }
        public double bepgp { get; set; }
        public double hepgp { get; set; }
        /// <summary>
        /// Gusset Plate Thickness
        /// </summary>
        public double tepgp { get; set; }
        public double dzz { get; set; }
        public double dyy { get; set; }
        public double sep { get; set; }
        public double stp { get; set; }
        public double sgp { get; set; }
        public double tetta { get; set; }
        /// <summary>
        /// Угол раскоса с вертикалью
        /// </summary>
        public double gamma { get { return 90 - tetta; } }
        public double angle { get; set; }
        public double intdx { get; set; }
        public double intdy { get; set; }
        public double tw { get; set; }
        /// <summary>
        ///  ТОЛЬКО В ТАБЛИЦАХ, Толщина стенки трубы
        /// </summary>
        public double tbr { get; set; }
        public double alfa { get; set; }
        public double alfa0 { get; set; }
        public double betta { get; set; }
        /// <summary>
        /// ТОЛЬКО В ТАБЛИЦАХ
        /// </summary>
        public double radius { get; set; }
        // свойства в таблицу

        public BraceDesignResults DesignResults { get; set; } 
        /// <summary>
        /// Отображать ли двухсторонние рёбра жесткости с прорезями для прохода фасонки или односторонние
        /// </summary>
        public bool connectToWeb { get; set; }
        public bool oneEdgeSupport { get; set; }
        public List<EndPlate> EndPlate { get; set; }
        public TeePlate TeePlate { get; set; }
        public GussetPlate GussetPlate { get; set; }
        public List<BoltSet> Bolts { get; set; }
        private double DeltaZ { get; set; }
        /// <summary>
        /// Раскос приходит в балку снизу (в координатах раскоса)
        /// </summary>
        private bool fromBelow { get; set; }

        public AdvBraceToMidBeamSimpleJoint():base()
        {
           
        }

        /// <summary>
        /// Пустой конструктор (базовый)
        /// </summary>
        /// <param name="_Factory"></param>
        /// <param name="_ID"></param>
        public AdvBraceToMidBeamSimpleJoint(ISteelServiceInterfaces _Factory, int _ID) : base(_Factory, _ID)
        {
            // This constructor builds no geometry. oneEdgeSupport and connectToWeb start true, but
            // the full constructor and CreateGussetPlate overwrite them.
            this.Type = JointType.SimpleBrace;
            this.Var = JointTypeVariant.TeePlateToEndPlate;
            this.BoltSetType = BoltSetType.WasherWasherNut;
            this._BoltsDesign = null;
            this.EndPlate = new List<EndPlate>();
            this.TeePlate = new TeePlate();
            this.GussetPlate = new GussetPlate();
            this.Bolts = new List<BoltSet>();
            this.DesignResults = new BraceDesignResults();
            this.ind = 0;
            this.connectToWeb = true;
            this.oneEdgeSupport = true;
        }

        /// <summary>
        /// Конструктор расчёта шарнирного болтового соединения раскоса торцевой фермы к нижней поясной балке (случай 3.4х)
        /// </summary>
        /// <param name="_Factory">Inheritor with method GetNextJointID()</param>
        /// <param name="_ID">ID этого болтового соединения в списоке всех соединений</param>
        /// <param name="brace">раскос</param>
        /// <param name="beam">к этой балке раскос присоединен</param>
        /// <param name="_index">Раскос присоединен к балке со стороны 0-внутреннего с босу или 1- с боку</param>
        /// <param name="__HoleDiameter">Контроль размера отверстий под болты (диаметры берутся согласно сортаменту болтов, по умолчанию review=true)</param>
        /// <param name="_n2">n2 width</param>
        /// <param name="_n1">n1 height</param>
        public AdvBraceToMidBeamSimpleJoint(ISteelServiceInterfaces _Factory, int _ID, Element brace, Element beam, int _index = 0,
           ISteelBoltsDesign __HoleDiameter = null, int _n2 = 2, int _n1 = 1)
            : base(_Factory, _ID)
        {
            // A brace of any other element type is also rejected with ArgumentNullException, not
            // only a null one. These checks sit outside the try, so they reach the caller.
            if (brace == null || brace?.TypeElement != ElementType.SimpleBrace)
            {
                throw new ArgumentNullException();
            }
            if (beam == null || !beam.IsBeam() || beam.Joints == null)
            {
                throw new ArgumentNullException();
            }
            // An out-of-range n2 throws here, although SetN1N2 would otherwise replace it with 2.
            // n1 gets no such check and is reset to 1.
            if (_n2 < 2 || _n2 > 3)
            {
                throw new System.ArgumentException("n2 violates the rule: (_n2 < 2 || _n2 > 3)");
            }
					
            // если есть дополнительные данные, то использовать их
            this._BoltsDesign = __HoleDiameter;
            this.ind = _index;
            // Any end index other than 0 or 1 is treated as end 0.
            if (ind < 0 || ind > 1)
            {
                ind = 0;
            }
            // Any exception during construction does not propagate. It leaves a partly built joint
            // with Status WrongJointType. For example, a brace grade shorter than four characters
            // fails inside CreateJointDetails.
            try
            {
				
                MasterID = brace.ID;
                this.ConnectedID.Add(beam.ID);
                this.oneEdgeSupport = false;
				
                this.Type = JointType.SimpleBrace;
                //this is default variant
                this.Var = JointTypeVariant.TeePlateToEndPlate;
                this.BoltSetType = BoltSetType.WasherWasherNut;
                BoltSetDescription = DEFAULTBOLTDESCRIPTION;
                this.d = DEFAULTBOLTDIAMETER;
                this.tw = beam.Sec.tf;
                this.tbr = brace.Sec.t;

                // width of end plate
                this.SetN1N2(_n1, _n2);
                // n1 and n2 must be set before this block, because SetDefaultDimention12 uses n1
                // for p1 and SetDefaultDimention13 uses n2 for btp.
                this.SetDefaultDimention10(brace.Sec.b);

                // Thicknesses come before SetDefaultDimention13, whose l2 adds tep, and before the
                // weld sizes, which read ttp and tgp.
                this.SetDefaultThicknesses();
                // Plates have no materials yet at this point, so each weld size takes the non-S2
                // factor in GetS.
                this.SetDefaultWeldThicknesses();

                // Must run before SetDefaultDimention13, which builds btp and htp from e2, p2, e1
                // and p1.
                this.SetDefaultDimention12();           // расстояния до первого отверстия
                this.SetDefaultDimention13(brace.Sec.h);  // высоты тройной плиты

                // Sets fromBelow, which CreateJointDetails and CreateGussetPlate read for the bolt
                // height and the gusset flip.
                this.WhereIsBraceConnected(brace, ind); // обновление плоскостей ребер жесткости
                this.dx = CalculateDx();
                // With the default d = 0.02, ttp = tgp = 0.01 gives dy = 0.01. CreateGussetPlate
                // reads this property, while CreateJointDetails uses its own local dy for the
                // bolts.
                this.dy = 0.5 * (this.ttp + this.tgp);   // с минусом, если со стороны перьев тройников, всё верно по-моему

                // tetta must be set before CalculateL1 and CreateJointDetails, because gamma is
                // derived from it.
                SetDefaultDimention2(brace, ind);    // обновление dZ связанного с углом нестыковки в ферменном узле
                // DeltaZ is kept in a field because UpdateConfiguration reuses it without
                // re-reading the beam section.
                this.DeltaZ = this.CalculateDeltaZ(beam);
                // l1 and l2 must be final before CreateJointDetails, which writes l1 + l2 into the
                // brace end offset.
                this.CalculateL1(DeltaZ);

                // создаем детальную геометрию - соединительные пластины и смещения
                this.CreateJointDetails(brace, beam, ind);

                this.DesignResults = new BraceDesignResults();
            }
            catch (Exception)
            {
                this.Status = DesignStatus.WrongJointType;
            }
        }

        /// <summary>
        /// Определяем к какой части вспомогательных ребер жескости будет крепиться раскос: к двухсторонним или к односторонним и относительно
        /// какой плоскости будет ориентирована вспомогательная пластина узла - равнополочного или искривленного
        /// </summary>
        internal void WhereIsBraceConnected(Element brace, int ind1)
        {
            this.connectToWeb = false;			// по умолч - встречается с поясом наврылкой высоты тройника
            int ind2 = 1;
            if (ind1 == 1)
            {
                ind2 = 0;
            }

            // Assumes the centre line has at least two points; ind1 picks the joint end and ind2
            // the far end.
            Models.SteelService.SSPoint3D[] dotsCenterCl = brace.GetCenterLine();
            double z1 = dotsCenterCl[ind1].Z;
            double z2 = dotsCenterCl[ind2].Z;
            // The brace counts as coming from below when its far end is lower than the joint end;
            // equal heights count as not from below.
            if (z2 < z1)       // то есть с наклоном "вниз" (угловой раскосо относительно балки на 45 градусов примерно)
            {
                this.fromBelow = true;
            }
            else
            {
                this.fromBelow = false;
            }
        }

        internal void CreateJointDetails(Element brace, Element beam, int ind)
        {
            // Writes l1 + l2 into the brace end offset, so it changes the brace passed in.
            UpdateBraceOffset(brace, ind);
            PlateBinding plate1Binding = PlateBinding.Bottom;
            if (ind == 0)
            {
                plate1Binding = PlateBinding.Top;
            }

            SSPoint3D[] dotsCenterCl = brace.GetCenterLine();
            // InsertionPointOffset is rebuilt from the brace on every call, so the rotation and
            // shift applied below never build up over repeated rebuilds.
            this.InsertionPoint = new SSPoint3D(dotsCenterCl[ind]);
            this.InsertionPointOffset = new Offset(brace, ind);

            #region Pls and BMolt and Welding
            SSPoint3D tempVector;
            // Only the first four characters of the brace grade are used as the plate grade; a
            // shorter grade throws ArgumentOutOfRangeException.
            string steelPlate = brace.Mat.Grade.Substring(0, 4);
            string standPlate = "EN10025-2";
		
            Material plateSteel = Factory.CreateMaterial(standPlate, steelPlate, true);  // считаем, чтоо лисамп толщиной менее 40 мм есть на базе
            // The description uses the same "grade|standard" form as DEFAULTBOLTDESCRIPTION.
            string steelPlateDesc = plateSteel.Grade + "|" + standPlate;
            Offset plateOffset;
            // Plates are appended, not replaced, so UpdateConfiguration sets EndPlate to null
            // before rebuilding to avoid doubled plates.
            if (this.EndPlate == null)
            {
                this.EndPlate = new List<EndPlate>();
            }
            //this is default variant
            if (this.Var == JointTypeVariant.TeePlateToEndPlate)
            {
                plateOffset = this.InsertionPointOffset.ShallowCopy();
                EndPlate plate1 = new
                EndPlate(this.InsertionPoint, plateOffset, this.bep, this.hep, this.tep, 0, steelPlateDesc, plate1Binding);
                plate1.UpdateSteel(plateSteel);
                this.EndPlate.Add(plate1);
				
            }
            else if (this.Var == JointTypeVariant.TeePlateToBrace)
            {
                // Two end plates flank the tee plate, each taking half of what is left after ttp.
                // Example: bep 0.22 and ttp 0.01 give width 0.105 centred at ±0.0575, so each
                // spans 0.005 to 0.11 from the middle, leaving a ttp-wide slot.
                double area = 0.5 * (this.bep - this.ttp);
                double d3TeePlate = 0.5 * (area + this.ttp);
                tempVector = new SSPoint3D(-d3TeePlate, 0, 0);
                tempVector.Transform(this.InsertionPointOffset);
                plateOffset = this.InsertionPointOffset.ShallowCopy();
                plateOffset.dX = tempVector.X;
                plateOffset.dY = tempVector.Y;
                plateOffset.dZ = tempVector.Z;
                EndPlate plate1 = new
                    EndPlate(this.InsertionPoint, plateOffset, area, this.hep, this.tep, 0, steelPlate, plate1Binding);
                plate1.UpdateSteel(plateSteel);
                this.EndPlate.Add(plate1);
                tempVector = new SSPoint3D(d3TeePlate, 0, 0);
                tempVector.Transform(this.InsertionPointOffset);
                plateOffset = this.InsertionPointOffset.ShallowCopy();
                plateOffset.dX = tempVector.X;
                plateOffset.dY = tempVector.Y;
                plateOffset.dZ = tempVector.Z;
                plate1 = new
                    EndPlate(this.InsertionPoint, plateOffset, area, this.hep, this.tep, 0, steelPlate, plate1Binding);
                plate1.UpdateSteel(plateSteel);
                this.EndPlate.Add(plate1);
            }
            plateOffset = this.InsertionPointOffset.ShallowCopy();
            Offset offset;
            // Turns the frame by -90 or +90 degrees about its second axis, depending on the brace
            // end. This changes InsertionPointOffset itself, so the tee plate, bolts and gusset
            // all use the turned frame.
            if (ind == 0)
            {
                offset = new Offset(0, 0, 0, 0, -90, 0);
            }
            else
            {
                offset = new Offset(0, 0, 0, 0, 90, 0);
            }
            this.InsertionPointOffset.AddOffset(offset);
            // The tee plate origin is moved back by l2 = htp + tep along the turned local X.
            tempVector = new SSPoint3D(-this.l2, 0, 0);
            tempVector.Transform(this.InsertionPointOffset);
            this.InsertionPointOffset.dX = tempVector.X;
            this.InsertionPointOffset.dY = tempVector.Y;
            this.InsertionPointOffset.dZ = tempVector.Z;
            this.TeePlate = new TeePlate(this.InsertionPoint, this.InsertionPointOffset,
                  this.btp, this.htp, this.ttp, 0, steelPlate);
            this.TeePlate.UpdateSteel(plateSteel);
            // The gusset gets the same hole call, so both plates share one bolt pattern.
            this.TeePlate.CreateHoles(this.n1, this.d0, this.e2, this.p2, this.e1, this.n2, this.p1);

            SSPoint3D _Beam_YDir = beam.YDirection; // перпендикулярно балке
            // The third column of the rotation matrix is taken as the joint axis and compared with
            // the beam Y direction; an angle under 1e-8 counts as parallel.
            SSPoint3D _jointYDir = new SSPoint3D(this.InsertionPointOffset.rotXYZ[0, 2], this.InsertionPointOffset.rotXYZ[1, 2], this.InsertionPointOffset.rotXYZ[2, 2]);
            this.angleBetweenVectors = SSPoint3D.AngleBetweenVectors(_Beam_YDir, _jointYDir);
            // Bolt height above the tee plate middle is half ttp when the axes are parallel and
            // the brace comes from below, or not parallel and it comes from above. Otherwise it is
            // tgp + ttp/2. For 0.01 plates that is 0.005 or 0.015, and the packet passed is ttp +
            // tgp = 0.02.
            double dy = 0;
            if (this.fromBelow)
            {
                if (this.angleBetweenVectors < 0.00000001)
                {
                    dy = 0.5*ttp;
                }
                else
                {
                    dy = this.tgp + 0.5 * this.ttp;
                }
            }
            else
            {
                if (this.angleBetweenVectors < 0.00000001)
                {
                    dy = this.tgp + 0.5*ttp;
                }
                else
                {
                    dy = 0.5 * ttp;
                }
            }
            // болты в тройной плите
            this.UpdateBoltSet(this.BoltSetDescription, this.BoltSetType, dy, ttp+tgp);
            #endregion
		
            // Must follow the tee plate and bolts, since it uses the turned and shifted
            // InsertionPointOffset and angleBetweenVectors.
            CreateGussetPlate(steelPlate, plateSteel, DeltaZ);

        }

        internal void CreateGussetPlate(string steelPlate, Material plateSteel, double deltaZ)
        {
            // gamma = 90 - tetta, so sige equals cos(tetta) and cose equals sin(tetta). tetta must
            // lie strictly between 0 and 90. At 0, tante and sinte are zero; at 90, sige is zero.
            // In either case the divisions below give infinities or NaN rather than throwing.
            double sige = Math.Sin(this.gamma * Math.PI / 180);
            double cose = Math.Cos(this.gamma * Math.PI / 180);
            double sinte = Math.Sin(this.tetta * Math.PI / 180);
            double tante = Math.Tan(this.tetta * Math.PI / 180);

            // Example: btp 0.22 and extgp 0.01 give Hmax1 = 0.12.
            double Hmax1 = 0.5 * btp + extgp; // минимальная высота фасонки с перекрытием ТРОЙНОЙ ПЛИТЫ, моделируем
            //чтобы ребро гарантированно перекрывало по центру ТРОЙНУЮ ПЛИТУ
            double Hmax2 = Hmax1 / sige;
            double Z = deltaZ * tante;
            double dc = Z - dx;
            // oneEdgeSupport is overwritten here on every rebuild, whatever the constructor set.
            if (dc >= Hmax2)
            {
                this.oneEdgeSupport = true;
            }
            else
            {
                this.oneEdgeSupport = false;
            }

            double bepgpI = 0;
            double hepgpI = 0;
            // Gusset length along the brace is l1 + l2 less the end plate thickness and d2.
            double tepgpI = this.l1 + this.l2 - this.tep - this.d2; // рыбка контроля(объект масштабирования), иначе погрешность измерений отл, если все замеры от одной точки (1е18)
            // или можно связать с btpI, от которого зависят все остальные размеры
            // при этом мы задаем на межу максимальную высоту, которая может получиться в результате перекрытия
            double tepgpII = this.l1;
            double signum = 0;
            // With dx = 0 from CalculateDx this is 0; the one-edge branch replaces it with deltaZ
            // / sige.
            double dx1 = dx / sinte;
            double dx2 = 0;

            // Выяснить, на сколько тройную плиту от края трубы отвести
            if (this.oneEdgeSupport)
            {
                dx1 = deltaZ / sige;
                double b = Hmax1 * tante;
                dx2 = dx1 - b;
            }
            else
            {
                signum = dc * sige;
                double a = signum / tante;
                dx2 = dx1 + a;
            }
            // Both gusset lengths are shortened by the same dx2.
            hepgpI = tepgpI - dx2;
            tepgpII = tepgpII - dx2;

            double dhi = Hmax1 / tante;
            double L2tan = (tepgpI + dhi) * cose;
            double L2 = (L2tan - Z) * sige;
            double zz = 0;
            // для того чтобы не было пробела между краем выреза и ТрПл, ThPl должна быть сдвинута до упора
            if (this.oneEdgeSupport)
            {
                bepgpI = Hmax1 + L2; // L2 theoretically must be greather or equal zero 
            }
            else
            {
                // Only this branch sets hepgp, dzz, dyy, betta, alfa, alfa0 and radius. In the
                // one-edge case they keep earlier values, which are zero on first build, and
                // CalculateNEdMax divides by betta.
                double Lp1 = tepgpI * sige;
                double Lp2 = Hmax1 * sinte;
                double Lp3 = dx1 * sige;
                zz = (Lp1 + Lp2 - Lp3) * cose;
                bepgpI = L2 + zz;
                this.hepgp = zz / cose - signum / sinte;
                double L4 = (zz - Hmax1) * tante;
                double L5 = 0.5 * this.hepgp * sige;
                this.dzz = -(L4 + L5 - hepgpI + tepgpII); // минус - влевую сторону
                this.dyy = -(zz - 0.5 * this.hepgp * cose);
                this.betta = 0.5 * this.hepgp; 
                this.alfa = 0.5 * (L2tan - this.dx);
                this.alfa0 = 2 * this.alfa;
                this.radius = this.betta / sige; 
            }

            // Расчитать смещение X между внутренними краями ребер жесткости и фасонкой
            Offset plate2Offset = this.InsertionPointOffset.ShallowCopy();
            // When the brace comes from above, the gusset frame is turned 180 degrees about its
            // first axis.
            if (!this.fromBelow)
            {
                Offset UpDownOffset = new Offset(0, 0, 0, 180, 0, 0); // Чтобы фасонка была даже с настройками по умолчанию
                plate2Offset.AddOffset(UpDownOffset);
            }
            // Offset sign is +dy when the joint axis is parallel to the beam Y, and -dy otherwise.
            double temp = -dy;
            if (this.angleBetweenVectors < 0.00000001)
            {
                temp = dy;
            }
            this.GussetPlate = new GussetPlate(this.InsertionPoint, plate2Offset,
                         hepgpI, bepgpI, tgp, tepgpII, Hmax1, signum, L2, zz, 
                         this.oneEdgeSupport, this.gamma, temp, steelPlate);

            this.GussetPlate.UpdateSteel(plateSteel);
            this.GussetPlate.CreateHoles(this.n1, this.d0, this.e2, this.p2, this.e1, this.n2, this.p1);
        }

        /// <summary>
        /// Fills fields: d1, d3, bep, d2, extgp.
        /// </summary>
        /// <param name="braceb"></param>
        internal void SetDefaultDimention10(double braceb)
        {
            // Fixed defaults in metres: d1 and d2 are 0.02, d3 and extgp are 0.01.
            this.d1 = 0.02;
            this.d3 = LINEARDIMENSIONMULTIPLICITY;
            // Example: a brace width of 0.20 gives 0.22 before rounding to a multiple of 0.01.
            double width = braceb + 2 * this.d3;
            this.bep = Utils.MyRound(width, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
            this.d2 = 0.02;
            this.extgp = LINEARDIMENSIONMULTIPLICITY;
        }

        /// <summary>
        /// Толщины тройной плиты, торцевой плиты и фасонки по умолчанию
        /// </summary>
        internal void SetDefaultThicknesses()
        {
            // Example: d = 0.02 gives 0.01 for all three plates. They stay equal until
            // NewThicknesses sets them separately.
            this.ttp = Math.Round(0.5 * this.d, PRECISEFORTHICKNESS);
            this.tep = this.ttp;
            this.tgp = this.ttp;
        }

        /// <summary>
        /// Катеты сварных швов по умолчанию
        /// </summary>
        internal void SetDefaultWeldThicknesses()
        {
            this.stp = GetS(this.TeePlate?.SteelMaterial?.Grade, this.ttp);
            string endPlateGrade = this.EndPlate?.FirstOrDefault()?.SteelMaterial?.Grade;
            this.sep = GetS(endPlateGrade, this.tbr);
            this.sgp = GetS(this.GussetPlate?.SteelMaterial?.Grade, this.tgp);
            // The gusset weld is never below 1.2 × tw, the beam flange thickness; tf 0.01 gives at
            // least 0.012.
            this.sgp = Math.Round(Math.Max(this.sgp, 1.2 * this.tw), 3);
        }

        /// <summary>
        /// Zero number is calculated by default. Fills fields: e2, p2, e1, p1.
        /// </summary>
        /// <param name="calculateAll"></param>
        internal void SetDefaultDimention12(bool calculateAll = true)
        {
            // With calculateAll false, e2, p2 and e1 keep their values, and p2 may be the
            // stretched pitch left by SetDefaultDimention13. p1 is always recomputed because it
            // depends on n1. Example for d = 0.02: e2 0.05, p2 0.06, e1 0.04, p1 0.07 (0 when n1
            // is 1).
            if (calculateAll)
            {
                this.e2 = Utils.MyRound(2.5 * this.d, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                this.p2 = Utils.MyRound(3 * this.d, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
                this.e1 = Utils.MyRound(2 * this.d, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
            }
            if (this.n1 > 1)
            {
                this.p1 = Utils.MyRound(3.5 * this.d, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
            }
            else
            {
                this.p1 = 0;
            }
        }


        /// <summary>
        /// Zero number is calculated by default. Fills fields: btp, htp, l2, d4, l3. Depends on e2, p2, e1, p1.
        /// </summary>
        /// <param name="braceh"></param>
        internal void SetDefaultDimention13(double braceh)
        {
            // Example: e2 0.05, p2 0.06 and n2 2 give 0.16. A brace height of 0.20 gives dg 0.22,
            // which wins, and p2 is stretched to (0.22 - 0.10) / 1 = 0.12. A kept, stretched p2
            // with a larger n2 widens the plate: p2 0.12 and n2 3 give 0.34. n2 from SetN1N2 is at
            // least 2, so n2 - 1 is never zero.
            double min_btp = 2 * this.e2 + this.p2 * (this.n2 - 1);
            double dg = braceh + 0.020;
            dg = Utils.MyRound(dg, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
            if (min_btp >= dg)
            {
                this.btp = min_btp;
            }
            else if (min_btp < dg)
            {
                this.btp = dg;
                this.p2 = (dg - 2 * this.e2) / (this.n2 - 1);  // изменить p2, рассчитанное с округлением в меньшую сторону, на точную
            }
            // Расчитаем минимальную высоту тройной плиты
            this.htp = 2 * this.e1 + (this.n1 - 1) * this.p1 + this.d2;
            // Example with n1 1: htp = 0.08 + 0.02 = 0.10, and l2 = 0.11 with tep 0.01. l2 is
            // taken before the TeePlateToBrace extension, so it excludes l3.
            this.l2 = this.htp + this.tep;

            // добавляем к удлинению длину равную высоте тройника
            if (this.Var == JointTypeVariant.TeePlateToBrace)
            {
                // TeePlateToBrace lengthens the tee plate by l3, e.g. 0.11 + 0.1 = 0.21.
                this.d4 = LINEARDIMENSIONMULTIPLICITY;
                this.l3 = 0.1; // планируемая длина свеса тройника в плоскости раскоса (по умолчанию)
                this.htp = this.l2 + l3; // на концах тройника не будет ребер, он будет для креплении к пяте и оголовке
            }
            else
            {
                this.d4 = 0;
                this.l3 = 0;
            }
            this.htp = Utils.MyRound(this.htp, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);

        }

        /// <summary>
        /// Расчет угла (двугранного) торцевой фермы (между раскосом и балкой) и dZ (расстояние между балкой (без учета высоты двутатвра, балки и оголовка)) 
        /// и фасонкой в случае стыковки раскоса с поясом на длине б. Требуется угол наклона раскоса к горизонтали
        /// </summary>
        /// <param name="brace"></param>
        /// <param name="ind1"></param>
        internal void SetDefaultDimention2(Element brace, int ind1)
        {
            int ind2 = 1;
            if (ind1 == 1)
            {
                ind2 = 0;
            }
            SSPoint3D[] dotsCenterCl = brace.GetCenterLine();
            double xBrace1 = dotsCenterCl[ind1].X;
            double yBrace1 = dotsCenterCl[ind1].Y;
            double zBrace1 = dotsCenterCl[ind1].Z;

            double xBrace2 = dotsCenterCl[ind2].X;
            double yBrace2 = dotsCenterCl[ind2].Y;
            double zBrace2 = dotsCenterCl[ind2].Z;

            SSPoint3D pjBrace = new SSPoint3D(xBrace2 - xBrace1, yBrace2 - yBrace1, zBrace2 - zBrace1);
            SSPoint3D zDirb = new SSPoint3D(0, 0, 1);
            SSPoint3D yDirb = new SSPoint3D(-brace.YDirection.X, -brace.YDirection.Y, -brace.YDirection.Z);
            // Angle from global Z to the brace direction, measured about the reversed brace Y
            // axis, folded into 0..90: 250 becomes 70 and 120 becomes 60. Values of 0 or below, or
            // above 360, are not folded.
            this.tetta = SSPoint3D.AngleBetweenVectors(pjBrace, zDirb, yDirb);
            if (this.tetta > 180 && this.tetta <= 360)
            {
                this.tetta = this.tetta - 180;
            }
            if (this.tetta > 90 && this.tetta <= 180)
            {
                this.tetta = 180d - this.tetta;
            }
        }

        internal void SetN1N2(int _n1, int _n2)
        {
            // Out-of-range counts are replaced by the defaults n2 2 and n1 1 rather than rejected.
            // Allowed ranges are n2 2..3 and n1 1..4.
            if (_n2 < 2 || _n2 > 3)
            {
                _n2 = 2;
            }
            if (_n1 < 1 || _n1 > 4)
            {
                _n1 = 1;
            }
            this.n2 = _n2;
            this.n1 = _n1;
        }

        internal double GetS(string steelname, double _t)
        {
            double retVal;
            // Matches any grade containing "S2", so S235 and S275 take 0.5 t / 0.7 and others take
            // 0.6 t / 0.7. For t 0.01 that gives 0.007 versus 0.009.
            if (!string.IsNullOrEmpty(steelname) && steelname.Contains(DEFAULTPLATESTEEL.Substring(0, 2)))
            {
                retVal = Math.Round((0.5 * _t) / 0.7, 3);
            }
            else
            {
                retVal = Math.Round((0.6 * _t) / 0.7, 3);
            }
            return retVal;
        }

        public List<BoltForce> GetBoltPositions()
        {
            List<BoltForce> _ForceComponents = new List<BoltForce>();
            // Positions are centred on the bolt group, and r is the distance from its centre.
            // Example with n2 2, p2 0.12 and n1 1: y = ±0.06 and r = 0.06. The outer loop runs
            // over n2, unlike UpdateBoltSet.
            double a2 = -0.5 * (this.n1 - 1) * this.p1;
            double a1 = -0.5 * (this.n2 - 1) * this.p2;
            for (int iii = 0; iii < this.n2; iii++)
            {
                for (int jjj = 0; jjj < this.n1; jjj++)
                {
                    double yU = iii * this.p2 + a1;
                    double zU = jjj * this.p1 + a2;
                    // Задаем координаты точек крепления в порядке слева направо по рядам (как читаем). Используем "явную" инициализацию
                    _ForceComponents.Add(new BoltForce() { X=0, Y=0, r = Math.Sqrt(yU * yU + zU * zU), lp = new SSPoint2D(yU, zU) });
                }
            }
            return _ForceComponents;
        }
    
        /// <summary>
        /// Always 0, so the gusset sits on the tee plate centre line.
        /// </summary>
        internal double CalculateDx()
        {
            double retValue = 0;        // по умолчанию фасонка по центру тройника, теперь оставим так, так как раскос максимально приближен к центру тройника сверху
            return retValue;
        }
        internal void CalculateL1(double deltaZ)
        {
            double sige = Math.Sin(this.gamma * Math.PI / 180);
            double cose = Math.Cos(this.gamma * Math.PI / 180);
            double tante = Math.Tan(this.tetta * Math.PI / 180);

            // l1 is the larger of (dx + d1) / sin(tetta) + btp / (2 tan(tetta)) and btp tan(tetta)
            // / 2 + (d1 + deltaZ) / cos(tetta). Example with tetta 45, d1 0.02, btp 0.22 and
            // deltaZ 0.15: 0.028 + 0.11 ≈ 0.138 against 0.11 + 0.240 ≈ 0.350, so about 0.35 before
            // rounding.
            double locdx = this.dx + this.d1;
            
            this.l1 = locdx / cose; // tetta - на самом деле угол раскоса к плоскости цилиндра, но учтем сразу угол между брасами
            double tmp= 0.5 * this.btp / tante;
            this.l1 = this.l1 + tmp;
            double supportPartOfCylinder = 0.5 * this.btp * tante;
            double supportPartOfphi = (this.d1+deltaZ) / sige; 
            double temp = supportPartOfCylinder + supportPartOfphi; // гарантирует опирание ребра жесткости на достаточную ширину пояса
            this.l1 = Math.Max(this.l1, temp);

            this.l1 = Utils.MyRound(this.l1, LINEARDIMENSIONMULTIPLICITY, 0, PRECISEFORLINEARDIMENSION);
        }

        public double CalculateNEdMax(double NEd, double K)
        {
            double ni;  // проверяем по сложному НДС
            double sigma1=0;     // только в случае наличия фасонок перекрывающих стенку
            double sigma2 = 0;     // предельное по Мизесу контактное напряжение
            double tau=0;
            // tetaI = NEd cos(tetta) and tauI = NEd sin(tetta). betta, alfa0 and K must be
            // non-zero for the divisions below.
            double tetaI = NEd * Math.Cos(this.tetta * Math.PI / 180);
            double tauI = NEd * Math.Sin(this.tetta * Math.PI / 180); 
            if (this.oneEdgeSupport)
            {
                tau = tetaI;
                sigma1 = tauI;
                ni = Math.Sqrt((sigma1 * sigma1) / K / K + tau * tau)/(2*this.betta);
                return ni;
            }
            else
            {
                // расчет проверки несущей способности фасонки по СНиП через несущую способность в бетоне
                double b = this.alfa0 + 2 * this.betta;
                // The share c = alfa0 / (alfa0 + 2 betta) splits each force component between two
                // parts, and the larger of the two checks is returned.
                double c = this.alfa0 / b;
                sigma1 = tauI * c;
                double L2 = tauI - sigma1;

                tau = tetaI*c;
                sigma2 = tetaI - tau;

                ni = Math.Sqrt((L2 * L2) / K / K + sigma2 * sigma2) / (2 * this.betta);
                double L3 = Math.Sqrt((tau * tau) / K / K + sigma1 * sigma1) / this.alfa0; // тоже через несущую способность бетона проверяем
                return Math.Max(ni, L3);
            }
        }

        /// <summary>
        /// Отдельный метод на случай установки таблицы всего стыка раскоса к верхнему поясу
        /// </summary>
        /// <param name="beam"></param>
        internal double CalculateDeltaZ(Element beam)
        {
            // Example: a beam height of 0.30 gives 0.15.
            double retVal = 0.5 * beam.Sec.h;
            return retVal; // предельное значение отступа по умолчанию
        }

        /// <summary>
        /// Sets the brace end offset at the joint node to the length of the joint (l1 + l2)
        /// </summary>
        /// <param name="ind1">ноль, если имеем дело с первой узловой точкой раскоса,
        /// единица, если мы имеем дело со второй узловой точкой раскоса</param>
        internal bool UpdateBraceOffset(Element brace, int ind1)
        {

            bool retVal = false;
            if (brace != null)
            {
                double ind2 = 1;
                if (ind1 == 1)
                {
                    ind2 = -1;
                }
                // End 0 gets +(l1 + l2) and end 1 the negative, rounded to 3 decimals; e.g. 0.35 +
                // 0.11 gives 0.46 or -0.46.
                brace.dX[ind1] = Math.Round(ind2 * (l1 + l2), 3);
            }
            return retVal;
        }

        /// <summary>
        /// Рассчет пакета и обновление болтов
        /// </summary>
        internal void UpdateBoltSet(string Description, BoltSetType type, double dZ, double packetThickness)
        {
            // The bolt list is rebuilt from scratch, giving n1 × n2 bolts.
            this.Bolts = new
                List<BoltSet>();

            // определим смещение болтов по шарнирной оси в зависимости от ориентации плоскости фасонки  
            double dx1 = 0;

            for (int jjj = 0; jjj < this.n1; jjj++)
            {
                // Along local X, bolts start at e1 from the plate edge; across, they are centred
                // on the plate.
                double j = this.e1 + jjj * this.p1;
                double dx00 = -0.5 * (this.n2 - 1) * this.p2 + dx1;
                for (int iii = 0; iii < this.n2; iii++)
                {
                    BoltSet Bolt = Factory.GetBoltSetByDescription(type, Description, packetThickness);
                    // The Z position adds the head height k to dZ, plus the second washer
                    // thickness for the two washer types.
                    double boltPlusWastherPacket = Bolt._Bolt.k;
                    if (type == BoltSetType.WasherWasherNut || type == BoltSetType.WasherWasherNutNut)
                    {
                        boltPlusWastherPacket = boltPlusWastherPacket + Bolt._Washer2.Geometry.s;
                    }
                    double i = dx00 + iii * this.p2;
                    SSPoint3D tempVector = new 
                        SSPoint3D(j, i, dZ + boltPlusWastherPacket);
                    tempVector.Transform(this.InsertionPointOffset);
                    Offset boltOffset = new 
                        Offset(this.InsertionPointOffset);
                    boltOffset.dX = tempVector.X;
                    boltOffset.dY = tempVector.Y;
                    boltOffset.dZ = tempVector.Z;
                    Bolt.UpdatePosition(this.InsertionPoint, boltOffset);
                    this.Bolts.Add(Bolt);
                }
            }
        }

        /// <summary>
        /// Изменить конфигурацию БШС (типы болтов, толщины фасонок и тройников, превратить тройник в конструктивный), предварительно ее сломав
        /// </summary>
        /// <param name="brace"></param>
        /// <param name="beam"></param>
        /// <param name="column"></param>
        /// <param name="reCreationType"></param>
        /// <param name="newConfig"></param>
        public void UpdateConfiguration(Element brace, Element beam, Element column, ReCreationType reCreationType, BraceSimpleJointParams newConfig = null)
        {
            // These null checks are outside the try and reach the caller. A null newConfig inside
            // the try only sets Status to Failed.
            if(brace == null)
            {
                throw new ArgumentNullException();
            }
            if(beam == null)
            {
                throw new ArgumentNullException();
            }
            try
            {
                // Status is reset first, so a failure below leaves Failed and success leaves
                // NonDesigned.
                this.Status = DesignStatus.NonDesigned;

                // Перутановка болтов, геометрия жесткостей не изменяется, фактически переставляем болты в готовом соединении
                if (reCreationType == ReCreationType.NewBolts)
                {
                    if (newConfig == null)
                    {
                        throw new ArgumentNullException();
                    }
                    this.BoltSetDescription = newConfig._boltDescrip;
                    this.d = newConfig._d;

                    // A new d changes d0, the spacings, btp, htp and l1; thicknesses stay as they
                    // were.
                    this.SetDefaultDimention12();
                    this.SetDefaultDimention13(brace.Sec.h);
                    this.CalculateL1(DeltaZ);
                }
                // Перерасчет толщин, Болты в тройном уголке (болты не переустанавливаются, 
                // если требуется, их надо сломать и задать условия перестановки 
                // (назначить новый n2, maybe n1 (unknown impact)) for now only n2)
                else if (reCreationType == ReCreationType.NewN1N2)
                {
                    if (newConfig == null)
                    {
                        throw new ArgumentNullException();
                    }
                    this.SetN1N2(newConfig._n1, newConfig._n2);
                    this.SetDefaultDimention12(false);
                    this.SetDefaultDimention13(brace.Sec.h);
                    this.CalculateL1(DeltaZ);
                }// Перерасчет толщин, Болты в тройном уголке (болты не переустанавливаются, 
                else if (reCreationType == ReCreationType.NewThicknesses)
                {
                    if (newConfig == null)
                    {
                        throw new ArgumentNullException();
                    }
                    this.ttp = Math.Abs(newConfig._ttp);
                    this.tep = Math.Abs(newConfig._tep);
                    this.tgp = Math.Abs(newConfig._tgp);
                    this.SetDefaultWeldThicknesses();
                    // Rerun because l2 includes tep, and htp is rebuilt from the new values.
                    this.SetDefaultDimention13(brace.Sec.h);
                    this.dy = 0.5 * (this.ttp + this.tgp);
                    this.CalculateL1(DeltaZ);

                }
                // Замена тройного соединения на непроницаемое, для этого удаляем ребра, ставим болты и откручиваем верхний и нижний крайние болты, растворяем сварку тройного уголка
                else if (reCreationType == ReCreationType.ChangeTeePlateType)
                {
                    if(newConfig == null)
                    {
                        throw new ArgumentNullException();
                    }
                    // l2 is not recomputed here, and htp and l3 come straight from newConfig; the
                    // rebuild then makes two end plates.
                    this.Var = JointTypeVariant.TeePlateToBrace;
                    this.tep = Math.Abs(newConfig._tep);
                    this.stp = Math.Abs(newConfig._stp);
                    this.sep = Math.Abs(newConfig._sep);
                    this.sgp = Math.Abs(newConfig._sgp);
                    this.l3 = newConfig._l3; 
                    this.d4 = LINEARDIMENSIONMULTIPLICITY;
                    this.htp = newConfig._htp;
                }
                else
                {
                    throw new ArgumentException ("Uknown ReCreation type variant:" + reCreationType.ToString());
                }

                // Cleared so CreateJointDetails creates a fresh end plate list instead of
                // appending. The rebuild reuses DeltaZ and fromBelow from construction.
                this.EndPlate = null;
                this.TeePlate = null;
                this.GussetPlate = null;
                // Перестроить болтовое соединение
                this.CreateJointDetails(brace, beam, ind);
            }
            catch (Exception)
            {
               this.Status = DesignStatus.Failed;
            }
        }

        public void UpdateStatus(DesignStatus newStatus)
        {
            this.Status = newStatus;
        }

        public void UpdateDesignResults(BraceDesignResults newDesignResults)
        {
            // A null argument keeps the current results.
            if (newDesignResults != null)
            {
                this.DesignResults = newDesignResults;
            }
        }

        public void UpdateWeldings(double _sep, double _stp, double _sgp)
        {
            // Signs are dropped, so only magnitudes are stored.
            this.sep = Math.Abs(_sep);
            this.stp = Math.Abs(_stp);
            this.sgp = Math.Abs(_sgp);
        }
        
        public override List<Plate
            > PlatesExport()
        {
            List<Plate
                > platesExport = new
                List<Plate
                >() { this.TeePlate, this.GussetPlate }.Where(o => o != null).ToList();
            // Order is tee plate, gusset, then end plates; null plates are left out.
            platesExport.AddRange(EndPlate ?? new List<EndPlate>());
            return platesExport;
        }

        public override List<BoltSet
            > BoltSetsExport()
        {
            // Returns the live list, so changes by callers affect the joint.
            return this.Bolts;
        }

        public override int GetInsertionNodeIndex()
        {
            return ind;
        }

    }

}
