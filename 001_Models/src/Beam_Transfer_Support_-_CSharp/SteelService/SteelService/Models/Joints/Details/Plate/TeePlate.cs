/*
 * Models a rectangular plate whose corners and bolt-hole grid are kept in local plate coordinates
 * and turned into placed points on demand. Setting b or h rewrites the corner coordinates at once.
 * CreateHoles stores the bolt layout and rebuilds Holes, and UpdatePlate resizes the plate and can
 * rebuild the holes from that stored layout. The constructors add the four corners before setting
 * b or h, because both setters index Corners 0 to 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.SteelService.Joints
{
    public sealed class TeePlate : Plate
    {
        private double _b;
        private double _h;

        public TeePlate()
        {
            Binding = PlateBinding.Middle;

            for (var i = 0; i < 4; i++)
            {
                var corner = new Corner();
                Corners.Add(corner);
            }
        }

        public TeePlate(double _b, double _h, double _tp, double _dZ, string _steel)
        {
            Binding = PlateBinding.Middle;

            for (var i = 0; i < 4; i++)
            {
                var corner = new Corner();
                Corners.Add(corner);
            }

            b = _b;
            h = _h;
            Offset = _dZ;
            Tp = _tp;
            Steel = _steel;
        }

        public TeePlate(SSPoint3D _insPoint, Offset _offset, double b, double h, double _tp, double _dZ, string _steel)
            : this(_offset, b, h, _tp, _dZ, _steel)
        {
            if (_insPoint != null)
            {
                BasePoint = _insPoint;
            }
            else
            {
                BasePoint = new SSPoint3D();
            }
        }

        public TeePlate(Offset _offset, double b, double h, double _tp, double _dZ, string _steel)
            : this(b, h, _tp, _dZ, _steel)
        {
            if (_offset != null)
            {
                BasePointOffset = _offset;
            }
            else
            {
                BasePointOffset = new Offset();
            }
        }

        public double e1
        {
            get;
            set;
        } // distance from a bolt axis to the plate edges along plate dimension [m]

        public double e2
        {
            get;
            set;
        } // distance from a bolt axis to the upper/lower plate edge [m]

        public double p1
        {
            get;
            set;
        } // distance between bolt axes along plate dimension [m]

        public double p2
        {
            get;
            set;
        } // distance between bolt axes along beam axis [m]

        public double d0
        {
            get;
            set;
        } // bolt hole diameter [m]

        public int n1
        {
            get;
            set;
        } // number of bolt rows along beam axis [-]

        public int n2
        {
            get;
            set;
        } // number of bolt rows perpendicular to beam axis [-]

        /// <summary>
        /// Stores the absolute value, so -0.2 becomes 0.2, and centres the width on Y: corners 0
        /// and 1 go to -b/2 and corners 2 and 3 go to +b/2.
        /// </summary>
        public double b
        {
            get => _b; // plate width [m]
            set
            {
                _b = Math.Abs(value);

                var temp = 0.5 * _b;
                Corners[0].Point.Y = -temp;
                Corners[1].Point.Y = -temp;
                Corners[2].Point.Y = temp;
                Corners[3].Point.Y = temp;
            }
        }

        /// <summary>
        /// Stores the absolute value and spans X from 0 to h; with b = 0.2 and h = 0.3 the corners
        /// run (0, -0.1), (0.3, -0.1), (0.3, 0.1), (0, 0.1).
        /// </summary>
        public double h
        {
            get => _h; // plate length [m]
            set
            {
                _h = Math.Abs(value);

                Corners[0].Point.X = 0.0;
                Corners[1].Point.X = _h;
                Corners[2].Point.X = _h;
                Corners[3].Point.X = 0.0;
            }
        }

        public void UpdatePlate(double _b, double _h) =>
            UpdatePlate(_b, _h, true);

        /// <summary>
        /// Throws ArgumentException for a zero or negative size before changing anything. Holes are
        /// rebuilt only when d0 is positive and _updateHoles is true, so a plate that has no holes
        /// yet is resized without error.
        /// </summary>
        public void UpdatePlate(double _b, double _h, bool _updateHoles)
        {
            if (_b <= 0.0 || _h <= 0.0)
            {
                throw new ArgumentException();
            }

            b = _b;
            h = _h;

            if ((d0 > 0.0) & _updateHoles)
            {
                UpdateHolesPosition();
            }
        }

        public void CreateHoles(int _n1, double _d0, double _e2, double _p2, double _e1) =>
            CreateHoles(_n1, _d0, _e2, _p2, _e1, 2);

        public void CreateHoles(int _n1, double _d0, double _e2, double _p2, double _e1, int _n2) =>
                    CreateHoles(_n1, _d0, _e2, _p2, _e1, _n2, 0.0);

        /// <summary>
        /// Throws ArgumentException, storing nothing, unless n2 is 2 or 3, n1 is at least 1, p1 is
        /// not negative, and e1, e2, p2 and d0 are positive. For a single row p1 is forced to 0.
        /// </summary>
        public void CreateHoles(int _n1, double _d0, double _e2, double _p2, double _e1, int _n2, double _p1)
        {
            if (_n2 < 2 || _n2 > 3 || _e2 <= 0 || _p2 <= 0 || _d0 <= 0)
            {
                throw new ArgumentException();
            }

            if (_n1 < 1 || _p1 < 0.0 || _e1 <= 0)
            {
                throw new ArgumentException();
            }

            n1 = _n1;
            n2 = _n2;
            e2 = _e2;
            p2 = _p2;

            if (n1 == 1)
            {
                p1 = 0.0;
            }
            else
            {
                p1 = _p1;
            }

            e1 = _e1;
            d0 = _d0; // because of holes redraw

            UpdateHolesPosition();
        }

        /// <summary>
        /// Replaces Holes with an n1 by n2 grid: row i sits at X = e1 + i*p1, and the columns are
        /// centred on Y = 0 with spacing p2. For n1 = 2, n2 = 3, e1 = 0.05, p1 = 0.07 and p2 =
        /// 0.06, the rows lie at X = 0.05 and 0.12 and the columns at Y = -0.06, 0 and 0.06, giving
        /// six holes.
        /// </summary>
        private void UpdateHolesPosition()
        {
            if (d0 <= 0.0)
            {
                throw new ArgumentNullException();
            }

            Holes = new List<Hole>();

            for (var curriendRow = 0; curriendRow < n1; curriendRow++)
            {
                var x = e1 + curriendRow * p1;
                var startLocationY = -(.5 * (n2 - 1)) * p2;
                for (var curriendColumn = 0; curriendColumn < n2; curriendColumn++)
                {
                    var y = startLocationY + curriendColumn * p2;
                    Holes.Add(new Hole(x, y, d0));
                }
            }
        }

        /// <summary>
        /// Changes d0 and each existing hole's diameter in place, without moving holes or checking
        /// the value; if Holes is null, only d0 changes.
        /// </summary>
        public void UpdateHolesDiameter(double newDiam)
        {
            d0 = newDiam;

            if (Holes != null)
            {
                foreach (var hole in Holes)
                {
                    hole.d = newDiam;
                }
            }
        }

        /// <summary>
        /// Returns one point per corner, in Corners order. Each point is lowered by Offset and
        /// raised by Tp for Bottom or by Tp/2 for Middle, with no shift for other bindings. It is
        /// then transformed by an Offset built from BasePointOffset and moved by BasePoint. For Tp
        /// = 0.02 and Offset = 0.01, a Middle plate gets a net Z shift of 0 before the transform.
        /// </summary>
        public override List<SSPoint3D> GetGeometry()
        {
            var geometry = new List<SSPoint3D>();
            var beamParentLocationTransform = new Offset(BasePointOffset);
            foreach (var corner in Corners)
            {
                var cornerClone = new SSPoint3D(corner.Point);

                // update z-coordinate
                cornerClone.Z -= Offset;

                // update with plate binding type (bottom flange, web or top flange)
                if (Binding == PlateBinding.Bottom)
                {
                    cornerClone.Z += Tp;
                }
                else if (Binding == PlateBinding.Middle)
                {
                    cornerClone.Z += .5 * Tp;
                }

                // rotate
                cornerClone.Transform(beamParentLocationTransform);

                // move in 3D space
                cornerClone.X += BasePoint.X;
                cornerClone.Y += BasePoint.Y;
                cornerClone.Z += BasePoint.Z;

                geometry.Add(cornerClone);
            }

            return geometry;
        }
    }
}
