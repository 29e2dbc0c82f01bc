/*
 * Data contracts for a mixed-use construction service: a site request combining site geometry,
 * building parameters and district properties; zone fit and zone merge requests; a per-building
 * request made of residential and basement blocks; and a result that sorts zone outcomes into two
 * lists. The types carry data only and no behaviour. ResidentialBlock inherits its contour, level
 * height, level count and elevation from FunctionalZone. Three types carry a Version whose value
 * is set here: MixuseBuldingRequest defaults to 1 but can be set, while
 * MixusedConstructionSiteRequest (3) and MixusedBuildingZone (2) are get-only.
 */
using Models.Aggregate;
using Models.Architecture.CurtainWalls;
using Models.Building;
using Models.Building.Residential;
using Models.EnvironmentalInformation;
using Models.FloorPlan;
using Models.MasterPlan;
using System.Collections.Generic;

namespace Models.MixuseBuilding.ConstructionSiteRequest
{
    /// <summary>
    /// Keeps zone outcomes in two separate lists of the same ZoneResult type, so a consumer reads
    /// each list on its own.
    /// </summary>
    public sealed class ConstructionSiteResult
    {
        public List<ZoneResult> SingleBuildings { get; set; }
        public List<ZoneResult> MixusedBuildings { get; set; }
    }
    /// <summary>
    /// Holds the same block and basement lists as MixuseBuldingRequest, together with the zone
    /// contour and offset and the ZoneBuildingInput they belong to, so each outcome can be matched
    /// to its inputs.
    /// </summary>
    public sealed class ZoneResult
    {
        public List<ResidentialBlock> Blocks { get; set; }
        public List<BasementBlock> Basement { get; set; }
        public Polygon ZoneContour { get; set; }
        public double ZoneOffset { get; set; }
        public ZoneBuildingInput BuildingInputInfo{ get; set; }
    }
    /// <summary>
    /// Объект для работы сервиса смешанной застройки
    /// </summary>
    public sealed class MixuseBuldingRequest
    {
        public List<ResidentialBlock> Blocks { get; set; }//жилой блок высотки
        public List<BasementBlock> Basement { get; set; }
        public double BaseLevel { get; set; } //уровень земли
        public Polygon ZoneContour { get; set; }
        public FrameType FrameType { get; set; } //тип каркаса
        public EnvironmentalInfo EnvironmentalInformation { get; set; }
        public TransferRotation TransferRotation { get; set; }//ротация квартир
        public CurtainWallDesignData CurtainWallDesignDataOffice { get; set; }
        public CurtainWallDesignData CurtainWallDesignDataResidential { get; set; }
        /// <summary>
        /// Settable with a default of 1, unlike the get-only Version properties further down, so a
        /// caller can assign a different value here.
        /// </summary>
        public int Version { get; set; } = 1;
    }


    /// <summary>
    /// MixUsedExtensions.IsParking reads only the first entry of a Basement list and treats a null
    /// Office there, with no residential blocks, as a parking-only request.
    /// </summary>
    public sealed class BasementBlock
    {
        public FunctionalZone Parking { get; set; }
        public FunctionalZone Office { get; set; }
        public BuildingFillingType BuildingFillingType { get; set; }

    }

    /// <summary>
    /// Describes a stack of levels by its contour, a single level height, a level count and a base
    /// elevation; ResidentialBlock adds a grid and a width to this.
    /// </summary>
    public class FunctionalZone
    {
        public Polygon Contour { get; set; }
        public double LevelHeight { get; set; }
        public int LevelsNumber { get; set; }
        public double Elevation { get; set; }
    }

    public sealed class ResidentialBlock : FunctionalZone
    {
        public GridByBlock Grid { get; set; }
        public double Width { get; set; }
    }

    public sealed class MixusedConstructionSiteRequest
    {
        public ConstructionSiteInput ConstructionSiteParams { get; set; }
        public Parameters BuildingsParams { get; set; }
        public District.DistrictProperties DistrictProperties { get; set; }
        /// <summary>
        /// Параметр, определяющий, нужна ли декомпозиция подучастка в зависимости, от его краш индекса
        /// </summary>
        public bool SiteDecomposer { get; set; }
        /// <summary>
        /// Get-only with initializer 3, so every instance reports 3 and callers cannot change it.
        /// </summary>
        public int Version { get; } = 3;
    }

    public sealed class ConstructionSiteInput
    {
        public Polygon ConstructionSite { get; set; }
        public double Area { get; set; }
        public double BlocksOffset { get; set; }
    }

    public sealed class Parameters
    {
        public StoreyRange StoreyRange { get; set; }
        public BuildingFloorHeight BuildingFloorHeight { get; set; }
        public SingleBuildingsInput SingleBuildingsInput { get; set; }
        public MixusedBuildingsInput MixusedBuildingsInput { get; set; }
    }
    /// <summary>
    /// Nothing here enforces MinLevelsNumber &lt;= MaxLevelsNumber. The type is used both for the
    /// overall storey range in Parameters and for OfficeLevelRange.
    /// </summary>
    public sealed class StoreyRange
    {
        public int MinLevelsNumber { get; set; }
        public int MaxLevelsNumber { get; set; }
    }
    public sealed class SingleBuildingsInput
    {
        public double Residential { get; set; }
        public double Office { get; set; }
        public double Parking { get; set; }
    }

    public sealed class MixusedBuildingsInput
    {
        public StoreyRange OfficeLevelRange { get; set; }
        public BuildingFillingType BuildingFillingType { get; set; }
        public int ParkingLevelsNumber { get; set; }
    }

    /// <summary>
    /// Shared by Parameters and ZoneBuildingInput, so a change to its fields affects both the site
    /// request and the per-zone input.
    /// </summary>
    public sealed class BuildingFloorHeight
    {
        public double OfficeLevelHeight { get; set; }
        public double ResidentialLevelHeight { get; set; }
        public double ResidentialWidth { get; set; }
        public double ResidentialArea { get; set; }
    }

    public sealed class ZonesFitRequest
    {
        public List<MixusedBuildingZone> Zones { get; set; }
    }
    
    /// <summary>
    /// Параметры смешанной застройки
    /// Version 1 - уровень ответственности не определен (значение не важно). Расчитывается реализацией на клиенте
    /// Version 2 - уровень ответственности предопределен из бэка (значение не важно). Расчитывается на бэке, принимающая сторона проверяет значение.
    /// </summary>
    public sealed class MixusedBuildingZone
    {
        public BuildingZoneParameters BuildingZone { get; set; }
        public ZoneBuildingInput BuildingInput { get; set; }
        /// <summary>
        /// Get-only, so every zone sent through this type reports version 2 and no caller can mark
        /// it as version 1.
        /// </summary>
        public int Version { get; } = 2;
    }

    /// <summary>
    /// Входные данные для смешанной застрокий
    /// </summary>
    public sealed class ZoneBuildingInput
    {
        /// <summary>
        /// высота этажей 
        /// </summary>
        public BuildingFloorHeight BuildingFloorHeight { get; set; }
        /// <summary>
        /// количество этажей всего здания
        /// </summary>
        public int BuildingLevelsNumbers { get; set; }
        /// <summary>
        /// количество этажей офисной части
        /// </summary>
        public int OfficeLevelsNumbers { get; set; }
        /// <summary>
        /// количество этажей парковки
        /// </summary>
        public int ParkingLevelsNumbers { get; set; }
        /// <summary>
        /// тип Заполнения блока
        /// </summary>
        public BuildingFillingType BuildingFillingType { get; set; }
    }
    
    /// <summary>
    /// Contains the same contour-plus-offset pair that ZoneResult carries as ZoneContour and
    /// ZoneOffset.
    /// </summary>
    public sealed class BuildingZoneParameters
    {
        /// <summary>
        /// Контур зоны, передаваемой в W_smf
        /// </summary>
        public Polygon ZoneContour { get; set; }
        /// <summary>
        /// отступ внутренней зоны
        /// </summary>
        public double Offset { get; set; }
    }

    /// <summary>
    /// Carries bare polygons only, whereas ZonesFitRequest pairs each zone with its building input.
    /// </summary>
    public sealed class ZonesMergeRequest
    {
        public List<Polygon> Zones { get; set; }
    }
}
