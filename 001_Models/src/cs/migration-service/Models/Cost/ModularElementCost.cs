/*
 * Cost templates for modular elements. ModularElementCost keeps an element's cost per area,
 * quantity and cost per unit, each as a UnitCost. ModularElementUnitsTemplate lists
 * ModularElementUnit entries that pair an element with a unit cost and a BaseRule. The BaseRule
 * describes how the element's value is derived, and each of its static factories sets an Operation
 * and fills only some of the other fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Models.Scenarios.Cost
{
    public sealed class ModularElementCost 
    {
        public string Id { get; set; }
        public string Element { get; set; }
        public UnitCost CostPerArea { get; set; }
        public UnitCost Quantity { get; set; }
        public UnitCost CostPerUnit { get; set; }
    }

    public sealed class ModularElementUnitsTemplate
    {
        public List<ModularElementUnit> ModularElementUnits { get; set; }
    }

    public sealed class ModularElementUnit
    {
        public string GroupElement { get; set; }
        public string Id { get; set; }
        public string Element { get; set; }
        public UnitCost UnitCost { get; set; }
        public BaseRule CalculationRule { get; set; }
    }

    /// <summary>
    /// Fields a factory does not set keep their defaults: FromElements and LiftMark stay null, and
    /// Percents stays 0.
    /// </summary>
    public sealed class BaseRule
    {
        public List<string> FromElements { get; set; }
        public string LiftMark { get; set; }

        public float Percents { get; set; }
        
        [JsonConverter(typeof(StringEnumConverter))]
        public OperationType Operation { get; set; }

        public static BaseRule SubTotalRule(List<string> elements)
        {
            return new BaseRule() {Operation = OperationType.SubTotal, FromElements = elements};
        }
        /// <summary>
        /// Percents is stored as given. For example, PercentsRule(10, ["A","B"]) yields Operation
        /// Percents, Percents 10 and both names, with no scaling.
        /// </summary>
        public static BaseRule PercentsRule(float percents, List<string> elements)
        {
            return new BaseRule() {Operation = OperationType.Percents, Percents = percents, FromElements = elements};
        }
        public static BaseRule ElementRule(string element)
        {
            return new BaseRule() {Operation = OperationType.BasedOnElement, FromElements = new List<string>() {element}};
        }

        public static BaseRule ElementRuleWithPercent(string element, float percents)
        {
            return new BaseRule() { Operation = OperationType.BasedOnElementWithPercent, Percents = percents, FromElements = new List<string>() { element } };
        }

        /// <summary>
        /// The lift rules carry only a lift mark and leave FromElements null, so code that reads
        /// FromElements must handle null for them.
        /// </summary>
        public static BaseRule LiftsNumberRule(string liftMark)
        {
            return new BaseRule() {Operation = OperationType.BasedOnLiftsNumber, LiftMark = liftMark};
        }
        public static BaseRule LiftStopsNumberRule(string liftMark)
        {
            return new BaseRule() { Operation = OperationType.BasedOnLiftStopsNumber, LiftMark = liftMark };
        }
        /// <summary>
        /// Unlike the other factories, this one takes the operation from the caller, and it wraps
        /// the module name as the single FromElements entry.
        /// </summary>
        public static BaseRule ModuleNameRule(string moduleName, OperationType operation)
        {
            return new BaseRule() {Operation = operation, FromElements = new List<string>(){moduleName}};
        }


    }
}
