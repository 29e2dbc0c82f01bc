/*
 * Describes a wall opening as an id, a geometry part (asset identity, relative position, size and
 * type) and an info part holding a mark. Each class's DeepCopy builds a new instance and calls
 * DeepCopy on its nested objects. A copied definition therefore gets fresh position, size and info
 * objects, and null parts stay null.
 */
using System;
using Models.Architecture.Abstractions;
using Models.Architecture.Common;

namespace Models.MixuseBuilding
{
    public sealed class OpeningDefinition
        :IDeepCopy<OpeningDefinition>
    {
        public int Id { get; set; }
        public OpeningGeometry Geometry { get; set; }
        public OpeningInfo Info { get; set; }
        public OpeningDefinition DeepCopy()
        {
            return new OpeningDefinition()
            {
                Id = Id,
                Geometry = Geometry?.DeepCopy(),
                Info = Info?.DeepCopy(),
            };
        }
    }
    public sealed class OpeningGeometry
        : IDeepCopy<OpeningGeometry>, IOpeningDefinition
    {
        public string AssetIdentity { get; set; }
        public RelativePosition Position { get; set; }
        public OpeningSize Size { get; set; }
        public OpeningType OpeningType { get; set; }
        /// <summary>
        /// Read-only alias of OpeningType with no storage of its own, so it always equals
        /// OpeningType, in copies as well.
        /// </summary>
        public OpeningType Type { get => OpeningType; }
        public OpeningGeometry DeepCopy()
        {
            return new OpeningGeometry()
            {
                AssetIdentity = AssetIdentity,
                Position = Position?.DeepCopy(),
                Size = Size?.DeepCopy(),
                OpeningType = OpeningType,
            };
        }
    }
    public sealed class OpeningInfo
        :IDeepCopy<OpeningInfo>
    {
        public string Mark { get; set; }
        public OpeningInfo DeepCopy()
        {
            return new OpeningInfo()
            {
                Mark = Mark
            };
        }
    }
}
