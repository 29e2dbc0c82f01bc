/*
 * Holds one bolt hole as a 2D centre and a diameter; the diameter setter stores the absolute
 * value.
 */
using System;

namespace Models.SteelService.Joints
{
	public sealed class Hole
	{
		private double _d;
		public SSPoint2D Center { get; set; }

		public double d
		{
			get
			{
				return _d;
			}

			set
			{
				_d = Math.Abs(value);
			}
		}

		private Hole() { }

		public Hole(double diameter)
		{
			d = diameter;
			Center = new SSPoint2D();
		}

		public Hole(double dx, double dy, double diameter)
		{
			d = diameter;		
			Center = new SSPoint2D(dx, dy);
		}

		public static Hole CreateDefault()
		{
			return new Hole(50.0 / 1000, 50.0 / 1000, 22.0 / 1000);
		}
	}
}
