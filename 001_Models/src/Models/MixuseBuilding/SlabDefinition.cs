/*
 * Describes a slab as an id, a location, geometry, descriptive info and reinforcement. The
 * geometry holds the outline polygon, openings given as further polygons, an assembly, and a
 * binding mode with an offset for the offset mode. Copies cascade through each part's DeepCopy and
 * null parts stay null, so a copied definition can be changed without affecting the source's
 * deep-copied parts.
 */
using System.Collections.Generic;
using System.Linq;
using Models.Architecture.Common;
using Models.Architecture;

namespace Models.MixuseBuilding
{
    public sealed class SlabDefinition
        :IDeepCopy<SlabDefinition>
    {
        public int Id { get; set; }
        public DefinitionLocation Location { get; set; }
        public SlabGeometry Geometry { get; set; }
        public SlabInfo Info { get; set; }
        public Reinforcement Reinforcement { get; set; }
        /// <summary>
        /// Id is a value and is copied as is, while every reference part goes through its own
        /// DeepCopy.
        /// </summary>
        public SlabDefinition DeepCopy()
        {
            return new SlabDefinition()
            {
                Id = Id,
                Location = Location?.DeepCopy(),
                Geometry = Geometry?.DeepCopy(),
                Info = Info?.DeepCopy(),
                Reinforcement = Reinforcement?.DeepCopy()
            };
        }
    }
    public sealed class SlabGeometry
        : IDeepCopy<SlabGeometry>
    {
        public Aggregate.Polygon Polygon { get; set; }
        public List<OpeningSlabDefinition> Openings { get; set; }
        public ArchitectureAssembly Assembly { get; set; }

        //slab binding: planform or offset
        public SlabBinding Binding { get; set; }
        public double Offset { get; set; }//for offset
        /// <summary>
        /// Binding and Offset are assigned directly; the openings list is rebuilt element by
        /// element, so its elements must be non-null.
        /// </summary>
        public SlabGeometry DeepCopy()
        {
            return new SlabGeometry()
            {
                Polygon = Polygon?.DeepCopy(),
                Openings = Openings?.Select(o => o.DeepCopy()).ToList(),
                Assembly = Assembly?.DeepCopy(),
                Binding = Binding,
                Offset = Offset
            };
        }
    }   
    public sealed class OpeningSlabDefinition
         : IDeepCopy<OpeningSlabDefinition>
    {
        public Models.Aggregate.Polygon Polygon { get; set; }

        /// <summary>
        /// Only the polygon is carried, and a null polygon yields an opening whose polygon is null.
        /// </summary>
        public OpeningSlabDefinition DeepCopy()
        {
            return new OpeningSlabDefinition()
            {
                Polygon = Polygon?.DeepCopy(),
            };       
        }
    }
    public sealed class SlabInfo
        :IDeepCopy<SlabInfo>
    {
        public string Id { get; set; }
        public string Mark { get; set; }
        public Material StructuralMaterial { get; set; }


        public int AnalyticalModelId { get; set; }

        public SlabTypeEnum SlabType { get; set; }


        public double Price { get; set; }
        public double Biogenic { get; set; }
        public double Embodied { get; set; }
        /// <summary>
        /// Price, biogenic and embodied figures and the analytical model id are plain numbers
        /// copied as they are, and only the structural material gets a new instance.
        /// </summary>
        public SlabInfo DeepCopy()
        {
            return new SlabInfo()
            {
                Id = Id,
                Mark = Mark,
                StructuralMaterial = StructuralMaterial?.DeepCopy(),
                AnalyticalModelId = AnalyticalModelId,
                SlabType = SlabType,
                Price = Price,
                Biogenic = Biogenic,
                Embodied = Embodied
            };
        }
    }
}
