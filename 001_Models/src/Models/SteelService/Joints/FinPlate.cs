/*
 * Models a rectangular fin plate whose outline starts at its local origin, plus a grid of bolt
 * holes measured from its edges. CreateHoles checks and stores the hole pattern, then
 * UpdateHolesPosition rebuilds Holes from it. UpdatePlate resizes the outline and lays the holes
 * out again only when a diameter is already set and the caller asks for it. GetGeometry maps the
 * corners to world points, shifting Z by the offset and binding before BasePointOffset and
 * BasePoint are applied.
 */
using System;
using System.Collections.Generic;

namespace Models.SteelService.Joints {
	public sealed class FinPlate : Plate {
		//Width
		private double _b;
		public double e1 { get; set; }
		public double e2 { get; set; }
		public double p1 { get; set; }
		public double p2 { get; set; }
		public double d0 { get; set; }
		public int n1 { get; set; }
		public int n2 { get; set; }
		/// <summary>
		/// The corners run (0,0), (b,0), (b,h), (0,h), so the plate grows away from the origin;
		/// four corners must exist before b or h is set.
		/// </summary>
		public double b {
			get {
				return this._b;
			}
			set {
				this._b = Math.Abs(value);
				this.Corners[0].Point.X = 0;
				this.Corners[1].Point.X = this._b;
				this.Corners[2].Point.X = this._b;
				this.Corners[3].Point.X = 0;
			}
		}
		//Height
		private double _h;
		public double h {
			get {
				return this._h;
			}
			set {
				this._h = Math.Abs(value);
				this.Corners[0].Point.Y = 0;
				this.Corners[1].Point.Y = 0;
				this.Corners[2].Point.Y = this._h;
				this.Corners[3].Point.Y = this._h;
			}
		}
		public FinPlate ()
			:base () {
			this.Binding = PlateBinding.Bottom;
		}
		public FinPlate (double _b, double _h, double _tp, double _dZ, string _steel) {
			this.Binding = PlateBinding.Bottom;
			for (int i = 0; i < 4; i++) {
				var newCorner = new Corner();
				this.Corners.Add(newCorner);
			}
			this.b = _b;
			this.h = _h;
			this.Offset = _dZ;
			this.Tp = _tp;
			this.Steel = _steel;
		}
		public FinPlate (SSPoint3D _insPoint, Offset _offset, double b, double h, double _tp, double _dZ, string _steel)
			:this (_offset, b, h, _tp, _dZ, _steel) {
			if (_insPoint != null) {
				this.BasePoint = _insPoint;
			} else {
				this.BasePoint = new SSPoint3D();
			}
		}
		public FinPlate (Offset _offset, double b, double h, double _tp, double _dZ, string _steel)
			:this (b, h, _tp, _dZ, _steel) {
			if (_offset != null) {
				this.BasePointOffset = _offset;
			} else {
				_offset = new Offset();
			}
		}
		public void UpdatePlate (double _b, double _h, bool _updateHoles) {
			if (_b <= 0 || _h <= 0) {
				throw new ArgumentException();
			}
			this.b = _b;
			this.h = _h;
			if (this.d0 > 0 & _updateHoles == true) {
				this.UpdateHolesPosition();
			}
		}
		public void CreateHoles (int _n1, double _d0, double _e2, double _p1, double _e1) {
			this.CreateHoles (_n1, _d0, _e2, _p1, _e1, 1);
		}
		public void CreateHoles (int _n1, double _d0, double _e2, double _p1, double _e1, int _n2) {
			this.CreateHoles (_n1, _d0, _e2, _p1, _e1, _n2, 0);
		}
		/// <summary>
		/// Needs at least two rows, positive distances and diameter, and one to three columns. With
		/// one column, p2 is forced to 0 whatever was passed.
		/// </summary>
		public void CreateHoles (int _n1, double _d0, double _e2, double _p1, double _e1, int _n2, double _p2) {
			if (_n1 < 2 || _e2 <= 0 || _p1 <= 0 || _e1 <= 0 || _d0 <= 0) {
				throw new ArgumentException();
			}
			if (_n2 < 1 || _n2 > 3 || _p2 < 0) {
				throw new ArgumentException();
			}
			this.n1 = _n1;
			this.n2 = _n2;
			this.e2 = _e2;
			this.p1 = _p1;
			if (this.n2 == 1) {
				this.p2 = 0;
			} else {
				this.p2 = _p2;
			}
			this.e1 = _e1;
			this.d0 = _d0;
			this.UpdateHolesPosition();
		}
		// ij = 0...(n1 - 1), 00, 10, ...
		// ij = 0...(n2 - 1)
		private void UpdateHolesPosition () {
			// Throws unless d0 is positive. Holes is replaced with a new list filled column by
			// column: x = b - e2 - j*p2 counts in from the far edge, and y = e1 + i*p1. For b 100,
			// e2 30, p2 50, n2 2, e1 40, p1 70 and n1 3, the holes sit at x 70 then x 20, each
			// with y 40, 110, 180.
			if (this.d0 <= 0) {
				throw new ArgumentNullException();
			}
			this.Holes = new List<Hole>();
			for (int j = 0; j < this.n2; j++) {
				var _x = this.b - this.e2 - j * this.p2;
				var _y0 = this.e1;
				for (int i = 0; i < this.n1; i++) {
					var _y = _y0 + i * this.p1;
					this.Holes.Add(new Hole(_x, _y, this.d0));
				}
			}
		}
		/// <summary>
		/// Only the diameter changes: hole positions stay where they were, and the value is not
		/// range-checked, so d0 can become 0 or less here.
		/// </summary>
		public void UpdateHolesDiameter (double newDiam) {
			this.d0 = newDiam;
			if (this.Holes != null) {
				foreach (var local_hole in this.Holes) {
					local_hole.d = newDiam;
				}
			}
		}
		public override List<SSPoint3D> GetGeometry () {
			var outList = new List<SSPoint3D>();
			var PO = new Offset(this.BasePointOffset);
			foreach (var local_corner in this.Corners) {
				var _cp = new SSPoint3D(local_corner.Point);
				_cp.Z -= this.Offset;
				if(this.Binding == PlateBinding.Bottom)
				{
					_cp.Z += this.Tp;
				}
				else if(this.Binding == PlateBinding.Middle)
				{
					_cp.Z += this.Tp / 2;
				}
				_cp.Transform(PO);
				_cp.X = _cp.X + this.BasePoint.X;
				_cp.Y = _cp.Y + this.BasePoint.Y;
				_cp.Z = _cp.Z + this.BasePoint.Z;
				outList.Add(_cp);
			}
			return outList;
		}
	}
}
