/*
 * Floor-area breakdown with a float field per category, a name-keyed dictionary for other areas,
 * and a total; nothing here computes the total.
 */
using System;
using System.Collections.Generic;

namespace Models.Scenarios.Cost
{
    public sealed class GIA
    {
        public float NIA { get; set; }
        public float CommRetail { get; set; }
        public float Parking { get; set; }
        public float PlantBOH { get; set; }
        public float CirtculationArea { get; set; }
        public Dictionary<String,float> Areas { get; set; }
        public float TotalGIA { get; set; }
    }
}
