/*
 * Models window data as a tree running from building to blocks to floors to windows. Each
 * container level derives from BaseNamedObject, and Window is a plain leaf. The static Get
 * factories start a node from an existing named object: they copy its Uuid and Name, deep-copy
 * Position and Rotation, and leave the child list empty for the caller to fill. DeepCopy walks the
 * tree downward, giving each level a fresh child list of copied children.
 */
using System.Collections.Generic;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    public sealed class BuildingWindows : BaseNamedObject, IDeepCopy<BuildingWindows>
    {
        public List<BlockWindows> Blocks { get; set; }

        /// <summary>
        /// Unlike the block and floor factories, this one carries over the source's UserData. It
        /// does so as a new dictionary whose values are the same object references, and a null
        /// UserData stays null. Because baseObject.Uuid is read first, a null baseObject throws
        /// before the null-conditional on UserData is reached.
        /// </summary>
        public static BuildingWindows GetBuildingWindows(BaseNamedObject baseObject)
        {
            var db = new BuildingWindows
            {
                Uuid = baseObject.Uuid,
                Name = baseObject.Name,
            };
            // Copying Position and Rotation keeps later edits to the new building from changing
            // the source object.
            db.Position = baseObject.Position?.DeepCopy();
            db.Rotation = baseObject.Rotation?.DeepCopy();            
            db.Blocks = new List<BlockWindows>();
            db.UserData = baseObject?.UserData?.ToDictionary(p => p.Key, p => p.Value);
            return db;
        }

        /// <summary>
        /// A null Blocks, Position, Rotation or UserData stays null in the copy. UserData values
        /// are shared with the original, not cloned.
        /// </summary>
        public BuildingWindows DeepCopy()
        {
            var db = new BuildingWindows
            {
                Uuid = Uuid,
                Name = Name
            };
            db.Position = Position?.DeepCopy();
            db.Rotation = Rotation?.DeepCopy();
            db.UserData = UserData?.ToDictionary(p => p.Key, p => p.Value);
            db.Blocks = Blocks?.Select(l => l.DeepCopy()).ToList();
            return db;
        }
    }

    public sealed class BlockWindows : BaseNamedObject, IDeepCopy<BlockWindows>
    {
        public List<FloorWindows> Floors { get; set; }

        /// <summary>
        /// This factory starts with empty UserData and Floors, so the source's UserData is not
        /// carried over.
        /// </summary>
        public static BlockWindows GetBlockWindows (BaseNamedObject baseObject)
        {
            return new BlockWindows
            {
                Uuid = baseObject.Uuid,
                Name = baseObject.Name,
                Position = baseObject.Position?.DeepCopy(),
                Rotation = baseObject.Rotation?.DeepCopy(),
                UserData = new Dictionary<string, object>(),
                Floors = new List<FloorWindows>(),
            };
        }

        /// <summary>
        /// Each floor is deep-copied in turn, so the copy shares no floors or windows with the
        /// original.
        /// </summary>
        public BlockWindows DeepCopy()
        {
            var db = new BlockWindows
            {
                Uuid = Uuid,
                Name = Name
            };
            db.Position = Position?.DeepCopy();
            db.Rotation = Rotation?.DeepCopy();
            db.UserData = UserData?.ToDictionary(p => p.Key, p => p.Value);
            db.Floors = Floors?.Select(l => l.DeepCopy()).ToList();
            return db;
        }
    }

    public sealed class FloorWindows : BaseNamedObject, IDeepCopy<FloorWindows>
    {
        public List<Window> Windows { get; set; }

        /// <summary>
        /// Like the block factory, this one starts with empty UserData and an empty window list.
        /// </summary>
        public static FloorWindows GetFloorWindows(BaseNamedObject baseObject)
        {
            return new FloorWindows
            {
                Uuid = baseObject.Uuid,
                Name = baseObject.Name,
                Position = baseObject.Position?.DeepCopy(),
                Rotation = baseObject.Rotation?.DeepCopy(),
                UserData = new Dictionary<string, object>(),
                Windows = new List<Window>(),
            };
        }

        /// <summary>
        /// Windows are copied one by one, and a null Windows list stays null.
        /// </summary>
        public FloorWindows DeepCopy()
        {
            var db = new FloorWindows
            {
                Uuid = Uuid,
                Name = Name
            };
            db.Position = Position?.DeepCopy();
            db.Rotation = Rotation?.DeepCopy();
            db.UserData = UserData?.ToDictionary(p => p.Key, p => p.Value);
            db.Windows = Windows?.Select(l => l.DeepCopy()).ToList();
            return db;
        }
    }

    /// <summary>
    /// A leaf with no Uuid or name, holding sunlight and daylight values, size, and a position and
    /// normal vector.
    /// </summary>
    public sealed class Window : IDeepCopy<Window>
    {
        public double Sunlight { get; set; }
        public double Daylight { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public Point3DDB Position { get; set; }
        public Point3DDB Normal { get; set; }

        /// <summary>
        /// Scalars are copied by value and both vectors are deep-copied, with null vectors kept
        /// null.
        /// </summary>
        public Window DeepCopy()
        {
            return new Window
            {
                Sunlight = Sunlight,
                Daylight = Daylight,
                Width = Width,
                Height = Height,
                Position = Position?.DeepCopy(),
                Normal = Normal?.DeepCopy(),
            };
        }
    }
}
