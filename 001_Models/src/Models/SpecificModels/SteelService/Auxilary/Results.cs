using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.SteelService
{
	/// <summary>
	/// Utilisation ratios per check. Indices 0-8 are strength and 9-15 stability. This order must
	/// stay the same in ValueByIndex, ExtremeMemberResults.byIndex and the index arrays below.
	/// </summary>
	public sealed class MemberResults
	{
		#region Fields
		public double Location;

		public double n_N;      // Расчет на прочность. Продольная сила
		public double n_V_y;    // Расчет на прочность. Поперечная сила оси OY       V_y
		public double n_V_z;    // Расчет на прочность. Поперечная сила оси OZ       V_z
		public double n_T;      // Расчет на прочность. Крутящий момент              T
		public double n_M_y;    // Расчет на прочность. Изгибающий момент оси OY     M_y
		public double n_M_z;    // Расчет на прочность. Изгибающий момент оси OZ     M_z
		public double n_NM_y;   // Расчет на прочность. Продольная сила с моментом оси OY
		public double n_NM_z;   // Расчет на прочность. Продольная сила с моментом оси OZ
		public double n_NM_yz;  // Расчет на прочность. Продольная сила с моментом оси OY и OZ

		public double n_Nb;     // Расчет на устойчивость. Продольная сила           N_b
		public double n_Vb_y;   // Расчет на устойчивость. Поперечная сила оси OY    Vb_y
		public double n_Vb_z;   // Расчет на устойчивость. Поперечная сила оси OZ    Vb_z
		public double n_Mb_y;   // Расчет на устойчивость. Изгибающий момент оси OY  Mb_y
		public double n_Mb_z;   // Расчет на устойчивость. Изгибающий момент оси OZ  Mb_z
		public double n_NMb_y;  // Расчет на устойчивость. Продольная сила с моментом оси OY
		public double n_NMb_z;  // Расчет на устойчивость. Продольная сила с моментом оси OZ
		#endregion

		public void SetAll(double res)
		{
			this.n_N = res;
			this.n_V_y = res;
			this.n_V_z = res;
			this.n_T = res;
			this.n_M_y = res;
			this.n_M_z = res;
			this.n_NM_y = res;
			this.n_NM_z = res;
			this.n_NM_yz = res;
			this.n_Nb = res;
			this.n_Vb_y = res;
			this.n_Vb_z = res;
			this.n_Mb_y = res;
			this.n_Mb_z = res;
			this.n_NMb_y = res;
			this.n_NMb_z = res;
		}

		/// <summary>
		/// Exactly 16 slots; any other index throws ArgumentException.
		/// </summary>
		public double ValueByIndex(int Ind)
		{
			double res = 0;
			switch (Ind)
			{
				case 0: res = this.n_N; break;
				case 1: res = this.n_V_y; break;
				case 2: res = this.n_V_z; break;
				case 3: res = this.n_T; break;
				case 4: res = this.n_M_y; break;
				case 5: res = this.n_M_z; break;
				case 6: res = this.n_NM_y; break;
				case 7: res = this.n_NM_z; break;
				case 8: res = this.n_NM_yz; break;
				case 9: res = this.n_Nb; break;
				case 10: res = this.n_Vb_y; break;
				case 11: res = this.n_Vb_z; break;
				case 12: res = this.n_Mb_y; break;
				case 13: res = this.n_Mb_z; break;
				case 14: res = this.n_NMb_y; break;
				case 15: res = this.n_NMb_z; break;
				default:
					throw new ArgumentException($"Index out of range [0,{16 - 1}]:{Ind}");
			}
			return res;
		}

		/// <summary>
		/// A par[0] of -1 checks all 16 values; otherwise only the listed indices are checked.
		/// Bounds are inclusive and the loop stops at the first value outside them. An empty par
		/// throws on par[0], and a NaN value fails the check.
		/// </summary>
		public static bool isRange(double min, double max, MemberResults Results, int[] par)
		{
			int i = 0;
			int parN = par.Length;
			bool res = false;
			if (par[0] == -1)
			{
				do
				{
					res = Results.ValueByIndex(i) >= min && Results.ValueByIndex(i) <= max;
					i++;
				} while (res && i < 16);
			}
			else
			{
				do
				{
					res = Results.ValueByIndex(par[i]) >= min && Results.ValueByIndex(par[i]) <= max;
					i++;
				} while (res && i < parN);
			}
			return res;
		}

		public static bool isAllOK(MemberResults Results)
		{
			// Every ratio must lie in [0, 1], so a negative ratio also fails.
			return isRange(0, 1, Results, new int[] { -1 });
		}

		public static bool isBraceOK(MemberResults Results)
		{
			// Index 0 is n_N and 9 is n_Nb: braces are judged on axial checks only.
			int[] par = new int[] { 0, 9 };
			return isRange(0, 1, Results, par);
		}

		public static bool isRangeStrength(double min, double max, MemberResults Results)
		{
			//   'n_N 		// Расчет на прочность. Продольная сила
			//	'n_V_y 		// Расчет на прочность. Поперечная сила оси OY       V_y
			//	'n_V_z 		// Расчет на прочность. Поперечная сила оси OZ       V_z
			//	'n_T 		// Расчет на прочность. Крутящий момент              T
			//	'n_M_y		// Расчет на прочность. Изгибающий момент оси OY     M_y
			//	'n_M_z 		// Расчет на прочность. Изгибающий момент оси OZ     M_z
			//	'n_NM_y		// Расчет на прочность. Продольная сила с моментом оси OY
			//	'n_NM_z		// Расчет на прочность. Продольная сила с моментом оси OZ
			//	'n_NM_yz	// Расчет на прочность. Продольная сила с моментом оси OY и OZ
			int[] par = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
			return isRange(min, max, Results, par);
		}

		public static bool isOKStrength(MemberResults Results)
		{
			return isRangeStrength(0, 1, Results);
		}

		public static bool isRangeBuckling(double min, double max, MemberResults Results)
		{
			//	'n_Nb 		// Расчет на устойчивость. Продольная сила           N_b
			//	'n_Vb_y 	// Расчет на устойчивость. Поперечная сила оси OY    Vb_y
			//	'n_Vb_z 	// Расчет на устойчивость. Поперечная сила оси OZ    Vb_z
			//	'n_Mb_y 	// Расчет на устойчивость. Изгибающий момент оси OY  Mb_y
			//	'n_Mb_z 	// Расчет на устойчивость. Изгибающий момент оси OZ  Mb_z
			//	'n_NMb_y	// Расчет на устойчивость. Продольная сила с моментом оси OY
			//	'n_NMb_z	// Расчет на устойчивость. Продольная сила с моментом оси OZ		
			int[] par = new int[] { 9, 10, 11, 12, 13, 14, 15 };
			return isRange(min, max, Results, par);
		}

		public static bool isOKBuckling(MemberResults Results)
		{
			return isRangeBuckling(0, 1, Results);
		}

	}

	public sealed class ExtremeRsnResults
	{
		public int RsnID;
		public double Location;
		public double Result;

		public ExtremeRsnResults() { }

		/// <summary>
		/// All fields are value types, so a memberwise clone shares nothing.
		/// </summary>
		public ExtremeRsnResults ShallowCopy()
		{
			return (ExtremeRsnResults)this.MemberwiseClone();
		}
	}

	public sealed class ExtremeMemberResults
	{
		public List<ExtremeRsnResults> n_N_max;
		public List<ExtremeRsnResults> n_V_y_max;
		public List<ExtremeRsnResults> n_V_z_max;
		public List<ExtremeRsnResults> n_T_max;
		public List<ExtremeRsnResults> n_M_y_max;
		public List<ExtremeRsnResults> n_M_z_max;
		public List<ExtremeRsnResults> n_NM_y_max;
		public List<ExtremeRsnResults> n_NM_z_max;
		public List<ExtremeRsnResults> n_NM_yz_max;
		public List<ExtremeRsnResults> n_Nb_max;
		public List<ExtremeRsnResults> n_Vb_y_max;
		public List<ExtremeRsnResults> n_Vb_z_max;
		public List<ExtremeRsnResults> n_Mb_y_max;
		public List<ExtremeRsnResults> n_Mb_z_max;
		public List<ExtremeRsnResults> n_NMb_y_max;
		public List<ExtremeRsnResults> n_NMb_z_max;

		public ExtremeMemberResults() { }

		/// <summary>
		/// New lists with copied entries, so the copy and the source share no list or element. Null
		/// lists stay null.
		/// </summary>
		public ExtremeMemberResults ShallowCopy()
		{
			ExtremeMemberResults newRes = new();
			if (this.n_N_max != null)
			{
				newRes.n_N_max = new();
				foreach (var el in this.n_N_max)
				{ newRes.n_N_max.Add(el.ShallowCopy()); }
			}

			if (this.n_V_y_max != null)
			{
				newRes.n_V_y_max = new();
				foreach (var el in this.n_V_y_max)
				{ newRes.n_V_y_max.Add(el.ShallowCopy()); }
			}

			if (this.n_V_z_max != null)
			{
				newRes.n_V_z_max = new();
				foreach (var el in this.n_V_z_max)
				{ newRes.n_V_z_max.Add(el.ShallowCopy()); }
			}

			if (this.n_T_max != null)
			{
				newRes.n_T_max = new();
				foreach (var el in this.n_T_max)
				{ newRes.n_T_max.Add(el.ShallowCopy()); }
			}

			if (this.n_M_y_max != null)
			{
				newRes.n_M_y_max = new();
				foreach (var el in this.n_M_y_max)
				{ newRes.n_M_y_max.Add(el.ShallowCopy()); }
			}

			if (this.n_M_z_max != null)
			{
				newRes.n_M_z_max = new();
				foreach (var el in this.n_M_z_max)
				{ newRes.n_M_z_max.Add(el.ShallowCopy()); }
			}

			if (this.n_NM_y_max != null)
			{
				newRes.n_NM_y_max = new();
				foreach (var el in this.n_NM_y_max)
				{ newRes.n_NM_y_max.Add(el.ShallowCopy()); }
			}

			if (this.n_NM_z_max != null)
			{
				newRes.n_NM_z_max = new();
				foreach (var el in this.n_NM_z_max)
				{ newRes.n_NM_z_max.Add(el.ShallowCopy()); }
			}

			if (this.n_NM_yz_max != null)
			{
				newRes.n_NM_yz_max = new();
				foreach (var el in this.n_NM_yz_max)
				{ newRes.n_NM_yz_max.Add(el.ShallowCopy()); }
			}

			if (this.n_Nb_max != null)
			{
				newRes.n_Nb_max = new();
				foreach (var el in this.n_Nb_max)
				{ newRes.n_Nb_max.Add(el.ShallowCopy()); }
			}

			if (this.n_Vb_y_max != null)
			{
				newRes.n_Vb_y_max = new();
				foreach (var el in this.n_Vb_y_max)
				{ newRes.n_Vb_y_max.Add(el.ShallowCopy()); }
			}

			if (this.n_Vb_z_max != null)
			{
				newRes.n_Vb_z_max = new();
				foreach (var el in this.n_Vb_z_max)
				{ newRes.n_Vb_z_max.Add(el.ShallowCopy()); }
			}

			if (this.n_Mb_y_max != null)
			{
				newRes.n_Mb_y_max = new();
				foreach (var el in this.n_Mb_y_max)
				{ newRes.n_Mb_y_max.Add(el.ShallowCopy()); }
			}

			if (this.n_Mb_z_max != null)
			{
				newRes.n_Mb_z_max = new();
				foreach (var el in this.n_Mb_z_max)
				{ newRes.n_Mb_z_max.Add(el.ShallowCopy()); }
			}

			if (this.n_NMb_y_max != null)
			{
				newRes.n_NMb_y_max = new();
				foreach (var el in this.n_NMb_y_max)
				{ newRes.n_NMb_y_max.Add(el.ShallowCopy()); }
			}

			if (this.n_NMb_z_max != null)
			{
				newRes.n_NMb_z_max = new();
				foreach (var el in this.n_NMb_z_max)
				{ newRes.n_NMb_z_max.Add(el.ShallowCopy()); }
			}
			return newRes;
		}

		/// <summary>
		/// May return null for a list that was never set.
		/// </summary>
		public List<ExtremeRsnResults> byIndex(int Ind)
		{
			switch (Ind)
			{
				case 0: return this.n_N_max; 
				case 1: return this.n_V_y_max; 
				case 2: return this.n_V_z_max; 
				case 3: return this.n_T_max; 
				case 4: return this.n_M_y_max; 
				case 5: return this.n_M_z_max; 
				case 6: return this.n_NM_y_max; 
				case 7: return this.n_NM_z_max; 
				case 8: return this.n_NM_yz_max; 
				case 9: return this.n_Nb_max; 
				case 10: return this.n_Vb_y_max; 
				case 11: return this.n_Vb_z_max; 
				case 12: return this.n_Mb_y_max; 
				case 13: return this.n_Mb_z_max; 
				case 14: return this.n_NMb_y_max; 
				case 15:  return this.n_NMb_z_max; 
				default:
					throw new ArgumentException($"Index out of range [0,{16 - 1}]:{Ind}");
			}			
		}

		/// <summary>
		/// Fails on any entry above 1 and checks no lower bound, unlike MemberResults.isAllOK. Null
		/// lists are skipped, and the loop stops at the first failure.
		/// </summary>
		public static bool isOk(ExtremeMemberResults curMemRes)
		{
			bool res = true;
			List<ExtremeRsnResults> lst = null;
			for (int i = 0; i <= 15 && res != false; i++)
			{
				lst = curMemRes.byIndex(i);
				if (lst != null)
				{
					lst = lst.FindAll(o => o.Result>1);
					res = lst.Count == 0;
				}
			}			
			return res ;
		}

		/// <summary>
		/// Scans index 0 and 4-8 only, skipping shear and torsion (1-3), and only entries with
		/// Location in [minLoc, maxLoc]. Returns the location and passes the ratio out; both are 0
		/// if nothing exceeds 0. Example: n_N 0.6 at 0.2 and n_M_y 0.9 at 0.5 return 0.5 with
		/// maxUtilisation 0.9.
		/// </summary>
		public static double StrengthMaxUtilisation(ExtremeMemberResults curMemRes, out double maxUtilisation, double minLoc = 0, double maxLoc = 1)
		{
			double loc = 0;
			maxUtilisation=0;
			for (int i = 0; i < 9; i++)
			{
				if(i==0 || (i>3 && i < 9))
				{ 
					List<ExtremeRsnResults> lst = curMemRes.byIndex(i);
					if (lst != null)
					{
						ExtremeRsnResults maxs = lst.Where(o => o.Location >= minLoc && o.Location <= maxLoc).OrderByDescending(o => o.Result).FirstOrDefault();
						// Strict comparison, so on a tie the lower index keeps its location.
						if (maxs != null && maxUtilisation < maxs.Result)
						{
							maxUtilisation = maxs.Result;
							loc = maxs.Location;
						}
					}
				}
			}
			return loc;
		}
	}
}
