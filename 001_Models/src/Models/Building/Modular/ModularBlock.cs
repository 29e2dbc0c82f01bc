/*
 * Describes one block of a modular building: its contour, orientation, floor layouts, raw layouts,
 * level heights and assembly names. ModularBlockToRevit extends it with lists for pile caps,
 * curtain walls, parapet walls and roof slabs, plus a foundation slab. It hides Floors and
 * LevelsNumber with its own versions. TransformModularBlock builds that extended form from a plain
 * block, converting each floor through ModularFloorLayoutToRevit.TransformModularFloorLayout and
 * starting the added component lists empty.
 */
using Models.Aggregate;
using Models.Architecture;
using Models.Architecture.Common;
using Models.Building.Residential;
using Models.MixuseBuilding;
using Models.ReinforcementService;
using Models.Scenarios.Cost;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Models.Building.Modular
{
    public class ModularBlock
    {
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FrameType FrameType { get; set; } = FrameType.Modular;
        public int Id { get; set; }
        public string PresetId { get; set; }
        public Polygon Contour { get; set; }
        public TransferRotation Orientation { get; set; }
        public double LevelHeight { get; set; }
        public List<ModularFloorLayout> Floors { get; set; }

        public List<ModularRawLayout> Layouts { get; set; }

        //how many floors are below the entrance floor in meters
        public double BaseLevel { get; set; }

        /// <summary>
        /// Derived from Floors on each read, so it is left out of JSON.
        /// </summary>
        [JsonIgnore]
        public int LevelsNumber
        {
            // Counts every floor whatever its type, and gives 0 when Floors is null.
            get { return Floors?.Count ?? 0; }
        }

        public double GroundLevelHeight { get; set; }
        public double BasementLevelHeight { get; set; }
        public double ParapetHeight { get; set; }
        public double FirstLevelOffset { get; set; }
        public AssemblyNames Assemblies { get; set; }

        public bool RoofElementsOff { get; set; }
    }

    /// <summary>
    /// This is a version of block that includes the adornments and components that are not generated during the initial modular algorithm
    /// but later on (i.e. pilecap, curtainwalls etc.). This will not be used any more, but is maintained for backwards compatibility.
    /// </summary>
    public sealed class ModularBlockToRevit : ModularBlock
    {
        /// <summary>
        /// Hides the base Floors. Values set through a ModularBlockToRevit reference land here and
        /// leave the base Floors null, so the same object seen as a ModularBlock reports null
        /// Floors and a LevelsNumber of 0.
        /// </summary>
        public List<ModularFloorLayoutToRevit> Floors { get; set; }

        public List<PileCap> PileCaps { get; set; }

        public FoundationSlab FoundationSlab { get; set; }

        public List<Architecture.CurtainWalls.BlockCurtainWall> BlockCurtainWalls { get; set; }

        public List<WallDefinition> ParapetWalls { get; set; }

        public List<SlabDefinition> RoofSlabs { get; set; }

        [JsonIgnore]
        public new int LevelsNumber
        {
            get
            {
                // Counts only ground and modular layouts and skips floors of any other type; with
                // ground, modular and modular floors plus one of another type, the result is 3. A
                // null Floors gives 0.
                return this.Floors?.Where(o =>
                    o.Type == FloorLayoutType.GroundLayout ||
                    o.Type == FloorLayoutType.ModularLayout).ToList()
                ?.Count ?? 0;
            }
        }

        /// <summary>
        /// Contour, Orientation, Layouts and Assemblies are passed by reference, not copied, so
        /// edits to them show in both blocks. A null Floors on the source makes Select throw, and
        /// FoundationSlab always starts null.
        /// </summary>
        public static ModularBlockToRevit TransformModularBlock(ModularBlock modularBlock)
        {
            return new ModularBlockToRevit()
            {
                Id = modularBlock.Id,
                PresetId = modularBlock.PresetId,
                Contour = modularBlock.Contour,
                Orientation = modularBlock.Orientation,
                FrameType = modularBlock.FrameType,
                LevelHeight = modularBlock.LevelHeight,
                Floors = modularBlock.Floors.Select(o => ModularFloorLayoutToRevit.TransformModularFloorLayout(o)).ToList(),
                BaseLevel = modularBlock.BaseLevel,
                Layouts = modularBlock.Layouts,
                PileCaps = new List<PileCap>(),
                FoundationSlab = null,
                BlockCurtainWalls = new List<Architecture.CurtainWalls.BlockCurtainWall>(),
                ParapetWalls = new List<WallDefinition>(),
                RoofSlabs = new List<SlabDefinition>(),
                GroundLevelHeight = modularBlock.GroundLevelHeight,
                BasementLevelHeight = modularBlock.BasementLevelHeight,
                ParapetHeight = modularBlock.ParapetHeight,
                FirstLevelOffset = modularBlock.FirstLevelOffset,
                Assemblies = modularBlock.Assemblies,
                RoofElementsOff = modularBlock.RoofElementsOff,
            };
        }
    }
}
