/*
 * Models a building as nested blocks, floors and floor geometry, where each level also carries its
 * base id, position, rotation, name and user data. Each DeepCopy builds a new object and recurses
 * downward, so copying a building copies every block, floor and geometry beneath it.
 */
using System.Collections.Generic;
using System.Linq;


namespace Platform.Nemesis.DAL.Models
{
    //Схема блока косвенно показывает схему здания

    public sealed class GeometryWithMesh : IDeepCopy<GeometryWithMesh>
    {
        public Attributes Attributes
        {
            get; set;
        }
        public Parameters Parameters
        {
            get; set;
        }
        /// <summary>
        /// Null Attributes or Parameters stay null in the copy.
        /// </summary>
        public GeometryWithMesh DeepCopy()
        {
            return new GeometryWithMesh()
            {
                Attributes = this.Attributes?.DeepCopy(),
                Parameters = this.Parameters?.DeepCopy()
            };
        }
    }

    public sealed class FloorWithMesh : BaseNamedObject, IDeepCopy<FloorWithMesh>
    {
        public GeometryWithMesh Geometry
        {
            get; set;
        }
        public FloorWithMesh DeepCopy()
        {
            // Base members are copied one by one here, so any base member not listed stays at its
            // default on the copy; UserData gets a new dictionary with the same values.
            return new FloorWithMesh()
            {
                Uuid = this.Uuid,
                Position = this.Position?.DeepCopy(),
                Rotation = this.Rotation?.DeepCopy(),
                Name = this.Name,
                UserData = this.UserData?.ToDictionary(p => p.Key, p => p.Value),
                Geometry = this.Geometry?.DeepCopy(),
            };
        }
    }

    public sealed class BlockWithMesh : BaseNamedObject, IDeepCopy<BlockWithMesh>
    {
        public List<FloorWithMesh> Floors
        {
            get; set;
        }
        public BlockWithMesh DeepCopy()
        {
            // Null Floors stay null; each floor is copied through FloorWithMesh.DeepCopy.
            return new BlockWithMesh()
            {
                Uuid = this.Uuid,
                Position = this.Position?.DeepCopy(),
                Rotation = this.Rotation?.DeepCopy(),
                Name = this.Name,
                UserData = this.UserData?.ToDictionary(p => p.Key, p => p.Value),
                Floors = this.Floors?.Select(l => l.DeepCopy())?.ToList()
            };
        }
    }

    public sealed class BuildingWithMesh : BaseNamedObject, IDeepCopy<BuildingWithMesh>
    {
        public List<BlockWithMesh> Blocks
        {
            get; set;
        }
        public int CoveToolProjectId
        {
            get; set;
        }

        public BuildingWithMesh DeepCopy()
        {
            // Blocks are copied the same way as floors; the integer project id is copied by value.
            return new BuildingWithMesh()
            {
                Uuid = this.Uuid,
                Position = this.Position?.DeepCopy(),
                Rotation = this.Rotation?.DeepCopy(),
                Name = this.Name,
                UserData = this.UserData?.ToDictionary(p => p.Key, p => p.Value),
                Blocks = this.Blocks?.Select(l => l.DeepCopy())?.ToList(),
                CoveToolProjectId = this.CoveToolProjectId
            };
        }
    }
}
