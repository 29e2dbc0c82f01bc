using Models.Aggregate;
using Models.Architecture.Common;
using Models.ReinforcementService;
using System;
using System.Collections.Generic;
using System.Linq;
using Elevations = Models.Construction.Elevations;

namespace Models.Building.Modular
{
    /// <summary>
    /// One floor of a modular block. ModularFloorLayoutToRevit adds the legacy Revit elements on
    /// top of it.
    /// </summary>
    public class ModularFloorLayout : IDeepCopy<ModularFloorLayout>
    {
        /// <summary>
        /// Random unique Id generated
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Relates the floor to the ModularRawLayout unique by Id
        /// </summary>
        public int LayoutId { get; set; }
        /// <summary>
        /// Floor Polygon
        /// </summary>
        public Polygon Contour { get; set; }
        /// <summary>
        /// Floor Height
        /// </summary>
        public double Height { get; set; }
        /// <summary>
        /// List of modulars under the floor
        /// </summary>
        public List<Modular> Modulars { get; set; }
        /// <summary>
        /// List of all types of special floor spaces 
        /// </summary>
        public List<FloorSpace> Spaces { get; set; }
        /// <summary>
        /// List of roof areas
        /// </summary>
        public List<RoofArea> Roofs { get; set; }
        /// <summary>
        /// Level in meters
        /// </summary>
        public double Level { get; set; }

        /// <summary>
        /// Floor Layout will always be a modular layout. The ground layout will be defined in <see cref="ModularFloorLayoutToRevit"/>
        /// </summary>
        public FloorLayoutType Type { get; set; } = FloorLayoutType.ModularLayout;

        /// <summary>
        /// Set to -999 rather than -99 because some models have more than 99 layouts.
        /// </summary>
        public static readonly int NonLayoutId = -999;

        public ModularFloorLayout DeepCopy()
        {
            // Each collection and Contour may be null and then stays null in the copy. Modulars
            // and Roofs are deep-copied item by item.
            return new ModularFloorLayout()
            {
                Id = Id,
                LayoutId = LayoutId,
                Contour = Contour?.DeepCopy(),
                Height = Height,
                Modulars = Modulars?.Select(o => o.DeepCopy()).ToList(),
                Spaces = Spaces?.Select(o => FloorSpaceExtensions.CreateFloorSpace(o)).ToList(),
                Roofs = Roofs?.Select(o => o.DeepCopy()).ToList(),
                Level = Level,
                Type = Type
            };
        }
    }

    /// <summary>
    /// <see cref="ModularFloorLayoutToRevit"/>'s purpose is to provide compatibility with the legacy API which will be phased out.
    /// ModularFloorLayout are extended and there is no need for optimizations in the conversion, as the overhead of ModularFloorLayoutToRevit is very
    /// small.
    /// </summary>
    public sealed class ModularFloorLayoutToRevit : ModularFloorLayout
    {
        /// <summary>
        /// List of walls that fit the floor layout rules
        /// </summary>
        public List<Wall> Walls { get; set; }

        /// <summary>
        /// List of slabs that fit the floor layout rules
        /// </summary>
        public List<Slab> Slabs { get; set; }

        /// <summary>
        /// List of columns that fit the floor layout rules
        /// </summary>
        public List<Column> Columns { get; set; }

        /// <summary>
        /// List of stairs that fit the floor layout rules
        /// </summary>
        public List<StairFlight> Stairs { get; set; }

        /// <summary>
        /// List of vertical and horizontal elevations that fit the floor layout rules
        /// </summary>
        public Elevations Elevations { get; set; }

        /// <summary>
        /// This hides the base DeepCopy, so calling through a ModularFloorLayout or IDeepCopy
        /// reference runs the base version. That version returns a plain ModularFloorLayout without
        /// walls, slabs, columns, stairs or elevations.
        /// </summary>
        public new ModularFloorLayoutToRevit DeepCopy()
        {
            var deepCopy = new ModularFloorLayoutToRevit()
            {
                Id = Id,
                LayoutId = LayoutId,
                Contour = Contour?.DeepCopy(),
                Height = Height,
                Modulars = Modulars?.Select(o => o.DeepCopy()).ToList(),
                Spaces = Spaces?.Select(o => FloorSpaceExtensions.CreateFloorSpace(o)).ToList(),
                Roofs = Roofs?.Select(o => o.DeepCopy()).ToList(),
                Level = Level,
                Type = Type,
                Walls = Walls?.Select(o => o.DeepCopy()).ToList(),
                Slabs = Slabs?.Select(o => o.DeepCopy()).ToList(),
                Columns = Columns?.Select(o => o.DeepCopy()).ToList(),
                Stairs = Stairs?.Select(o => o.DeepCopy()).ToList(),
                Elevations = Elevations
            };
            return deepCopy;
        }

        /// <summary>
        /// Contour, Modulars and Spaces are shared with the source, so edits to them affect both
        /// objects. A null Roofs becomes an empty list. The Revit lists start empty and Elevations
        /// stays null.
        /// </summary>
        public static ModularFloorLayoutToRevit TransformModularFloorLayout(ModularFloorLayout modularFloorLayout)
        {
            return new ModularFloorLayoutToRevit()
            {
                Id = modularFloorLayout.Id,
                LayoutId = modularFloorLayout.LayoutId,
                Contour = modularFloorLayout.Contour,
                Height = modularFloorLayout.Height,
                Modulars = modularFloorLayout.Modulars,
                Spaces = modularFloorLayout.Spaces,
                Roofs = modularFloorLayout.Roofs ?? new List<RoofArea>(),
                Level = modularFloorLayout.Level,
                Type = modularFloorLayout.Type,
                Walls = new List<Wall>(),
                Slabs = new List<Slab>(),
                Columns = new List<Column>(),
                Stairs = new List<StairFlight>()
            };
        }

    }
}
