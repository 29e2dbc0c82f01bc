/*
 * Base record for one costed line item: a preset unit of type T, a float quantity with its unit, a
 * decimal cost with its currency, and a Deactivated flag. Its enum properties serialize as names
 * through StringEnumConverter.
 */
using Models.Building;
using Models.Scenarios.ArchitecturalData;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Models.Scenarios.Cost
{
    public class CostBaseClass<T> where T : class
    {
        public T PresetCost { get; set; }
        public float ItemQuantity { get; set; }
        
        [JsonConverter(typeof(StringEnumConverter))]
        public UnitsEnum ItemQuantityUnit { get; set; }
        public decimal ItemCost { get; set; }
        
        [JsonConverter(typeof(StringEnumConverter))]
        public MoneyEnum ItemCostUnit { get; set; }
        public bool Deactivated { get; set; }
    }


}
