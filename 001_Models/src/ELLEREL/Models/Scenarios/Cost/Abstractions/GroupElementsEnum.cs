/*
 * Cost group elements from substructure through works, preliminaries and overheads, to Other;
 * Unknown is the zero default for unset values.
 */
namespace Models.Scenarios.Cost
{
    public enum GroupElementsEnum
    {
        Unknown,
        SubStructure,
        SuperStructure,
        InternalFinishes,
        FittingsFurnishingsEquipment,
        Services,
        PrefabricatedBuildingsAndBuildingUnits,
        WorkToExistingBuildings,
        ExternalWorks,
        MainContratorsPreliminaries,
        MainContratorsOverHeadsAndProfit,
        FacilitatingWorks,
        Other
    }
}
