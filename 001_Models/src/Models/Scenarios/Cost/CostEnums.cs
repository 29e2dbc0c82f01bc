/*
 * Enumerations for cost metrics, cost operations, UniClass table levels and currencies. Each one
 * starts with an Unknown member, which is zero and so the value of any unassigned field of these
 * types.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Models.Scenarios.Cost
{
    /// <summary>
    /// The converter writes and reads these values as member names in JSON. Renaming a member
    /// therefore breaks existing JSON, while inserting or reordering members changes only the
    /// integer values.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ModularMetricType
    {
        Unknown,
        SiteArea,
        BuildingFootprint,
        CoresNumber,
        TransferStructureConcrete,
        TransferStructureSoffit,
        CoreWallsConcrete,
        CoreWallsFormwork,
        PodiumColumnsConcrete,
        PodiumColumnsFormwork,
        FloorsNumber,
        FacadeArea,
        Type1ModulesNumber,
        Type2ModulesNumber,
        Type3ModulesNumber,
        CorridorInternalWallArea,
        CorridorFloorArea,
        CorridorPerimeter,
        CoreWallArea,
        CoreFloorArea,
        CorePerimeter,
        CorridorExternalWallArea,
        InternalDoorsNumber,
        CoreRiserDoorsNumber,
        ApartmentRiserAccessHatchesNumber,
        FloorToFloorAverageHeight,
        FloorToFloorGroundFloorHeight,
        TotalGlazingArea,
        BalconiesNumber,
        NIA,
        GIA,
        GEA,
        CommRetailArea,
        ParkingArea,
        PlantBOHArea,
        CirculationArea,
        CirculationWallsArea,
        CirculationFloorArea,
        CirculationWallsPerimeter,
        LandscapeArea,
        TotalFlats,
        StudioFlats,
        OneBedroomFlats,
        TwoBedroomFlats,
        ThreeBedroomFlats,
        LiftsNumber,
        LiftLobbyAreasNumber,
        BlocksNumber,
        Type4ModulesNumber,
        Type5ModulesNumber,
        Type6ModulesNumber,
        StairSlabConcrete,
        StairSlabFormwork,
        CoreSlabsConcrete,
        CoreSlabsFormwork,
        CommunalAndLandlordDoorsNumber,
        StudioFlatsTotalNIA,
        OneBedroomFlatsTotalNIA,
        TwoBedroomFlatsTotalNIA,
        ThreeBedroomFlatsTotalNIA,
        CommercialArea,
        RetailArea,
        StorageArea,
        UtilityArea,
        SocialAmenityArea,
        RoofArea,
        ParapetLength,
        FloorPerimeter,
        SitePerimeter,
        LevelHeight,
        StairsNumber,
        Room1CU,
        Room1P,
        Room2P,
        CommonRoom,
        DiagnosticUnit,
        SurgeryUnit,
        Laboratory,
        PetUnit,
    }

    /// <summary>
    /// Unlike ModularMetricType, this enum has no converter attribute of its own, so its JSON form
    /// depends on the serializer settings in use.
    /// </summary>
    public enum OperationType
    {
        Unknown,
        SubTotal,
        Percents,
        BasedOnElement,
        BasedOnLiftsNumber,
        BasedOnLiftStopsNumber,
        BasedOnModuleName,
        BasedOnUnitName,
        BasedOnElementWithPercent
    }

    /// <summary>
    /// The values are set explicitly and leave gaps: 2, 4 to 7 and anything above 8 have no named
    /// member, and Enum.IsDefined reports false for them after a cast.
    /// </summary>
    public enum UniClass
    {
        Unknown,
        //Space
        D1 = 1,
        //Systems
        D3 = 3,
        //Elements==Products // Описывают сущности модели
        D8 = 8
    }
    /// <summary>
    /// The values are ISO 4217 numeric currency codes. C# has no octal literals, so 036 is decimal
    /// 36, the code for AUD.
    /// </summary>
    public enum MoneyEnum
    {
        Unknown,
        USD = 840,
        GBP = 826,
        EUR = 978,
        JPY = 392,
        AUD = 036,
        CAD = 124,
        CHF = 756,
        CNY = 156,
        SEK = 752,
        NZD = 554,
    }
}
