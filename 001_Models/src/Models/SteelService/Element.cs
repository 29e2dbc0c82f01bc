using MathNet.Spatial.Euclidean;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Models.SteelService.Joints;

namespace Models.SteelService
{
    /// <summary>
    /// Represents element (beam or column) member.
    /// </summary>
    public sealed class Element
    {
        /// <summary>
        /// Gets or sets the identification number of the element.
        /// </summary>
        public int ID { get; set; }            //Ид. номер

        /// <summary>
        /// Gets or sets the element's material.
        /// </summary>
        public Material Mat { get; set; }      //Материал

        /// <summary>
        /// Gets or sets the element's profile.
        /// </summary>
        public ProfileSection Sec { get; set; }//Сечение

        /// <summary>
        /// Gets or sets the analytic indexes of member's first and second node.
        /// </summary>
        public int[] NodeIds { get; set; }     //Номера узлов, в которых заканчивается конечный элемент 

        /// <summary>
        /// Gets or sets the analytic coordinates of member's first and second node.
        /// </summary>
        public SSPoint3D[] NodeCoords { get; set; }//Координаты двух узлов 

        /// <summary>
        /// Private. It is written only through SetCenterLineCoord and stays null until the first
        /// call. Either slot may still be null afterwards.
        /// </summary>
        private SSPoint3D[] CenterLineNodeCoords { get; set; }//Координаты двух узлов, через которые проходит ось стержня

        /// <summary>
        /// Gets or sets the direction of the element's local Y-axis orientation.
        /// </summary>
        public SSPoint3D YDirection { get; set; }//Ориентация оси Y

        /// <summary>
        /// Gets or sets the instance of the <see cref="Joints.Offset"/>. Defines eccentricity between MaterialLine and CentralLine.
        /// </summary>
        public Offset Offset { get; set; }//Эксцентриситет выравнивания стержня

        /// <summary>
        /// Gets or sets the array of <see cref="System.Double"/>. Defines distance from member's analytical line. Used in Design. Values are measured in meters. 
        /// Two values of the property define eccentricities at two ends of the element.
        /// 0 is at the begining of the property array. 1 is at the end of the array.
        /// [-] value means that analytical line is places above(in front of) the actual central axis of the member.
        /// [+] value means that analytical line is placed below(behind) the actual central axis of the member.
        /// </summary>
        public double[] dX { get; set; }            //Эксцентриситет выравнивания стержня

        /// <summary>
        /// Gets or sets the binding between analytical member axis and central axis of the element.
        /// </summary>
        public Construction.Binding Binding { get; set; }//Привязка осевой линии

        /// <summary>
        /// Gets or sets the type of the element (e.g. <see cref="ElementType.SimplePrimeBeam"/>
        /// or <see cref="ElementType.SimpleColumn"/>).
        /// </summary>
        public ElementType TypeElement { get; set; }//Тип стержня
        
        /// <summary>
        /// Gets or sets the analytic length of the element. Measured in meters.
        /// </summary>
        public double Length { get; set; }          //Длина стержня

        /// <summary>
        /// Gets the constructive length of the element. Measured in meters.
        /// </summary>
        public double ConstructivLength
        {
            // Adds the difference of the end eccentricities to the length of SSPoint3D(this). For
            // example, 6.0 with dX = {-0.05, 0.1} gives 6.0 + 0.15 = 6.15. dX must hold two
            // values.
            get { return new SSPoint3D(this).Length() + (dX[1] - dX[0]); }
        }  //Конструктивная длина

        /// <summary>
        /// Gets or sets the coefficient of define critical load for the element about ElasticLStYust in horizontal plane.
        /// </summary>
        public double muY { get; set; }             //Коэфф. для работы на устойчивость в плоскости Y (горизантальный)

        /// <summary>
        /// Gets or sets the coefficient of define critical load for the element about ElasticLStYust in vertical plane.
        /// </summary>
        public double muZ { get; set; }             //Коэфф. для работы на устойчивость в плоскости Z (вертикальный)     

        /// <summary>
        /// Gets or sets the instance of the <see cref="Leff"/>. Contains lists to define eccentricities for flexural buckling design of columns.
        /// </summary>
        public Leff leff_Z { get; set; }            //Для подсчета Alfa

        /// <summary>
        /// Gets or sets the coefficient of define critical load for the element about ElasticLStYust in horizontal plane during torsional-flexural buckling.
        /// </summary>
        public double muLT { get; set; }            //Коэфф. для работы на устойчивость при кружении (горизантальный)

        /// <summary>
        /// Instance of the <see cref="Leff"/>. Contains list to define eccentricities for torsional-flexural buckling design of columns.
        /// </summary>
        public Leff leff_LT { get; set; }            //Для подсчета значений е и a

        /// <summary>
        /// Angle between flageplate and the beam or column.
        /// </summary>
        public double a { get; set; } //Угол между полками и стержнем

        /// <summary>
        /// List of <see cref="RSNForces"/>. Container for all sets of RSN forces applied to the element. 
        /// Usualy RSN forces enter with Rule Files or with BRON files.
        /// </summary>
        public List<RSNForces> MemberRSN { get; set; }//Усилия в стержне (полученные)

        /// <summary>
        /// Gets or sets the instance of the <see cref="ExtremeMemberForces"/>. Container for currently applied RSN forces.
        /// </summary>
        public ExtremeMemberForces ExtremeForces { get; set; }//Усилия в стержне (для расчетов)

        /// <summary>
        /// Gets or sets the instance of the <see cref="ExtremeMemberResults"/>. 
        /// </summary>
        public ExtremeMemberResults ExtremeResults { get; set; }//Расчетные результаты

        /// <summary>
        /// Gets or sets the list of <see cref="Joints.Joint"/>. 
        /// </summary>
        public List<Joint> Joints { get; set; }

        /// <summary>
        /// Creates a new instance of the <see cref="Element"/>.
        /// </summary>
        public Element()
        {
            Mat = new Material();
            Sec = new ProfileSection();
            NodeIds = new int[2];
            NodeCoords = new SSPoint3D[] { new SSPoint3D(), new SSPoint3D() };
            YDirection = new SSPoint3D();
            Offset = new Offset();
            dX = new double[2];
            // leff_Z is not created here and stays null until assigned. ShallowCopy checks both
            // Leff properties for null.
            leff_LT = new Leff();//Для подсчета значений е и a
            MemberRSN = new List<RSNForces>();
            ExtremeForces = new ExtremeMemberForces();
            ExtremeResults = new ExtremeMemberResults();

            Joints = new List<Joint>();
        }

        /// <summary>
        /// Determines if the element is a beam.
        /// </summary>
        /// <returns>
        /// [true] - if <see cref="Element"/> has a value of the beam.
        /// </returns>
        public bool IsBeam()
        {
            return TypeElement == ElementType.SimplePrimeBeam || TypeElement == ElementType.SimpleSecondBeam;
        }

        /// <summary>
        /// Determines if the element is a column.
        /// </summary>
        /// <returns>
        /// [true] - if <see cref="Element"/> has a value of the column.
        /// </returns>
        public bool IsColumn()
        {
            return TypeElement == ElementType.SimpleColumn;
        }

        /// <summary>
        /// Gets the element's index of the node with the given number.
        /// </summary>
        /// <param name="nodeNumber"> The analytic node number. </param>
        /// <returns>
        /// 0 or 1 if the node belongs to the element; otherwise -1.
        /// </returns>
        public int GetIndexOfNode(int nodeNumber)
        {
            int result;
            // If both ends carry the same node number, index 0 wins.
            if (NodeIds[0] == nodeNumber)
                result = 0;
            else if (NodeIds[1] == nodeNumber)
                result = 1;
            else
                result = -1;
            return result;
        }

        /// <summary>
        /// Gets the joint in position described by the element's node index.
        /// </summary>
        /// <param name="nodeNumber"> The element's node index. </param>
        /// <returns>
        /// The first instance of the element's joint in the pointed position. Otherwise [null].
        /// </returns>
        public Joint GetJointInNode(int nodeNumber)
        {
            // Each joint's insertion index is used directly on NodeIds. A value outside 0..1
            // throws IndexOutOfRangeException rather than returning null.
            return Joints.FirstOrDefault(o => NodeIds[o.GetInsertionNodeIndex()] == nodeNumber);
        }

        /// <summary>
        /// Creates a shallow copy of <see cref="Element"/>.
        /// </summary>
        /// <returns>
        /// The new instance of <see cref="Element"/>.
        /// </returns>
        public Element ShallowCopy()
        {
            // MemberwiseClone shares every reference. The lines below give the copy its own
            // arrays, lists and sub-objects, so resizing or reassigning them does not touch the
            // original.
            Element result = (Element)MemberwiseClone();

            result.NodeIds = new int[] { NodeIds[0], NodeIds[1] }; ;
            // The array is new, but it holds the same point instances as the original, unlike
            // YDirection, which is copied.
            result.NodeCoords = new SSPoint3D[] { NodeCoords[0], NodeCoords[1] };
            if (CenterLineNodeCoords != null)
                result.CenterLineNodeCoords = new SSPoint3D[] { CenterLineNodeCoords[0], CenterLineNodeCoords[1] };
            // Assumes dX has exactly two entries; a shorter array throws here.
            result.dX = new double[2] { dX[0], dX[1] };

            result.Mat = Mat.DeepCopy();
            result.Sec = Sec.ShallowCopy();
            if (YDirection != null) result.YDirection = new SSPoint3D(YDirection);
            if (Offset != null) result.Offset = new Offset(Offset);
            // Leff(List) copies the Location list, so the two elements can add locations
            // independently.
            if (leff_Z != null) result.leff_Z = new Leff(leff_Z.Location);
            if (leff_LT != null) result.leff_LT = new Leff(leff_LT.Location);

            // New lists that hold the same RSNForces and Joint instances as the original.
            if (MemberRSN != null) result.MemberRSN = new List<RSNForces>(MemberRSN);
            if (ExtremeForces != null) result.ExtremeForces = ExtremeForces.ShallowCopy();
            if (ExtremeResults != null) result.ExtremeResults = ExtremeResults.ShallowCopy();
            if (Joints != null) result.Joints = new List<Joint>(Joints);

            return result;
        }
        
        /// <summary>
        /// Gets an analytic central line of the element.
        /// The analytic line depends on analitycal node coordinates and <see cref="Joints.Offset">Element's offset</see>.
        /// </summary>
        /// <returns>
        /// The array of two points forming analytic actual central line.
        /// </returns>
        public SSPoint3D[] GetAnalyticalCenterLine()
        {
            // One offset, built with index -1, shifts both ends. The line therefore stays parallel
            // to the segment between the analytic nodes, and dX is not applied.
            Offset offset1 = new Offset(this, -1);
            SSPoint3D startPos = new SSPoint3D(this.NodeCoords[0]);
            startPos.X += offset1.dX;
            startPos.Y += offset1.dY;
            startPos.Z += offset1.dZ;

            SSPoint3D endPos = new SSPoint3D(this.NodeCoords[1]);
            endPos.X += offset1.dX;
            endPos.Y += offset1.dY;
            endPos.Z += offset1.dZ;

            return new[] { startPos, endPos };
        }
        /// <summary>
        /// Gets an actual central line of the element.
        /// The actual line depends on analitycal node coordinates and <see cref="Joints.Offset">Element's offset</see>.
        /// </summary>
        /// <returns>
        /// The array of two points forming an actual central line.
        /// </returns>
        public SSPoint3D[] GetActualCenterLine()
        {
            // Both stored centre-line points must be set. Each end is then pushed along the stored
            // line by its own dX; a positive value moves toward the second point. For example,
            // (0,0,0)-(4,0,0) with dX = {-0.1, 0.2} gives (-0.1,0,0)-(4.2,0,0).
            if (CenterLineNodeCoords != null && CenterLineNodeCoords.Length > 1
                && CenterLineNodeCoords[0] != null && CenterLineNodeCoords[1] != null)
            {
                SSPoint3D start = MovePosition(this.CenterLineNodeCoords[0],
                    this.CenterLineNodeCoords[0], this.CenterLineNodeCoords[1], dX[0]);
                SSPoint3D end = MovePosition(this.CenterLineNodeCoords[1],
                    this.CenterLineNodeCoords[0], this.CenterLineNodeCoords[1], dX[1]);
                return new[] { start, end };
            }

            // Without a stored line, each end gets its own offset (index 0 and 1), and dX is not
            // applied.
            Offset offset1 = new Offset(this, 0);
            SSPoint3D startPos = new SSPoint3D(this.NodeCoords[0]);
            startPos.X += offset1.dX;
            startPos.Y += offset1.dY;
            startPos.Z += offset1.dZ;


            Offset offset2 = new Offset(this, 1);
            SSPoint3D endPos = new SSPoint3D(this.NodeCoords[1]);
            endPos.X += offset2.dX;
            endPos.Y += offset2.dY;
            endPos.Z += offset2.dZ;

            return new[] { startPos, endPos };
        }

        /// <summary>
        /// Gets an actual central line if CenterLineNodeCoords exists; analytic central line otherwise.
        /// </summary>
        /// <returns>
        /// The array of two points forming an actual central line if exists; analytic central line otherwise.
        /// </returns>
        public SSPoint3D[] GetCenterLine()
        {
            // Returns the stored array itself, not a copy, so writing to its points changes this
            // element. dX is not applied on either path.
            if (CenterLineNodeCoords != null && CenterLineNodeCoords.Length > 1
                                             && CenterLineNodeCoords[0] != null && CenterLineNodeCoords[1] != null)
                return CenterLineNodeCoords;

            Offset offset = new Offset(this, -1);
            SSPoint3D startPos = new SSPoint3D(NodeCoords[0]);
            startPos.X += offset.dX;
            startPos.Y += offset.dY;
            startPos.Z += offset.dZ;
            SSPoint3D endPos = new SSPoint3D(NodeCoords[1]);
            endPos.X += offset.dX;
            endPos.Y += offset.dY;
            endPos.Z += offset.dZ;
            return new SSPoint3D[] { startPos, endPos };
        }

        /// <summary>
        /// Sets the coordinates of node in the position pointed by index.
        /// </summary>
        /// <param name="ind"> The index of node. </param>
        /// <param name="node"> The <see cref="SSPoint3D"/> with coordinates to set. </param>
        public void SetCenterLineCoord(int ind, SSPoint3D node)
        {
            // Only the two line ends, 0 and 1, are valid.
            if (ind < 0 || ind > 1)
                throw new System.InvalidOperationException(
                    string.Format(CultureInfo.CurrentCulture, "Condition is broken: 0 <= [{0}={1}] <= 1!", "ind", ind));

            // The array is created on first use. The other slot stays null until it is set, so
            // GetActualCenterLine and GetCenterLine ignore the stored line until both ends exist.
            if (CenterLineNodeCoords == null || CenterLineNodeCoords.Length < 2)
                CenterLineNodeCoords = new SSPoint3D[2];

            // A null node leaves the slot unchanged, but the array is still created, which makes
            // HasActualLine return true.
            if (node != null)
                CenterLineNodeCoords[ind] = node;
        }

        /// <summary>
        /// Gets the member's central line, using <see cref="Joints.Offset"/> and <see cref="AdditionalData.DataProvider"/> 
        /// to select needed preset of line.
        /// </summary>
        /// <returns>
        /// The array of two points forming an actual member's central line.
        /// </returns>
        public SSPoint3D[] GetMemberCenterLine()
        {
            // Secondary beams use the actual centre line. All other types use the analytic line
            // shifted along itself by dX.
            if (this.TypeElement == ElementType.SimpleSecondBeam)
                return GetActualCenterLine();

            SSPoint3D[] analLine = GetAnalyticalCenterLine();
            SSPoint3D startPos = MovePosition(analLine[0], analLine[0], analLine[1], dX[0]);
            SSPoint3D endPos = MovePosition(analLine[1], analLine[0], analLine[1], dX[1]);

            return new SSPoint3D[] { startPos, endPos };
        }

        /// <summary>
        /// Moves the point from <paramref name="from"/> node by vector pointed by <paramref name="to"/> node
        ///  with power equal to <paramref name="dX"/>.
        /// </summary>
        /// <param name="node"> The pointed node. </param>
        /// <param name="from"> The node to move from. </param>
        /// <param name="to"> The node to move to including its vector. </param>
        /// <param name="dX"> The power of the moving. </param>
        /// <returns>
        /// The point of change position by pointed vector.
        /// </returns>
        private SSPoint3D MovePosition(SSPoint3D node, SSPoint3D from, SSPoint3D to, double dX)
        {
            // The unit direction from 'from' toward 'to', scaled by dX in metres. A negative dX
            // moves the point the opposite way. With from (0,0,0), to (0,0,3) and dX 0.5, the move
            // is (0,0,0.5).
            Vector3D vector = from.ProduceVector3D(to).Normalize().ScaleBy(dX);
            return node.Move(vector);
        }

        internal bool HasActualLine()
        {
            // Checks only the array length; the points inside may still be null.
            return CenterLineNodeCoords != null && CenterLineNodeCoords.Length > 1;
        }
    }
}
