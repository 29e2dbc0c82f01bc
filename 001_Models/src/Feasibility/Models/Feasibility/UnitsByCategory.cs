using Models.Scenarios.ArchitecturalData;
using System.Collections.Generic;
using System.Linq;

namespace Models.Feasibility
{
    /// <summary>
    /// Apartment Category
    /// </summary>
    /// <example>Market Sale, Market Rent</example>
    public sealed class UnitsByCategory
    {
        /// <summary>
        /// Apartment's categor
        /// </summary>
        public ApartmentCategory Category { get; set; }

        /// <summary>
        /// Number and area of apartmets breakdown
        /// </summary>
        public List<UnitDescription> UnitsByType { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public UnitsByCategory()
        {
            // The list starts empty, so a fresh instance totals to zero.
            UnitsByType = new List<UnitDescription>();
        }

        /// <summary>
        /// Calculate total area of apartments by each category
        /// </summary>
        /// <param name="units">Units</param>
        /// <returns></returns>
        public decimal TotalArea(UnitsEnum units)
        {
            // Each area is converted to the requested units before summing, so mixed units add
            // correctly. A null list gives zero.
            return UnitsByType != null
                ? UnitsByType.Select(o => o.Area.GetInUnits(units)).Sum()
                : decimal.Zero;
        }

        /// <summary>
        /// Calculate number of apaetments by each category
        /// </summary>
        /// <returns></returns>
        public int TotalNums()
        {
            // This sums the Number counts, not the entries. A null or empty list gives 0.
            return UnitsByType != null
                ? UnitsByType.Select(o => o.Number).Sum()
                : 0;
        }  

        /// <summary>
        /// Calculate area of apartments by each category and types 
        /// </summary>
        /// <param name="type">Apartments's type</param>
        /// <param name="units">Units</param>
        /// <returns></returns>
        public decimal TotalAreaByType(ApartmentType type, UnitsEnum units)
        {
            // Unknown always yields zero without scanning the list. Any other type sums only the
            // matching entries, converted to the requested units.
            return type != ApartmentType.Unknown
                ? UnitsByType.Where(o => o.Type == type).Select(o => o.Area.GetInUnits(units)).Sum()
                : decimal.Zero;
        }

        /// <summary>
        /// Calculate number of apartments by each categories and types
        /// </summary>
        /// <param name="type">Apartments's type</param>
        /// <returns></returns>
        public int TotalNumsByType(ApartmentType type)
        {
            // Unknown always yields 0. Otherwise the counts are summed only for entries of the
            // given type.
            return type != ApartmentType.Unknown
                ? UnitsByType.Where(o => o.Type == type).Select(o => o.Number).Sum()
                : 0;
        }
    }     
}
