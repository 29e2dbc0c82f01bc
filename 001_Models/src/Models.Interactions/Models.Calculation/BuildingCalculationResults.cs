/*
 * Wraps per-section calculation results for a building in a public list field.
 */
using System.Collections.Generic;

namespace Models.Calculation
{
    public sealed class BuildingCalculationResults
    {
        public List<CalculationResults> SectionsCalculationResults;
    }
}
