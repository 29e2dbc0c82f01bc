/*
 * Specializes the plate as a four-corner rectangle centred on the local origin, or spanning X from
 * 0 to h as a half plate, with a grid of bolt holes. The b and h setters rewrite corner
 * coordinates directly. CreateHoles validates the bolt layout and stores it, and
 * UpdateHolesPosition rebuilds the hole list from those stored values. UpdatePlate resizes the
 * rectangle and can regenerate holes. The constructors chain so that corners exist before b and h
 * are assigned and halfPlate is known before h is applied.
 */
using System;
using System.Collections.Generic;
using SpatialUtils;

namespace Models.SteelService.Joints
{
    /// <summary>
    /// Only the three shares' N, Qy, Mz and the web's Qz are set; every other field keeps the
    /// InternalForces default.
    /// </summary>
    public sealed class SplicePlate : Plate
    {
        public double e1 { get; set; }
        public double e1i { get; set; }
        public double e2 { get; set; }
        public double p1 { get; set; }
        public double p2 { get; set; }
        public double d0 { get; set; }
        public int n1 { get; set; }
        public int n2 { get; set; }


        private double _b;

        /// <summary>
        /// Sets the Y of corners 0 and 1 to -b/2 and of corners 2 and 3 to +b/2; it indexes four
        /// corners, which only the parameterized constructors create.
        /// </summary>
        public double b
        {
            get { return _b; }
            set
            {
                _b = Math.Abs(value);
                double halfB = 0.5 * _b;
                Corners[0].Point.Y = -halfB;
                Corners[1].Point.Y = -halfB;
                Corners[2].Point.Y = halfB;
                Corners[3].Point.Y = halfB;
            }
        }

        private double _h;

        /// <summary>
        /// A full plate gets corner X values -h/2, h/2, h/2, -h/2; a half plate gets 0, h, h, 0.
        /// halfPlate is read only here, so changing it later leaves the corners unchanged until h
        /// is set again.
        /// </summary>
        public double h
        {
            get
            {
                return _h;
            }
            set
            {
                _h = Math.Abs(value);
                if (halfPlate)
                {
                    Corners[0].Point.X = 0.0;
                    Corners[1].Point.X = _h;
                    Corners[2].Point.X = _h;
                    Corners[3].Point.X = 0.0;
                    return;
                }
                double halfH = 0.5 * _h;
                Corners[0].Point.X = -halfH;
                Corners[1].Point.X = halfH;
                Corners[2].Point.X = halfH;
                Corners[3].Point.X = -halfH;
            }
        }

        public bool halfPlate { get; set; }

        /// <summary>
        /// Leaves Corners empty, so b and h cannot be set on a plate built this way.
        /// </summary>
        public SplicePlate()
        {
            Binding = PlateBinding.Middle;
            halfPlate = false;
        }

        public SplicePlate(double _b, double _h, double _tp, double _dZ, string _steel)
            : this(_b, _h, _tp, _dZ, _steel, false) { }

        /// <summary>
        /// Four corners are added before b and h, and halfPlate is set before h because the h
        /// setter reads it. The steel name is stored without a material object.
        /// </summary>
        public SplicePlate(double _b, double _h, double _tp, double _dZ, string _steel, bool _halfPlate)
        {
            Binding = PlateBinding.Middle;
            halfPlate = _halfPlate;
            for (int i = 0; i < 4; i++)
            {
                Corner c = new Corner();
                Corners.Add(c);
            }

            b = _b;
            h = _h;
            Offset = _dZ;
            Tp = _tp;
            Steel = _steel;
        }

        public SplicePlate(SSPoint3D _insPoint, Offset _offset, double b, double h, double _tp, double _dZ, string _steel, bool _halfPlate = false)
            : this(_offset, b, h, _tp, _dZ, _steel, _halfPlate)
        {
            if (_insPoint != null)
                BasePoint = _insPoint;
            else
                BasePoint = new SSPoint3D();
        }

        /// <summary>
        /// A null offset leaves the BasePointOffset that the Plate constructor created.
        /// </summary>
        public SplicePlate(Offset _offset, double b, double h, double _tp, double _dZ, string _steel, bool _halfPlate = false)
            : this(b, h, _tp, _dZ, _steel, _halfPlate)
        {
            if (_offset != null)
                BasePointOffset = _offset;
            else
                new Offset();
        }

        public void UpdatePlate(double _b, double _h)
        {
            this.UpdatePlate(_b, _h, true);
        }

        /// <summary>
        /// Non-positive sizes throw. Holes are regenerated only when a positive diameter is stored
        /// and the flag is set, so plates without holes stay without them.
        /// </summary>
        public void UpdatePlate(double _b, double _h, bool _updateHoles)
        {
            if (_b <= 0 || _h <= 0) throw new ArgumentException();
            this.b = _b;
            this.h = _h;
            if ((this.d0 > 0) & _updateHoles)
                this.UpdateHolesPosition();
        }

        public void CreateHoles(int _n1, double _d0, double _e2, double _p2, double _e1)
        {
            this.CreateHoles(_n1, _d0, _e2, _p2, _e1, 2);
        }

        public void CreateHoles(int _n1, double _d0, double _e2, double _p2, double _e1, int _n2)
        {
            this.CreateHoles(_n1, _d0, _e2, _p2, _e1, _n2, 0.0);
        }

        public void CreateHoles(int _n1, double _d0, double _e2, double _p2, double _e1, int _n2, double _p1)
        {
            this.CreateHoles(_n1, _d0, _e2, _p2, _e1, _n2, _p1, 0.0);
        }

        public void CreateHoles(int _n1, double _d0, double _e2, double _p2, double _e1, int _n2, double _p1, double _p1i)
        {
            // set inner holes first to be close to web
            if (_p1i <= 0)
            {
                // With no inner pitch the first rows sit e1 from the centre line, otherwise half
                // the inner pitch; this is assigned before the argument checks, so it changes even
                // when they throw.
                this.e1i = _e1;
            }
            else
                this.e1i = 0.5 * _p1i;

            //check for errors
            if ((_n2 < 1) || (_n2 > 3) || (_e2 <= 0) || (_p2 <= 0) || (_d0 <= 0)) throw new ArgumentException();
            // Together with the check above, this accepts 1 to 3 holes per row, at least one row,
            // positive edge distances, pitch p2 and diameter, and a non-negative p1.
            if ((_n1 < 1) || (_p1 < 0) || (_e1 <= 0)) throw new ArgumentException();
            this.n1 = _n1;
            this.n2 = _n2;

            this.e2 = _e2;
            this.p2 = _p2;

            // A single row needs no pitch, so p1 is forced to 0.
            if (this.n1 == 1)
                this.p1 = 0.0;
            else this.p1 = _p1;
            this.e1 = _e1;
            this.d0 = _d0;

            this.UpdateHolesPosition();
        }

        /// <summary>
        /// Replaces the hole list from the stored layout and throws if d0 is not positive. Each row
        /// i1 sits at X = ±(e1i + i1*p1), with n2 holes centred on Y = 0. With n1 2, n2 2, e1i 40,
        /// p1 70 and p2 60, X is -40, 40, -110, 110, Y is -30 and 30, and there are eight holes.
        /// </summary>
        private void UpdateHolesPosition()
        {
            if (d0 <= 0) throw new ArgumentNullException();
            this.Holes = new List<Hole>();

            // inner holes
            for (int i1 = 0; i1 < n1; i1++)
            {
                //first x coordinate of holes
                double x1 = (-e1i - i1 * p1);
                //loop to create holes along y axis
                double minY = -0.5 * (n2 - 1) * p2;
                // A half plate spans only positive X, so the mirrored negative-side holes are
                // skipped.
                if (!this.halfPlate)
                {
                    for (int i2 = 0; i2 < n2; i2++)
                    {
                        double y = minY + i2 * p2;
                        this.Holes.Add(new Hole(x1, y, d0));
                    }
                }
                x1 = e1i + i1 * p1;
                for (int i2 = 0; i2 < n2; i2++)
                {
                    double y = minY + i2 * p2;
                    this.Holes.Add(new Hole(x1, y, d0));
                }
            }
        }

        /// <summary>
        /// Changes only the diameters, not positions; the new value is not checked, and a
        /// non-positive one stops UpdatePlate from regenerating holes.
        /// </summary>
        public void UpdateHolesDiameter(double newDiam)
        {
            this.d0 = newDiam;
            if (this.Holes != null)
            {
                foreach (Hole h in this.Holes)
                {
                    h.d = newDiam;
                }
            }
        }

        /// <summary>
        /// Uses the same corner placement as Plate.GetGeometry: lower Z by Offset, raise by Tp or
        /// Tp/2 for Bottom or Middle binding, apply the offset transform, then add BasePoint.
        /// </summary>
        public override List<SSPoint3D> GetGeometry()
        {
            List<SSPoint3D> geometry = new List<SSPoint3D>();
            Offset offset = new Offset(this.BasePointOffset);
            foreach (Corner c in Corners)
            {
                SSPoint3D pt = new SSPoint3D(c.Point);
                pt.Z = pt.Z - this.Offset;
                if (this.Binding == PlateBinding.Bottom)
                {
                    pt.Z = pt.Z + this.Tp;
                }
                else if (this.Binding == PlateBinding.Middle)
                {
                    pt.Z = pt.Z + this.Tp / 2.0;
                }
                pt.Transform(offset);
                pt.X = pt.X + this.BasePoint.X;
                pt.Y = pt.Y + this.BasePoint.Y;
                pt.Z = pt.Z + this.BasePoint.Z;
                geometry.Add(pt);
            }
            return geometry;
        }
    }
}
