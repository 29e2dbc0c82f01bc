/*
 * Apartment sale and rent categories, with Unknown as the default.
 */
namespace Models.Feasibility
{
	public enum ApartmentCategory
    {
        Unknown,
        MarketSale,
        MarketRent,
        DiscountMarketRent,
        SocialAffordableRent,
        SharedOwnership
    }
}
