/*
 * Models a concrete foundation as a rectangle centred on its base point, with a separate
 * thickness. Its width and length are kept in step with its four corner points.
 */
using System;
using System.Collections.Generic;

namespace Models.SteelService.Joints {
	public sealed class Foundation {
		public FoundationType Type { get; set; }
		public Concrete Material { get; set; }
		public List<Corner> corners { get; set; }
		public PlateBinding binding { get; set; }
		public SSPoint3D basePoint { get; set; }
		public Offset basePointOffset { get; set; }
		public double offset { get; set; }
		private double _b;
		public double Width {
			get {
				return this._b;
			}
			// The setter writes X of corners 0 to 3, so any list assigned to corners needs at
			// least four entries; Width 800 gives -400, 400, 400, -400.
			set {
				this._b = Math.Abs(value);
				this.corners[0].Point.X = -this._b / 2;
				this.corners[1].Point.X = this._b / 2;
				this.corners[2].Point.X = this._b / 2;
				this.corners[3].Point.X = -this._b / 2;
			}
		}
		private double _h;
		public double Length {
			get {
				return this._h;
			}
			set {
				this._h = Math.Abs(value);
				this.corners[0].Point.Y = -this._h / 2;
				this.corners[1].Point.Y = -this._h / 2;
				this.corners[2].Point.Y = this._h / 2;
				this.corners[3].Point.Y = this._h / 2;
			}
		}
		private double _tp;
		public double Thickness {
			get {
				return this._tp;
			}
			set {
				this._tp = Math.Abs(value);
			}
		}
		/////////////////////////////////////////CTOR
		public Foundation () {
			// The four sharp corners are created here so the Width and Length setters can index
			// them. The defaults are Top binding and FoundationType.Uknown.
			this.binding = PlateBinding.Top;
			this.Material = new Concrete();
			this.basePoint = new SSPoint3D();
			this.basePointOffset = new Offset();
			this.Type = FoundationType.Uknown;
			this.corners = new List<Corner>();
			for (int i = 0; i < 4; i++) {
				this.corners.Add(new Corner());
			}
		}
	}
}
