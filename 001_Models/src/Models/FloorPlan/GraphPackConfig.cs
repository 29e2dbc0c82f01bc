/*
 * Holds the settings for a layout search over room graphs, and ships a default set of them.
 * RoomInfo holds size and shape limits per room type, each with a weight. EdgeInfo pairs two type
 * strings with a minimum shared length and a weight. MEdgeInfo pairs one type with a list of other
 * types in the same way. SearchInfo holds the search sizes. GraphPackConfig gathers all of these
 * plus an unlink penalty. GetDefault builds one complete instance, and GetVariationPackConfigs
 * builds a list of such instances.
 */
using System;
using System.Collections.Generic;

namespace Models.FloorPlan
{
    /// <summary>
    /// Типы граней для построения графа общих связей квартир
    /// </summary>
    public sealed class EdgeInfo
    {
        /// <summary>
        /// Тип 1
        /// </summary>
        public string First { get; set; }

        /// <summary>
        /// Тип 2
        /// </summary>
        public string Second { get; set; }

        /// <summary>
        /// Мин. длина отрезка грани
        /// </summary>
        public double MinLength { get; set; }

        /// <summary>
        /// Важность
        /// </summary>
        public double Weight { get; set; }
    }

    /// <summary>
    /// Типы граней для построения графа общих связей квартир
    /// </summary>
    public sealed class MEdgeInfo
    {
        /// <summary>
        /// Тип 1 (для этого типа)
        /// </summary>
        public string First { get; set; }

        /// <summary>
        /// Тип 2 (Для других комнат)
        /// </summary>
        public List<string> OtherRange { get; set; }

        /// <summary>
        /// Мин. длина отрезка грани
        /// </summary>
        public double MinLength { get; set; }

        /// <summary>
        /// Важность
        /// </summary>
        public double Weight { get; set; }
    }

    /// <summary>
    /// Every entry in these lists names rooms or boundaries by a type string. The same kind must be
    /// spelled the same way in UnitInfoRange, AdjoinInfoRange, AltAdjoinInfoRange and LinkInfoRange
    /// to refer to the same thing.
    /// </summary>
    public sealed class GraphPackConfig
    {
        /// <summary>
        /// Информация по алгоритму поиска планировки
        /// </summary>
        public SearchInfo SearchInfo { get; set; }

        /// <summary>
        /// Диапазон описаний комнат
        /// </summary>
        public List<RoomInfo> UnitInfoRange { get; set; }

        /// <summary>
        /// Диапазон описаний смежностей
        /// </summary>
        public List<EdgeInfo> AdjoinInfoRange { get; set; }

        /// <summary>
        /// Настройка альтернативных смежностей комнат
        /// </summary>
        public List<MEdgeInfo> AltAdjoinInfoRange { get; set; }

        /// <summary>
        /// Диапазон описаний связей
        /// </summary>
        public List<EdgeInfo> LinkInfoRange { get; set; }

        /// <summary>
        /// Штраф за несвязанность
        /// </summary>
        public double UnlinkPenalty { get; set; }

        /// <summary>
        /// Конфигурация по умолчанию
        /// </summary>
        /// <returns>конфигурация</returns>
        public static GraphPackConfig GetDefault()
        {
            // Every call builds new objects, including all nested lists. A caller can change the
            // returned config without affecting any other config this method returned.
            return new GraphPackConfig
            {
                SearchInfo = new SearchInfo
                {
                    NParent = 32,
                    NIdle = 16,
                    NEpoch = 16
                },
                UnitInfoRange = new List<RoomInfo>
                {
                    new RoomInfo
                    {
                        // The hall's area, area-ratio and side-ratio weights are all 0, so only
                        // its minimum width of 1.0 carries weight (2.0). Bedroom and living use
                        // the strictest values: minimum width 2.0 and weights of 3. They differ
                        // only in MinAreaWeight, 2.5 against 2. The kitchen and bathroom entries
                        // hold identical values: minimum width 1.5 and weights of 1 or 2.
                        Type = "hall",
                        MinAreaWeight = 0,
                        MinAreaRatio = 0.2,
                        MinAreaRatioWeight = 0,
                        MinSideRatio = 0,
                        MinSideRatioWeight = 0,
                        MinWidth = 1.0,
                        MinWidthWeight = 2.0
                    },
                    new RoomInfo
                    {
                        Type = "bedroom",
                        MinAreaWeight = 2.5,
                        MinAreaRatio = 1.0,
                        MinAreaRatioWeight = 3,
                        MinSideRatio = 0.5,
                        MinSideRatioWeight = 3,
                        MinWidth = 2.0,
                        MinWidthWeight = 3
                    },
                    new RoomInfo
                    {
                        Type = "living",
                        MinAreaWeight = 2,
                        MinAreaRatio = 1.0,
                        MinAreaRatioWeight = 3,
                        MinSideRatio = 0.5,
                        MinSideRatioWeight = 3,
                        MinWidth = 2.0,
                        MinWidthWeight = 3
                    },
                    new RoomInfo
                    {
                        Type = "kitchen",
                        MinAreaWeight = 1,
                        MinAreaRatio = 1.0,
                        MinAreaRatioWeight = 2,
                        MinSideRatio = 0.5,
                        MinSideRatioWeight = 2,
                        MinWidth = 1.5,
                        MinWidthWeight = 2
                    },
                    new RoomInfo
                    {
                        Type = "bathroom",
                        MinAreaWeight = 1.0,
                        MinAreaRatio = 1.0,
                        MinAreaRatioWeight = 2,
                        MinSideRatio = 0.5,
                        MinSideRatioWeight = 2,
                        MinWidth = 1.5,
                        MinWidthWeight = 2
                    }
                },
                AdjoinInfoRange = new List<EdgeInfo>
                {
                    new EdgeInfo
                    {
                        // "entry" and "street" have no RoomInfo entry and appear only as the
                        // second type. Hall to entry, bedroom to street and living to street each
                        // need 0.9 of shared length at weight 5. Bathroom to kitchen is far
                        // looser, with 0.25 length at weight 0.5.
                        First = "hall",
                        Second = "entry",
                        MinLength = 0.9,
                        Weight = 5
                    },
                    new EdgeInfo
                    {
                        First = "bedroom",
                        Second = "street",
                        MinLength = 0.9,
                        Weight = 5
                    },
                    new EdgeInfo
                    {
                        First = "living",
                        Second = "street",
                        MinLength = 0.9,
                        Weight = 5
                    },
                    new EdgeInfo
                    {
                        First = "bathroom",
                        Second = "kitchen",
                        MinLength = 0.25,
                        Weight = 0.5
                    }
                },
                AltAdjoinInfoRange = new List<MEdgeInfo>
                {
                    new MEdgeInfo
                    {
                        // Each entry pairs one room type with a list of other types, all at 0.9
                        // minimum length. Kitchen goes with living and street at weight 5.
                        // Bathroom goes with street, entry and regular at weight 3. Living goes
                        // with entry and hall at weight 5. "regular" appears in no other list of
                        // this default.
                        First = "kitchen",
                        OtherRange = new List<string>
                        {
                            "living",
                            "street"
                        },
                        MinLength = 0.9,
                        Weight = 5
                    },
                    new MEdgeInfo
                    {
                        First = "bathroom",
                        OtherRange = new List<string>
                        {
                            "street",
                            "entry",
                            "regular"
                        },
                        MinLength = 0.9,
                        Weight = 3
                    },
                    new MEdgeInfo
                    {
                        First = "living",
                        OtherRange = new List<string>
                        {
                            "entry",
                            "hall"
                        },
                        MinLength = 0.9,
                        Weight = 5
                    }
                },
                LinkInfoRange = new List<EdgeInfo>
                {
                    new EdgeInfo
                    {
                        // The links from hall to each of the other four room types, and living to
                        // kitchen, carry weight 0. Only bedroom–bedroom (1), living–bedroom (1)
                        // and living–bathroom (2) are weighted, and all links use 0.9 as minimum
                        // length. UnlinkPenalty of 100 is twenty times the largest weight in this
                        // default (5).
                        First = "hall",
                        Second = "bedroom",
                        MinLength = 0.9,
                        Weight = 0
                    },
                    new EdgeInfo
                    {
                        First = "hall",
                        Second = "living",
                        MinLength = 0.9,
                        Weight = 0
                    },
                    new EdgeInfo
                    {
                        First = "hall",
                        Second = "kitchen",
                        MinLength = 0.9,
                        Weight = 0
                    },
                    new EdgeInfo
                    {
                        First = "hall",
                        Second = "bathroom",
                        MinLength = 0.9,
                        Weight = 0
                    },
                    new EdgeInfo
                    {
                        First = "bedroom",
                        Second = "bedroom",
                        MinLength = 0.9,
                        Weight = 1
                    },
                    new EdgeInfo
                    {
                        First = "living",
                        Second = "kitchen",
                        MinLength = 0.9,
                        Weight = 0
                    },
                    new EdgeInfo
                    {
                        First = "living",
                        Second = "bathroom",
                        MinLength = 0.9,
                        Weight = 2
                    },
                    new EdgeInfo
                    {
                        First = "living",
                        Second = "bedroom",
                        MinLength = 0.9,
                        Weight = 1
                    }
                },
                UnlinkPenalty = 100
            };
        }

        /// <summary>
        /// Returns a set of configs for separate variation runs.
        /// </summary>
        public static List<GraphPackConfig> GetVariationPackConfigs()
        {
            // Each of the four items comes from its own GetDefault call. They start with equal
            // values but share no objects, so editing one leaves the other three unchanged.
            return new List<GraphPackConfig> { GetDefault(), GetDefault(), GetDefault(), GetDefault() };
        }
    }

    /// <summary>
    /// Россказни про комнату
    /// </summary>
    public sealed class RoomInfo
    {
        /// <summary>
        /// Тип комнаты
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Польза от наибольшей площади
        /// </summary>
        public double MinAreaWeight { get; set; }

        /// <summary>
        /// Минимальная доля от наибольшей площади
        /// </summary>
        public double MinAreaRatio { get; set; }

        /// <summary>
        /// Важность минимальной доли от наибольшей площади
        /// </summary>
        public double MinAreaRatioWeight { get; set; }

        /// <summary>
        /// Минимальное отношение сторон (w / h при w &lt; h)
        /// </summary>
        public double MinSideRatio { get; set; }

        /// <summary>
        /// Важность минимального отношения сторон
        /// </summary>
        public double MinSideRatioWeight { get; set; }

        /// <summary>
        /// Минимальная ширина
        /// </summary>
        public double MinWidth { get; set; }

        /// <summary>
        /// Бонус от большей ширины
        /// </summary>
        public double MinWidthWeight { get; set; }
    }

    /// <summary>
    /// Инфа по поиску адаптации
    /// </summary>
    public sealed class SearchInfo
    {
        /// <summary>
        /// Число детей для генетического алгоритма (&lt; 0 - отбключить алг.)
        /// </summary>
        public int NParent { get; set; }

        /// <summary>
        /// Число поиска
        /// </summary>
        public int NIdle { get; set; }
        
        /// <summary>
        /// Число итераций
        /// </summary>
        public int NEpoch { get; set; }
    }
}
