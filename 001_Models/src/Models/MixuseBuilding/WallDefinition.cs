/*
 * Describes a wall as an id, a location, geometry, info and reinforcement. The geometry places the
 * wall along a 2D path with a face vector, height, bottom offset, assembly, binding and hosted
 * openings. The info carries mark, material, wall type, an external flag and price, biogenic and
 * embodied figures. DeepCopy cascades through each part, so a copy holds fresh instances of every
 * deep-copied part, and null parts stay null.
 */
using System.Collections.Generic;
using System.Linq;
using Models.Architecture.Common;
using Models.Architecture;

namespace Models.MixuseBuilding
{
    public sealed class WallDefinition
        :IDeepCopy<WallDefinition>
    {
        public int Id { get; set; }
        public DefinitionLocation Location { get; set; }
        public WallGeometry Geometry { get; set; }
        public WallInfo Info { get; set; }
        public Reinforcement Reinforcement { get; set; }
        /// <summary>
        /// The copy's openings, rebars and material come from the nested DeepCopy calls, so one
        /// call duplicates the whole wall tree.
        /// </summary>
        public WallDefinition DeepCopy()
        {
            return new WallDefinition()
            {
                Id = Id,
                Location = Location?.DeepCopy(),
                Geometry = Geometry?.DeepCopy(),
                Info = Info?.DeepCopy(),
                Reinforcement = Reinforcement?.DeepCopy(),
            };

        }
    }
    public sealed class WallGeometry
        :IDeepCopy<WallGeometry>
    {
        public Aggregate.Segment2D Path { get; set; }
        /// <summary>
        /// 偏向面的向量（起点=》终点 转动90°指向的面
        /// </summary>
        public Aggregate.Point FaceVector { get; set; }
        public ArchitectureAssembly Assembly { get; set; }
        public double Height { get; set; }
        public double BotOffset { get; set; }
        public List<OpeningDefinition> Openings { get; set; }
        public WallBinding Binding { get; set; }

        /// <summary>
        /// Height and BotOffset are doubles and Binding is assigned directly; each opening is
        /// copied as a full OpeningDefinition, so list elements must be non-null.
        /// </summary>
        public WallGeometry DeepCopy()
        {
            return new WallGeometry()
            {
                Path = Path?.DeepCopy(),
                FaceVector = FaceVector?.DeepCopy(),
                Assembly = Assembly?.DeepCopy(),
                Height = Height,
                BotOffset = BotOffset,
                Openings = Openings?.Select(o => o.DeepCopy()).ToList(),
                Binding = Binding
            };
        }
    }
    public sealed class WallInfo
        :IDeepCopy<WallInfo>
    {
        public string Id { get; set; }
        public string Mark { get; set; }
        public Material StructuralMaterial { get; set; }


        public int AnalyticalModelId { get; set; }

        public WallTypeEnum WallType { get; set; }
        public bool ExternalWall { get; set; }


        public double Price { get; set; }
        public double Biogenic { get; set; }
        public double Embodied { get; set; }
        /// <summary>
        /// Only the structural material goes through DeepCopy, and the remaining fields are
        /// assigned as they are.
        /// </summary>
        public WallInfo DeepCopy()
        {
            return new WallInfo()
            {
                Id = Id,
                Mark = Mark,
                StructuralMaterial = StructuralMaterial?.DeepCopy(),
                AnalyticalModelId = AnalyticalModelId,
                WallType = WallType,
                ExternalWall = ExternalWall,
                Price = Price,
                Biogenic = Biogenic,
                Embodied = Embodied
            };
        }
    }
}
