/*
 * Holds the preliminary design settings tied to one building code: per-element-type material,
 * section and limit data plus a list of load descriptions. CreateDefault builds a ready-made
 * EN1993 set with four element entries and one load entry.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

using static Models.Loads.Case;
using Models.Loads;

namespace Models.SteelService
{
	public sealed class PreliminaryRules
	{
		/// <summary>
		/// StringEnumConverter makes Json.NET write and read the enum by its member name rather
		/// than its numeric value.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public BuildingCodeName Name { get; set; }
		public List<ElementDescription> ElementData { get; set; }
		public List<LoadDescription> LoadData { get; set; }
		/// <summary>
		/// Each call builds new lists and objects, so a caller can edit the returned rules without
		/// changing later defaults.
		/// </summary>
		public static PreliminaryRules CreateDefault()
		{
			PreliminaryRules newPR = new();
			List<ElementDescription> newElDsc = new();
			ElementDescription newElD;
			// Reusing newElD is harmless: every new() makes a separate object before it is added
			// to the list.
			newElD = new()
			{
				Type = ElementType.SimpleColumn,
				Profile = new()
				{
					MatName = "S275",
					MatStandard = "EN10025-2",
					SecName = "UC152x152x23",
					SecStandard = "UC_EN10365",
					LambdaLim = 80.0
				},
				GammaM0 = 1.0				
			};
			newElDsc.Add(newElD);

			// Only the two beam entries assign SpanLimits, and only the secondary beam assigns
			// StepLimits; the beams leave LambdaLim at 0, while column and brace set it.
			newElD = new()
			{
				Type = ElementType.SimplePrimeBeam,
				Profile = new()
				{
					MatName = "S355",
					MatStandard = "EN10025-2",
					SecName = "UB127x76x13",
					SecStandard = "UB_EN10365"
				},
				GammaM0 = 1.0,
				SpanLimits = new()
				{
					LMin = 5.0,
					LMax = 7.5,
					DL = 0.3
				}
			};
			newElDsc.Add(newElD);

			newElD = new()
			{
				Type = ElementType.SimpleSecondBeam,
				Profile = new()
				{
					MatName = "S275",
					MatStandard = "EN10025-2",
					SecName = "UB127x76x13",
					SecStandard = "UB_EN10365"
				},
				GammaM0 = 1.0,
				SpanLimits = new()
				{
					LMin = 7.0,
					LMax = 12.0,
					DL = 0.3
				},
				StepLimits = new()
				{
					BMin = 1.8,
					BMax = 3.6,
					DB = 0.2
				}
			};
			newElDsc.Add(newElD);
						
			newElD = new()
			{
				Type = ElementType.SimpleBrace,
				Profile = new()
				{
					MatName = "S275",
					MatStandard = "EN10025-2",
					SecName = "CHS21.3x2.3",
					SecStandard = "CHS_EN10210",
					LambdaLim = 150.0
				},
				GammaM0 = 1.0
			};
			newElDsc.Add(newElD);

			newPR.Name = BuildingCodeName.EN1993;
			newPR.ElementData = newElDsc;

			List<LoadDescription> loadData=new();
			LoadDescription loadDesc = new()
			{
				Type = LoadType.Life,
				QEd = 5000.0
			};
			loadData.Add(loadDesc);
			newPR.LoadData = loadData;

			return newPR;
		}
	}
}
