/*
 * Models a flat gusset plate as a 4- or 5-corner polygon in its own XY plane, plus a grid of bolt
 * holes, for the ToColumnBase, ToBeam and ToBrace kinds. Each kind has a constructor chain:
 * insertion point, then offset, then a core constructor. The core constructor checks the
 * dimensions, sets the corner count and fills Corners through the matching CreateCorners method.
 * For ToColumnBase and ToBeam plates, CreateHoles must run before GetBgp or GetLGuss, because
 * those measure the plate at the first hole's X. UpdateHgp edits corners in place, and GetGeometry
 * maps the current corners through the plate offset and BasePoint.
 */
using Models.GeneralConstants;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.SteelService.Joints
{
	public sealed class GussetPlate : Plate
	{
		/// <summary>
		/// e1 is the X of the first hole row, p1 is the X step between rows and p2 is the Y spacing
		/// of holes within a row; CreateHoles sets all three.
		/// </summary>
		public double e1 { get; set; }

		public double e2 { get; set; }

		public double p1 { get; set; }

		public double p2 { get; set; }

		/// <summary>
		/// d0 is the diameter given to every Hole; UpdateHolesDiameter changes it together with the
		/// existing holes.
		/// </summary>
		public double d0 { get; set; }

		public int n1 { get; set; }

		public int n2 { get; set; }

		/// <summary>
		/// b and h are stored as absolute values. The right edge sits at X = b - ddx, and a
		/// ToColumnBase top corner sits at Y = h - ddy, so that plate spans h in Y.
		/// </summary>
		public double b { get; set; }

		public double h { get; set; }

		/// <summary>
		/// ddx puts the left edge at X = -ddx; ddy makes the right edge run from Y = -ddy to Y =
		/// ddy.
		/// </summary>
		public double ddx { get; set; }

		public double ddy { get; set; }

		/// <summary>
		/// hgp01 is the Y of the top corner for ToBeam and ToBrace; hgp02 is the depth below Y = 0
		/// of corner 4 (ToBeam, two edges) or corner 3 (ToBrace).
		/// </summary>
		public double hgp01 { get; set; }

		public double hgp02 { get; set; }

		/// <summary>
		/// dy is the depth of the left bottom corner when both edges are supported; the
		/// ToColumnBase constructor rejects a dy larger than ddy.
		/// </summary>
		public double dy { get; set; }

		/// <summary>
		/// gamma is in degrees and is converted to radians before each tangent or cosine.
		/// </summary>
		public double gamma { get; set; }

		/// <summary>
		/// nPt is the corner count: 4 with one supported edge, otherwise 5; ToBrace plates always
		/// get 4.
		/// </summary>
		public int nPt { get; set; }

		public bool oneEdgeSupport { get; set; }

		public GussetType gussetType { get; set; }

		/// <summary>
		/// Creates a plate with Bottom binding, Unknown type and no corners; for Unknown, GetBgp
		/// returns h, and GetHgp and GetLGuss return 0.
		/// </summary>
		public GussetPlate()
		{
			Binding = PlateBinding.Bottom;
			gussetType = GussetType.Unknown;
		}

		/// <summary>
		/// Delegates to the offset constructor, then sets BasePoint, using a new point when none is
		/// given.
		/// </summary>
		public GussetPlate(SSPoint3D _insPoint, Offset _offset, double b, double h, double _tp, double _ddx, double _ddy, double _dy, bool _oneEdgeSupport, double gamma, double _dZ, string _steel)
			: this(_offset, b, h, _tp, _ddx, _ddy, _dy, _oneEdgeSupport, gamma, _dZ, _steel)
		{
			if (_insPoint != null)
			{
				this.BasePoint = _insPoint;
			}
			else
			{
				this.BasePoint = new SSPoint3D();
			}
		}

		/// <summary>
		/// Delegates to the core constructor and keeps a non-null offset as BasePointOffset.
		/// </summary>
		public GussetPlate(Offset _offset, double b, double h, double _tp, double _ddx, double _ddy, double _dy, bool _oneEdgeSupport, double gamma, double _dZ, string _steel)
			: this(b, h, _tp, _ddx, _ddy, _dy, _oneEdgeSupport, gamma, _dZ, _steel)
		{
			if (_offset != null)
			{
				this.BasePointOffset = _offset;
			}
			else
			{
				_offset = new Offset();
			}
		}

		/// <summary>
		/// Core ToColumnBase constructor. It throws ArgumentException when gamma is 90 or more,
		/// checked on the signed value before Math.Abs, when h is below 2*ddy (which would give a
		/// negative rise), or when dy exceeds ddy.
		/// </summary>
		public GussetPlate(double _b, double _h, double _tp, double _ddx, double _ddy, double _dy, bool _oneEdgeSupport, double gamma, double _dZ, string _steel)
		{
			Binding = PlateBinding.Middle;

			if(gamma >= 90)
				throw new ArgumentException();

			this.b = Math.Abs(_b);
			this.h = Math.Abs(_h);

			Tp = Math.Abs(_tp);
			this.ddx = Math.Abs(_ddx);
			this.ddy = Math.Abs(_ddy);

			if (((this.h) - 2.0 * this.ddy) < 0)
				throw new ArgumentException();

			dy = Math.Abs(_dy);
			if (dy > ddy)
				throw new ArgumentException();

			this.h = Math.Abs(_h);
			Offset = _dZ;
			this.gamma = Math.Abs(gamma);

			Steel = _steel;
			oneEdgeSupport = _oneEdgeSupport;

			if (oneEdgeSupport)
				nPt = 4;
			else
				nPt = 5;

			// CreateCorners1 writes to indices 0 to nPt-1, so these must be the first entries in
			// Corners.
			for (int i = 0; i < nPt; i++)
				Corners.Add(new Corner());

			CreateCorners1();
			gussetType = GussetType.ToColumnBase;
		}

		/// <summary>
		/// Corners 0 and 1 form the right edge. Edge 1 to 2 rises hr = h - 2*ddy at angle gamma, so
		/// corner 2 sits hr/tan(gamma) further left. Example: b = 300, h = 200, ddx = ddy = 10,
		/// gamma = 45 gives (290,-10), (290,10), (110,190).
		/// </summary>
		private void CreateCorners1()
		{
			Corners[0].Point.X = b - ddx;
			Corners[0].Point.Y = (-1) * (ddy);
			
			Corners[1].Point.X = Corners[0].Point.X;
			Corners[1].Point.Y = ddy;

			double hr = h - 2.0 * ddy;
			double tanGamma = Math.Tan(gamma * Math.PI / 180);

			Corners[2].Point.X = Corners[0].Point.X - hr / tanGamma;
			Corners[2].Point.Y = h - ddy;

			if (oneEdgeSupport)
			{
				Corners[3].Point.X = -(ddx);
				Corners[3].Point.Y = (-1) * ddy;
			}
			else
			{
				// With two supported edges, the left bottom corner rises to -dy, and corner 4
				// closes the bevel at Y = -ddy, (ddy - dy)/tan(gamma) right of the left edge.
				Corners[3].Point.X = -(ddx);
				Corners[3].Point.Y = (-1) * (dy);

				double leng = ddy - dy;
				leng = leng / tanGamma;

				Corners[4].Point.X = leng - ddx;
				Corners[4].Point.Y = (-1) * ddy;
			}
		}

		public GussetPlate( SSPoint3D _insPoint, Offset _offset, double b, double h, double _tp, double _ddx, double _ddy, double _dy, double _hgp01, double _hgp02, bool _oneEdgeSupport, double gamma, double _dZ, string _steel)
			: this(_offset, b, h, _tp, _ddx, _ddy, _dy, _hgp01, _hgp02, _oneEdgeSupport, gamma, _dZ, _steel)
		{
			if (_insPoint != null)
			{
				this.BasePoint = _insPoint;
			}
			else
			{
				this.BasePoint = new SSPoint3D();
			}
		}

		public GussetPlate(Offset _offset, double b, double h, double _tp, double _ddx, double _ddy, double _dy, double _hgp01, double _hgp02, bool _oneEdgeSupport, double gamma, double _dZ, string _steel)
			: this(b, h, _tp, _ddx, _ddy, _dy, _hgp01, _hgp02, _oneEdgeSupport, gamma, _dZ, _steel)
		{
			if (_offset != null)
			{
				this.BasePointOffset = _offset;
			}
			else
			{
				_offset = new Offset();
			}
		}

		/// <summary>
		/// Core ToBeam constructor, with the same gamma and h checks; dy, hgp01 and hgp02 are
		/// stored as given, without Math.Abs or a dy check.
		/// </summary>
		public GussetPlate(double _b, double _h, double _tp, double _ddx, double _ddy, double _dy, double _hgp01, double _hgp02, bool _oneEdgeSupport, double gamma, double _dZ, string _steel)
		{
			Binding = PlateBinding.Middle;

			if(gamma >= 90)
				throw new ArgumentException();

			this.b = Math.Abs(_b);
			this.h = Math.Abs(_h);

			Tp = Math.Abs(_tp);
			this.ddx = Math.Abs(_ddx);
			this.ddy = Math.Abs(_ddy);

			if (((this.h) - 2.0 * this.ddy) < 0)
				throw new System.ArgumentException();

			this.dy = _dy;
			this.hgp01 = _hgp01;
			this.hgp02 = _hgp02;

			this.h = Math.Abs(_h);
			this.Offset = _dZ;
			this.gamma = Math.Abs(gamma);

			this.Steel = _steel;
			this.oneEdgeSupport = _oneEdgeSupport;

			if (oneEdgeSupport)
				nPt = 4;
			else
				nPt = 5;

			for (int i = 0; i < nPt; i++)
				Corners.Add(new Corner());

			CreateCorners2();
			gussetType = GussetType.ToBeam;
		}

		/// <summary>
		/// The top sloped edge rises from corner 1 to Y = hgp01. With two supported edges, corner 4
		/// lies below it at Y = -hgp02, (hgp02 - ddy)/tan(gamma) left of the right edge.
		/// </summary>
		private void CreateCorners2()
		{
			Corners[0].Point.X = b - ddx;
			Corners[0].Point.Y = (-1) * ddy;

			Corners[1].Point.X = Corners[0].Point.X;
			Corners[1].Point.Y = ddy;

			double hr = hgp01 - ddy;

			double tanGamma = Math.Tan(gamma * Math.PI / 180);
			Corners[2].Point.X = Corners[0].Point.X - hr / tanGamma;
			Corners[2].Point.Y = hgp01;

			if (oneEdgeSupport)
			{
				Corners[3].Point.X = -(ddx);
				Corners[3].Point.Y = (-1) * ddy;
			}
			else
			{
				Corners[3].Point.X = -(ddx);
				Corners[3].Point.Y = (-1) * (dy);

				hr = hgp02 - ddy;

				Corners[4].Point.X = Corners[0].Point.X - hr / tanGamma;
				Corners[4].Point.Y = -hgp02 ;
			}
		}

		public GussetPlate(SSPoint3D _insPoint, Offset _offset, double b, double h, double _tp, double _ddx, double _ddy, double _hgp01, double _hgp02, double gamma, double _dZ, string _steel)
			: this(_offset, b, h, _tp, _ddx, _ddy, _hgp01, _hgp02, gamma, _dZ, _steel)
		{
			if (_insPoint != null)
			{
				this.BasePoint = _insPoint;
			}
			else
			{
				this.BasePoint = new SSPoint3D();
			}
		}

		public GussetPlate(Offset _offset, double b, double h, double _tp, double _ddx, double _ddy, double _hgp01, double _hgp02, double gamma, double _dZ, string _steel)
			: this(b, h, _tp, _ddx, _ddy, _hgp01, _hgp02, gamma, _dZ, _steel)
		{
			if (_offset != null)
			{
				this.BasePointOffset = _offset;
			}
			else
			{
				_offset = new Offset();
			}
		}

		/// <summary>
		/// Core ToBrace constructor, with the same checks; oneEdgeSupport is forced to true, so the
		/// plate always has 4 corners.
		/// </summary>
		public GussetPlate(double _b, double _h, double _tp, double _ddx, double _ddy, double _hgp01, double _hgp02, double gamma, double _dZ, string _steel)
		{
			Binding = PlateBinding.Middle;

			if(gamma >= 90)
				throw new ArgumentException();

			this.b = Math.Abs(_b);
			this.h = Math.Abs(_h);

			Tp = Math.Abs(_tp);
			this.ddx = Math.Abs(_ddx);
			this.ddy = Math.Abs(_ddy);

			if ((this.h - 2.0 * this.ddy) < 0)
				throw new ArgumentException();

			this.hgp01 = _hgp01;
			this.hgp02 = _hgp02;

			this.h = Math.Abs(_h);
			this.Offset = _dZ;
			this.gamma = Math.Abs(gamma);

			Steel = _steel;
			oneEdgeSupport = true;

			if (oneEdgeSupport)
				nPt = 4;
			else
				nPt = 5;

			for (int i = 0; i < nPt; i++)
				Corners.Add(new Corner());

			CreateCorners3();
			gussetType = GussetType.ToBrace;
		}

		/// <summary>
		/// Corner 2 is on the left edge at Y = hgp01, and corner 3 lies (hgp01 + hgp02)*tan(gamma)
		/// right of that edge at Y = -hgp02. Example: ddx = 10, hgp01 = hgp02 = 100, gamma = 30
		/// puts corner 3 near (105.5, -100).
		/// </summary>
		private void CreateCorners3()
		{
			Corners[0].Point.X = b - ddx;
			Corners[0].Point.Y = (-1) * ddy;

			Corners[1].Point.X = Corners[0].Point.X;
			Corners[1].Point.Y = ddy;

			double tanGamma = Math.Tan(gamma * Math.PI / 180);

			Corners[2].Point.X = (-1) * ddx;
			Corners[2].Point.Y = hgp01;

			Corners[3].Point.X = (-1) * ddx + (hgp01 + hgp02) * tanGamma;
			Corners[3].Point.Y = -hgp02;
		}

		/// <summary>
		/// These overloads fill in two holes per row and a row step p1 of 0, which places every row
		/// at X = e1.
		/// </summary>
		public void CreateHoles(int _n1, double _d0, double _e2, double _p2, double _e1)
		{
			CreateHoles(_n1, _d0, _e2, _p2, _e1, 2, 0);
		}

		public void CreateHoles(int _n1, double _d0, double _e2, double _p2, double _e1, int _n2)
		{
			CreateHoles(_n1, _d0, _e2, _p2, _e1, _n2, 0);
		}
		/// <summary>
		/// Accepts only 2 or 3 holes per row, at least one row, a non-negative p1 and positive e1,
		/// e2, p2 and d0. Any other input throws before a field changes.
		/// </summary>
		public void CreateHoles(int _n1, double _d0, double _e2, double _p2, double _e1, int _n2, double _p1)
		{
			if (_n2 < 2 || _n2 > 3)
				throw new ArgumentException();

			if (_e2 <= 0 || _p2 <= 0 || _d0 <= 0)
				throw new System.ArgumentException();

			if (_n1 < 1 || _p1 < 0)
				throw new ArgumentException();

			if (_e1 <= 0)
				throw new ArgumentException();


			this.n1 = _n1;
			this.n2 = _n2;
			this.e2 = _e2;
			this.p1 = _p1;

			if (n2 == 1)
				p2 = 0;
			else
				p2 = _p2;

			this.e1 = _e1;
			this.d0 = _d0;


			UpdateHolesPosition();
		}

		/// <summary>
		/// Replaces Holes with n1 rows at X = e1 + i*p1, each holding n2 holes centred on Y = 0 and
		/// p2 apart. Example: e1 = 40, p1 = 70, n1 = 2, n2 = 3, p2 = 60 gives X values 40 and 110,
		/// each with Y values -60, 0 and 60.
		/// </summary>
		private void UpdateHolesPosition()
		{
			if (d0 <= 0)
				throw new ArgumentNullException();

			Holes = new List<Hole>();

			for (int i = 0; i < n1; i++)
			{
				double dx = e1 + i * p1;
				double dy = (-0.5) * ((n2 - 1)) * p2;

				for (int j = 0; j < n2; j++)
				{
					double dyy = dy + j * p2;
					Holes.Add(new Hole(dx, dyy, d0));
				}
			}
		}

		/// <summary>
		/// Changes only the diameters, of d0 and of the existing holes; hole positions stay as they
		/// are.
		/// </summary>
		public void UpdateHolesDiameter(double newDiam)
		{
			d0 = newDiam;
			if (Holes != null)
			{
				foreach (var h in Holes)
				{
					h.d = newDiam;
				}
			}
		}

		/// <summary>
		/// Each corner is shifted in local Z by -Offset and by the plate thickness (all of Tp for
		/// Bottom binding, half for Middle, none otherwise). It is then passed through Transform
		/// with a copy of BasePointOffset, and only after that translated by BasePoint.
		/// </summary>
		public override List<SSPoint3D> GetGeometry()
		{
			var points = new List<SSPoint3D>();
			var offset = new Offset(this.BasePointOffset);
			foreach (var c in Corners)
			{
				var p = new SSPoint3D(c.Point);
				p.Z = p.Z - Offset;
				
				if (Binding == PlateBinding.Bottom)
					p.Z = p.Z + Tp;
				else if (Binding == PlateBinding.Middle)
					p.Z = p.Z + Tp / 2.0;

				p.Transform(offset);

				p.X = p.X + BasePoint.X;
				p.Y = p.Y + BasePoint.Y;
				p.Z = p.Z + BasePoint.Z;

				points.Add(p);
			}

			return points;
		}

		public double GetBgp()
		{
			return GetBgp(0);
		}

		/// <summary>
		/// Returns the plate depth in Y along a vertical line, rounded to 4 decimals. ToColumnBase
		/// and ToBeam place that line at the first hole's X, so without holes the call throws.
		/// </summary>
		public double GetBgp(double dist = 0)
		{
			double ret = 0;
			if (gussetType == GussetType.ToColumnBase)
			{
				double rx = Holes.FirstOrDefault().Center.X;

				if (Corners[2].Point.X >= rx)
				{
					ret = Math.Abs(Corners[2].Point.Y - Corners[0].Point.Y);
				}
				else
				{
					// The top edge is interpolated linearly from corner 1, where the depth is
					// 2*ddy, to corner 2. Example: corners (290,10) and (110,190) with a hole at X
					// = 200 give 180*90/180 + 20 = 110.
					double lnDx = Math.Abs(Corners[1].Point.X - Corners[2].Point.X);
					double hnDx = Math.Abs(Corners[1].Point.X - rx);

					ret = Math.Abs(Corners[2].Point.Y - Corners[1].Point.Y) * hnDx / lnDx + 2 * ddy;
				}
			}
			else if (gussetType == GussetType.ToBeam)
			{
				double rx = Holes.FirstOrDefault().Center.X;

				if (oneEdgeSupport)
				{
					if (Corners[2].Point.X >= rx)
					{
						ret = Math.Abs(Corners[2].Point.Y - Corners[0].Point.Y);
					}
					else
					{
						double lnDx = Math.Abs(Corners[1].Point.X - Corners[2].Point.X);
						double hnDx = Math.Abs(Corners[1].Point.X - rx);

						ret = Math.Abs(Corners[2].Point.Y - Corners[1].Point.Y) * hnDx / lnDx + 2 * ddy;
					}
				}
				else
				{
					// With two supported edges, the part below Y = 0 (edge 0 to 4) and the part
					// above (edge 1 to 2) are computed separately and added.
					double temp = 0;
					if (Corners[4].Point.X >= rx)
					{
						temp = Math.Abs(Corners[4].Point.Y);
					}
					else
					{
						double lnDx = Math.Abs(Corners[0].Point.X - Corners[4].Point.X);
						double hnDx = Math.Abs(Corners[0].Point.X - rx);

						temp = Math.Abs(Corners[4].Point.Y - Corners[0].Point.Y) * hnDx / lnDx + Math.Abs(Corners[0].Point.Y);
					}

					ret = temp;

					temp = 0;
					if (Corners[2].Point.X >= rx)
					{
						temp = Math.Abs(Corners[2].Point.Y);
					}
					else
					{
						double lnDx = Math.Abs(Corners[1].Point.X - Corners[2].Point.X);
						double hnDx = Math.Abs(Corners[1].Point.X - rx);

						double dy = Math.Abs(Corners[2].Point.Y - Corners[1].Point.Y);
						temp = dy * hnDx / lnDx + Math.Abs(Corners[1].Point.Y);
					}

					ret += temp;
				}
			}
			else if (gussetType == GussetType.ToBrace)
			{
				// For ToBrace, dist is divided by cos(gamma) to give an X shift. The line is taken
				// at the larger shifted X of corners 2 and 3, and the depth is read off edges 0 to
				// 3 and 1 to 2.
				double cs = Math.Cos(gamma * Math.PI / 180);
				double dist1 = dist / cs;

				double tx1 = Corners[2].Point.X + dist1;
				double tx2 = Corners[3].Point.X + dist1;

				double xx;
				if (tx1 < tx2)
					xx = tx2;
				else
					xx = tx1;

				double dy = Corners[3].Point.Y - Corners[0].Point.Y;
				double dx = Corners[3].Point.X - Corners[0].Point.X;

				double y1 = Corners[0].Point.Y + (dy / dx) * (xx - Corners[0].Point.X);

				dy = Corners[2].Point.Y - Corners[1].Point.Y;
				dx = Corners[2].Point.X - Corners[1].Point.X;

				double y2 = Corners[1].Point.Y + (dy / dx) * (xx - Corners[1].Point.X);

				ret = Math.Abs(y1) + Math.Abs(y2);
			}
			else
			{
				ret = h;
			}

			return Math.Round(ret, 4);
		}

		/// <summary>
		/// Returns an edge length rounded to 4 decimals. A 5-corner ToColumnBase uses edge 2 to 3,
		/// a 5-corner ToBeam uses edge 3 to 4, and ToBrace gives |corner 2 Y| + |corner 3 Y|;
		/// anything else gives 0.
		/// </summary>
		public double GetHgp()
		{
			double ret = 0;
			switch (gussetType)
			{
				case GussetType.Unknown:
					break;
				case GussetType.ToColumnBase:
					if (nPt == 5)
					{
						double dx = Math.Pow((Corners[3].Point.X - Corners[2].Point.X), 2);
						double dy = Math.Pow((Corners[3].Point.Y - Corners[2].Point.Y), 2);
						ret = Math.Sqrt(dx + dy);
					}

					break;
				case GussetType.ToBeam:
					if (nPt == 5)
					{
						double dx = Math.Pow((Corners[3].Point.X - Corners[4].Point.X), 2);
						double dy = Math.Pow((Corners[3].Point.Y - Corners[4].Point.Y), 2);
						ret = Math.Sqrt(dx + dy);
					}
					break;
				case GussetType.ToBrace:
					double lenTop = Corners[2].Point.Y;
					double lenDown = Corners[3].Point.Y;

					ret = Math.Abs(lenTop) + Math.Abs(lenDown);
					break;
				default:
					break;
			}

			return Math.Round(ret, 4);
		}

		/// <summary>
		/// Returns how far the first hole lies right of corner 2, or the smaller such distance for
		/// corners 2 and 4 with two supported edges. A corner not left of the hole counts as 0;
		/// ToBrace and Unknown give 0.
		/// </summary>
		public double GetLGuss()
		{
			double ret = 0;
			switch (gussetType)
			{
				case GussetType.Unknown:
					ret = 0;
					break;

				case GussetType.ToColumnBase:
					double rx = Holes.FirstOrDefault().Center.X;

					if (oneEdgeSupport)
					{
						if (Corners[2].Point.X < rx)
						{
							ret = rx - Corners[2].Point.X;
						}
					}
					else
					{
						double t1 = 0;
						double t2 = 0;

						if (Corners[2].Point.X < rx)
							t1 = rx - Corners[2].Point.X;

						if (Corners[4].Point.X < rx)
							t2 = rx - Corners[4].Point.X;

						ret = Math.Min(t1, t2);
					}

					break;

				case GussetType.ToBeam:
					rx = Holes.FirstOrDefault().Center.X;

					if (oneEdgeSupport)
					{
						if (Corners[2].Point.X < rx)
						{
							ret = rx - Corners[2].Point.X;
						}
					}
					else
					{
						var t1 = 0.0;
						var t2 = 0.0;

						if (Corners[2].Point.X < rx)
							t1 = rx - Corners[2].Point.X;

						if (Corners[4].Point.X < rx)
							t2 = rx - Corners[4].Point.X;

						ret = Math.Min(t1, t2);
					}

					break;

				case GussetType.ToBrace:
					ret = 0;

					break;
			}

			return Math.Round(ret, 4);
		}

		/// <summary>
		/// For a 5-corner ToBeam plate, corner 3 stays fixed and the 3-to-4 vector is scaled to
		/// length |_newHgp|. Example: corners (-10,-5) and (50,-85) are 100 apart, so a new length
		/// of 50 moves corner 4 to (20,-45).
		/// </summary>
		public void UpdateHgp(double _newHgp)
		{
			if (gussetType == GussetType.ToBeam && nPt == 5)
			{
				double lenA = Math.Abs(_newHgp);

				double dx = Corners[3].Point.X - Corners[4].Point.X;
				double dy = Corners[3].Point.Y - Corners[4].Point.Y;

				double lenB = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));

				double dist = lenA / lenB;

				Corners[4].Point.X = Corners[3].Point.X + dist * (Corners[4].Point.X - Corners[3].Point.X);
				Corners[4].Point.Y = Corners[3].Point.Y + dist * (Corners[4].Point.Y - Corners[3].Point.Y);
			}

			// For ToBrace, the new length is split equally into hgp01 and hgp02. Corner 2 moves up
			// by dy and left by dy*tan(gamma), and corner 3 moves down and right by the same
			// amounts. ddx is then reset from the leftmost corner, so b - ddx still equals corner
			// 0's X.
			if (gussetType == GussetType.ToBrace)
			{
				double lenA = Math.Abs(_newHgp);

				double rr = lenA * 0.5;
				hgp01 = lenA * 0.5;
				hgp02 = hgp01;

				h = lenA;

				double dy = rr - Corners[2].Point.Y;

				double temp = Math.Tan(gamma * Math.PI / 180);
				double dx = dy * temp;

				Corners[2].Point.Y = Corners[2].Point.Y + dy;
				Corners[2].Point.X = Corners[2].Point.X - dx;

				Corners[3].Point.Y = Corners[3].Point.Y - dy;
				Corners[3].Point.X = Corners[3].Point.X + dx;

				ddx = -Math.Min(Corners[2].Point.X, Corners[3].Point.X);
				b = ddx + Corners[0].Point.X;
			}
		}
	}
}
