/*
 * Defines schedule rows with an id, a name, a count and a per-unit cost in a currency.
 * UnitSchedule adds a floor space type; ModuleSchedule adds nothing. StringEnumConverter writes
 * these enums to JSON as names.
 */
using Newtonsoft.Json.Converters;

namespace Models.Scenarios.Cost
{
    public sealed class ModuleSchedule : ItemSchedule
    {
    }

    public sealed class UnitSchedule : ItemSchedule
    {
        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public Building.Modular.FloorSpaceType Type { get; set; }
    }

    public class ItemSchedule
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int Number { get; set; }
        public decimal CostPerUnit { get; set; }
        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public MoneyEnum Cost { get; set; }
    }
}
