/*
 * Season choices; Unknown comes first, so it is the zero default.
 */
namespace Models.Scenarios.Insolation
{
    public enum Seson
    {
        Unknown,
        Average,
        Summer,
        Winter
    }
}
