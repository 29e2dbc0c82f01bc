/*
 * Describes one named quarter metric: a raw numeric Value alongside its display name, preformatted
 * display text and unit.
 */
namespace Models.MasterPlan
{
    public sealed class FieldData
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public double Value { get; set; }

        public string DisplayValue { get; set; }

        public string Unit { get; set; }
    }
}
