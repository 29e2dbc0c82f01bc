/*
 * Describes one outline corner as a 2D point plus a treatment: sharp, rounded or chamfered. The
 * size of the treatment lives in a two-slot array whose meaning depends on type. The r, dPrev and
 * dNext properties touch their slot only while type matches, and return 0 otherwise.
 */
using System;

namespace Models.SteelService.Joints {
	public sealed class Corner : IDeepCopy<Corner> {
		private CornerType _type;
		public SSPoint2D Point { get; set; }
		public CornerType type {
			get {
				return this._type;
			}
			set {
				this._type = value;
			}
		}
		/// <summary>
		/// For Rounded, slot 0 is the radius. For Chamfered, slot 0 is dPrev and slot 1 is dNext.
		/// Changing type does not clear the array, so an old value is read under the new type.
		/// </summary>
		private double[] addInfo;
		public double r {
			get {
				if (this._type == CornerType.Rounded) {
					return this.addInfo[0];
				} else {
					return 0;
				}
			}
			// Writes are ignored unless the corner is already Rounded, and negative values are
			// stored as 0.
			set {
				if(this._type == CornerType.Rounded)
				{
					if (value < 0)
					{
						this.addInfo[0] = 0;
					}
					else
					{
						this.addInfo[0] = value;
					}
				}
			}
		}
		public double dPrev {
			get {
				if (this._type == CornerType.Chamfered) {
					return this.addInfo[0];
				} else {
					return 0;
				}
			}
			set {
				if (this._type == CornerType.Chamfered) {
					if (value < 0) {
						this.addInfo[0] = 0;
					} else {
						this.addInfo[0] = value;
					}
				}
			}
		}
		public double dNext {
			get {
				if (this._type == CornerType.Chamfered) {
					return this.addInfo[1];
				} else {
					return 0;
				}
			}
			set {
				if (this._type == CornerType.Chamfered) {
					if (value < 0) {
						this.addInfo[1] = 0;
					} else {
						this.addInfo[1] = value;
					}
				}
			}
		}
		public Corner () {
			this.Point = new SSPoint2D();
			this.addInfo = new double[2];
			this._type = CornerType.Sharpened;
		}
		public Corner(double x, double y)
			:this() {
				this.Point = new SSPoint2D(x, y);
		}
		public Corner(SSPoint2D _pt)
			:this() {
				this.Point = new SSPoint2D(_pt.X, _pt.Y);
		}
		/// <summary>
		/// The type is set before r because the setter would otherwise drop the value; the radius
		/// is made positive first, so -5 gives r = 5.
		/// </summary>
		public Corner(SSPoint2D _pt, double Radius)
			:this(_pt) {
			this._type = CornerType.Rounded;
			this.r = Math.Abs(Radius);
		}
		public Corner(SSPoint2D _pt, double dprev, double dnext)
			:this(_pt) {
			this._type = CornerType.Chamfered;
			this.dPrev = Math.Abs(dprev);
			this.dNext = Math.Abs(dnext);
		}
		/// <summary>
		/// The array is rebuilt so that the copy and the original do not share corner sizes.
		/// </summary>
		public Corner DeepCopy () {
			var outCorner = new Corner();
			outCorner.Point = new SSPoint2D(this.Point.X, this.Point.Y);
			outCorner.addInfo = new double[] { this.addInfo[0], this.addInfo[1] };
			outCorner._type = this._type;
			return outCorner;
		}
	}
}
