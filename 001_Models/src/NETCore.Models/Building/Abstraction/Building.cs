/*
 * Generic building root whose sections container type is chosen through TSections. Alongside it
 * sit building and frame type, level height, the site polygon, environmental data and curtain wall
 * design data.
 */
using System;

using Models.Aggregate;
using Models.Architecture.CurtainWalls;
using Models.EnvironmentalInformation;

namespace Models.Building.Abstraction
{
    public class Building<TSections>  
    {
        public TSections Sections { get; set; }
        public BuildingType BuildingType { get; set; }
        public FrameType FrameType { get; set; }
        public double LevelHeight { get; set; }
        public Polygon ConstructionSite { get; set; }
        public EnvironmentalInfo EnvironmentalInformation { get; set; }
        public CurtainWallDesignData CurtainWallDesignData { get; set; }

        /// <summary>
        /// Every new instance starts at 3; a deserializer with access to the public setter
        /// overwrites it.
        /// </summary>
        public int Version { get; set; } = 3;
    }
}
