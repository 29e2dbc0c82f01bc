using System;
using System.Collections.Generic;
using Models.Aggregate;
using Models.Building;
using Models.EnvironmentalInformation;

namespace Models.FloorPlan
{
    /// <summary>
    /// Входная модель для построения графов для правая половина
    /// </summary>
    public sealed class InputGraphResidential
    {
        /// <summary>
        /// Версия модели.
        /// </summary>
        public int Version { get; set; } = 4;

        /// <summary>
        /// Входная модель со стенами-непонятками
        /// </summary>
        public List<GridByBlock> GridBlocks { get; set; }

        /// <summary>
        /// Параметры разбиения на боксованные секции
        /// </summary>
        public List<FloorPlanSplitParam> Params { get; set; }

        /// <summary>
        /// Тип здания
        /// </summary>
        public BuildingType BuildingType { get; set; }

        /// <summary>
        /// Тип рамы
        /// </summary>
        public FrameType FrameType { get; set; }

        /// <summary>
        /// Высота этажа
        /// </summary>
        public double LevelHeight { get; set; }

        /// <summary>
        /// Строительный участок
        /// </summary>
        public Polygon ConstructionSite { get; set; }

        /// <summary>
        /// Описание графа
        /// </summary>
        public InputGraph InputGraph { get; set; }

        /// <summary>
        /// Экологическая информация
        /// </summary>
        public EnvironmentalInfo EnvironmentalInformation { get; set; }
    }
}
