/*
 * Building kinds for heating data: office, hotel, residential; Unknown is the default.
 */
namespace Models.HeatingService
{
    public enum BuildingType
    {
        Unknown,
        Office,
        Hotel,
        Residential
    }
}
