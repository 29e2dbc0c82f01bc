using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.SteelService.Joints
{
    /// <summary>
    /// Extends <see cref="Joints.AdvBasePlate.Holes"/> and updates methods of <see cref="Plate"/>.
    /// </summary>
    public sealed class AdvBasePlate : Joints.Plate
    {
        private List<Hole> _topHoles;
        private List<Hole> _bottomHoles;
        private double _b;
        private double _h;

        public override List<Hole> Holes
        {
            // Builds a new list on every call, so adding to or removing from it does not change
            // the plate. The Hole instances are shared, though. The list is empty until
            // CreateHoles has run.
            get { return _topHoles == null || _bottomHoles == null ? new List<Hole>() : _topHoles.Concat(_bottomHoles).ToList(); }
        }

        /// <summary>
        /// Hight from Top deck of foundation to the bottom surface of the plate
        /// </summary>
        public double Hg { get; set; }

        /// <summary>
        /// Top indent of holes
        /// </summary>
        public double Ey1 { get; set; }

        /// <summary>
        /// Bottom indent of holes
        /// </summary>
        public double Ey2 { get; set; }

        /// <summary>
        /// Left or right indent of holes
        /// </summary>
        public double Ex { get; set; }

        /// <summary>
        /// Distance between holes in a row
        /// </summary>
        public double P2 { get; set; }

        /// <summary>
        /// Diameter of an every hole
        /// </summary>
        public double D { get; set; }

        /// <summary>
        /// Quantity of holes in a row
        /// </summary>
        public int N { get; set; }

        /// <summary>
        /// Width of a plate (absolute value)
        /// </summary>
        public double B
        {
            get { return _b; }
            set
            {
                // Writes into Corners[0..3], so at least four corners must exist before B is set.
                // The plate is centred on its base point: b = 0.4 puts corners at X = -0.2 and
                // 0.2.
                _b = Math.Abs(value);
                Corners[0].Point.X = -_b / 2;
                Corners[1].Point.X = _b / 2;
                Corners[2].Point.X = _b / 2;
                Corners[3].Point.X = -_b / 2;
            }
        }

        /// <summary>
        /// Hight of a plate (absolute value)
        /// </summary>
        public double H
        {
            get { return _h; }
            set
            {
                _h = Math.Abs(value);
                // Corners 0 and 1 form the lower edge and 2 and 3 the upper edge. Together with B
                // this gives the order (-,-), (+,-), (+,+), (-,+).
                Corners[0].Point.Y = -_h / 2;
                Corners[1].Point.Y = -_h / 2;
                Corners[2].Point.Y = _h / 2;
                Corners[3].Point.Y = _h / 2;
            }
        }

        /// <summary>
        /// Creates a base instance
        /// </summary>
        public AdvBasePlate() { }

        /// <summary>
        /// Constructs the plate at the given base point.
        /// </summary>
        /// <param name="insPoint">Base point of a plate</param>
        /// <param name="offset">Level of bottom plate surface</param>
        /// <param name="b">Width of the plate</param>
        /// <param name="h">Hight of the plate</param>
        /// <param name="tp">Thickness of the plate</param>
        /// <param name="dZ">Level of bottom surface of plate</param>
        /// <param name="steel">Steel class of the plate</param>
        public AdvBasePlate(SSPoint3D insPoint, Joints.Offset offset, double b, double h, double tp, double dZ, string steel)
            : this(offset, b, h, tp, dZ, steel)
        {
            // A null insertion point becomes a default SSPoint3D.
            BasePoint = insPoint ?? new SSPoint3D();
        }

        /// <summary>
        /// Constructs the plate with the given base point offset.
        /// </summary>
        /// <param name="offset">Level of bottom plate surface</param>
        /// <param name="b">Width of the plate</param>
        /// <param name="h">Hight of the plate</param>
        /// <param name="tp">Thickness of the plate</param>
        /// <param name="dZ">Level of bottom surface of plate</param>
        /// <param name="steel">Steel class of the plate</param>
        public AdvBasePlate(Joints.Offset offset, double b, double h, double tp, double dZ, string steel)
            : this(b, h, tp, dZ, steel)
        {
            // A null offset is replaced by a new Offset, so BasePointOffset is never null after
            // construction.
            if (offset != null)
                BasePointOffset = offset;
            else
                BasePointOffset = new Joints.Offset();
        }

        /// <summary>
        /// Constructs the plate with four corners.
        /// </summary>
        /// <param name="b">Width of the plate</param>
        /// <param name="h">Hight of the plate</param>
        /// <param name="tp">Thickness of the plate</param>
        /// <param name="dZ">Level of bottom surface of plate</param>
        /// <param name="steel">Steel class of the plate</param>
        public AdvBasePlate(double b, double h, double tp, double dZ, string steel)
        {
            // Corners are added before B and H are set, because their setters write into these
            // four entries.
            for (int i = 0; i < 4; i++)
            {
                var tmp = new Joints.Corner();
                Corners.Add(tmp);
            }
            B = b;
            H = h;
            Offset = dZ;
            Tp = tp;
            Steel = steel;
        }

        /// <summary>
        /// Update (B and H) of the instance and position of holes if they already exist.
        /// </summary>
        /// <param name="b">New width</param>
        /// <param name="h">New hight</param>
        public void UpdatePlate(double b, double h)
        {
            UpdatePlate(b, h, true);
        }

        /// <summary>
        /// Update (B and H) of the instance and position of holes if they already exist.
        /// </summary>
        /// <param name="b">New width</param>
        /// <param name="h">New hight</param>
        /// <param name="updateHoles">Determines when existing holes update their positions</param>
        public void UpdatePlate(double b, double h, bool updateHoles)
        {
            // Both sizes must be strictly positive. A negative size is rejected here, even though
            // the setters alone would accept it as a magnitude.
            if (b <= 0 || h <= 0)
                throw new ArgumentException();
            B = b;
            H = h;
            // Holes are rebuilt only if CreateHoles has already set a positive D. Both operands
            // are evaluated because this is the non-short-circuit &.
            if ((D > 0) & updateHoles)
                UpdateHolesPosition();
        }

        /// <summary>
        /// Creates holes for advanced base plate
        /// </summary>
        /// <param name="n">Quantity of holes in a row</param>
        /// <param name="d">Diameter of holes</param>
        /// <param name="ex">Indent from left or rigth plate sides</param>
        /// <param name="p2">Indent between holes in a row</param>
        /// <param name="ey2">Indent from up or down plate sides</param>
        public void CreateHoles(int n, double d, double ex, double p2, double ey2)
        {
            // At least two holes per row and positive spacing and diameter are required. Ey1 is
            // not set by this method.
            if (n < 2 || ex <= 0 || p2 <= 0 || ey2 <= 0 || d <= 0)
                throw new ArgumentException();
            N = n;
            Ex = ex;
            P2 = p2;
            Ey2 = ey2;
            D = d;
            UpdateHolesPosition();
        }

        /// <summary>
        /// Updates position of the cotnrol points of each hole
        /// </summary>
        private void UpdateHolesPosition()
        {
            if (D <= 0)
                throw new ArgumentNullException();
            // Both lists are replaced, so Hole instances handed out earlier no longer belong to
            // the plate.
            _topHoles = new List<Hole>();
            _bottomHoles = new List<Hole>();
            // The rows are symmetric about the plate centre. For B 0.5, Ex 0.05, P2 0.4, N 2, the
            // X values are -0.2 and 0.2. For H 0.7 and Ey2 0.05, the rows lie at Y 0.3 and -0.3.
            double x = -0.5 * B + Ex, yTop = 0.5 * H - Ey2, yBot = -0.5 * H + Ey2;
            for (int i = 0; i < N; i++)
            {
                double cur = x + i * P2;
                _topHoles.Add(new Hole(cur, yTop, D));
                _bottomHoles.Add(new Hole(cur, yBot, D));
            }
        }

        /// <summary>
        /// Updates diammeter of each hole in the ControlPoints list.
        /// </summary>
        /// <param name="newDiam">New diameter to update for all holes</param>
        public void UpdateHolesDiameter(double newDiam)
        {
            // D is updated even when no holes exist. Holes is never null, so the loop just runs
            // over an empty list.
            D = newDiam;
            if (Holes != null)
                foreach (var hole in Holes)
                    hole.d = newDiam;
        }

        /// <summary>
        /// Construct new list of the plate's corner cordinats
        /// </summary>
        /// <returns>List corner cordinats</returns>
        public override List<SSPoint3D> GetGeometry()
        {
            List<SSPoint3D> returns = new List<SSPoint3D>();

            Joints.Offset externOffset = new Joints.Offset(BasePointOffset);

            foreach (var src in Corners)
            {
                SSPoint3D res = new SSPoint3D(src.Point);

                //Move Z compare to level of Footing or Column
                res.Z -= this.Offset;

                // Bottom binding raises the corners by the full thickness and Middle by half of
                // it. Any other binding leaves Z as it is.
                if (Binding == PlateBinding.Bottom)
                    res.Z += Tp;
                else if (Binding == PlateBinding.Middle)
                    res.Z += Tp / 2.0;

                // The offset is applied while the point is still relative to the base point. The
                // translation to BasePoint comes last.
                res.Transform(externOffset);

                res.X += BasePoint.X;
                res.Y += BasePoint.Y;
                res.Z += BasePoint.Z;

                returns.Add(res);
            }
            return returns;
        }
    }
}
