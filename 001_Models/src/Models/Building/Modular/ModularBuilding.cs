using Models.Aggregate;
using Models.Architecture.CurtainWalls;
using Models.Building.Residential;
using Models.EnvironmentalInformation;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.Building.Modular
{
    /// <summary>
    /// Top-level result for one building case, holding its blocks and the site context.
    /// </summary>
    public class ModularBuilding
    {
        public string CaseName { get; set; }
        
        public List<ModularBlock> Blocks { get; set; }

        public TransferRotation TransferRotation { get; set; }
        public int BuildingId { get; set; }


        
        /// <summary>
        /// This will be removed in the next as it is no longer used. Warning is set to false so as not to break existing builds which have been made.
        /// </summary>
        [Obsolete]
        public string PresetId { get; set; }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public BuildingType BuildingType { get; set; }
        public Polygon ConstructionSite { get; set; }
        public TransferRotation Orientation { get; set; }

        [Obsolete("This Property is Deprecated")]
        public Polygon Contour { get; set; }
        public EnvironmentalInfo EnvironmentalInformation { get; set; }

        /// <summary>
        /// Curtain Wall information for the building
        /// </summary>
        public CurtainWallDesignData CurtainWallDesignData { get; set; }

        /// <summary>
        /// Quarter Prefix
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// This will be removed in the next version of ModularBuilding, just here for backwards compatibility.
        /// </summary>
        [Obsolete()]
        public bool RoofElementsOff { get; set; }


        /// <summary>
        /// Defaults to 15 for new objects. The public setter lets deserialization keep whatever
        /// value was stored.
        /// </summary>
        public int Version { get; set; } = 15;

        public string GetBuildingId()
        {
            // A null Prefix or CaseName leaves its brackets empty, because string concatenation
            // treats null as empty. For example, Prefix "Q1" and CaseName "A" give "Prefix:[Q1],
            // CaseId:[A]".
            return "Prefix:[" + Prefix + "], CaseId:[" + CaseName + "]";
        }
    }

    /// <summary>
    /// This is a version of modular building that uses Revit components (i.e. pile caps, curtain walls) during the generation, but is no longer used. Only maintained for backwards compatibility.
    /// </summary>
    public sealed class ModularBuildingToRevit: ModularBuilding
    {
        /// <summary>
        /// This hides the base Blocks. Seen as a ModularBuilding, the object exposes the base list,
        /// which TransformModularBuilding leaves null.
        /// </summary>
        public List<ModularBlockToRevit> Blocks { get; set; }

        /// <summary>
        /// This hides the base Version. The base property still holds 15 and is what a
        /// ModularBuilding reference reads.
        /// </summary>
        public new int Version { get; set; } = 2;

        public static ModularBuildingToRevit TransformModularBuilding(ModularBuilding modularBuilding)
        {
            // modularBuilding.Blocks must be non-null. RoofElementsOff and Contour are not carried
            // over, and Version keeps its defaults. Shared objects such as ConstructionSite are
            // referenced, not copied.
            return new ModularBuildingToRevit()
            {
                CaseName = modularBuilding.CaseName,
                Blocks = modularBuilding.Blocks.Select(o => ModularBlockToRevit.TransformModularBlock(o)).ToList(),
                TransferRotation = modularBuilding.TransferRotation,
                BuildingId = modularBuilding.BuildingId,
                PresetId = modularBuilding.PresetId,
                BuildingType = modularBuilding.BuildingType,
                ConstructionSite = modularBuilding.ConstructionSite,
                Orientation = modularBuilding.Orientation,
                EnvironmentalInformation = modularBuilding.EnvironmentalInformation,
                CurtainWallDesignData = modularBuilding.CurtainWallDesignData,
                Prefix = modularBuilding.Prefix,
            };
        }
    }

    /// <summary>
    /// Same shape as ModularBuilding, except that PresetId and RoofElementsOff carry no Obsolete
    /// mark and the building id includes PresetId.
    /// </summary>
    public class PreviousModularBuilding
    {
        public string CaseName { get; set; }

        public List<ModularBlock> Blocks { get; set; }

        public TransferRotation TransferRotation { get; set; }
        public int BuildingId { get; set; }



        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public BuildingType BuildingType { get; set; }
        public Polygon ConstructionSite { get; set; }
        public TransferRotation Orientation { get; set; }

        [Obsolete("This Property is Deprecated")]
        public Polygon Contour { get; set; }
        public EnvironmentalInfo EnvironmentalInformation { get; set; }

        /// <summary>
        /// Curtain Wall information for the building
        /// </summary>
        public CurtainWallDesignData CurtainWallDesignData { get; set; }

        /// <summary>
        /// Quarter Prefix
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// This will be removed in the next version of ModularBuilding, just here for backwards compatibility.
        /// </summary>
        public string PresetId { get; set; }

        public bool RoofElementsOff { get; set; }


        public int Version { get; set; } = 15;

        public string GetBuildingId()
        {
            // For example, Prefix "Q1", PresetId "P" and CaseName "A" give "Prefix:[Q1], PresetId:
            // [P], CaseId:[A]". Null parts leave their brackets empty.
            return "Prefix:[" + Prefix + "], PresetId: [" + PresetId + "], CaseId:[" + CaseName + "]";
        }
    }

    public sealed class PreviousModularBuildingToRevit : PreviousModularBuilding
    {
        /// <summary>
        /// This hides the base Blocks, so the base list stays null after TransformModularBuilding.
        /// </summary>
        public List<ModularBlockToRevit> Blocks { get; set; }

        public new int Version { get; set; } = 2;

        public static PreviousModularBuildingToRevit TransformModularBuilding(PreviousModularBuilding modularBuilding)
        {
            // Blocks must be non-null. RoofElementsOff and Contour are not copied, and other
            // members share references with the source.
            return new PreviousModularBuildingToRevit()
            {
                CaseName = modularBuilding.CaseName,
                Blocks = modularBuilding.Blocks.Select(o => ModularBlockToRevit.TransformModularBlock(o)).ToList(),
                TransferRotation = modularBuilding.TransferRotation,
                BuildingId = modularBuilding.BuildingId,
                PresetId = modularBuilding.PresetId,
                BuildingType = modularBuilding.BuildingType,
                ConstructionSite = modularBuilding.ConstructionSite,
                Orientation = modularBuilding.Orientation,
                EnvironmentalInformation = modularBuilding.EnvironmentalInformation,
                CurtainWallDesignData = modularBuilding.CurtainWallDesignData,
                Prefix = modularBuilding.Prefix,
            };
        }
    }
}
