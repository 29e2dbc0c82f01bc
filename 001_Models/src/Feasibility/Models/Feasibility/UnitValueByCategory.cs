using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace Models.Feasibility
{
    /// <summary>
    /// Object with value mapped to apartment category
    /// </summary>
    /// <typeparam name="T">Valuetype</typeparam>
    public class UnitValueByCategory<T>
    { 
        /// <summary>
        /// Apartment's category
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ApartmentCategory Category { get; set; }

        /// <summary>
        /// Percents of balonnies
        /// </summary>
        public float BalconyPercents { get; set; }

        /// <summary>
        /// Values
        /// </summary>
        public List<T> UnitsByType { get; set; }
    }
}
