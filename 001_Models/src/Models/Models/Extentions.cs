using MathNet.Numerics.Optimization;
using MathNet.Spatial.Euclidean;
using Models.Architecture;
using Models.Architecture.Common;
using Newtonsoft.Json;
using SpatialUtils;
using Level = Models.MixuseBuilding.Level;
using MathNet.Numerics.LinearAlgebra;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Models.Externals.Revit
{
    public static partial class Extentions
    {
        /// <summary>
        /// Rounding precision, in decimal places, used by the "magic" helpers elsewhere.
        /// </summary>
        public static readonly int MagicRounding = 3;
        public static readonly int GeometryConverterRounding = 4;


        /// <summary>
        /// Meters to feet: 1 m = 3.28084 ft, so 2.5 m is about 8.2 ft.
        /// </summary>
        public static readonly double MeterToFeet = 3.28084;
        public static readonly double MagicEps = 0.001;
        public static readonly double MagicCrudeEps = 0.04;
        public static readonly double MagicMultiply = 0.04;
        public static readonly double MagicEpsForLevels = 0.005;
        public static readonly double MagicAngleDegreesEps = 0.05;
        public static readonly int MagicLevelShiftId = 1000000;
        public static readonly float SlabThinckness = 0.8f;
        public static readonly float RoofCoverThickness = 1.0f;
        public static readonly float ExtWallThickness = 1.0f;
        public static readonly float IntWallThickness = 0.5f;
        public static readonly float ParapetWallThickness = 1.0f;
        public static readonly float UnitWallThickness = 0.5f;
        public static readonly float ParapetHeight = 3.0f;
        public static readonly float MinEdgeLength = 0.001f; // in Meters
        public static readonly float MinAngle = 0.1f; // degrees
        /// <summary>
        /// Ten times MinAngle, so 0.1 * 10 = 1 degree.
        /// </summary>
        public static readonly float MagicMinAngle = MinAngle * 10; // degrees
        /// <summary>
        /// 0.001 m * 3.28084 gives about 0.00328 ft. It is computed once at type initialization
        /// from MinEdgeLength, so change the meter value rather than this one.
        /// </summary>
        public static readonly float MinEdgeLengthFeet = MinEdgeLength * (float)MeterToFeet; // in Feets

        public static readonly Random Rand = new Random();

        public static readonly int Rounding = 4;


        /// <summary>
        /// Builds a wall from the first two Geom points. Geom needs at least two points of at least
        /// two coordinates each, otherwise indexing throws. Z comes from BaseOffset, or 0 when
        /// there is none. UserHeight replaces wallHeight when set. Openings must not be null,
        /// because Select throws on a null source.
        /// </summary>
        public static WallGeometry GenerateWallDef(UnitWallDef2Revit curWall
            , Models.Architecture.ArchitectureAssembly wallAssembly
            , double wallHeight)
        {
            float elevation = 0.0f;
            if (curWall.BaseOffset.HasValue)
            {
                // Additional height which is specified by the user before generation
                // (for instance, if the real height if N meters but the wall is located on the second floor => N + 3,2 meters)
                // so the offset is 3.2 in this case.
                elevation = (float)curWall.BaseOffset.Value;
            }

            // Wall height specified in Revit ProjectSettings
            double actualWallHeight = wallHeight;
            if (curWall.UserHeight.HasValue)
            {
                // User defined a custom height for this wall
                actualWallHeight = curWall.UserHeight.Value;
            }

            // We know the height, now we need to calculate the coordinates of the vertices
            Architecture.Common.Position oP = new Architecture.Common.Position()
            {
                X = curWall.Geom[0][0], // Is in Meters (Revit side!)
                Y = curWall.Geom[0][1], // Is in Meters (Revit side!)
                Z = elevation
            };
            Architecture.Common.Position onePoint = new Architecture.Common.Position()
            {
                X = curWall.Geom[1][0], // Is in Meters (Revit side!)
                Y = curWall.Geom[1][1], // Is in Meters (Revit side!)
                Z = elevation
            };

            // Direction is end minus start and is not normalized: (0,0) to (3,4) gives (3,4). A
            // wall with equal end points gets a zero direction.
            float dirX = onePoint.X - oP.X;
            float dirY = onePoint.Y - oP.Y;

            //All coordinates/values are in meters for Revit (showing in FEET on UI only)

            WallGeometry divider = GenerateWall(wallAssembly, actualWallHeight
                , WallBinding.Middle, oP, onePoint
                , dirX, dirY);

            divider.BaseOffset = curWall.BaseOffset;
            divider.UserHeight = curWall.UserHeight;
            divider.ElementId = curWall.ElementId;
            divider.Openings = curWall.Openings.Select(ConvertOpening).ToList();
            divider.IsGenerate = curWall.IsGenerate;
            divider.IsRoomBounding = curWall.IsRoomBounding;
            return divider;
        }


        /// <summary>
        /// Unlike the other overload, Z is taken from Elevation and BaseOffset is only copied, not
        /// added to the height. The assembly comes from the wall itself.
        /// </summary>
        public static WallGeometry GenerateWallDef(WallDefinitionV2 curWall
            , double wallHeight)
        {
            // Wall height specified in Revit ProjectSettings
            double actualWallHeight = wallHeight;
            if (curWall.UserHeight.HasValue)
            {
                // User defined a custom height for this wall
                actualWallHeight = curWall.UserHeight.Value;
            }

            // We know the height, now we need to calculate the coordinates of the vertices
            Architecture.Common.Position oP = new Architecture.Common.Position()
            {
                X = curWall.Geom[0][0], // Is in Meters (Revit side!)
                Y = curWall.Geom[0][1], // Is in Meters (Revit side!)
                Z = curWall.Elevation
            };
            Architecture.Common.Position onePoint = new Architecture.Common.Position()
            {
                X = curWall.Geom[1][0], // Is in Meters (Revit side!)
                Y = curWall.Geom[1][1], // Is in Meters (Revit side!)
                Z = curWall.Elevation
            };

            float dirX = onePoint.X - oP.X;
            float dirY = onePoint.Y - oP.Y;

            //All coordinates/values are in meters for Revit (showing in FEET on UI only)

            WallGeometry divider = GenerateWall(curWall.Assembly, actualWallHeight
                , WallBinding.Middle, oP, onePoint
                , dirX, dirY);

            // Orientation must be non-null. A zero-length vector leaves FaceVector as GenerateWall
            // set it. Otherwise it is normalized, so (0,2,0) becomes (0,1,0).
            Vector3D v = new Vector3D(curWall.Orientation.X, curWall.Orientation.Y, curWall.Orientation.Z);
            if (v.Length > 0)
            {
                // Else we reject this vector information.
                UnitVector3D unit = v.Normalize();
                divider.FaceVector.X = (float)unit.X;
                divider.FaceVector.Y = (float)unit.Y;
                divider.FaceVector.Z = (float)unit.Z;
            }

            divider.BaseOffset = curWall.BaseOffset;
            divider.UserHeight = curWall.UserHeight;
            divider.ElementId = curWall.ElementId;
            divider.Openings = curWall.Openings.Select(ConvertOpening).ToList();
            divider.IsGenerate = curWall.IsGenerate;
            return divider;
        }

        /// <summary>
        /// A non-empty AssetIdentity is returned unchanged. An empty one falls back to the preset
        /// default chosen by wall type. If the preset has no defaults, or its entry is empty, it
        /// falls back to the name combined from the assembly.
        /// </summary>
        public static string FixNullAsset(UnitsPresetDefinition preset, Models.Architecture.ArchitectureAssembly wallAssembly, UnitWallDefRevitBase curWall)
        {
            string assetIdentity = curWall.AssetIdentity;
            bool isNull = string.IsNullOrEmpty(assetIdentity);
            if (isNull && preset.DefaultAssets != null)
            {
                assetIdentity = GetFromPreset(curWall, preset);
                if (string.IsNullOrEmpty(assetIdentity))
                {
                    assetIdentity = ModelHelper.CombineElementName(wallAssembly);
                }
            }
            else if (isNull)
            {
                assetIdentity = ModelHelper.CombineElementName(wallAssembly);
            }

            return assetIdentity;
        }

        public static OpeningDefinition ConvertOpening(UnitOpeningDefRevit op)
        {
            return new OpeningDefinition
            {
                Id = op.Id,
                Name = op.AssetIdentity,
                Position = new RelativePosition
                {
                    X = op.CentRelatPos,
                    Y = op.Offset
                },
                Size = new OpeningSize
                {
                    Width = op.Width,
                    Height = op.Height
                },
                OpeningType = ConvertOpeningType(op.Type)
            };
        }

        /// <summary>
        /// Reverse of the conversion above. Dir is always "left" and WallId -1, because the opening
        /// is not yet attached to a wall.
        /// </summary>
        public static UnitOpeningDefRevit ConvertOpening(OpeningDefinition op)
        {
            return new UnitOpeningDefRevit
            {
                Dir = "left",
                Type = ConvertOpeningType(op.OpeningType),
                WallId = -1,
                AssetIdentity = op.Name,
                CentRelatPos = (float)op.Position.X,
                Offset = (float)op.Position.Y,
                Width = (float)op.Size.Width,
                Height = (float)op.Size.Height,
                Id = op.Id
            };
        }

        /// <summary>
        /// Entry and Door both map to "door", so an Entry read back through the string overload
        /// becomes Door. Any other value, Unknown included, gives "unknown".
        /// </summary>
        public static string ConvertOpeningType(OpeningType openingType)
        {
            string strOpening;
            switch (openingType)
            {
                case OpeningType.Window:
                    strOpening = "window";
                    break;

                case OpeningType.Door:
                    strOpening = "door";
                    break;

                case OpeningType.Entry:
                    strOpening = "door";
                    break;

                case OpeningType.Opening:
                    strOpening = "opening";
                    break;

                default:
                    strOpening = OpeningType.Unknown.ToString().ToLower();
                    break;
            }

            return strOpening;
        }

        /// <summary>
        /// Matching ignores case. Any unrecognized string, "unknown" included, maps to Opening. A
        /// null string throws at ToLower.
        /// </summary>
        public static OpeningType ConvertOpeningType(string openingType)
        {
            switch (openingType.ToLower())
            {
                case "window":
                    return OpeningType.Window;

                case "door":
                    return OpeningType.Door;

                case "opening":
                    return OpeningType.Opening;

                default:
                    return OpeningType.Opening;
            }
        }

        public static string GetFromPreset(UnitWallDefRevitBase curWall, UnitsPresetDefinition preset)
        {
            if (curWall.IsExtWall())
            {
                return preset.DefaultAssets.WallExternal;
            }

            return preset.DefaultAssets.WallInternal;
        }

        /// <summary>
        /// Item3 is the identity the wall must carry. When it differs, the assembly is deep-copied
        /// before renaming, so other walls sharing the same assembly instance keep their identity.
        /// Item5 is dropped. A null list gives an empty result, and a null Item3 throws.
        /// </summary>
        private static List<(WallGeometry, string, Line2D)> AddWallGeometry(List<(WallGeometry, string, string, Line2D, string)> walls)
        {
            List<(WallGeometry, string, Line2D)> up = new List<(WallGeometry, string, Line2D)>();
            foreach ((WallGeometry, string, string, Line2D, string) w in walls ?? new List<(WallGeometry, string, string, Line2D, string)>())
            {
                if (!w.Item3.Equals(w.Item1.Assembly.Identity))
                {
                    // If here we need to update it then it is a case of wall with window/door which parameteres we need to update (real wall != asset).
                    ArchitectureAssembly assemblyCopy = w.Item1.Assembly.DeepCopy();
                    assemblyCopy.Identity = w.Item3;
                    w.Item1.Assembly = assemblyCopy;
                }
                up.Add((w.Item1, w.Item2, w.Item4));
            }
            return up;
        }

        /// <summary>
        /// Same as the five-item overload, for tuples without the trailing string.
        /// </summary>
        private static List<(WallGeometry, string, Line2D)> AddWallGeometry(List<(WallGeometry, string, string, Line2D)> walls)
        {
            List<(WallGeometry, string, Line2D)> up = new List<(WallGeometry, string, Line2D)>();
            foreach ((WallGeometry, string, string, Line2D) w in walls ?? new List<(WallGeometry, string, string, Line2D)>())
            {
                if (!w.Item3.Equals(w.Item1.Assembly.Identity))
                {
                    // If here we need to update it then it is a case of wall with window/door which parameteres we need to update (real wall != asset).
                    ArchitectureAssembly assemblyCopy = w.Item1.Assembly.DeepCopy();
                    assemblyCopy.Identity = w.Item3;
                    w.Item1.Assembly = assemblyCopy;
                }
                up.Add((w.Item1, w.Item2, w.Item4));
            }
            return up;
        }

        /// <summary>
        /// Now it returns original level not the COPY!
        /// </summary>
        public static Level GetFloorLevel(List<Level> lvls, float levelElevation, double eps)
        {
            // Returns the first level within eps of the elevation, so list order decides when
            // several match. Returns null when none match.
            return lvls.FirstOrDefault(o => Utils.Equals(o.Elevation, levelElevation, eps));
        }

        public static string GetIdAsString(this int id)
        {
            // Uppercase hex without padding: 255 gives "FF". Negative ids use two's complement, so
            // -1 gives "FFFFFFFF".
            return id.ToString("X"); // 16 base only hex chars
        }

        internal static List<List<double>> ToCoordinates(Line2D line)
        {
            // Same [[x1,y1],[x2,y2]] layout as a wall's Geom.
            return new List<List<double>>
            {
                new List<double> { line.StartPoint.X, line.StartPoint.Y },
                new List<double> { line.EndPoint.X, line.EndPoint.Y }
            };
        }
    }
}
