using Models.Aggregate;
using Models.Loads;
using Models.MixuseBuilding.ConstructionSiteRequest;
using System.Collections.Generic;

namespace Models.MasterPlan
{
    /// <summary>
    /// This is a request for a master plan's zones. Each item in Zones is a ModifiedMasterPlanZone,
    /// so every zone carries its own edit and split flags next to the inherited MasterPlanZone
    /// data. Nothing here checks that Zones is non-null or non-empty.
    /// </summary>
    public sealed class MaserPlanZonesRequest
    {
        /// <summary>
        /// Айдишник мастерплана, для получения дополнительных параметров
        /// </summary>
        public string PresetId { get; set; }

        /// <summary>
        /// Зоны мастерплана с параметрами
        /// </summary>
        public List<ModifiedMasterPlanZone> Zones { get; set; }

        /// <summary>
        /// Регион для получения данных по средовым нагрузкам
        /// </summary>
        public EnvironmentalRegion EnvironmentalRegion { get; set; }
    }

    /// <summary>
    /// This is a sealed subtype of MasterPlanZone. The two flags are independent, so a zone can be
    /// both edited and marked for splitting.
    /// </summary>
    public sealed class ModifiedMasterPlanZone : MasterPlanZone
    {
        /// <summary>
        /// Признак: зона отредактирована пользователем
        /// </summary>
        public bool Modified { get; set; }
        /// <summary>
        /// Признак: зону необходимо разделить на две
        /// </summary>
        public bool SplitZone { get; set; }
    }

    /// <summary>
    /// This groups the master plan settings by stage: site division (the algorithm and its
    /// parameters), building plotting, building fitting and massing. Each group is a reference that
    /// may be absent, so consumers must handle null. The FilteredParameters elements are untyped
    /// objects, so their runtime type has to be checked before use.
    /// </summary>
    public sealed class MasterPlanParameters
    {
        /// <summary>
        /// Управление зонами вообще
        /// </summary>
        public ZoneManagementParameters ZoneManagement { get; set; }

        /// <summary>
        /// Алгоритм формирования территории
        /// </summary>
        public SiteDividingAlgorithms SiteDividingAlgorithms { get; set; } 

        /// <summary>
        /// Параметры, описывающие формирование территории
        /// </summary>
        public SiteDividingParameters SiteDividing { get; set; }

        /// <summary>
        /// Параметры, отвечающие за ориентированность территории
        /// </summary>
        public BuildingPlottingParameters BuildingPlotting { get; set; }

        /// <summary>
        /// Параметры, отвечающие за типы этажей
        /// </summary>
        public BuildingFittingParameters BuildingFitting { get; set; }

        /// <summary>
        /// Параметры, отвечающие за высотность
        /// </summary>
        public MassingParameters Massing { get; set; }
    }

    /// <summary>
    /// Алгоритм формирования территории
    /// </summary>
    public sealed class SiteDividingAlgorithms
    {
        /// <summary>
        /// Значение параметра алгоритма
        /// </summary>
        public AlgorithmParameter Value { get; set; }
    }

    /// <summary>
    /// Параметр алгоритма
    /// </summary>
    public sealed class AlgorithmParameter
    {
        /// <summary>
        /// Название алгоритма
        /// </summary>
        public SiteDividingAlgorithm Name { get; set; }

        /// <summary>
        /// Параметры, для фильтрации
        /// </summary>
        public List<object> FilteredParameters { get; set; }
    }

    /// <summary>
    /// Параметры, описывающие формирование территории
    /// </summary>
    public sealed class SiteDividingParameters
    {
        /// <summary>
        /// Ширина участка
        /// </summary>
        public SingleParameter Width { get; set; } 
        
        /// <summary>
        /// Длина участка
        /// </summary>
        public SingleParameter Length { get; set; }

        /// <summary>
        /// Задание норматива по территории участка
        /// </summary>
        public SingleParameter TargetSiteArea { get; set; }

        /// <summary>
        /// Расстояние между участками
        /// </summary>
        public SingleParameter Alignment { get; set; }

        /// <summary>
        /// Ширина улиц
        /// </summary>
        public SingleParameter StreetWidth { get; set; }

        /// <summary>
        /// Наклон дома
        /// </summary>
        public SingleParameter Rotation { get; set; }

        /// <summary>
        /// Оптимизация
        /// </summary>
        public SingleParameter Optimize { get; set;}
    }

    /// <summary>
    /// Параметры для расстановки домов
    /// </summary>
    public sealed class BuildingPlottingParameters
    {
        /// <summary>
        /// Ширина дома
        /// </summary>
        public SingleParameter Width { get; set; }
        
        /// <summary>
        /// Расстояние между домов
        /// </summary>
        public SingleParameter Distance { get; set; }
    }
}
