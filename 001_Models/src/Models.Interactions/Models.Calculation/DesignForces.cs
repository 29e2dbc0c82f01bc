/*
 * Carries design values for a building, one entry per section. Each section lists slabs, walls,
 * columns, stair flights and pile caps, and has a single foundation slab. Slabs, the foundation
 * slab and pile caps each keep four Cluster lists, plus and minus in X and in Y, where each
 * cluster is a value at a location. Walls and columns list their values per combination through
 * CombinationWall and CombinationColumn.
 */
using System.Collections.Generic;

namespace Models.Calculation
{
	/// <summary>
	/// This resource enumerates design actions for all sections in a building passed to frame configuration.
	/// </summary>
	public sealed class DesignForcesModel
	{
		public List<DesignActionsForSection> DesignActionsForSections { get; set; }
	}

	/// <summary>
	/// This resource enumerates design actions for each element in the section.
	/// </summary>
	public sealed class DesignActionsForSection
	{
		public List<Slab> Slabs { get; set; }

		public List<Wall> Walls { get; set; }

		public List<Column> Columns { get; set; }

		public List<StairFlight> Stairs { get; set; }

		/// <summary>
		/// This is a single object, unlike the other members, so a section has at most one
		/// foundation slab.
		/// </summary>
		public FoundationSlab FoundationSlab { get; set; }
		
		public List<PileCaps> PileCaps { get; set; }

	}

	/// <summary>
	/// This Slab is the namespace-level type; inside CalculationResults, the nested Slab is used
	/// instead.
	/// </summary>
	public sealed class Slab
	{
		public List<Cluster> MXPlus { get; set; }
		
		public List<Cluster> MXMinus { get; set; }

		public List<Cluster> MYPlus { get; set; }
		
		public List<Cluster> MYMinus { get; set; }

		public int SlabId { get; set; }
	}
	
	public sealed class Column
	{
		public int Id { get; set; }
		
		public List<CombinationColumn> Combinations { get; set; }
	}
	
	public sealed class Wall
	{
		public List<CombinationWall> Combinations { get; set; }

		public int Id { get; set; }
	}

	public sealed class StairFlight
	{
		public int StairId { get; set; }

		/// <summary>
		/// Each stair has one Ned and Med pair, whereas walls and columns keep a list of
		/// combinations.
		/// </summary>
		public double Ned { get; set; }

		public double Med { get; set; }
	}

	public sealed class FoundationSlab
	{
		public int SlabId { get; set; }

		public double AreaSlab { get; set; }

		public double VedMax { get; set; }

		public double VedTotal { get; set; }

		public List<Cluster> MXPlus { get; set; }
		
		public List<Cluster> MYMinus { get; set; }
		
		public List<Cluster> MYPlus { get; set; }
		
		public List<Cluster> MXMinus { get; set; }
	}
	
	public sealed class PileCaps
	{
		public int PileCapsId { get; set; }

		public double VedMax { get; set; }

		public double VedTotal { get; set; }

		public List<Cluster> MXPlus { get; set; }
		
		public List<Cluster> MYMinus { get; set; }
		
		public List<Cluster> MYPlus { get; set; }
		
		public List<Cluster> MXMinus { get; set; }
	}
}
