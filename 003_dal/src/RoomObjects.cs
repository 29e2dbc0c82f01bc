/*
 * Defines MongoDB-mapped room and building models together with helper extensions. Classes that
 * carry a local frame (Position, Rotation, Flip) expose it through ILocalCS, and
 * GetCoordinateSystem turns that into a MathNet CoordinateSystem. Each model's DeepCopy builds a
 * fresh instance: nested values are copied through their own DeepCopy, lists and UserData
 * dictionaries are rebuilt, and a null Flip becomes a new FlipObject. Two implicit operators
 * convert a PositionObject into a UnitPositionObject and a Building into an OldBuilding.
 * MyDistinctBy removes items whose key has already been seen.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MongoDB.Bson.Serialization.Attributes;

namespace Platform.Nemesis.DAL.Models
{

    public static class ExtensionHelper {

        public static double GetHeight(this Floor floor) => floor.Height;

        /// <summary>
        /// Returns null when localCS, its Position or its Rotation is null. Otherwise it starts
        /// from the world X, Y and Z axes, turns them according to Rotation (in radians) and Flip,
        /// and places the origin at Position.
        /// </summary>
        public static MathNet.Spatial.Euclidean.CoordinateSystem GetCoordinateSystem(this ILocalCS localCS)
        {
            MathNet.Spatial.Euclidean.CoordinateSystem res = null;
            if (localCS != null)
            {
                if (localCS.Position != null && localCS.Rotation != null) {

                    var point = new MathNet.Spatial.Euclidean.Point3D(localCS.Position.X, localCS.Position.Y, localCS.Position.Z);

                    var z = MathNet.Spatial.Euclidean.UnitVector3D.ZAxis;
                    var x = MathNet.Spatial.Euclidean.UnitVector3D.XAxis;
                    var y = MathNet.Spatial.Euclidean.UnitVector3D.YAxis;
                    
                    // The unflipped path chooses a case from Rotation.X and Rotation.Y, each
                    // compared with a 0.00001 tolerance argument. If Rotation.X matches neither 0
                    // nor ±π, none of these branches runs and the world axes are kept.
                    if (localCS.Flip == null || (!localCS.Flip.Y && !localCS.Flip.X))
                    {
                    // When X and Y are both near zero, only the yaw applies. For example,
                    // Rotation.Z = π/2 turns the X axis into (0,1,0), and the 90° turn about Z
                    // then gives y = (-1,0,0).
                    if (SpatialUtils.Utils.Equals(localCS.Rotation.X, 0 , 0.00001)
                        && SpatialUtils.Utils.Equals(localCS.Rotation.Y, 0, 0.00001))
                        {
                            var angle = MathNet.Spatial.Units.Angle.FromRadians(localCS.Rotation.Z);
                            x = MathNet.Spatial.Euclidean.UnitVector3D.XAxis.Rotate(z, angle);
                            y = x.Rotate(z, MathNet.Spatial.Units.Angle.FromDegrees(90));
                            
                        }
                    else if (SpatialUtils.Utils.Equals(localCS.Rotation.X, 0 , 0.00001))
                        {
                            //z rotate
                            var angle1 = MathNet.Spatial.Units.Angle.FromRadians(localCS.Rotation.Z);
                            x = MathNet.Spatial.Euclidean.UnitVector3D.XAxis.Rotate(z, angle1);
                            y = x.Rotate(z, MathNet.Spatial.Units.Angle.FromDegrees(90));
                            // The pitch is applied after the yaw, about the already-turned y axis.
                            // Rotating x and z about y leaves y unchanged, so the three axes stay
                            // orthogonal.
                            var angle2 = MathNet.Spatial.Units.Angle.FromRadians(localCS.Rotation.Y);
                            x = x.Rotate(y, angle2);
                            z = z.Rotate(y, angle2);
                        }
                    else if (SpatialUtils.Utils.Equals(Math.Abs(localCS.Rotation.X), Math.PI , 0.00001))
                        {
                            // When Rotation.X is near ±π the frame is upside down. The yaw is
                            // therefore applied about -Z, which turns x the opposite way from the
                            // unflipped case.
                            z = MathNet.Spatial.Euclidean.UnitVector3D.ZAxis.Negate();
                            var angle1 = MathNet.Spatial.Units.Angle.FromRadians(localCS.Rotation.Z);
                            x = MathNet.Spatial.Euclidean.UnitVector3D.XAxis.Rotate(z, angle1);
                            y = x.Rotate(z, MathNet.Spatial.Units.Angle.FromDegrees(90));

                            var angle2 = MathNet.Spatial.Units.Angle.FromRadians(localCS.Rotation.Y);
                            x = x.Rotate(y, angle2);
                            z = z.Rotate(y, angle2);
                        }
                    }
                    else
                    {
                        // The flipped path ignores Rotation.X and Rotation.Y. A negated axis with
                        // z left unchanged gives a mirrored (left-handed) frame, which the Z
                        // rotation then turns as a whole.
                        if (localCS.Flip.X)
                        {
                            x = x.Negate();
                        }
                        if (localCS.Flip.Y)
                        {
                            y = y.Negate();
                        }
                        var angle = MathNet.Spatial.Units.Angle.FromRadians(localCS.Rotation.Z);
                        x = x.Rotate(z, angle);
                        y = y.Rotate(z, angle);
                    }
                    
                    res = new MathNet.Spatial.Euclidean.CoordinateSystem(point, x, y, z);

                }
                else
                {
                    res = null;
                }
            }

            return res;
        }
        /// <summary>
        /// The null arguments are checked here, outside the iterator, so the exception is thrown at
        /// the call. If the checks sat in the yield-based method, they would only run when the
        /// sequence is first enumerated.
        /// </summary>
        public static IEnumerable<TSource> MyDistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (keySelector == null)
            {
                throw new ArgumentNullException("keySelector");
            }
            return DistinctByIterator(source, keySelector);
        }

        /// <summary>
        /// Yields lazily in source order and keeps only the first item for each key, using the key
        /// type's default equality. For example, items keyed a, b, a yield the first two items.
        /// </summary>
        private static IEnumerable<TSource> DistinctByIterator<TSource, TKey>(IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            HashSet<TKey> hashSet = new HashSet<TKey>();
            foreach (TSource item in source)
            {
                var key = keySelector(item);
                if (hashSet.Add(key))
                {
                    yield return item;
                }
            }
        }
    }

    [BsonIgnoreExtraElements]
    public sealed class BackgroundObject: UserDataObject, IDeepCopy<BackgroundObject>
    {
        public string CurrentSrc { get; set; }

        public int Order { get; set; }

        public Rotation3DDB Orientation { get; set; }

        public Point3DDB Position { get; set; }

        public bool IsDraggable { get; set; }

        public bool Visible { get; set; }

        public float Opacity { get; set; }

        public float ImageScale { get; set; }

        /// <summary>
        /// UserData is copied into a new dictionary, but its values are shared with the original.
        /// Null Orientation and Position stay null.
        /// </summary>
        public BackgroundObject DeepCopy()
            => new BackgroundObject
            {
                CurrentSrc = this.CurrentSrc,
                Order = this.Order,
                Orientation = this.Orientation?.DeepCopy(),
                Position =  this.Position?.DeepCopy(),
                IsDraggable = this.IsDraggable,
                Visible = this.Visible,
                Opacity = this.Opacity,
                UserData = this.UserData?.ToDictionary(p => p.Key, p => p.Value),
                ImageScale = this.ImageScale,
            };
    }

    public class LocaCSObject: EntityObject, ILocalCS, IDeepCopy<LocaCSObject>, IEquatable<LocaCSObject>
    {
        public Point3DDB Position { get; set; }
        public Rotation3DDB Rotation { get; set; }

        /// <summary>
        /// The initializer means a newly constructed object never starts with a null Flip.
        /// </summary>
        public FlipObject Flip { get; set; } = new FlipObject();

        public LocaCSObject DeepCopy() => new LocaCSObject
        {
            Uuid = this.Uuid,
            Position = this.Position?.DeepCopy(),
            Rotation = this.Rotation?.DeepCopy(),
            Flip = this.Flip?.DeepCopy() ?? new FlipObject()
        };

        /// <summary>
        /// Position and Rotation count as equal when both are null. A null on this side paired with
        /// a non-null on the other gives false. Flip X and Y are compared only when at least one
        /// Rotation is set, and in that case both Flips must be non-null.
        /// </summary>
        public bool Equals(LocaCSObject other) => other != null
                    && (this.Position != null || other.Position != null
                        ? this.Position?.Equals(other.Position) == true
                        : true)
                    && (this.Rotation != null || other.Rotation != null
                        ? this.Rotation?.Equals(other.Rotation) == true
                        : true)
                    && ((this.Rotation == null && other.Rotation == null) 
                        || (this.Flip != null && other.Flip != null
                            && this.Flip.X == other.Flip.X
                            && this.Flip.Y == other.Flip.Y));
    }

    [BsonIgnoreExtraElements]
    public class PositionObject : LocaCSObject, IDeepCopy<PositionObject>
    {  
        public Guid RegionId { get; set; } 

        /// <summary>
        /// This hides the base method instead of overriding it. A call through a LocaCSObject
        /// reference returns a LocaCSObject, and RegionId is lost.
        /// </summary>
        public new PositionObject DeepCopy() => new PositionObject
        {
            Uuid = this.Uuid,
            Position = this.Position?.DeepCopy(),
            Rotation = this.Rotation?.DeepCopy(),
            RegionId = this.RegionId,
            Flip = this.Flip?.DeepCopy() ?? new FlipObject()
        };
    }

    [BsonIgnoreExtraElements]
    public sealed class UnitPositionObject : LocaCSObject, IDeepCopy<UnitPositionObject>
    {  
        public Guid SourceUnitId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Falls back to the object's own Uuid when SourceUnitId holds the empty Guid.
        /// </summary>
        public Guid GetUnitId()
            => this.SourceUnitId == Guid.Empty
                    ? this.Uuid
                    : this.SourceUnitId;
        

        public new UnitPositionObject DeepCopy() => new UnitPositionObject
        {
            Uuid = this.Uuid,
            Position = this.Position?.DeepCopy(),
            Rotation = this.Rotation?.DeepCopy(),
            SourceUnitId = this.SourceUnitId,
            Flip = this.Flip?.DeepCopy() ?? new FlipObject(),
            Name = this.Name
        };

        /// <summary>
        /// Gives the new unit a fresh Uuid and records the source's Uuid as SourceUnitId, so
        /// GetUnitId returns the source's Uuid. RegionId is not carried over. A null argument
        /// throws, because positionObject.Uuid is read.
        /// </summary>
        public static implicit operator UnitPositionObject(PositionObject positionObject)
            => new UnitPositionObject
            {
                Uuid = Guid.NewGuid(),
                SourceUnitId = positionObject.Uuid,
                Position = positionObject.Position?.DeepCopy(),
                Rotation = positionObject.Rotation?.DeepCopy(),
                Flip = positionObject.Flip?.DeepCopy() ?? new FlipObject(),
                Name = null
            };

    }

    public class FlipObject : IDeepCopy<FlipObject>
    {
        public bool X { get; set; }

        public bool Y { get; set; }

        public FlipObject DeepCopy()
            => new FlipObject
            {
                X = this.X,
                Y = this.Y
            };
    }

    public class BaseNamedObject : SimpleNamedObject, ILocalCS, IDeepCopy<BaseNamedObject>
    {
        public Point3DDB Position { get; set; }
        public Rotation3DDB Rotation { get; set; }

        public FlipObject Flip { get; set; } = new FlipObject();

        /// <summary>
        /// This hides the base DeepCopy. Derived classes hide it again, so which copy runs depends
        /// on the static type of the reference.
        /// </summary>
        public new BaseNamedObject DeepCopy() => new BaseNamedObject
        {
            Uuid =  this.Uuid,
            Name = this.Name,
            Position = this.Position?.DeepCopy(),
            Rotation = this.Rotation?.DeepCopy(),
            UserData = this.UserData?.ToDictionary(p => p.Key, p => p.Value),
            Flip = this.Flip?.DeepCopy() ?? new FlipObject()
        };
    }

    [BsonIgnoreExtraElements]
    public class LayoutData : IDeepCopy<LayoutData>
    {
        public List<RawLayout> Layouts { get; set; } = new List<RawLayout>();

        public List<RawUnit> Units { get; set; } = new List<RawUnit>();

        /// <summary>
        /// A null list stays null in the copy instead of becoming empty.
        /// </summary>
        public LayoutData DeepCopy() => new LayoutData
        {
            Layouts = this.Layouts?.Select(l => l.DeepCopy()).ToList(),
            Units = this.Units?.Select(l => l.DeepCopy()).ToList(),
        };
    }

    [BsonIgnoreExtraElements]
    public sealed class BaseBuilding: BaseNamedObject, IDeepCopy<BaseBuilding>, IBaseBuilding, ILocalCS
    {
        /// <summary>
        /// Blocks has no initializer, so a new or deserialized BaseBuilding can hold null here.
        /// </summary>
        public List<Block> Blocks { get; set; }


        public new BaseBuilding DeepCopy() => new BaseBuilding
        {
            Uuid = this.Uuid,
            Name = this.Name,
            Position = this.Position?.DeepCopy(),
            Rotation = this.Rotation?.DeepCopy(),
            UserData = this.UserData?.ToDictionary(p => p.Key, p => p.Value),
            Blocks = this.Blocks?.Select(l => l.DeepCopy()).ToList(),
            Flip = this.Flip?.DeepCopy() ?? new FlipObject()
        };
    }

    [BsonIgnoreExtraElements]
    public sealed class OldBuilding : BaseNamedObject, IDeepCopy<OldBuilding>
    {
        public List<Block> Blocks { get; set; }

        public List<RawUnit> Units { get; set; } = new List<RawUnit>();

        public List<RawLayoutPack> LayoutGroups { get; set; } = new List<RawLayoutPack>();

        public List<RawLayoutContainer> LayoutContainers { get; set; } = new List<RawLayoutContainer>();


        public int CoveToolProjectId { get; set; }

        public string UnitsPresetId { get; set; }

        

        /// <summary>
        /// Every list is copied element by element. Null lists stay null, and a null Flip is
        /// replaced.
        /// </summary>
        public new OldBuilding DeepCopy() => new OldBuilding
        {
            Uuid = this.Uuid,
            Name = this.Name,
            Position = this.Position?.DeepCopy(),
            Rotation = this.Rotation?.DeepCopy(),
            UserData = this.UserData?.ToDictionary(p => p.Key, p => p.Value),
            Blocks = this.Blocks?.Select(l => l.DeepCopy()).ToList(),
            Units = this.Units?.Select(l => l.DeepCopy()).ToList(),
            CoveToolProjectId =  this.CoveToolProjectId,
            UnitsPresetId = this.UnitsPresetId,
            LayoutGroups = this.LayoutGroups?.Select(l => l.DeepCopy()).ToList(),
            LayoutContainers = this.LayoutContainers?.Select(l => l.DeepCopy()).ToList(),
            Flip = this.Flip?.DeepCopy() ?? new FlipObject(),
        };

        /// <summary>
        /// Only identity, name, Position, Rotation and UserData come from the Building. The
        /// collections start empty, CoveToolProjectId is -1, UnitsPresetId is an empty string, and
        /// Flip keeps the property's initializer value.
        /// </summary>
        public static implicit operator OldBuilding(Building bl)
        {
            return new OldBuilding
            {
                Uuid = bl.Uuid,
                Name = bl.Name,
                Position = bl.Position?.DeepCopy(),
                Rotation = bl.Rotation?.DeepCopy(),
                UserData = bl.UserData?.ToDictionary(p => p.Key, p => p.Value),
                Blocks = new List<Block>(),
                Units = new List<RawUnit>(),
                CoveToolProjectId = -1,
                UnitsPresetId = string.Empty,
                LayoutGroups = new List<RawLayoutPack>(),
                LayoutContainers = new List<RawLayoutContainer>(),
            };
        }
    }
}
