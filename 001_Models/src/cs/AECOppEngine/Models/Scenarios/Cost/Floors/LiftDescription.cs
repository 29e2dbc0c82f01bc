/*
 * Lift data for a block: each entry gives a text description, the number of lifts and the number
 * of lift stops.
 */
using System;
using System.Collections.Generic;

namespace Models.Scenarios.Cost
{
    public sealed class LiftsDescription
    {
        public List<LiftDescription> BlockLifts { get; set; }
    }

    public sealed class LiftDescription
    {
        public String Description { get; set; }
        public int LiftsNumber { get; set; }
        public int LiftStopsNumber { get; set; }
    }
}
