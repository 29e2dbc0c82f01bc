/*
 * Models a rectangular plate centred on its insertion point, whose four corner points follow its
 * width and height. GetGeometry turns the corners into world points in three steps. It first
 * shifts them along local Z by the depth offset and binding, then applies BasePointOffset, then
 * adds BasePoint.
 */
using System;
using System.Collections.Generic;

namespace Models.SteelService.Joints {
	public sealed class EndPlate : Plate {
		//Width
		private double _b;
		/// <summary>
		/// The setter writes X of Corners 0 to 3, so four corners must already exist; b = 200 puts
		/// them at -100, 100, 100, -100.
		/// </summary>
		public double b {
			get {
				return this._b;
			}
			set {
				this._b = Math.Abs(value);
				this.Corners[0].Point.X = -0.5 * this._b;
				this.Corners[1].Point.X = 0.5 * this._b;
				this.Corners[2].Point.X = 0.5 * this._b;
				this.Corners[3].Point.X = -0.5 * this._b;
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
				this.Corners[0].Point.Y = -0.5 * this._h;
				this.Corners[1].Point.Y = -0.5 * this._h;
				this.Corners[2].Point.Y = 0.5 * this._h;
				this.Corners[3].Point.Y = 0.5 * this._h;
			}
		}
		public EndPlate ()
			:base () {
			this.Binding = PlateBinding.Top;
		}
		/// <summary>
		/// The corners are added before b and h are set, because those setters index the first four
		/// entries. Once both are set, the order is bottom-left, bottom-right, top-right, top-left.
		/// </summary>
		public EndPlate (double _b, double _h, double _tp, double _dZ, string _steel, PlateBinding plateBinding = PlateBinding.Top) {
			this.Binding = plateBinding;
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
		public EndPlate (SSPoint3D _insPoint, Offset _offset, double b, double h, double _tp, double _dZ, string _steel, PlateBinding plateBinding = PlateBinding.Top)
			:this (_offset, b, h, _tp, _dZ, _steel, plateBinding) {
			if (_insPoint != null) {
				this.BasePoint = _insPoint;
			} else {
				this.BasePoint = new SSPoint3D();
			}
		}
		public EndPlate (Offset _offset, double b, double h, double _tp, double _dZ, string _steel, PlateBinding plateBinding = PlateBinding.Top)
			:this (b, h, _tp, _dZ, _steel, plateBinding) {
			if (_offset != null) {
				this.BasePointOffset = _offset;
			} else {
				_offset = new Offset();
			}
		}
		public void UpdatePlate (double _b, double _h, bool _updateHoles = true) {
			// Zero or negative sizes throw here, although the setters alone would take their
			// absolute value.
			if (_b <= 0 || _h <= 0) {
				throw new ArgumentException();
			}
			this.b = _b;
			this.h = _h;
		}
		public override List<SSPoint3D> GetGeometry () {
			var outList = new List<SSPoint3D>();
			var PO = new Offset(this.BasePointOffset);
			foreach (var local_corner in this.Corners) {
				var _cp = new SSPoint3D(local_corner.Point);
				// Z drops by Offset; Bottom then adds Tp, Middle adds Tp/2 and Top adds nothing.
				// With Offset 10, Tp 20 and Bottom binding, the net shift is +10 before the
				// transform.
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
