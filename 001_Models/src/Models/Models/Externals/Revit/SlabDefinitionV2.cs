/*
 * Defines a slab with an id, a block and level location, a layout Guid, a function, a roof flag
 * and a geometry, and copies it deeply. SlabDefinitionV2.DeepCopy delegates to the
 * DefinitionLocation and SlabGeometry copies, which in turn copy each opening, the assembly and
 * each polygon position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.Architecture;
using Models.Architecture.Common;

namespace Models.Externals.Revit
{
    public sealed class SlabDefinitionV2 : IItemId, IDeepCopy<SlabDefinitionV2>
    {
        public int Id { get; set; }

        public DefinitionLocation Location { get; set; }

        public Guid LayoutId { get; set; }

        public string Function { get; set; }

        public bool IsRoof { get; set; }

        public SlabGeometry Geometry { get; set; }

        public SlabDefinitionV2 DeepCopy()
        {
            return new SlabDefinitionV2
            {
                Id = Id,
                Location = Location?.DeepCopy(),
                LayoutId = LayoutId,
                Function = Function,
                IsRoof = IsRoof,
                Geometry = Geometry?.DeepCopy()
            };
        }
    }

    public sealed class SlabGeometry : IDeepCopy<SlabGeometry>
    {
        public Binding Binding { get; set; }

        public SlabTypeEnum Type { get; set; }

        public List<OpeningSlabDefinition> Openings { get; set; }

        public ArchitectureAssembly Assembly { get; set; }

        public List<Position> Polygon { get; set; }

        public SlabGeometry DeepCopy()
        {
            // Entries in Openings and Polygon must be non-null, because DeepCopy is called on each
            // one directly; a null list stays null, and Binding is assigned as is.
            return new SlabGeometry
            {
                Binding = Binding,
                Type = Type,
                Openings = Openings?.Select(o => o.DeepCopy()).ToList(),
                Assembly = Assembly?.DeepCopy(),
                Polygon = Polygon?.Select(o => o.DeepCopy()).ToList()
            };
        }
    }
}
