/*
 * Builds a fin-plate simple joint that connects one end of a secondary beam to a column, with all
 * lengths in metres (M20 is DEFAULTBOLTDIAMETER = 20e-3). The geometry constructor checks its
 * inputs and calls WhereIsBeamConnected to decide whether the beam meets the column web or a
 * flange and to get the clear length ln. It then fills the plate and bolt dimensions in three
 * steps: bolt diameter, plate width and edge distances first, then row spacing, then the row count
 * limited by the beam depth. CreateJointDetails must come last because it reads every one of those
 * values: it shifts the beam end, places the plate with its holes and creates one bolt set per
 * hole. UpdateConfiguration changes selected dimensions and repeats CreateJointDetails, and
 * isCanIncreasingN1 and isCanIncreasingDiam test a candidate change before it is applied.
 */
using System;
using System.Collections.Generic;
using SpatialUtils;
using MathNet.Numerics.LinearAlgebra;
using Models.Construction;

namespace Models.SteelService.Joints
{
    public sealed class AdvBeamToColumnSimpleJoint:Joint,IFinPlateSimpleJoint
    {
        /// <summary>
        /// Extra clear distance added to the computed beam-to-column distance when ln is found for
        /// a web connection.
        /// </summary>
        public const double GAPBETWEENBEAMFLANGES = 2.0e-2;
        public const string DEFAULTBEAMSTEEL = "S275";
        public const string DEFAULTFINPLATESTEEL = "S275";
        /// <summary>
        /// Number of decimal digits used with Math.Round and Utils.MyRound for lengths.
        /// </summary>
        public const int PRECISEFORLINEARDIMENSION = 3;
        public const int PRECISEFORTHICKNESS = 3;
        /// <summary>
        /// Rounding step passed to Utils.MyRound; the same value is also the default gh for shallow
        /// beams and the margin added to half flange widths in WhereIsBeamConnected.
        /// </summary>
        public const double LINEARDIMENSIONMULTIPLICITY = 1.0e-2;
        public const double THICKNESSMULTIPLICITY = 1.0e-3;
        /// <summary>
        /// Added to d to get the hole diameter when no ISteelBoltsDesign was supplied, e.g. 0.020 +
        /// 0.003 = 0.023.
        /// </summary>
        public const double DEFAULTHOLEGAP = 3.0e-3;
        public const double EPSFORLINERDIMENSION = 0.1;
        public const string DEFAULTBOLTDESCRIPTION = "M20x100-8.8|EN_ISO4014+EN1993-1-8";
        public const double DEFAULTBOLTDIAMETER = 20.0e-3;

        /// <summary>
        /// The geometry constructor ends with Simple here, because WhereIsBeamConnected returns its
        /// initial Simple and GetDefaultDimetion3 assigns Simple again.
        /// </summary>
        public JointTypeVariant Var { get; set; }   
        public BoltSetType BoltSetType { get; set; } 
        public string BoltSetDescription { get; set; }

        public double d { get; set; }
        // Диаметр отверстия
        public double d0
        {
            // The hole size follows d on every read, so changing d (as UpdateAllByBolt does)
            // changes d0 with no further call.
            get
            {
                double res = 0.0;
                if (_BoltsDesign!=null)
                {
                    res = _BoltsDesign.diamHole(d);
                }
                else
                {
                    res = d + DEFAULTHOLEGAP;
                }
                return res;
            }
        }

        public double gh { get; set; }
        public double e2b { get; set; }
        public double e2 { get; set; }
        public double p2 { get; set; }

        // Расстояние от центра первого отверстия до verge того конца пластины (ближайшего к верхнему краю вертикального балки)
        public double e1 { get; set; }

        // Расстояние от центра первого отверстия до ближайшего к отверстию края связывающего элемента второстепенной балки
        public double e1b { get; set; }       
        public double p1 { get; set; }
        public double ln { get; set; }
        public double he { get; set; }
        public double toUpperFlange { get; set; }
        public double dnt { get; set; }
        public double dnb { get; set; }
        public double hp { get; set; }
        public double bp { get; set; }
        public double tp { get; set; }
        public double dx { get; set; }
        public double dy { get; set; }
        public double s { get; set; }
        public int n1 { get; set; }
        public int n2 { get; set; }
        public FinPlateDesignResult DesignResults { get; set; }
        public double primHpMax { get; set; }
        public double secHpMin { get; set; }
        public double secHpMax { get; set; }
        public double tw { get; set; }
        public double sech { get; set; }
        public int ind { get; set; }
        /// <summary>
        /// Smaller of the plate thickness and the stored secondary-beam web thickness.
        /// </summary>
        public double tmin { get { return Math.Min(tp, tw); } }
        /// <summary>
        /// True when the beam end meets the column web; when false, ln holds the distance to the
        /// flange line and UpdateBeamOffset uses ln instead of the web thickness.
        /// </summary>
        public bool connectToWeb { get; set; }
        
        #region Interface Properties

        /// <summary>
        /// Replaced with a new object by each CreateJointDetails call, so a reference held by a
        /// caller goes stale after a reconfiguration.
        /// </summary>
        public FinPlate FinPlate { get; set; }
        /// <summary>
        /// Rebuilt from scratch by UpdateBoltSet; it stays empty until the plate geometry has been
        /// created.
        /// </summary>
        public List<BoltSet> Bolts { get; set; }
        #endregion

        #region Constructors

        // ReSharper disable once NotNullMemberIsNotInitialized
        public AdvBeamToColumnSimpleJoint():base() { }
        /// <summary>
        /// Sets defaults without any member geometry; n1 and n2 stay zero, so no bolt sets or holes
        /// exist until the configuration is rebuilt.
        /// </summary>
        public AdvBeamToColumnSimpleJoint(ISteelServiceInterfaces _Factory, int _ID): base(_Factory,_ID)
        {
            Type = JointType.FinPlate;
            Var = JointTypeVariant.Notched;
            BoltSetType =  BoltSetType.WasherWasherNut;
            _BoltsDesign = null;
            FinPlate = new FinPlate();
            Bolts = new List<BoltSet>();
            DesignResults=new FinPlateDesignResult();
            secHpMin = 0.0;
            secHpMax = 0.0;
            ind = 0;
            connectToWeb = true;
        }
        public AdvBeamToColumnSimpleJoint(ISteelServiceInterfaces _Factory, int _ID, Element secBeam, Element column, int _index=0,
            ISteelBoltsDesign __HoleDiameter=null, int _n2 = 1):base(_Factory, _ID)
        {
            bool _connectToWeb = true;
           
            // A missing beam and a column of the wrong element type are both reported as
            // ArgumentNullException, before the try block, so they reach the caller.
            if (secBeam==null)
            {
                throw new ArgumentNullException();
            }
            if (column == null || (column?.TypeElement!=ElementType.SimpleColumn))
            {
                throw new ArgumentNullException();
            }
            

            // When this is null, d0 falls back to d plus DEFAULTHOLEGAP.
            _BoltsDesign = __HoleDiameter;
            
            ind = _index;
            // Only node 0 or node 1 of the beam can carry the joint; any other index silently
            // selects node 0.
            if (ind < 0 || ind > 1)
            {
                ind = 0;
            }
            // Any exception from here on is swallowed and only leaves Status as WrongJointType, so
            // the caller must check Status rather than expect an exception.
            try
            {          
                // Тип соединения
                Type = JointType.FinPlate;
                
                double _ln;
                Var = WhereIsBeamConnected(secBeam,column,ind,out _connectToWeb, out _ln);
                connectToWeb = _connectToWeb;
                ln = _ln;
                // Определение начального статуса соединения OverLoad или NonDesigned
                double m2 = column.Sec.tw;
                // Material factor: with Fy = 275e6 Pa, t = sqrt(235/275) ≈ 0.924, so the web limit
                // below becomes 40t ≈ 36.97.
                double t = Math.Sqrt(235e6 / column.Mat.Fy(m2));
                // Clear column web depth over web thickness, e.g. h 0.3, tf 0.0107, r 0.015, tw
                // 0.0071 gives (0.3 − 0.0514)/0.0071 ≈ 35.0, under 36.97, so the status stays
                // NonDesigned.
                if ((column.Sec.h - 2 * (column.Sec.tf + column.Sec.r)) / m2 > 40 * t)
                {
                    Status = DesignStatus.WrongJointType;
                }
                else
                {
                    Status = DesignStatus.NonDesigned;
                }
                MasterID = secBeam.ID;
                ConnectedID.Add(column.ID);

                // The three default steps must run in this order: step 3 reads e1, p1 and
                // toUpperFlange set by step 2, and step 2 reads d set by step 1.
                GetDefaultDimetion1(secBeam.Sec.h,secBeam.Sec.tw, _n2);
                GetDefaultDimetion2();
                // Overrides the s computed inside GetDefaultDimetion2, which reads FinPlate's
                // steel; here the beam's grade and the tp from step 1 are used instead.
                s = GetS(secBeam.Mat.Grade);
                GetDefaultDimetion3(column, secBeam);

                BoltSetType = BoltSetType.WasherWasherNut;
                BoltSetDescription = DEFAULTBOLTDESCRIPTION;
                // The cast is redundant because ind is already an int; the stored, range-checked
                // index is passed, not the raw _index.
                CreateJointDetails(secBeam, column, (int)ind);
            }
            catch (Exception)
            {
                Status = DesignStatus.WrongJointType;
            }

        }

        internal JointTypeVariant WhereIsBeamConnected(Element secBeam, Element column, int ind1,out bool connectToWeb, out double ln)
        {
            JointTypeVariant res = JointTypeVariant.Simple;
            connectToWeb = true;
            
            // i is the beam's other node, so x1,y1 is the joint end and x2,y2 the far end.
            int i = 1;
            if (ind1==1)
            {
                i = 0;
            }
            // Both ends are shifted by the beam's node-0 offset, so the axis direction is kept and
            // the whole line is moved into the plane of the offset beam.
            Offset columnOffset1 = new Offset(secBeam, 0);
            double x1 = secBeam.NodeCoords[ind1].X+columnOffset1.dX;
            double y1 = secBeam.NodeCoords[ind1].Y + columnOffset1.dY;
            double x2 = secBeam.NodeCoords[i].X + columnOffset1.dX;
            double y2 = secBeam.NodeCoords[i].Y + columnOffset1.dY;
            
            SSPoint3D to_z = new SSPoint3D(0.0, 0.0, 1.0);
            SSPoint3D beamDir = new SSPoint3D(x2-x1, y2-y1, 0.0);
            // Plan angle in degrees from the column's Y direction to the beam axis about global Z;
            // the quadrant tests below expect it in the range 0 to 360.
            double colrot = SSPoint3D.AngleBetweenVectors(column.YDirection, beamDir, to_z);
            // Координата X точки соединения балки с колонкой в системе координат колонки
            double xincol=(0.5 * column.Sec.bf + LINEARDIMENSIONMULTIPLICITY); 
            // Координата Y точки соединения балки с колонкой в системе координат колонки
            double yincol = (0.5 * column.Sec.h - column.Sec.tf);
            Offset columnOffset = new Offset(column, 0);
            // Вычисление мировых координат точек верхних краев полки
            Vector<double> orig = Vector<double>.Build.Dense(new[] {x1, y1, 0.0});
            // The four corners of the inner flange faces in column coordinates: x = ±(bf/2 +
            // 0.01), y = ±(h/2 − tf). They are rotated by the column offset and moved to the
            // beam's joint node, so the column is taken to stand at that node.
            Vector<double> colBasePointRight = Vector<double>.Build.Dense(new[] { xincol, yincol, 0.0});
            colBasePointRight = columnOffset.rotXYZ.Multiply(colBasePointRight) + orig;
            Vector<double> colBasePointLeft = Vector<double>.Build.Dense(new[] { -xincol, yincol, 0.0 });
            colBasePointLeft = columnOffset.rotXYZ.Multiply(colBasePointLeft) + orig;
            Vector<double> colBasePointLeftBot = Vector<double>.Build.Dense(new[] { -xincol, -yincol, 0.0 });
            colBasePointLeftBot = columnOffset.rotXYZ.Multiply(colBasePointLeftBot) + orig;
            Vector<double> colBasePointRightBot = Vector<double>.Build.Dense(new[] { xincol, -yincol, 0.0 });
            colBasePointRightBot = columnOffset.rotXYZ.Multiply(colBasePointRightBot) + orig;
            // Точки пересечения оси балки xc верхней полкой колонки
            double lineCrossColumnX1, lineCrossColumnY1, lineCrossColumnX2, lineCrossColumnY2;
            // The boolean result is used as whether the beam axis crosses the top flange face
            // segment; the one below does the same for the bottom face.
            bool colPointLeftCross=Utils.GetLineIntersection(x1,y1,x2,y2,
                colBasePointLeft[0], colBasePointLeft[1], colBasePointRight[0], colBasePointRight[1],out lineCrossColumnX1, out lineCrossColumnY1);
            bool colPointRightCross=Utils.GetLineIntersection(x1, y1, x2, y2,
                colBasePointLeftBot[0], colBasePointLeftBot[1], colBasePointRightBot[0], colBasePointRightBot[1], out lineCrossColumnX2, out lineCrossColumnY2);
            // Определить куда указывает балка
            if (colrot>=90.0 && colrot<180.0)
            {
                xincol = -xincol;
            }
            else if (colrot >= 180.0 && colrot < 270.0)
            {
                xincol = -xincol;
                yincol = -yincol;
            }
            else if (colrot >= 270.0 && colrot < 360.0)
            {
                yincol = -yincol;
            }
            Vector<double> columnBasePointBeamCenter = Vector<double>.Build.Dense(new[] { xincol, yincol, 0.0 });
            columnBasePointBeamCenter = columnOffset.rotXYZ.Multiply(columnBasePointBeamCenter);            
            xincol = columnBasePointBeamCenter[0] + x1;
            yincol = columnBasePointBeamCenter[1] + y1;
            // Прямая xb соединения начальной и конечной точек стержня
            double a = (y2 - y1);
            double b = (x2 - x1);
            double c = (x1 * y2 - x2 * y1);
            double lenceBeamCenterToColumnPoint = Math.Abs(a * xincol - b * yincol - c) / Math.Sqrt(a * a + b * b);
            // If that corner is closer to the axis than half the beam's flange plus 0.01, the beam
            // flange would hit the column flange edge, and a non-zero ln is needed.
            double secLenceBeamCenterToColumnPoint = 0.5 * secBeam.Sec.bf + LINEARDIMENSIONMULTIPLICITY;
            ln = 0.0;

            // A crossing means the beam enters through a flange face, so the joint is on the
            // flange and ln becomes the distance from the node to the outer flange line.
            if (colPointLeftCross || colPointRightCross)
            {
                connectToWeb = false;
                double ll = 0.0; 
                // The face is moved out to the outer flange line at h/2, with a half-length of the
                // full bf, and the intersection is repeated.
                yincol = column.Sec.h/2.0;
                xincol = column.Sec.bf;
               
                double primH = 0.0;
                if (colPointLeftCross)
                {
                    colBasePointRight = Vector<double>.Build.Dense(new[] { xincol, yincol, 0.0 });
                    colBasePointRight = columnOffset.rotXYZ.Multiply(colBasePointRight) + orig;
                    colBasePointLeft = Vector<double>.Build.Dense(new[] { -xincol, yincol, 0.0 });
                    colBasePointLeft = columnOffset.rotXYZ.Multiply(colBasePointLeft) + orig;
                    colPointLeftCross = Utils.GetLineIntersection(x1, y1, x2, y2,
                        colBasePointLeft[0], colBasePointLeft[1], colBasePointRight[0], colBasePointRight[1], out lineCrossColumnX1, out lineCrossColumnY1);
                    double vx = lineCrossColumnX1 - x1;
                    // Despite its name, primH is only the Y component of the node-to-crossing
                    // vector, used here for the length.
                    primH = lineCrossColumnY1 - y1;
                    ll = Math.Sqrt(vx * vx + primH * primH);
                    ln = ll;
                }
                else if (colPointRightCross)
                {
                    colBasePointLeftBot = Vector<double>.Build.Dense(new[] { -xincol, -yincol, 0.0 });
                    colBasePointLeftBot = columnOffset.rotXYZ.Multiply(colBasePointLeftBot) + orig;
                    colBasePointRightBot = Vector<double>.Build.Dense(new[] { xincol, -yincol, 0.0 });
                    colBasePointRightBot = columnOffset.rotXYZ.Multiply(colBasePointRightBot) + orig;
                    colPointRightCross = Utils.GetLineIntersection(x1, y1, x2, y2,
                        colBasePointLeftBot[0], colBasePointLeftBot[1], colBasePointRightBot[0], colBasePointRightBot[1], out lineCrossColumnX2, out lineCrossColumnY2);
                    double vx = lineCrossColumnX2 - x1;
                    primH = lineCrossColumnY2 - y1;
                    ll = Math.Sqrt(vx * vx + primH * primH);
                    ln = ll;
                }
                
            }
            // Определить длину ln - по минимальному расстоянию между балкой и колонкой
            else if (connectToWeb && lenceBeamCenterToColumnPoint < secLenceBeamCenterToColumnPoint)
            {
                double lineCrossSecColumnX1, lineCrossSecColumnY1;
                // (−a, b) is perpendicular to the beam direction (b, a), so this segment through
                // the corner meets the axis at the foot of the perpendicular.
                double p1x = xincol - a;
                double p1y = yincol + b;

                double p2x = xincol + a;
                double p2y = yincol - b;
                Utils.GetLineIntersection(x1, y1, x2, y2,
                        p1x,p1y,p2x,p2y , out lineCrossSecColumnX1, out lineCrossSecColumnY1);
                double vx = lineCrossSecColumnX1 - x1;
                double vy = lineCrossSecColumnY1 - y1;
                // Distance from the node to that foot plus the 0.02 gap, rounded to 3 decimals,
                // e.g. 0.1234 + 0.02 → 0.143.
                double lenceCenterToGap = Math.Round(Math.Sqrt(vx*vx + vy*vy) + GAPBETWEENBEAMFLANGES, PRECISEFORLINEARDIMENSION);

                // Для определения ln принять lenceCenterToGap со знаком минус, если положительная ось балки направлена от колонки
                // Узел ind=0- Negative, Узел ind=1 - Positive
                if ((colrot >= 0 && colrot < 90) || (colrot >= 180 && colrot < 270))
                {
                    lenceCenterToGap = -lenceCenterToGap;
                }
                // Для узла ind=1 - инвертирование
                if (ind == 1)
                {
                    lenceCenterToGap = -lenceCenterToGap;
                }
                ln = lenceCenterToGap;
            }
            return res;
        }
        internal void CreateJointDetails(Element secBeam, Element column, int ind)
        {           
            // dy and dx locate the centre of the bolt group: e.g. h 0.4, e1b 0.09, p1 0.07, n1 4
            // gives dy = 0.2 − 0.09 − 0.105 = 0.005.
            dy = secBeam.Sec.h / 2 - e1b - 0.5*p1*(n1-1);
            dx = bp - e2 - 0.5 * p2 * (n2 - 1);            
            if (connectToWeb)
            {
                // On a web connection half the column web thickness is added to the horizontal
                // distance.
                dx += 0.5 * column.Sec.tw;
            }
            
            // Вычислить смещение и сдвиг таким образом чтобы соблюсти gap и сдвинуть балку так чтобы учесть половину ширины колонки если элемент стыкуется по оси и так чтобы изменить dZ на dY if(ind=1)
            UpdateBeamOffset(column, secBeam, ind);
            
            InsertionPoint = new SSPoint3D(secBeam.NodeCoords[ind]);
            InsertionPointOffset = new Offset(secBeam,ind);

            Offset rotateByZ;
            // The plate frame is turned −90° at node 0 and +90° at node 1 about the axis given in
            // the fifth Offset argument, so the plate faces the column from either end.
            if (ind == 0) 
            {
                rotateByZ = new Offset(0.0, 0.0, 0.0, 0.0, -90.0,0.0);
            }
            else
            {
                rotateByZ = new Offset(0.0, 0.0, 0.0, 0.0, 90.0,0.0);
            }
            InsertionPointOffset.AddOffset(rotateByZ);


            // Plate origin in the beam frame: back by gh from the node, and down from the beam's
            // top by toUpperFlange + hp; it is then carried into the insertion offset.
            SSPoint3D offsetUserFinPlate = new SSPoint3D(-gh,(0.5*secBeam.Sec.h - toUpperFlange-hp), 0.0);
            offsetUserFinPlate.Transform(InsertionPointOffset);
            InsertionPointOffset.dX = offsetUserFinPlate.X;
            InsertionPointOffset.dY = offsetUserFinPlate.Y;
            InsertionPointOffset.dZ = offsetUserFinPlate.Z;

            string steelGrade = secBeam.Mat.Grade + "|" + secBeam.Mat.Standard;
            // The plate takes the beam's grade and standard, and its out-of-plane offset is −tw/2
            // of the beam web, so it lies against one face of the web.
            FinPlate = new FinPlate(InsertionPoint,InsertionPointOffset, bp, hp, tp, -0.5 * secBeam.Sec.tw, steelGrade);
            Material finMat = Factory.CreateMaterial(secBeam.Mat.Standard,secBeam.Mat.Grade, false);
            FinPlate.UpdateSteel(finMat);

            FinPlate.CreateHoles(n1, d0, e2, p1, e1,n2,p2);
            // The bolt head is placed at tp + half the web, and the clamped packet is the plate
            // plus the full beam web.
            UpdateBoltSet(BoltSetDescription, BoltSetType, (tp+0.5 * secBeam.Sec.tw), (tp+secBeam.Sec.tw));
        }

        private void GetDefaultDimetion1(double _sech, double _tw, int _n2 = 1)
        {
            d = DEFAULTBOLTDIAMETER;
            // Only one or two bolt columns are supported; anything else is treated as one.
            if (_n2 < 1 || _n2 > 2)
            {
                _n2 = 1;
            }
            tw = _tw;
            sech = _sech;
            // Beams under 0.61 deep get narrower edge distances. With d = 0.02, one column gives
            // bp 0.10, tp 0.01, e2 0.05, gh 0.01, e2b 0.04. At 0.61 or deeper it gives bp 0.12, e2
            // 0.06, gh 0.02, e2b 0.04.
            if (sech < 0.61)
            {
                // Число столбцов болтов в соединении
                n2 = _n2;              
                // ширина выступающей пластины 
                if (n2 == 2)
                {
                    bp = 8 * d;
                }
                else
                {
                    bp = 5 * d;
                }                
                // Толщина выступающей пластины
                tp = d/2;
                // Расстояние между полкой колонки и краем пластины
                e2 = 2.5 * d;
                gh = LINEARDIMENSIONMULTIPLICITY;
                e2b = e2 - gh;

            }
            else
            {
                // Число столбцов болтов в соединении
                n2 = _n2;
                // ширина выступающей пластины 
                if (n2 == 2)
                {
                    bp = 9 * d;
                }
                else
                {
                    bp = 6 * d;
                }
                // Толщина выступающей пластины
                tp = d/2;
                // Расстояние между полкой колонки и краем пластины                
                e2 = 3 * d;
                gh = 2 * LINEARDIMENSIONMULTIPLICITY;
                e2b = e2 - gh;
            }
            // p2 is set only for two columns; with one column it keeps its earlier value, which
            // every formula here multiplies by (n2 − 1) = 0.
            if (n2>1)
            {
                p2 = 3 * d;
            }
        }
        private void GetDefaultDimetion2()
        {
            // With d = 0.02 this gives e1 = 0.04 and p1 = 0.07, and the top row then sits e1b =
            // 0.09 below the beam top once step 3 adds them.
            toUpperFlange = 50.0e-3;       
            // Расстояние между отверстиями п.3.3.3.5
            e1 = 2 * d;
            p1 = 3.5 * d;
            s = GetS(FinPlate?.SteelMaterial?.Grade);
        }
        internal void GetDefaultDimetion3(Element Column, Element SecondBeam)
        {
            double h1x = 0;
            // The plate height should cover at least 0.6 of the beam depth and must fit between
            // toUpperFlange and the inner end of the bottom root radius.
            secHpMin = 0.6 * SecondBeam.Sec.h;
            secHpMin = Utils.MyRound(secHpMin, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORLINEARDIMENSION);
            secHpMax = Utils.MyRound(SecondBeam.Sec.h - toUpperFlange - SecondBeam.Sec.tf-SecondBeam.Sec.r, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORLINEARDIMENSION);
           
            Var = JointTypeVariant.Simple;

            // Расстояние от оси верхнего болта в верхнем столбце болтового соединения до верхнего края выступающей пластины
            e1b = e1 + toUpperFlange;
            // Smallest row count that reaches secHpMin, clamped to 2…8. For h 0.4 it gives
            // secHpMin 0.24 and (0.24 − 0.08)/0.07 = 2.29, so ceil is 3 and n1 = 4, with hp = 0.08
            // + 3·0.07 = 0.29.
            n1 = (int)Math.Ceiling((secHpMin - 2 * e1) / p1)+1;
            if (n1<2)
            {
                n1 = 2;
            }
            if (n1 > 8)
            {
                n1 = 8;
            }
            hp = Math.Round(2 * e1 + (n1 - 1) * p1,3);
            // If the plate is too tall, one row is removed once, but never below two.
            if (hp > secHpMax)
            {
                if (n1 > 2)
                {
                    n1--;
                    hp = Math.Round(2 * e1 + (n1 - 1) * p1,3);
                }
            }
            dnt = 0.0;
            dnb = 0.0;
            // One more row is added if it still fits; this runs after the 2…8 clamp. For h 0.4, tf
            // 0.0135, r 0.0102, secHpMax is about 0.326, and 0.36 does not fit, so n1 stays 4.
            h1x = Math.Round(2 * e1 + (n1) * p1, 3);
            if (h1x <= secHpMax)
            {
                n1++;
                hp = h1x;
            }
            // he is the depth left below the bottom row: 0.4 − 0.09 − 3·0.07 = 0.10 in that
            // example.
            he = SecondBeam.Sec.h - dnt - e1b - (n1-1) * p1;
            // Still too tall even at two rows: the joint type cannot be used. This step never
            // resets the status to a better value.
            if (hp > secHpMax)
            {
                Status = DesignStatus.WrongJointType;
            }
        }
        internal double GetLn(Element PrimeBeam,Element SecondBeam,double gh, int ind)
        {
            double l = 0.0;
            if (PrimeBeam!=null && SecondBeam!=null)
            {
                // Distance from the primary beam web face plus the flange gap, less gh, limited
                // below by a length from the secondary beam.
                l = 0.5 * PrimeBeam.Sec.b + GAPBETWEENBEAMFLANGES - 0.5 * PrimeBeam.Sec.tw - gh;
                double length = SecondBeam.Sec.h;
                var tweb = SecondBeam.Sec.h/SecondBeam.Sec.tw;
                double E = 0.0;
                double thickness = 0.0;
                // The test string is "S2", so any grade containing it takes the first pair of
                // constants.
                if (SecondBeam.Mat.Grade.Contains("S275".Substring(0, 2)))
                {
                    E = 160000;
                    thickness = 54.3;
                }
                else
                {
                    E = 110000;
                    thickness = 48;
                }
                // Only slender webs reduce the limit: h 0.4, tw 0.007 gives h/tw ≈ 57.1 > 54.3 and
                // a length of 160000·0.4/57.1³ ≈ 0.343.
                if (tweb > thickness)
                {
                    length = E * length / tweb / tweb / tweb;
                }
                l = Math.Min(l, length);
            }
            return l;

        }
        /// <summary>
        /// Uses the current plate thickness, so tp must be set before this overload is called.
        /// </summary>
        internal double GetS(string steelname = null) => GetS(steelname, tp);

        internal double GetS(string steelname, double _tp)
        {
            double res;
            // Grades containing "S2" use factor 0.5, all others, including null or empty, use 0.6:
            // tp 0.01 gives 0.007 or 0.009 after rounding.
            if (!String.IsNullOrEmpty(steelname) && steelname.Contains("S275".Substring(0, 2)))
            {
                res = Math.Round(0.5 * _tp / 0.7,3);
            }
            else
            {
                res = Math.Round(0.6 * _tp / 0.7, 3);
            }
            return res;

        }
        #endregion
        #region External Methods
        /// <summary>
        /// Positions are relative to the bolt group centre, listed column by column. n1 3, p1 0.07,
        /// one column gives Y = −0.07, 0, 0.07 with r = 0.07, 0, 0.07.
        /// </summary>
        public List<BoltForce> GetBoltPositions()
        {
            List<BoltForce> res = new List<BoltForce>();
            double sizeX = -0.5*(n1-1)*p1;
            double sizeY = -0.5*(n2-1)*p2;
            for (int j=0;j<n2;j++)
            {
                for (int i = 0; i < n1; i++)
                {
                    // X runs across the bolt columns (p2) and Y along the rows (p1), whatever the
                    // helper names suggest.
                    double posX = j * p2 + sizeY;
                    double posY = i * p1 + sizeX;
                    BoltForce temp = new BoltForce()
                    {
                        X = 0.0,Y = 0.0,r = Math.Sqrt(posX * posX + posY * posY), lp = new SSPoint2D(posX, posY)
                    };
                    res.Add(temp);
                }
            }
            return res;
        }
        // Получить max длину HE
        public double GetMaxHe()
        {
            return secHpMax;
        }
        /// <summary>
        /// Изменить болт на пременный (обновить плиты+позиция барда)
        /// </summary>
        /// <param name="nextBolt">Болт, на который нужно изменить предыдущий</param>
        public void UpdateAllByBolt(Bolt nextBolt)
        {
            // A null bolt leaves the joint unchanged.
            if (nextBolt != null)
            {
                // Only the diameter, holes and bolt sets change; edge distances, pitches and plate
                // size keep their values, which isCanIncreasingDiam can compute first.
                d = nextBolt.Diameter;
                BoltSetDescription = nextBolt.GetDescription();
                FinPlate.UpdateHolesDiameter(d0);
                // Uses the stored tw because no beam element is available here; the plate position
                // is not recomputed.
                UpdateBoltSet(BoltSetDescription, BoltSetType, (tp + 0.5 * tw), (tp + tw));
            }
        }
        public void UpdateDesignResults(FinPlateDesignResult newDesignResults)
        {
            // A null result is ignored, so the previous results are kept.
            if (newDesignResults!=null)
            {
                DesignResults = newDesignResults;
            }
        }
        /// <summary>
        /// primBeam is passed to CreateJointDetails in the column's place. Null elements throw to
        /// the caller, but any failure inside the try block, including a missing newConfig, only
        /// sets Status to Failed.
        /// </summary>
        public void UpdateConfiguration(Element secBeam, Element primBeam, ReCreationType reCreationType,FinPlateJointParams newConfig = null)
        {
            if (secBeam == null)
            {
                throw new ArgumentNullException();
            }
            if (primBeam == null)
            {
                throw new ArgumentNullException();
            }
            try
            {
                Status = DesignStatus.NonDesigned;
                if (reCreationType == ReCreationType.IncN1ByOne)
                {
                    // The height is taken before n1 is raised, so 2e1 + n1_old·p1 equals the plate
                    // height for the new row count.
                    hp = Math.Round(2 * e1 + n1 * p1,3);
                    n1++;
                    he = he-p1;
                }
                else if (reCreationType == ReCreationType.IncN2ToTwo)
                {
                    n2 = 2;
                    p2 = 3*d;
                    // e.g. gh 0.01, e2b 0.04, p2 0.06, e2 0.05 gives bp = 0.16.
                    bp = (gh+e2b+(n2-1)*p2+e2);
                }
                else if(reCreationType == ReCreationType.NewFinPlate)
                {
                    if (newConfig==null)
                    {
                        throw new ArgumentNullException();                        
                    }
                    if (!Utils.isEqual(tp,newConfig._tp))
                    {
                        tp = newConfig._tp;
                        s = GetS(FinPlate?.SteelMaterial?.Grade);
                    }
                    // Если меняется размер hp то и меняется toUpperFlange и e1
                    if (!Utils.isEqual(hp, newConfig._hp))
                    {
                        hp = newConfig._hp;
                        // The bolt group is re-centred in the new height, and toUpperFlange is
                        // reduced by the change in e1, so e1b and the top row depth stay the same.
                        // hp 0.29 → 0.31 with n1 4, p1 0.07 gives e1 0.05 and toUpperFlange 0.05 →
                        // 0.04.
                        double newE1 = Utils.MyRound(0.5*(hp - (n1-1)*p1), LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORLINEARDIMENSION);
                        double deleteE1 = newE1 - e1;
                        e1 = newE1;
                        toUpperFlange = toUpperFlange - deleteE1;
                    }
                }
                else if (reCreationType == ReCreationType.NewConfig)
                {
                    if (newConfig == null)
                    {
                        throw new ArgumentNullException();
                    }
                    // Every dimension is taken from newConfig as given, but n1 and n2 are kept, so
                    // the config must match the current row and column counts.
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
                    he = newConfig._he;
                    toUpperFlange = newConfig._toUpperFlange;
                    BoltSetDescription = newConfig._boltDescrip;
                }
                else
                {
                    throw new ArgumentException("Uknown ReCreation type variant:" + reCreationType.ToString());
                }
                CreateJointDetails(secBeam, primBeam, (int)ind);
            }
            catch (Exception)
            {
                Status = DesignStatus.Failed;
            }
        }

        internal void UpdateBoltSet(string Description, BoltSetType type, double dZ, double packetThickness)
        {
            // The factory is asked for a new bolt set for each of the n1 × n2 holes, so each has
            // its own position.
            Bolts = new List<BoltSet>();
            // Добавлен Цикл по столбцам
            for (int j = 0; j < n2; j++)
            {
                // Holes in plate coordinates: column j sits e2 + j·p2 in from the plate edge at
                // bp, and row i sits e1 + i·p1 from the plate origin.
                double positionPflateX = bp - e2 - j * p2;
                double positionPflateY = e1;
                for (int i = 0; i < n1; i++)
                {
                    BoltSet next = Factory.GetBoltSetByDescription(type, Description,packetThickness);
                    double k = next._Bolt.k;
                    // For washer-under-nut sets the second washer's thickness is added to the head
                    // height k, to get the bolt's Z position.
                    if (type == BoltSetType.WasherWasherNut || type == BoltSetType.WasherWasherNutNut)
                    {
                        k +=next._Washer2.Geometry.s;
                    }
                    double positionPflateY1 = (positionPflateY + (i) * p1);
                    SSPoint3D res = new SSPoint3D(positionPflateX, positionPflateY1, dZ + k);
                    // Turned from plate coordinates into the joint's frame; the copy of
                    // InsertionPointOffset keeps its rotation and replaces only the translation.
                    res.Transform(InsertionPointOffset);
                    var offset = new Offset(InsertionPointOffset) { dX = res.X, dY = res.Y, dZ = res.Z};
                    next.UpdatePosition(InsertionPoint, offset);
                    Bolts.Add(next);
                }
            }
        }
        internal bool UpdateBeamOffset(Element column, Element secBeam, int ind1 )
        {
            bool no_error=false;
            if (column!=null && secBeam!=null)
            {
                // A column without an offset gets an empty one here, which changes the column
                // element itself.
                if (column.Offset == null)
                {
                    column.Offset = new Offset();
                }
                double sign = 1;
                double ret = 0.0;
                SSPoint3D beamDir = new SSPoint3D(secBeam);
                double angle = SSPoint3D.AngleBetweenVectors(column.YDirection, beamDir, new SSPoint3D(0, 0, 1));
                double rad = angle * Math.PI / 180;
                // Node 1 shifts the end in the opposite direction to node 0.
                if (ind1 == 1)
                {
                    sign = -1;
                }
                if (connectToWeb)
                {
                    // для 90 и 270 градусов не используется
                    double k1 = 1;
                    if (angle > 90.0)
                    {
                        k1 = -1;
                    }
                    // Only the angle ranges 90–180 and 270–360 (lower bound excluded) add the
                    // oblique terms; for angle 90 and k1 = 1, ret is tw/2, e.g. 0.0035, and XShift
                    // = 0.0135 with gh 0.01.
                    if ((angle > 90 && angle <= 180) || (angle > 270 && angle <= 360))
                    {
                        ret = Math.Abs(0.5 * column.Sec.tw / Math.Cos(rad));
                        ret += Math.Abs((0.5 * secBeam.Sec.tw + tp) * Math.Tan(rad));
                    }
                    else
                    {
                        ret = 0.5 * column.Sec.tw;
                    }
                    double XShift = ret + gh;
                    double YShiftColumn = column.Offset.dY;
                    double XShiftFromColiumn = 0.5 * column.Sec.bf;
                    // The column's binding decides the shift from its axis: right-side bindings
                    // use −bf/2, Middle, Custom and Bottom use 0, and any other binding keeps
                    // +bf/2.
                    if (column.Binding == Binding.BottomRight || column.Binding == Binding.Right || column.Binding == Binding.TopRight)
                    {
                        XShiftFromColiumn = -XShiftFromColiumn;
                    }
                    else if (column.Binding == Binding.Middle || column.Binding == Binding.Custom || column.Binding == Binding.Bottom)
                    {
                        XShiftFromColiumn = 0.0;
                    }
                    // With bf 0.3, a binding outside both lists and column dY 0, node 0 at 90°
                    // gives 0.0135 + 0.15 = 0.1635.
                    double offset = sign * XShift + k1 * (YShiftColumn + XShiftFromColiumn);
                    secBeam.dX[ind1] = offset;
                    return no_error;
                }
                else
                {
                 
                    ret = 0;
                    // For a flange connection the shift is ln + gh, plus a skew term for the angle
                    // ranges 0–90 and 180–270.
                    if ((angle > 0 && angle <= 90) || (angle > 180 && angle <= 270))
                    {
                        ret = Math.Abs((0.5 * secBeam.Sec.tw + tp) * Math.Tan(rad - Math.PI / 2));
                    }
                    double totalXshift = sign * (ln + gh + ret);
                    secBeam.dX[ind1] = totalXshift;
                }
                
            }
            return no_error;
        }
        public void UpdateStatus(DesignStatus newStatus)
        {
            Status = newStatus;
        }
        public bool isCanIncreasingN1()
        {
            // Both the taller plate must fit, and the depth left under the new bottom row must be
            // at least 1.2·d0: he 0.10, p1 0.07, d0 0.023 gives 0.03 ≥ 0.0276.
            double h1 = 2 * e1 + n1*p1;
            if (h1 <= secHpMax && (he-p1)>=1.2*d0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the dimensions the joint would have with this bolt at the current n1 and n2, or
        /// null when the bolt is null or the plate would exceed secHpMax.
        /// </summary>
        public FinPlateJointParams isCanIncreasingDiam(Bolt curBolt)
        {
            if (curBolt==null)
            {
                return null;
            }
            FinPlateJointParams temp = new FinPlateJointParams();
            double curDiam = curBolt.Diameter;
            temp._d = curDiam;
            temp._tp = Math.Round(0.5*curDiam,3);
            // Same rules as GetDefaultDimetion1: 2·e2 + p2 equals its 8d or 9d, and 2·e2 its 5d or
            // 6d; here the split is at sech ≤ 0.61.
            if (sech <= 0.61)
            {                
                temp._e2 = Utils.MyRound(2.5*curDiam,
                    LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORTHICKNESS);
                temp._gh = LINEARDIMENSIONMULTIPLICITY;
                temp._e2b = temp._e2 - temp._gh;
            }
            else
            {                
                temp._e2 = Utils.MyRound(3*curDiam, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORTHICKNESS);
                temp._gh = 2 * LINEARDIMENSIONMULTIPLICITY;
                temp._e2b = temp._e2 - temp._gh;
            }
            if (n2==2)
            {
                temp._p2 = Utils.MyRound(3 * curDiam, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORTHICKNESS);
                temp._bp = 2 * temp._e2 + temp._p2;
            }
            else
            {
                temp._bp = 2 * temp._e2;
            }
            temp._e1 = Utils.MyRound(2 * curDiam, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORTHICKNESS);
            temp._p1 = Utils.MyRound(3.5 * curDiam, LINEARDIMENSIONMULTIPLICITY, EPSFORLINERDIMENSION, PRECISEFORTHICKNESS);
            
            // No grade is passed, so the 0.6 factor applies.
            temp._s = GetS(null, temp._tp);
            temp._hp = 2 * temp._e1 + (n1 - 1) * temp._p1;
            // e1b is kept and toUpperFlange is derived from it, so the top row stays at the same
            // depth below the beam top.
            temp._e1b = e1b;
            // _dnt is read as the FinPlateJointParams constructor left it.
            temp._he = sech - temp._dnt - temp._e1b - (n1 - 1) * temp._p1;
            temp._toUpperFlange = e1b - temp._e1;
            // e.g. d 0.024 with n1 4 gives, before rounding, e1 0.048, p1 0.084 and hp 0.348,
            // above a secHpMax of about 0.326, so null is returned.
            if (temp._hp <= secHpMax)
            {
                temp._boltDescrip = curBolt.GetDescription();
                return temp;
            }
            return null;
        }
        #endregion

        #region INodeJoint realization
        public override List<Plate> PlatesExport()
        {
            // The joint exports exactly one plate.
            return new List<Plate> {FinPlate};
        }
        public override List<BoltSet> BoltSetsExport()
        {
            // Returns the live list, so callers see it replaced after the next UpdateBoltSet.
            return Bolts;
        }
        public override int GetInsertionNodeIndex()
        {
            return ind;
        }

        public override double GetGapBetweenBeamAndSupport()
        {
            return gh;
        }
        #endregion
    }
}
