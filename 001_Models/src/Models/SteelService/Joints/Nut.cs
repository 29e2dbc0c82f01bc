/*
 * Describes a nut by size, steel and standard, with a placement and a geometry. The constants give
 * standard and steel strings, and the parameterless constructor starts with empty strings and a
 * zero placement.
 */
namespace Models.SteelService.Joints
{
	public sealed class Nut
	{
		public const string REGULARNUT = "EN_ISO4032";
		public const string DEFAULTSTEELPREFIX = "H";
		public const string HIGHSTRENGTHNUT = "EN14399-3";
		public const string DEFAULTNUTSTEELCLASS = "8";

		public string Size { get; set; }
		public string Steel { get; set; }
		public string Standard { get; set; }
		public SSPoint3D BasePoint { get; set; }
		public Offset BasePointOffset { get; set; }
		public double Offset { get; set; }
		public NutGeometry Geometry { get; set; }

		public Nut()
		{
			Steel = string.Empty;
			Standard = string.Empty;
			Size = string.Empty;
			BasePoint = new SSPoint3D();
			BasePointOffset = new Offset();
		}

		public Nut(AnchorBolt bolt) { }
	}

	/// <summary>
	/// Four nut dimensions that can only be set through the constructor.
	/// </summary>
	public sealed class NutGeometry
	{
		public double m { get; private set; }
		public double s { get; private set; }
		public double e { get; private set; }
		public double d { get; private set; }

		public NutGeometry() { }

		public NutGeometry(double _m, double _s, double _e, double _d)
		{
			m = _m;
			s = _s;
			e = _e;
			d = _d;
		}
	}
}
