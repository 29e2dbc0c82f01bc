/*
 * Describes steel cross-sections, how they are classified and the material resistance values.
 * CreateProfileSection chooses by source string: "USER" (in any case) parses a welded I-section
 * from its name and computes its properties, and anything else copies a row from
 * ISteelServiceInterfaces. SectionType derives the manufacture type and shape from the standard
 * and type strings, and Sy() and Corners branch on it. hw and S_y treat a stored zero as "not set"
 * and derive a value instead. Corners is built once and cached, and both copy methods clear the
 * cache.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using Models.SteelService.Joints;

namespace Models.SteelService
{
	public sealed class ProfileDescription
	{
		public string MatName { get; set; }
		public string MatStandard { get; set; }
		public string SecName { get; set; }
		public string SecStandard { get; set; }
		public double LambdaLim { get; set; }
	}

	public sealed class ProfileSection : IDeepCopy<ProfileSection>
	{
		public const string USERDEFINED = "USER";
		public const char SPLITSYMBOL_IKS = 'x';
		public const char SPLITSYMBOL_MINUS = '-';
		public const char SPLITSYMBOL_UNDERLINE = '_';
		public const Units.Dimensions IN_METERS = Units.Dimensions.m;

		public const string I_PROFILE = "I";
		public const string WELDED_I_PROFILE = "WELDED-I";
		public const string ROLLED_I_PROFILE = "ROLLED-I";
		
		public const string WELDED = "WELDED";
		public const string COLDFORMED = "COLDFORMED";
		public const string HOTFINISHED = "HOTFINISHED";
		public const string UNKNOWN = "UNKNOWN";

		public const string EN10219 = "EN10219";
		public const string EN10210 = "EN10210";
		public const string EN10365 = "EN10365";

		public SourceType Source;
		public string Standard;
		public string Name;
		public string SectionTypeStr;
		public SectionType SectionType;
		//Dimensions
		public double b;                      // Зкк
		public double h;                      // h	
		public double t;                      // t	
		public double D;                      // d по табл
		//Distances to centroid
		public double ymin;                   // y0	
		public double ymax;                   // Zкк-y0
		public double zmin;                   // z0	
		public double zmax;                   // h-z0
		/// <summary>
		/// Zero means "not set"; the hw getter then derives h − 2·tf.
		/// </summary>
		private double _hw;                   // hw
		public double tw;                     // tw
		public double tf;                     // tf
		public double r;                      // r
		//Areas
		public double A;                      // A
		public double A_y;                    // Avy
		public double A_z;                    // Avz
		public double Aeff;                   // Aeff
		//Perimeters
		public double U;                      // U
		//Weight
		public double g;                      // G
		//Moment of inertia
		public double Iy;                     // Iy	
		public double Ieff_y;                 // Iyeff	
		public double Iz;                     // Iz
		public double Ieff_z;                 // Iqeff	
		public double It;                     // It	
		public double Iw;                     // Iw
		public double ry;                     // Ү	
		public double rz;                     // Z
		//Module of crosssection
		//1-st class Wy slenderness  Wpl
		//elastic Wy elastic
		public double Wel_y;                  // Wy
		public double Wel_z;                  // Wz
		//2-nd class Wy slenderness - Weffy
		public double Weff_y;                 // Weff y
		public double Weff_y_com;             // Weff y URC сжатие
		public double Weff_y_ten;             // Weff y LRT растяжение
		public double eNy;                    // eN y
		public double eNz;                    // eN z
		public double dBy;                    // Δу
		public double dBz;                    // Δz
		public double Weff_z;                 // Weff z
		public double Weff_z_com;             // Weff y URC сжатие
		public double Weff_z_ten;             // Weff y LRT растяжение
		//3-d class Wy slenderness - Alpha
		public double Wpl_y;                  // Wpl y
		public double Wpl_z;                  // Wpl z
		/// <summary>
		/// Alias that reads and writes t.
		/// </summary>
		public double s
		{
			set { t = value; }
			get { return t; }
		}
		public double hw
		{
			get
			{
				if (_hw != 0)
				{
					return _hw;
				}
				else
				{
					return h - 2 * tf;
				}
			}
			set { _hw = value; }
		}

		/// <summary>
		/// Alias that reads and writes b, so setting bf also changes b.
		/// </summary>
		public double  bf
		{
			get{ return b; }
			set { b = value; }
		}

		private double s_y;    //Static Moment
		public double S_z;
		/// <summary>
		/// Returns the stored value unless it is zero, in which case Sy() computes it; assigning 0
		/// turns the computed fallback back on.
		/// </summary>
		public double S_y
		{
			get
			{
				if (s_y != 0)
				{
					return s_y;
				}
				else
				{
					return this.Sy();
				}
			}
			set { s_y = value; }
		}

		/// <summary>
		/// First moment of area for half the section, for I-sections only; any other SectionType
		/// combination gives 0. Rolled sections add the root-radius term, welded sections do not.
		/// </summary>
		private double Sy()
		{
			double res = 0;
			if(SectionType.Type == ManufactureType.ROLLED && SectionType.Profile == SectionProfile.I)
			{
				// Area of an r-by-r square minus a quarter circle of radius r.
				double cR = r * r * (1 - Math.PI / 4);
				double h1 = 0.0;
				// Flange term: area bf·tf times its lever arm (hw + tf)/2.
				res = bf * tf * (hw + tf) / 2;
				// Half-web term: area hw/2·tw times its lever arm hw/4.
				res += hw * tw * hw / 4 / 2;
				res += 2 * cR * (hw / 2 - r + h1);

			}
			else if (SectionType.Type == ManufactureType.WELDED && SectionType.Profile == SectionProfile.I)
			{
				res = bf * tf * (hw + tf) / 2;
				res += hw * tw * hw / 4 / 2;
			}
			return res;
		}

		//section corners-points
		private List<Corner> _corners;
		/// <summary>
		/// Computed on the first read from the current b, h, tf and tw, then cached; later
		/// dimension changes do not rebuild it.
		/// </summary>
		public List<Corner> Corners
		{
			get
			{
				if (_corners == null)
				{
					this._corners = new List<Corner>();
					if (this.SectionType.Profile == SectionProfile.I)
					{
						_corners.Add(new Corner(new SSPoint2D(-b / 2, -h / 2)));
						_corners.Add(new Corner(new SSPoint2D(b / 2, -h / 2)));
						_corners.Add(new Corner(new SSPoint2D(b / 2, -h / 2 + tf)));
						_corners.Add(new Corner(new SSPoint2D(tw / 2, -h / 2 + tf)));
						_corners.Add(new Corner(new SSPoint2D(tw / 2, h / 2 - tf)));
						_corners.Add(new Corner(new SSPoint2D(b / 2, h / 2 - tf)));
						_corners.Add(new Corner(new SSPoint2D(b / 2, h / 2)));
						_corners.Add(new Corner(new SSPoint2D(-b / 2, h / 2)));
						_corners.Add(new Corner(new SSPoint2D(-b / 2, h / 2 - tf)));
						_corners.Add(new Corner(new SSPoint2D(-tw / 2, h / 2 - tf)));
						_corners.Add(new Corner(new SSPoint2D(-tw / 2, -h / 2 + tf)));
						_corners.Add(new Corner(new SSPoint2D(-b / 2, -h / 2 + tf)));
					}
					else
					{
						// Any non-I profile is reduced to the four corners of its b × h bounding
						// rectangle.
						_corners.Add(new Corner(new SSPoint2D(-b / 2, -h / 2)));
						_corners.Add(new Corner(new SSPoint2D(b / 2, -h / 2)));
						_corners.Add(new Corner(new SSPoint2D(b / 2, h / 2)));
						_corners.Add(new Corner(new SSPoint2D(-b / 2, h / 2)));
					}
				}
				return _corners;
			}
		}

		public ProfileSection()
		{
		}

		/// <summary>
		/// MemberwiseClone copies the numbers and string references; SectionType gets a new
		/// instance so the copy can change it on its own, and this requires SectionType to be
		/// non-null.
		/// </summary>
		public ProfileSection ShallowCopy()
		{
			ProfileSection newSec = (ProfileSection)this.MemberwiseClone();
			newSec.SectionType = this.SectionType.ShallowCopy();
			// Clearing the cache makes the copy rebuild its corners from its own dimensions.
			newSec._corners = null;
			return newSec;
		}
		/// <summary>
		/// Produces exactly what ShallowCopy produces.
		/// </summary>
		public ProfileSection DeepCopy()
		{
			ProfileSection newSec = (ProfileSection)this.MemberwiseClone();
			newSec.SectionType = this.SectionType.ShallowCopy();
			newSec._corners = null;
			return newSec;
		}

		/// <summary>
		/// dataProvider is required even for user-defined profiles, because it is checked before
		/// the branch.
		/// </summary>
		public static ProfileSection CreateProfileSection(string inSource, string inName, ISteelServiceInterfaces dataProvider)
		{
			if (dataProvider == null)
			{
				throw new ArgumentNullException("Argument dataProvider is NULL!!!");
			}

			ProfileSection newProfile;
			if (inSource.ToUpper() == USERDEFINED)
			{
				newProfile = InitUserProfile(inSource, inName);
			}
			else
			{
				newProfile = InitStandardProfile(inSource, inName, dataProvider);
			}
			return newProfile;
		}

		/// <summary>
		/// Fetches the section from dataProvider by name and standard, then rebuilds it with
		/// derived type strings and SourceType.DataBase.
		/// </summary>
		public static ProfileSection InitStandardProfile(string inStandard, string inName, ISteelServiceInterfaces dataProvider)
		{
			if (dataProvider == null)
			{
				throw new ArgumentNullException("Argument dataProvider is NULL!!!");
			}

			ProfileSection sect = dataProvider.GetSectionByName(inName, inStandard);
			
			// The code is the text after the last underscore, e.g. "UB_EN10365" gives "EN10365"; a
			// standard with no underscore is used whole.
			string code = inStandard.Split(SPLITSYMBOL_UNDERLINE).Last();
			string secTypeStr = String.Empty;
			// EN10365 keeps the database type string unchanged, while the other codes prefix it
			// with COLDFORMED-, HOTFINISHED- or UNKNOWN-, e.g. "CHS_EN10210" gives "HOTFINISHED-"
			// plus the uppercased type.
			switch (code.ToUpper())
			{
				case ProfileSection.EN10219:
					secTypeStr = ProfileSection.COLDFORMED + "-" + sect.SectionTypeStr.ToUpper();
					break;
				case ProfileSection.EN10210:
					secTypeStr = ProfileSection.HOTFINISHED + "-" + sect.SectionTypeStr.ToUpper();
					break;
				case ProfileSection.EN10365:
					secTypeStr = sect.SectionTypeStr;
					break;
				default:
					secTypeStr = ProfileSection.UNKNOWN + "-" + sect.SectionTypeStr.ToUpper();
					break;
			}

			// Built from the raw database type string, not from secTypeStr; SectionType does its
			// own splitting and uppercasing.
			SectionType secType = new SectionType(code, sect.SectionTypeStr);

			// Initializers run in order, so bf = sect.bf overwrites b. hw comes through sect's
			// getter, so a zero becomes h − 2·tf and is then stored. Aeff starts equal to A, and
			// the Weff fields are seeded from the source's Wel and Weff values.
			ProfileSection newSec = new()
			{
				SectionTypeStr = secTypeStr,
				SectionType = secType,
				Source = SourceType.DataBase,
				Standard = inStandard,
				Name = inName,
				b = sect.b,
				h = sect.h,
				D = sect.D,
				t = sect.s,
				ymin = sect.ymin,
				ymax = sect.ymax,
				zmin = sect.zmin,
				zmax = sect.zmax,
				hw = sect.hw,
				tw = sect.tw,
				tf = sect.tf,
				r = sect.r,
				bf = sect.bf,
				A = sect.A,
				Aeff = sect.A,
				g = sect.g,
				U = sect.U,
				Iy = sect.Iy,
				Iz = sect.Iz,
				It = sect.It,
				Iw = sect.Iw,
				ry = sect.ry,
				rz = sect.rz,
				Wel_y = sect.Wel_y,
				Wel_z = sect.Wel_z,
				Weff_y = sect.Wel_y,
				Weff_y_ten = sect.Weff_y,
				Weff_y_com = sect.Weff_y,
				Weff_z = sect.Wel_z,
				Weff_z_ten = sect.Weff_z,
				Weff_z_com = sect.Weff_z,
				Wpl_y = sect.Wpl_y,
				Wpl_z = sect.Wpl_z,
				S_y = sect.S_y,
				S_z = sect.S_z
			};
			return newSec;
		}

		/// <summary>
		/// Expects "I" then h, b, tf and tw, separated by 'x'. Each dimension is divided by 1000,
		/// the section is typed USER/I (welded), and its properties are computed from thin-plate
		/// formulas.
		/// </summary>
		public static ProfileSection InitUserProfile(string inStandard, string inName)
		{
			string[] delims = inName.Split(ProfileSection.SPLITSYMBOL_IKS);
			// At least five parts are needed, and any parts beyond the fifth are ignored. The
			// check on delims[0] is case-sensitive.
			if (delims.Length > 4)
			{
				if (ProfileSection.I_PROFILE.Equals(delims[0]))
				{
					ProfileSection newSec = new ProfileSection();
					newSec.SectionTypeStr = ProfileSection.WELDED_I_PROFILE;
					newSec.SectionType = new SectionType(ProfileSection.USERDEFINED, ProfileSection.I_PROFILE);
					
					newSec.Source = SourceType.UserDefined;
					newSec.Standard = inStandard;
					newSec.Name = inName;

					// Example "Ix300x150x10x6" gives h 0.3, b 0.15, tf 0.01 and tw 0.006.
					newSec.b = double.Parse(delims[2], CultureInfo.InvariantCulture) / 1000.0;
					newSec.h = double.Parse(delims[1], CultureInfo.InvariantCulture) / 1000.0;
					newSec.ymin = -newSec.b / 2;
					newSec.ymax = newSec.b / 2;
					newSec.zmin = -newSec.h / 2;
					newSec.zmax = newSec.h / 2;

					newSec.tf = double.Parse(delims[3], CultureInfo.InvariantCulture) / 1000.0;
					// Stored explicitly, so the hw getter returns it rather than deriving it
					// again. In the example it is 0.28.
					newSec.hw = newSec.h - 2 * newSec.tf;
					newSec.tw = double.Parse(delims[4], CultureInfo.InvariantCulture) / 1000.0;

					newSec.bf = newSec.b;

					// In the example: 2·0.15·0.01 + 0.28·0.006 = 0.00468.
					newSec.A = 2 * newSec.bf * newSec.tf + newSec.hw * newSec.tw;

					newSec.g = newSec.A*7850;

					// Outer flange faces, four flange edges, inner flange faces and the two web
					// faces; this matches the perimeter of the Corners outline.
					newSec.U = 2 * newSec.bf + 4 * newSec.tf + 2 * (newSec.bf - newSec.tw) + newSec.hw * 2;

					// Distance from the centroid to the mid-thickness of a flange: 0.145 in the
					// example.
					double zf = newSec.hw / 2 + newSec.tf / 2;
					// Web about its own centre, plus each flange's own term and its parallel-axis
					// term bf·tf·zf².
					newSec.Iy = newSec.tw * newSec.hw * newSec.hw * newSec.hw / 12 + 2 * (newSec.bf * newSec.tf * newSec.tf * newSec.tf / 12 + newSec.bf * newSec.tf * zf * zf);

					// Web term plus two flanges, each tf·bf³/12.
					newSec.Iz = newSec.hw * newSec.tw * newSec.tw * newSec.tw / 12 + newSec.tf * newSec.bf * newSec.bf * newSec.bf / 6;

					newSec.ry = Math.Sqrt(newSec.Iy / newSec.A);
					newSec.rz = Math.Sqrt(newSec.Iz / newSec.A);

					// Sum of length·thickness³/3 over the two flanges and the web.
					newSec.It = (2 * newSec.bf * newSec.tf * newSec.tf * newSec.tf + newSec.hw * newSec.tw * newSec.tw * newSec.tw) / 3;

					// The bf and tf powers cancel, so this works out to Iz·zf².
					newSec.Iw = 4 * zf * zf * newSec.Iz * Math.Pow(newSec.bf, 6) * newSec.tf * newSec.tf / Math.Pow(newSec.bf * newSec.bf * newSec.bf * newSec.tf * 2, 2);

					// Divided by the extreme-fibre distances h/2 and b/2 set above.
					newSec.Wel_y = newSec.Iy / newSec.zmax;
					newSec.Wel_z = newSec.Iz / newSec.ymax;

					// Half-section first moment about y, matching the welded branch of Sy().
					newSec.S_y = newSec.bf * newSec.tf * zf + newSec.hw / 2 * newSec.tw * (newSec.hw / 4);
					// Two half-flanges at lever arm bf/4 plus half the web at tw/4.
					newSec.S_z = 2 * (newSec.bf / 2) * newSec.tf * (newSec.bf / 4) + newSec.tw / 2 * newSec.hw * (newSec.tw / 4);
					return newSec;
				}
				else
				{
					throw new ArgumentException("Type of profile unknown:" + delims[0]);
				}
			}
			throw new ArgumentException("Description of profile unknown:" + inName);
		}

		public bool GeomCalc()
		{
			return true;
		}
	}


	#region SectionType
	public sealed class SectionType
	{
		public SectionProfile Profile {get; set; }
		public ManufactureType Type { get; set; }
		public SectionType()
		{

		}

		public SectionType(string _standard, string _profile)
		{
			// Takes the text after the last underscore, uppercased; "USER" maps to WELDED, and any
			// unmatched code maps to UNKNOWN.
			string code = _standard.Split('_').Last().ToUpper();
			// Takes the text after the last hyphen, uppercased, so "WELDED-I" gives "I"; text that
			// is not an enum name gives SectionProfile.UNKNOWN.
			string pt = _profile.Split('-').Last().ToUpper();

			switch (code)
			{
				case "EN10219":
					this.Type = ManufactureType.COLDFORMED;
					break;
				case "EN10210":
					this.Type = ManufactureType.HOTFINISHED;
					break;
				case "EN10365":
					this.Type = ManufactureType.ROLLED;
					break;
				case "USER":
					this.Type = ManufactureType.WELDED;
					break;
				default:
					this.Type = ManufactureType.UNKNOWN;
					break;
			}

			if (Enum.TryParse(pt, out SectionProfile prof))
			{
				this.Profile = prof;
			}
			else
			{
				this.Profile = SectionProfile.UNKNOWN;
			}

		}

		/// <summary>
		/// Json.NET uses this constructor, matching the type and profile parameters to the
		/// serialized properties.
		/// </summary>
		[JsonConstructor]
		public SectionType(ManufactureType type, SectionProfile profile)
		{
			this.Type=type;
			this.Profile=profile;	
		}

		public SectionType ShallowCopy()
		{
			return new SectionType(this.Type, this.Profile);
		}
	}
	#endregion

	#region ResistanceSet
	/// <summary>
	/// DeepCopy copies Fy, Fu and T into a new instance.
	/// </summary>
	public sealed class ResistanceSet:IDeepCopy<ResistanceSet>
	{
		public double Fy { get; set; }
		public double Fu { get; set; }
		public double T { get; set; }

		public ResistanceSet DeepCopy()
		{
			return new ResistanceSet()
			{
				Fy=this.Fy,
				Fu=this.Fu,
				T=this.T
			};
		}
	}
	#endregion
}
