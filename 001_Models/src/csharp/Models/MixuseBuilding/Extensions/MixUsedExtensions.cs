/*
 * Read-only extension helpers over building, slab, assembly, material, reinforcement and
 * floor-plan models. Slab top and bottom levels are derived from the binding, the offset and layer
 * thicknesses. Assembly queries split the layer list around BaseLayerIndex, so they assume that
 * index is inside Layers. Enum and material names have their underscores turned into spaces.
 * Floor-plan helpers turn segment-index lists into Line2D lines by looking up Segments and then
 * Points. Building-level helpers collect per-block level ids, heights, and maximum beam heights
 * and slab thicknesses. No input is modified; Transform and the contour methods build new objects.
 */
using MathNet.Spatial.Euclidean;
using Models.Aggregate;
using Models.Architecture;
using Models.Architecture.Common;
using Models.Building;
using Segment = Models.Architecture.Common.Segment;
using Models.FloorPlan;
using SpatialUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Models.MixuseBuilding.Extensions
{

    public static class MixUsedExtensions
    {
        /// <summary>
        /// Расчитывает расстояние от базового уровня этажа до нижней части плиты с учетом смещения и binding
        /// </summary>
        /// <param name="slabDefinition"></param>
        /// <returns></returns>
        public static double GetBottomLevel(this SlabDefinition slabDefinition)
        {
            // Only the structural layer counts here. Example with a 0.2 structural layer and
            // Offset 0: Middle gives -0.1, Top gives -0.2, and any other binding gives 0, because
            // the bottom is then taken as the offset itself.
            double structLayerThickness = GetStructureLayerThickness(slabDefinition.Geometry.Assembly);
            double stepDownLevel = 0;
            switch (slabDefinition.Geometry.Binding)
            {
                case SlabBinding.Middle:
                    stepDownLevel = 0.5 * structLayerThickness;
                    break;
                case SlabBinding.Top:
                    stepDownLevel = structLayerThickness;
                    break;
                default:
                    //полагаем что binding = bottom;
                    break;
            }
            double bottomLevel = slabDefinition.Geometry.Offset - stepDownLevel;
            return bottomLevel;
        }


        /// <summary>
        /// /Расчитывает расстояние от базового уровня этажа до верхней части плиты с учетом смещения и binding
        /// </summary>
        /// <param name="slabDefinition"></param>
        /// <returns></returns>
        public static double GetTopLevel(this SlabDefinition slabDefinition)
        {
            // Mirror of GetBottomLevel. With a 0.2 structural layer and Offset 0: Middle gives
            // 0.1, Bot gives 0.2, and any other binding gives 0. The local is named bottomLevel
            // but holds the top level.
            double structLayerThickness = GetStructureLayerThickness(slabDefinition.Geometry.Assembly);
            double stepDownLevel = 0;
            switch (slabDefinition.Geometry.Binding)
            {
                case SlabBinding.Middle:
                    stepDownLevel = 0.5 * structLayerThickness;
                    break;
                case SlabBinding.Bot:
                    stepDownLevel = structLayerThickness;
                    break;
                default:
                    //полагаем что binding = top;
                    break;
            }
            double bottomLevel = slabDefinition.Geometry.Offset + stepDownLevel;
            return bottomLevel;
        }

        /// <summary>
        /// True only for the six listed apartment types, Studio through FiveBed; the array is
        /// rebuilt on every call.
        /// </summary>
        public static bool IsApartment(this SpaceType type)
        {
            SpaceType[] apartmentRoomTypes = { SpaceType.Studio, SpaceType.OneBed, SpaceType.TwoBed, SpaceType.ThreeBed,
            SpaceType.FourBed, SpaceType.FiveBed};
            return apartmentRoomTypes.Contains(type);
        }

        /// <summary>
        /// Corridors count as core together with Core itself.
        /// </summary>
        public static bool IsCore(this SpaceType type)
        {
            SpaceType[] core = { SpaceType.Core, SpaceType.Corridor };
            return core.Contains(type);
        }

        /// <summary>
        /// Compares the room's PlacementType, not a SpaceType, and matches Stair only.
        /// </summary>
        public static bool IsStair(this Room room)
        {
            PlacementType[] stair = { PlacementType.Stair };
            return stair.Contains(room.Type);
        }

        public static Line2D ToLine(this Segment2D segment)
        {
            return new Line2D(segment.Start.ToPoints2D() , segment.End.ToPoints2D());
        }

        /// <summary>
        /// Builds a temporary Line2D from the converted endpoints just to read its length.
        /// </summary>
        public static double Length(this Segment2D segment)
        {
            Line2D line = new Line2D(segment.Start.ToPoints2D(), segment.End.ToPoints2D());
            return line.Length;
        }

        /// <summary>
        /// Возвращает толщину слоев с наружной стороны базового несущего слоя
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static double GetOutsideLayersThickness(this ArchitectureAssembly assembly)
        {
            // Sums the layers after BaseLayerIndex. Example: layers 0.01, 0.2, 0.05 with
            // BaseLayerIndex 1 give 0.05 outside, 0.01 inside, 0.2 structural and 0.26 for the
            // whole assembly. Skip returns an empty sequence for an index past the end, so this
            // yields 0 instead of throwing.
            var layers = assembly.Layers.Skip(assembly.BaseLayerIndex + 1);
            return layers.Sum(l => l.Thickness);
        }

        /// <summary>
        /// Возвращает толщину слоев с внутренней стороны базового несущего слоя
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static double GetInsideLayersThickness(this ArchitectureAssembly assembly)
        {
            // Take(BaseLayerIndex) keeps only the layers before the base layer; an index of 0
            // gives 0.
            var layers = assembly.Layers.Take(assembly.BaseLayerIndex);
            return layers.Sum(l => l.Thickness);
        }

        /// <summary>
        /// Возвращает материал несущего слоя
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static string GetStructureMaterial(this ArchitectureAssembly assembly)
        {
            // Indexes Layers directly, so it throws when BaseLayerIndex is outside the list; the
            // slab level methods and GetBlocksHeight rely on the same precondition through
            // GetStructureLayerThickness.
            return assembly.Layers[assembly.BaseLayerIndex].MaterialIdentity;
        }

        /// <summary>
        /// Возвращает толщину несущего слоя сборки
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static double GetStructureLayerThickness(this ArchitectureAssembly assembly)
        {
            return assembly.Layers[assembly.BaseLayerIndex].Thickness;
        }

        /// <summary>
        /// Возвращает толщину сборки
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static double GetAssemblyThickness(this ArchitectureAssembly assembly)
        {
            return assembly.Layers.Sum(l => l.Thickness);
        }

        /// <summary>
        /// Возвращает имя материала content.standart:content.name
        /// </summary>
        /// <param name="material"></param>
        /// <returns></returns>
        public static string GetFullMaterialName(this Material material)
        {
            // Both parts go through CleanString, so a null or empty Standard yields only the
            // cleaned name. Example: Standard "A_B" and Name "C_D" give "A B:C D".
            string name = material.Name;
            name = CleanString(name);

            string standart = material.Standard;
            standart = CleanString(standart);

            if (standart.Length > 0)
                return standart + ":" + name;
            else
                return name;
        }

        /// <summary>
        /// Преобразует тип элемента к строке вида имя_имяИмя
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetName(this ElementType type)
        {
            // An enum member spelled X_Y comes back as "X Y"; the two overloads below work the
            // same way.
            string name = type.ToString();
            return CleanString(name);
        }

        /// <summary>
        /// Преобразует тип стены к строке вида имя_имяИмя
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetName(this WallType type)
        {
            string name = type.ToString();
            return CleanString(name);
        }

        /// <summary>
        /// Преобразует тип панели к строке вида имя_имяИмя
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetName(this PanelType type)
        {
            string name = type.ToString();
            return CleanString(name);
        }


        /// <summary>
        /// Null or empty input becomes string.Empty. Otherwise each underscore is replaced by a
        /// space, so the length is unchanged. Other characters can be replaced too by adding them
        /// to the illegal set.
        /// </summary>
        private static string CleanString(string dirtyString)
        {
            if (!string.IsNullOrEmpty(dirtyString))
            {
                var sb = new StringBuilder(dirtyString.Length);
                var illegal = new HashSet<char> { '_' };

                foreach (var c in dirtyString)
                    sb.Append(illegal.Contains(c) ? ' ' : c);

                return sb.ToString();
            }

            return string.Empty;
        }
        /// <summary>
        /// Возвращает высоту этажа в м (От уровня пола до уровня пола вышележащего этажа).
        ///<para>Если не найден вышележащий этаж, то высота считается равной нулю</para> 
        /// </summary>
        /// <param name="floor"></param>
        /// <param name="floors"></param>
        /// <param name="levels"></param>
        /// <returns></returns>
        public static double GetFloorHeight(this Floor floor, List<Floor> floors, List<Level> levels)
        {
            // Looks up the floor whose Id equals floor.UpperFloorId and subtracts the elevations
            // of the two floors' levels. Example: levels at 3.0 and 6.3 give 3.3. Both LevelIds
            // are expected to be present in levels.
            double height = 0;
            var upFloor = floors.Find(f => f.Id == floor.UpperFloorId);
            if (upFloor != null)
            {
                var curentElevation = levels.Find(l => l.Id == floor.LevelId).Elevation;
                var upElevaion = levels.Find(l => l.Id == upFloor.LevelId).Elevation;
                height = (upElevaion - curentElevation);

            }
            return height;
        }

        #region Reinforcement

        /// <summary>
        /// Shifts both endpoints by basePoint in X and Y and by elevation in Z; each offset is cast
        /// to float before it is added.
        /// </summary>
        private static Segment ConvertSegment(Segment segment, Point basePoint, double elevation)
        {
            return new Segment
            {
                Start = new Position
                {
                    X = segment.Start.X + (float)basePoint.X,
                    Y = segment.Start.Y + (float)basePoint.Y,
                    Z = segment.Start.Z + (float)elevation
                },
                End = new Position
                {
                    X = segment.End.X + (float)basePoint.X,
                    Y = segment.End.Y + (float)basePoint.Y,
                    Z = segment.End.Z + (float)elevation
                }
            };
        }

        /// <summary>
        /// Builds new sets and rebars, copying Space, RebarSetId, Diameter, ShapeCode and Type, and
        /// shifting every polyline segment through ConvertSegment.
        /// </summary>
        private static RebarSet ConvertSet(RebarSet set, Point basePoint, double elevation)
        {
            return new RebarSet
            {
                Space = set.Space,
                RebarSetId = set.RebarSetId,
                Rebars = set.Rebars.Select(r => new Rebar
                {
                    Diameter = r.Diameter,
                    ShapeCode = r.ShapeCode,
                    Type = r.Type,
                    Polyline = r.Polyline.Select(s => ConvertSegment(s, basePoint, elevation)).ToList()
                }).ToList()
            };
        }

        /// <summary>
        /// The new Reinforcement has only Rebars assigned, with each set moved by basePoint and
        /// elevation.
        /// </summary>
        public static Reinforcement Transform(this Reinforcement reinforcement, Point basePoint, double elevation)
        {
            return new Reinforcement
            {
                Rebars = reinforcement.Rebars.Select(r => ConvertSet(r, basePoint, elevation)).ToList()
            };
        }

        #endregion


        #region FloorPlan

        /// <summary>
        /// Regular segment indices come first and street indices follow. Each index selects a
        /// Segment, and its Start and End index into Points, so the contour's line order follows
        /// this concatenation.
        /// </summary>
        public static Contour GetOuterContour(this FloorPlanModel floorPlan)
        {
            return new Contour(floorPlan.RegularSegments.Concat(floorPlan.StreetSegments)
                .Select(s => floorPlan.Segments[s])
                .Select(s => floorPlan.MakeLine(s.Start, s.End)).ToList());
        }

        /// <summary>
        /// Collects rooms of type Loggy from every apartment and builds one Contour per room from
        /// that room's segment indices.
        /// </summary>
        public static List<Contour> GetBalconyContour(this FloorPlanModel floorPlan)
        {
            return floorPlan.Apartments.SelectMany(o => o.Rooms)
                .Where(o => o.Type == PlacementType.Loggy).ToList()
                .Select(r => new Contour(r.Contour.Select(s => floorPlan.Segments[s])
                .Select(s => floorPlan.MakeLine(s.Start, s.End)).ToList())).ToList();
        }

        public static bool HasOuterContour(this FloorPlanModel floorPlan)
        {
            // True when either index list is non-empty, meaning GetOuterContour would produce at
            // least one line.
            return floorPlan.RegularSegments.Count > 0 || floorPlan.StreetSegments.Count > 0;
        }

        /// <summary>
        /// Takes point indices, not a segment index; the contour and street/regular helpers use it
        /// after resolving Segments.
        /// </summary>
        private static Line2D MakeLine(this FloorPlanModel floorPlan, int startIndex, int endIndex)
        {
            var start = floorPlan.Points[startIndex];
            var end = floorPlan.Points[endIndex];
            return new Line2D(start.ToPoints2D(), end.ToPoints2D());
        }

        public static Line2D MakeLine(this Models.FloorPlan.Segment segment, FloorPlanModel floorPlan)
        {
            var start = floorPlan.Points[segment.Start];
            var end = floorPlan.Points[segment.End];
            return new Line2D(start.ToPoints2D(), end.ToPoints2D());
        }

        /// <summary>
        /// Same lookup chain as GetOuterContour, but limited to street segments; the next method
        /// does the same for regular segments.
        /// </summary>
        public static List<Line2D> GetStreetSegmentsByLines2D(this FloorPlanModel floorPlan)
        {
            return floorPlan.StreetSegments.Select(s => floorPlan.Segments[s]).Select(s => MakeLine(floorPlan, s.Start, s.End)).ToList();
        }

        public static List<Line2D> GetRegularSegmentsByLines2D(this FloorPlanModel floorPlan)
        {
            return floorPlan.RegularSegments.Select(s => floorPlan.Segments[s]).Select(s => MakeLine(floorPlan, s.Start, s.End)).ToList();
        }

        public static Line2D MoveByBinding(this Segment2D path, WallBinding binding, double thickness)
        {
            var line = new Line2D(path.Start.ToPoints2D(), path.End.ToPoints2D());

            var outVector = Utils.Perpendicular(line.Direction);
            if (binding == WallBinding.Left)
            {
                var toMove = outVector.ScaleBy(0.5 * thickness);
                return new Line2D(line.StartPoint + toMove, line.EndPoint + toMove);

            }
            else if (binding == WallBinding.Right)
            {
                var toMove = outVector.ScaleBy(0.5 * thickness).Negate();
                return new Line2D(line.StartPoint + toMove, line.EndPoint + toMove);
            }

            return line;
        }

        #endregion
        /// <summary>
        /// Возвращает идентификаторы уровней для каждого блока здания
        /// </summary>
        /// <param name="building"></param>
        /// <returns></returns>
        public static Dictionary<int, List<int>> GetBlocksByLevels(this Building building)
        {
            // Blocks are read before Basement. If a block Id repeats, only its first entry is kept
            // and later ones are ignored. A null Blocks or Basement list is skipped. Each value
            // lists the floors' LevelIds in floor order.
            Dictionary<int, List<int>> levelsByBlock = new Dictionary<int, List<int>>();
            building.Blocks?.ForEach(block =>
            {
                int id = block.BlockInfo.Id;
                if (!levelsByBlock.ContainsKey(id))
                {
                    var levels = block.Floors.Select(s => s.LevelId).ToList();
                    levelsByBlock.Add(id, levels);
                }
            });
            building.Basement?.ForEach(block =>
            {
                int id = block.BlockInfo.Id;
                if (!levelsByBlock.ContainsKey(id))
                {
                    var levels = block.Floors.Select(s => s.LevelId).ToList();
                    levelsByBlock.Add(id, levels);
                }
            });
            return levelsByBlock;
        }

        public static bool IsParking(this ConstructionSiteRequest.MixuseBuldingRequest request)
        { 
            // A null Blocks list makes Blocks?.Count > 0 false, so this is true only when there
            // are no residential blocks, the basement has at least one entry, and its first entry
            // has no Office.
            return !(request.Blocks?.Count > 0)
                && ((request.Basement?.Count > 0) && (request.Basement[0].Office == null));
        }

        /// <summary>
        /// levelId is used as a position in each block's Floors list, not as a level id. Blocks
        /// with too few floors are skipped, and basement blocks are not checked. Returns 0 when no
        /// matching beams exist.
        /// </summary>
        public static double GetMaxBeamHeight(this Building building, int levelId)
        {
            double height = 0;
            if (building?.Blocks != null && building.Blocks.Count > 0)
            {
                foreach (var bl in building.Blocks)
                {
                    if (bl.Structure != null && bl.Floors != null && bl.Floors.Count > levelId)
                    {
                        if (bl.Structure.ConcreteStructure?.Elements != null)
                        {
                            var beams = bl.Structure.ConcreteStructure.Elements.Where(o => o.Location.Block == bl.BlockInfo.Id &&
                                                                                           o.Location.Level == bl.Floors[levelId].LevelId &&
                                                                                           o.Info.ElementType == ElementType.Beam).ToArray();
                            if (beams != null && beams.Length > 0)
                            {
                                var bh = beams.Max(o => o.Geometry.Section.Height);
                                if (height < bh)
                                {
                                    height = bh;
                                }
                            }
                        }
                    }
                }
            }
            return height;
        }

        /// <summary>
        /// Uses the same floor-position lookup as GetMaxBeamHeight but compares full assembly
        /// thickness, all layers included, across matching slabs; returns 0 when none match.
        /// </summary>
        public static double GetMaxSlabThickness(this Building building, int levelId)
        {
            double maxThickness = 0;
            if (building?.Blocks != null && building.Blocks.Count > 0)
            {
                foreach (var bl in building.Blocks)
                {
                    if (bl.Structure != null && bl.Floors != null && bl.Floors.Count > levelId)
                    {
                        if (bl.Structure.ConcreteStructure?.Slabs != null)
                        {
                            var slabs = bl.Structure.ConcreteStructure.Slabs.Where(o => o.Location.Block == bl.BlockInfo.Id &&
                                                                                                o.Location.Level == bl.Floors[levelId].LevelId);
                            if (slabs != null && slabs.Any())
                            {
                                var smaxThixness = slabs.Max(o => GetAssemblyThickness(o.Geometry.Assembly));
                                if (maxThickness < smaxThixness)
                                {
                                    maxThickness = smaxThixness;
                                }
                            }
                        }
                    }
                }
            }
            return maxThickness;
        }

        /// <summary>
        /// Unlike GetBlocksByLevels, Add throws if a block Id appears twice across Blocks and
        /// Basement.
        /// </summary>
        public static Dictionary<int, double> GetBlocksHeight(this Building building)
        {
            Dictionary<int, double> blockByHeight = new Dictionary<int, double>();
            if (building.Blocks?.Count > 0)
            {
                foreach (var b in building.Blocks)
                {
                    var height = FindHeight(b);
                    blockByHeight.Add(b.BlockInfo.Id, height);
                }
            }
            if (building.Basement?.Count > 0)
            {
                foreach (var b in building.Basement)
                {
                    var height = FindHeight(b);
                    blockByHeight.Add(b.BlockInfo.Id, height);
                }
            }
            double FindTopElevation(WallDefinition wall)
            {
                // Top of a wall = its level's elevation + BotOffset + Height.
                var level = building.Levels.Find(l => l.Id == wall.Location.Level);
                return level.Elevation + wall.Geometry.BotOffset + wall.Geometry.Height;
            }

            double FindTopSlab(SlabDefinition slab)
            {
                // Unlike GetTopLevel, this counts finishing layers. With layers 0.01, 0.2, 0.05,
                // base index 1, Offset 0 and level 3.0: Middle gives 3.15, Bot gives 3.26, and Top
                // gives 3.0. Any other binding leaves the slab at the bare level elevation and
                // ignores Offset.
                var level = building.Levels.Find(l => l.Id == slab.Location.Level);
                double slabElevation = 0;
                if (slab.Geometry.Binding == SlabBinding.Middle)
                {
                    slabElevation = 0.5 * GetStructureLayerThickness(slab.Geometry.Assembly) + GetOutsideLayersThickness(slab.Geometry.Assembly);
                    slabElevation += slab.Geometry.Offset;
                }
                if (slab.Geometry.Binding == SlabBinding.Bot)
                {
                    slabElevation = GetAssemblyThickness(slab.Geometry.Assembly);
                    slabElevation += slab.Geometry.Offset;
                }
                if (slab.Geometry.Binding == SlabBinding.Top)
                {
                    slabElevation = 0;
                    slabElevation += slab.Geometry.Offset;
                }

                return level.Elevation + slabElevation;
            }

            double FindHeight(BuildingBlock block)
            {
                // Takes external walls from both the architectural and concrete wall lists. With
                // no external walls, the first building level's elevation is used instead. Max
                // over slabs throws if the block has no concrete slabs.
                var wals = block.Architecture.Walls.Concat(block.Structure.ConcreteStructure.Walls).Where(w => w.Info.ExternalWall).ToList();
                var maxFromSlabs = block.Structure.ConcreteStructure.Slabs.Max(FindTopSlab);
                var maxFromWalls = wals.Any() ? wals.Max(FindTopElevation) : building.Levels[0].Elevation;
                return Math.Max(maxFromSlabs, maxFromWalls);
            }
            return blockByHeight;
        }
    }
}
