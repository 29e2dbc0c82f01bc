/*
 * Holds extra rules, which are just a construction duration as a float.
 */
namespace Models.Norratec
{
    public sealed class AdditionalRules
    {
        public float ConstructionDuration { get; set; }
    }
}
