using Models.Aggregate;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Models.Building.Modular
{
    /// <summary>
    /// One module in a floor layout. Copies are made through DeepCopy; nothing else in this class
    /// clones it.
    /// </summary>
    public sealed class Modular : IDeepCopy<Modular>
    {
        public Modular()
        {
        }
        /// <summary>
        /// Unique ID which refers to module, each module has a unique ID.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Unique ID which refers to a floor space. Any modulars originating in the same free space will have the same ID.
        /// </summary>
        public int SpaceId { get; set; }
        /// <summary>
        /// Unique ID which refers to a unit space. Modularis which are a Unit will have the same ID. 
        /// </summary>
        public int UnitId { get; set; }
        /// <summary>
        /// Stored by member name, so renaming a ModularType member changes the JSON and breaks
        /// reading older files.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ModularType Type { get; set; }
        public Polygon Contour { get; set; }
        public List<Polygon> Openings { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public double Length { get; set; }

        public double Area { get; set; }

        public bool HasBedRoom { get; set; }

        /// <summary>
        /// Only this initializer assigns Version, so every instance reports 5, including copies
        /// made by DeepCopy.
        /// </summary>
        public int Version { get; private set; } = 5;

        public Modular DeepCopy()
        {
            // Contour must be non-null because it is copied unconditionally. A null Openings stays
            // null instead of becoming an empty list.
            return new Modular()
            {
                Id = Id,
                Contour = Contour.DeepCopy(),
                SpaceId = SpaceId,
                Type = Type,
                UnitId = UnitId,
                Openings = Openings == null ? null : Openings.Select(o => o.DeepCopy()).ToList(),
                Height = Height,
                Width = Width,
                Length = Length,
                Area = Area,
                HasBedRoom = HasBedRoom
            };
        }
    }
}
