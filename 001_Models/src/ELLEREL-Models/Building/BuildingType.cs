/*
 * Building type catalogue; Unknown is last, so an unset value is Office, not Unknown.
 */
namespace Models.Building
{
    public enum BuildingType
    {
        Office,
        Residential,
        Hotel,
        ModularResidential,
        CarParking,
        MixUsed,
        ResidentialByModular,
        DalnoVel,
        FreeMassModular,
        CaltaRaCarParking,
        Norratec,
        Unknown
    }
}
