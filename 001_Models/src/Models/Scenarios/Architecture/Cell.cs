/*
 * Pairs a value with a unit and a display string: CellResult is the value alone for an empty unit
 * and "value unit" otherwise, e.g. 300 with UnitsEnum.mm gives Unit "mm" and "300 mm".
 */
using Newtonsoft.Json;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class Cell<T>
    {
        [JsonConstructor]
        public Cell(T value, string unit)
        {
            Value = value;
            Unit = unit;
            // An unknown or null unit string maps to the enum's default value, so the empty check
            // then depends on that default.
            UnitsEnum unitEnum = ArchitectureUnits.GetUnitsEnum(unit);
            CellResult = unitEnum == UnitsEnum.empty ? $"{Value}" : $"{Value} {Unit}";
        }

        public Cell(T value, UnitsEnum unit = UnitsEnum.empty)
        {
            Value = value;
            Unit = ArchitectureUnits.GetValueUnit(unit);
            CellResult = unit == UnitsEnum.empty ? $"{Value}" : $"{Value} {Unit}";
        }

        public T Value { get; }
        public string Unit { get; }
        public string CellResult { get; }
    }
}
