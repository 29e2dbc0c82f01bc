using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Models.SteelService
{
    /// <summary>
    /// Contains all additional data that used in a model.
    /// </summary>
    public sealed class AdditionalData
    {
        /// <summary>
        /// Gets or sets the instance of the <see cref="ISteelServiceInterfaces"/>. Stores needs to keep kernel systems workable.
        /// </summary>
        [JsonIgnore]
        public ISteelServiceInterfaces DataProvider;
        private double _sectionDelta = 0;
        private bool _ignoreClassSection;
        /// <summary>
        /// Set only between the OnDeserializing and OnDeserialized callbacks, so values the
        /// serializer assigns through the setters leave the *Calculated flags as they were saved.
        /// </summary>
        private bool _deserializing;

        [OnDeserializing]
        private void OnDeserializingMethod(StreamingContext context)
        {
            _deserializing = true;
        }

        [OnDeserialized]
        private void OnDeserializedMethod(StreamingContext context)
        {
            _deserializing = false;
        }

        /// <summary>
        /// [true] - If SectionDelta is already calculated for the model.
        /// </summary>
        public bool SectionDeltaCalculated { get; set; } = false;
        /// <summary>
        /// Gets or sets the height delta of all sections in <see cref="ConnectionModel.Elements"/>.
        /// </summary>
        public double SectionDelta
        {
            get { return _sectionDelta; }
            set
            {
                // Stored as a magnitude, so -0.02 and 0.02 both give 0.02.
                _sectionDelta = Math.Abs(value);
                // Only assignments outside deserialization mark the delta as calculated. A loaded
                // model keeps its saved SectionDeltaCalculated value.
                if (!_deserializing)
                    SectionDeltaCalculated = true;
            }
        }

        /// <summary>
        /// [true] - if IgnoreClassSection value has been calculated.
        /// </summary>
        public bool IgnoreClassSectionCalculated { get; set; } = false;

        /// <summary>
        /// Gets or sets the value if classes of cross-section should be ignored for the model.
        /// </summary>
        public bool IgnoreClassSection
        {
            get { return _ignoreClassSection; }
            set
            {
                _ignoreClassSection = value;
                // Same rule as SectionDelta: the flag is raised only by assignments made outside
                // deserialization.
                if (!_deserializing)
                    IgnoreClassSectionCalculated = true;
            }
        }

        /// <summary>
        /// Sets if the design process needs to design all joints.
        /// </summary>
        public bool DesignJoints { get; set; } = false;
    }
}
