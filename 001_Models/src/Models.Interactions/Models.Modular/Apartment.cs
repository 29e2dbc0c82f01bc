/*
 * An apartment entry with a probability, a pod count and a floor space type; Json.NET writes the
 * type as its enum name rather than its number.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Models.Building.Modular
{
    public sealed class Apartment : IDeepCopy<Apartment>
    {
        public double Probability { get; set; }
        public int PodNums { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public FloorSpaceType Type { get; set; }

        /// <summary>
        /// Copies all three value members into a new object.
        /// </summary>
        public Apartment DeepCopy()
        {
            return new Apartment
            {
                Probability = Probability,
                PodNums = PodNums,
                Type = Type
            };
        }
    }
}
