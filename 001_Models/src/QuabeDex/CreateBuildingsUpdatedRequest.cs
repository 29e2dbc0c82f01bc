/*
 * Defines a request carrying an ID and a list of building strings, and a unit mix with values for
 * studio, one-bed, two-bed and three-bed units.
 */
using System.Collections.Generic;

namespace Models.QuabeDex
{
    public sealed class CreateBuildingsUpdatedRequest
    {
        public string Id { get; set; }

        public List<string> Buildings { get; set; }
    }

    public sealed class UnitMixInput
    {
        public double Studio { get; set; }
        public double OneBed { get; set; }
        public double TwoBed { get; set; }
        public double ThreeBed { get; set; }
    }
}
