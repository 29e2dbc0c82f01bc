using System.Collections.Generic;

namespace Models.Feasibility
{
    /// <summary>
    /// Extension of enum ApartmentCategory
    /// </summary>
    public static class ApartmentCategoryExtension
    {
        /// <summary>
        /// Get list of all market categories
        /// </summary>
        public static IReadOnlyList<ApartmentCategory> AllApartmentCategories = new List<ApartmentCategory>()
        {
            ApartmentCategory.MarketSale,
            ApartmentCategory.MarketRent,
            ApartmentCategory.DiscountMarketRent,
            ApartmentCategory.SocialAffordableRent,
            ApartmentCategory.SharedOwnership
        };
    }
}
