/*
 * Metric kinds for costs: length, area, volume, weights, energy, User.
 */
namespace Models.Scenarios.Cost
{
    public enum MetricType
    {
        Unknown,
        Length,
        Area,
        Volume,
        Weights,
        Quantities,
        Multiplies,
        Energy,
        User
    }
}
