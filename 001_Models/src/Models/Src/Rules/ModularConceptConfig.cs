/*
 * Configuration records for modular concepts and polygon splitters, with view models made from
 * them by implicit conversion. Each conversion returns null for a null config and copies only some
 * fields. Bucket, Url and DefaultUserVariables are not carried into the view models, and Logo is
 * left null for the caller to fill.
 */
using Models.Building.Modular;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Models.Rules
{
    public sealed class ModularConceptConfigVM
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public byte[] Logo { get; set; }
        public string PresetId { get; set; }
        public string MainApiUser { get; set; }
        public UnitMix Properties { get; set; }
        public List<string>  Restriction { get; set; }
        public Dictionary<string,object>  Parameters { get; set; }

        /// <summary>
        /// The config's Properties dictionary goes to Parameters, while the view model's own
        /// Properties gets a new empty UnitMix.
        /// </summary>
        public static implicit operator ModularConceptConfigVM(ModularConceptConfig config)
        {
            if (config == null)
                return null;
            return new ModularConceptConfigVM
            {
                Id = config.Id,
                Name = config.Name,
                PresetId = config.PresetId,
                Properties = new UnitMix(),
                Restriction = config.Restriction,
                Parameters = config.Properties,
                MainApiUser = config.MainApiUser
            };
        }
    }

    public sealed class ModularConceptConfig
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Bucket { get; set; }
        public string Url { get; set; }
        public string PresetId { get; set; }
        public string MainApiUser { get; set; }
        /// <summary>
        /// Holds concept defaults per environment: Prod, Staging and Test.
        /// </summary>
        public DefaultUserVariables<DefaultConceptVariables> DefaultUserVariables { get; set; }
        public List<string> Restriction { get; set; }
        public Dictionary<string, object> Properties { get; set; }
    }

    public sealed class PolygonSplitterConfig
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Bucket { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// Typed as object, so any deserialized shape can be stored here and is passed on unchanged
        /// to the view model.
        /// </summary>
        public Object Properties { get; set; }
    }

    public sealed class PropertyItem
    {
        public string Key { get; set; }
        public double Value { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }
        public string DisplayName { get; set; }
        public bool IsEditable { get; set; }
        public string Type { get; set; }
    }

    public sealed class PolygonSplitterConfigVM
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public byte[] Logo { get; set; }
        public object Properties { get; set; }
        /// <summary>
        /// Properties is passed by reference, so the view model and the config hold the same
        /// object.
        /// </summary>
        public static implicit operator PolygonSplitterConfigVM(PolygonSplitterConfig config)
        {
            if (config == null)
                return null;
            return new PolygonSplitterConfigVM
            {
                Id = config.Id,
                Name = config.Name,
                Properties = config.Properties,
            };
        }
    }
}
