/*
 * MongoDB-mapped mesh description classes. Geometry holds Parameters, which holds extrusion
 * Options and Shapes. Attributes holds three GeometryObject buffers for position, uv and normal,
 * each a typed list of doubles with an item size and a normalized flag. Every DeepCopy passes
 * nulls through and copies down to the number lists.
 */
using Models;
using MongoDB.Bson.Serialization.Attributes;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class Geometry:
        IDeepCopy<Geometry>
    {
        public Parameters Parameters { get; set; }

        public Geometry DeepCopy()
            => new Geometry
            {
                Parameters = this.Parameters?.DeepCopy()
            };
    }

    [BsonIgnoreExtraElements]
    public sealed class Attributes:
        IDeepCopy<Attributes>
    {
        /// <summary>
        /// Each buffer is copied separately, so a copy never shares a GeometryObject with its
        /// source.
        /// </summary>
        public GeometryObject Position { get; set; }

        public GeometryObject Uv { get; set; }

        public GeometryObject Normal { get; set; }

        public Attributes DeepCopy()
        => new Attributes
        {
            Position=this.Position?.DeepCopy(),
            Uv=this.Uv?.DeepCopy(),
            Normal=this.Normal?.DeepCopy()
        };
    }

    [BsonIgnoreExtraElements]
    public sealed class GeometryObject:
        IDeepCopy<GeometryObject>
    {
        public int ItemSize { get; set; }

        public string Type { get; set; }

        public bool Normalized { get; set; }

        /// <summary>
        /// Fully qualified, because System.Collections.Generic is not imported in this file.
        /// </summary>
        public System.Collections.Generic.List<double> Array { get; set; }

        public GeometryObject DeepCopy()
            => new GeometryObject
            {
                ItemSize=this.ItemSize,
                Type=this.Type,
                Normalized=this.Normalized,
                Array=this.Array?.Select(o => o).ToList()
            };
    }

    [BsonIgnoreExtraElements]
    public sealed class Parameters:
        IDeepCopy<Parameters>
    {
        public Options Options { get; set; }

        /// <summary>
        /// Copied through GeometryShape.DeepCopy; a null value stays null.
        /// </summary>
        public GeometryShape Shapes { get; set; }

        public Parameters DeepCopy()
        => new Parameters
        {
            Options=this.Options?.DeepCopy(),
            Shapes=this.Shapes?.DeepCopy()
        };
    }

    [BsonIgnoreExtraElements]
    public sealed class Options:
        IDeepCopy<Options>
    {
        /// <summary>
        /// Options holds only value-type fields, so DeepCopy copies them directly.
        /// </summary>
        public int Steps { get; set; }

        public double Depth { get; set; }

        public bool BevelEnabled { get; set; }

        public Options DeepCopy()
            => new Options
            {
                Steps = this.Steps,
                Depth = this.Depth,
                BevelEnabled = this.BevelEnabled
            };
        }
    }
