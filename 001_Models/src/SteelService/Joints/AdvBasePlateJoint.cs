using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Models.SteelService.Joints
{
    /// <summary>
    /// Requires <see cref="AdvBasePlate.Holes"/> instead of ControlHoles.
    /// Uses <see cref="BasePlate"/> property. 
    /// </summary>
    public sealed class AdvBasePlateJoint : Joint
    {
        /// <summary>
        /// In metres. It is added to the anchor diameter when no bolt designer supplies a hole
        /// diameter.
        /// </summary>
        public const double DEFAULTHOLEGAP = 0.003;        //зазор между болтом и отверстием
        private List<Anchor> TopAnchors;              //Верхние анкера
        private List<Anchor> BottomAnchors;           //Нижние анкера
        /// <summary>
        /// Расстояние от верха фундамента до базовой точки, измеренное вдоль оси Z
        /// </summary>
        public double Offset { get; set; }
        
        public AnchorDescription AnchorDesc { get; set; }

        /// <summary>
        /// Сварные швы
        /// </summary>
        public LegsOfWelding Welding { get; set; }

        public double AnchorsExtension { get; set; }   //Удлинение анкерных стержней (расстояние от верхней поверхности фундамента до узла, загибом можно пренебречь)

        /// <summary>
        /// Расстояние между подошвой и фундаментом
        /// </summary>
        public double GapBetweenBasPlateAndFoundation { get; set; }
        /// <summary>
        /// Top indent of holes
        /// </summary>
        public double ey1 { get; set; }

        /// <summary>
        /// Bottom indent
        /// </summary>
        public double ey2 { get; set; }

        /// <summary>
        /// Side (left or right) indent
        /// </summary>
        public double ex { get; set; }

        /// <summary>
        /// Distance between anchors in a row
        /// </summary>
        public double p2 { get; set; }

        /// <summary>
        /// Quantity of anchors in a row
        /// </summary>
        public int n { get; set; }

        /// <summary>
        /// Базовая плита (опорная часть)
        /// </summary>
        public AdvBasePlate BasePlate { get; set; } //Опорный лист

        /// <summary>
        /// Опора под сдвиг
        /// </summary>
        public Stub ShearStub { get; set; }

        /// <summary>
        /// Бетонный фундамент
        /// </summary>
        public Foundation Base { get; set; }

        /// <summary>
        /// Удобное объединение списка анкеров сверху и снизу
        /// </summary>
        public List<Anchor> Anchors
        {
            // A new list on each call, never null. The Anchor instances are shared, but changes to
            // the list itself are not kept.
            get { return (TopAnchors ?? new List<Anchor>()).Concat(BottomAnchors ?? new List<Anchor>()).ToList(); }
        }

        /// <summary>
        /// Параметры анкеров для проектировщика
        /// </summary>
        public ShearBasePlateDesignResult ShearDesignPlateResult { get; set; }


        /// <summary>
        /// Создает экземпляр <see cref="AdvBasePlateJoint"/>.
        /// </summary>
        public AdvBasePlateJoint() { }

        /// <summary>
        /// Создает экземпляр <see cref="AdvBasePlateJoint"/>.
        /// </summary>
        /// <param name="_Factory">Поставщик сервисов</param>
        /// <param name="_ID">Идентификационный номер соединения</param>
        public AdvBasePlateJoint(ISteelServiceInterfaces _Factory, int _ID)
            : base(_Factory, _ID)
        {
            Type = JointType.BasePlate;

            double b = 0.2;
            double h = 0.4;
            double tp = 0.04;
            double dZ = 0;
            string steel = "S235|EN1993-1-1";

            AnchorDesc = new AnchorDescription();
            ShearStub = new Stub();
            ShearDesignPlateResult = new ShearBasePlateDesignResult();
            Welding = new LegsOfWelding();

            // No holes or anchors are created here, so Anchors is empty. A null InsertionPoint or
            // InsertionPointOffset is replaced inside AdvBasePlate.
            BasePlate = new AdvBasePlate(InsertionPoint, InsertionPointOffset, b, h, tp, dZ, steel);
        }

        /// <summary>
        /// Создает экземпляр <see cref="AdvBasePlateJoint"/>.
        /// </summary>
        /// <param name="factory">Поставщик сервисов</param>
        /// <param name="id">Идентификационный номер соединения</param>
        /// <param name="curEl">Конструктивный элемент - колонна</param>
        /// <param name="index">Номер узла в элементе - <see cref="Element.NodeIds"/></param>
        /// <param name="holeDiameter">Проектировщик - <see cref="ISteelBoltsDesign"/></param>
        public AdvBasePlateJoint(ISteelServiceInterfaces factory, int id, Element curEl, int index, ISteelBoltsDesign holeDiameter)
            : base(factory, id)
        {
            if (curEl == null) throw new ArgumentNullException();
            int ind = index;
            // An index outside 0..1 falls back to the first node.
            if (ind < 0 || ind > 1) ind = 0;//если указатель введен некорректно.

            AnchorDesc = new AnchorDescription();

            //Предварительная проверка - является ли стержень колонной?
            if (curEl.TypeElement == ElementType.SimpleColumn)
            {
                this._BoltsDesign = holeDiameter;

                Type = JointType.BasePlate;
                // The plate is 0.3 m larger than the section in each direction. For example, a 0.2
                // x 0.3 section gives a 0.5 x 0.6 plate.
                double b = 0.3 + curEl.Sec.b;
                double h = 0.3 + curEl.Sec.h;
                double tp = 0.04;
                double dZ = 0;
                MasterID = curEl.ID;
                string steel = curEl.Mat.Grade + "|" + curEl.Mat.Standard;

                InsertionPoint = new SSPoint3D(curEl.NodeCoords[ind]);
                InsertionPointOffset = new Offset(curEl, ind);
                // The plate gets its own copy, so later changes to InsertionPointOffset do not
                // move the plate.
                Offset ofset = new Offset(InsertionPointOffset);

                BasePlate = new AdvBasePlate(InsertionPoint, ofset, b, h, tp, dZ, steel);

                AnchorDesc.SteelAnchor = "S235";
                AnchorDesc.StandardAnchor = "EN_ISO4014";

                AnchorsExtension = 0.15;

                // The anchor size is chosen from half the plate thickness, here 0.02. DiamAnchor
                // is read only after this line.
                AnchorDesc.AnchorSize = Factory.GetAnchorSize(tp / 2);

                // Extension + gap + thickness + 20 diameters. The gap is still 0 at this point, so
                // d = 0.02 gives 0.15 + 0 + 0.04 + 0.4 = 0.59, with a thread of 10d = 0.2.
                AnchorDesc.LengthAnchor = AnchorsExtension + GapBetweenBasPlateAndFoundation + tp + 20 * AnchorDesc.DiamAnchor;
                AnchorDesc.ThreadLength = 10 * AnchorDesc.DiamAnchor;
                AnchorDesc.TypeAnchor = AnchorBoltType.StreightAnchorBolt;
                AnchorDesc.VarAnchor = AnchorType.WithSupportingPlate;

                TopAnchors = new List<Anchor>();
                BottomAnchors = new List<Anchor>();

                AnchorDesc.WidthPlate = 5 * AnchorDesc.DiamAnchor;
                AnchorDesc.ThicknessPlate = 0.85 * AnchorDesc.DiamAnchor;
                AnchorDesc.SteelPlate = steel;

                // With d = 0.02: ex = ey2 = 0.05, and ey1 = 0.15 - 0.05 = 0.1. For b = 0.5, p2 =
                // 0.5 - 0.1 = 0.4, so the outer holes sit ex in from each side.
                ex = 2.5 * AnchorDesc.DiamAnchor;
                ey2 = ex;
                ey1 = (h - curEl.Sec.h) / 2 - ey2;
                p2 = b - 2 * ex;

                ShearStub = new Stub();
                ShearDesignPlateResult = new ShearBasePlateDesignResult();
                Welding = new LegsOfWelding();

                #region Вычисление оставшихся данных для вычисления анкеров

                //Check if there is enough place for width of ancor plate. If yes only two anchors in row. If not - just one
                if (p2 < AnchorDesc.WidthPlate)
                    n = 1;
                else
                    n = 2;

                //Update the Holes for new n.
                double x = -0.5 * b + ex;
                double yTop = 0.5 * h - ey2, yBot = -0.5 * h + ey2;
                double tempDiam = 0;
                // The designer's hole diameter is used when available; otherwise the anchor
                // diameter plus DEFAULTHOLEGAP.
                if (_BoltsDesign != null)
                    tempDiam = _BoltsDesign.diamHole(AnchorDesc.DiamAnchor);
                else
                    tempDiam = AnchorDesc.DiamAnchor + DEFAULTHOLEGAP;
                BasePlate.CreateHoles(n, tempDiam, ex, p2, ey2);
                for (int i = 0; i < n; i++)
                {
                    double cur = x + i * p2;
                    // Uses the same x, yTop and yBot as AdvBasePlate.UpdateHolesPosition, so each
                    // anchor lines up with a hole. Z is the anchor extension measured from the
                    // plate level dZ.
                    SSPoint3D abc = new SSPoint3D(cur, yTop, AnchorsExtension - dZ);


                    // The point is taken through the insertion offset. Its coordinates then become
                    // the anchor offset's dX, dY and dZ, and the remaining fields come from
                    // InsertionPointOffset.
                    abc.Transform(InsertionPointOffset);

                    ofset = new Offset(InsertionPointOffset)
                    {
                        dX = abc.X,
                        dY = abc.Y,
                        dZ = abc.Z
                    };
                    TopAnchors.Add(new Anchor(Factory, AnchorDesc, BasePlate.Tp, AnchorsExtension, InsertionPoint, ofset, _BoltsDesign));

                    abc = new SSPoint3D(cur, yBot, AnchorsExtension - dZ);
                    abc.Transform(InsertionPointOffset);
                    ofset = new Offset(InsertionPointOffset)
                    {
                        dX = abc.X,
                        dY = abc.Y,
                        dZ = abc.Z
                    };
                    BottomAnchors.Add(new Anchor(Factory, AnchorDesc, BasePlate.Tp, AnchorsExtension, InsertionPoint, ofset, _BoltsDesign));
                }
                #endregion

                Status = DesignStatus.NonDesigned;
            }
        }

        /// <summary>
        /// Creates anchors for new base plate's holes
        /// </summary>
        /// <param name="_n">Quantity of holes in a row</param>
        /// <param name="_ex">Indent from left or rigth plate sides</param>
        /// <param name="_p2">Indent between holes in a row</param>
        /// <param name="_ey2">Indent from up or down plate sides</param>
        /// <param name="_ExtAnchor">Extension of anchor for new position</param>
        /// <param name="_AnchorDesc">Anchor description for new anchors</param>
        public void CreateAnchors(int _n, double _ex, double _p2, double _ey2, double _ExtAnchor, AnchorDescription _AnchorDesc)
        {
            CreateAnchors(_n, _ex, _p2, _ey2, _ExtAnchor, _AnchorDesc, 0);
        }

        /// <summary>
        /// Creates anchors for new base plate's holes
        /// </summary>
        /// <param name="_n">Quantity of holes in a row</param>
        /// <param name="_ex">Indent from left or rigth plate sides</param>
        /// <param name="_p2">Indent between holes in a row</param>
        /// <param name="_ey2">Indent from up or down plate sides</param>
        /// <param name="_ExtAnchor">Extension of anchor for new position</param>
        /// <param name="_AnchorDesc">Anchor description for new anchors</param>
        /// <param name="BasePlateHoleDiameter">Diameter of new hole in base plate</param>
        public void CreateAnchors(int _n, double _ex, double _p2, double _ey2, double _ExtAnchor, AnchorDescription _AnchorDesc, double BasePlateHoleDiameter)
        {
            if (this.BasePlate != null)
            {
                try
                {
                    // Arguments are checked before any field changes. The exception is caught
                    // below, so invalid input just returns without changes or any report.
                    if (_n < 2 || _ex <= 0 || _p2 <= 0 || _ey2 <= 0 || _AnchorDesc == null)
                        throw new ArgumentException();

                    n = _n;
                    ex = _ex;
                    p2 = _p2;
                    ey2 = _ey2;
                    AnchorsExtension = _ExtAnchor;

                    double tempDiam = 0;
                    // An explicit diameter is used only if it is at least the anchor diameter plus
                    // the gap (0.023 for d = 0.02). The 0 passed by the shorter overload always
                    // falls through.
                    if (BasePlateHoleDiameter >= (_AnchorDesc.DiamAnchor + DEFAULTHOLEGAP))
                        tempDiam = BasePlateHoleDiameter;
                    else if (_BoltsDesign != null)
                        tempDiam = _BoltsDesign.diamHole(_AnchorDesc.DiamAnchor);
                    else
                        tempDiam = _AnchorDesc.DiamAnchor + DEFAULTHOLEGAP;

                    BasePlate.CreateHoles(n, tempDiam, ex, p2, ey2);
                    UpdateAnchors(_AnchorDesc);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Update anchors for a new base plate's holes
        /// </summary>
        /// <param name="_AnchorDesc">Anchor description for new anchors</param>
        private void UpdateAnchors(AnchorDescription _AnchorDesc)
        {
            if (_AnchorDesc == null) throw new ArgumentNullException();

            // Stores the caller's instance, so every new anchor and this joint share that
            // description.
            AnchorDesc = _AnchorDesc;
            TopAnchors = new List<Anchor>();
            BottomAnchors = new List<Anchor>();

            // Same layout as the plate holes. Anchors match the holes only while n, ex, p2, ey2, B
            // and H agree with the values last given to CreateHoles.
            double x = -0.5 * BasePlate.B + ex;
            double yTop = 0.5 * BasePlate.H - ey2, yBot = -0.5 * BasePlate.H + ey2;
            // Holds the plate's Offset level, not its thickness. Z is the extension minus that
            // level, as in the column constructor.
            double tp = BasePlate.Offset;
            for (int i = 0; i < n; i++)
            {
                double cur = x + i * p2;

                SSPoint3D abc = new SSPoint3D(cur, yTop, AnchorsExtension - tp);
                abc.Transform(InsertionPointOffset);

                Offset ofset = new Offset(InsertionPointOffset)
                {
                    dX = abc.X,
                    dY = abc.Y,
                    dZ = abc.Z
                };
                TopAnchors.Add(new Anchor(Factory, AnchorDesc, BasePlate.Tp, AnchorsExtension, InsertionPoint, ofset, _BoltsDesign));

                abc = new SSPoint3D(cur, yBot, AnchorsExtension - tp);

                abc.Transform(InsertionPointOffset);
                ofset = new Offset(InsertionPointOffset)
                {
                    dX = abc.X,
                    dY = abc.Y,
                    dZ = abc.Z
                };
                BottomAnchors.Add(new Anchor(Factory, AnchorDesc, BasePlate.Tp, AnchorsExtension, InsertionPoint, ofset, _BoltsDesign));
            }
        }

        /// <summary>
        /// Update anchors for a new base plate's holes
        /// </summary>
        /// <param name="_sizeAnchor">Size of new anchors</param>
        /// <param name="_extAnchor">Extension of anchor for new position</param>
        /// <param name="_threadAnchor">New thread length of each anchor</param>
        /// <param name="_lengthAnchor">New anchor's length</param>
        public void UpdateAnchors(string _sizeAnchor, double _extAnchor, double _threadAnchor, double _lengthAnchor)
        {
            // An empty string keeps the current size.
            if (_sizeAnchor != string.Empty)
                AnchorDesc.AnchorSize = _sizeAnchor;

            // Anchors is never null, and the loop runs over a copy of the list. A non-positive
            // extension skips every update, including thread and length.
            if (_extAnchor > 0 && Anchors != null)
                foreach (var an in Anchors)
                {
                    // AnchorsExtension follows the new value only when at least one anchor accepts
                    // it.
                    if (an.UpdateExtAnchor(_extAnchor))
                        AnchorsExtension = _extAnchor;

                    if (_threadAnchor > 0)
                        an.UpdateThreadLength(_threadAnchor);

                    if (_lengthAnchor > 0)
                        an.UpdateLength(_lengthAnchor);
                }
        }

        /// <summary>
        /// Updates the new base plate.
        /// </summary>
        /// <param name="NewBasePlate">New base plate.</param>
        public void UpdateBasePlate(AdvBasePlate NewBasePlate)
        {
            if (NewBasePlate == null)
                throw new ArgumentNullException();
            BasePlate = NewBasePlate;
        }

        /// <summary>
        /// Updates the new stub.
        /// </summary>
        /// <param name="NewStub">New stub.</param>
        public void UpdateStub(Stub NewStub)
        {
            if (NewStub == null)
                throw new ArgumentNullException();
            ShearStub = NewStub;
        }

        /// <summary>
        /// Updates the new foundation.
        /// </summary>
        /// <param name="NewBase">New foundation.</param>
        public void UpdateBase(Foundation NewBase)
        {
            if (NewBase == null)
                throw new ArgumentNullException();
            Base = NewBase;
        }

        /// <summary>
        /// Updates Gap between base plate and foundation.
        /// </summary>
        /// <param name="_hg">Thickness of gap.</param>
        public void UpdateGapBetweenBasePlateAndFoundation(double _hg)
        {
            // Stored as a magnitude. Anchor lengths already computed from the gap are not
            // recalculated.
            GapBetweenBasPlateAndFoundation = Math.Abs(_hg);
        }

        /// <summary>
        /// Updates Design result about base plate anchors .
        /// </summary>
        /// <param name="NewResult">Result of anchor design.</param>
        public void UpdateShearDesignPlateResult(ShearBasePlateDesignResult NewResult)
        {
            if (NewResult == null)
                throw new ArgumentNullException();
            ShearDesignPlateResult = NewResult;
        }

        /// <summary>
        /// Updates the welding.
        /// </summary>
        /// <param name="NewWelding">New welding.</param>
        public void UpdateWelding(LegsOfWelding NewWelding)
        {
            if (NewWelding == null)
                throw new ArgumentNullException();
            Welding = NewWelding;
        }
    }
}
