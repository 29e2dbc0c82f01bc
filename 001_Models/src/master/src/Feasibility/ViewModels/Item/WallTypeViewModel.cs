/*
 * Restricts a wall type item to the metric types listed in
 * FeasibilityMetricTypeExtension.WallTypes, rejecting any other value at assignment.
 */
namespace Models.Feasibility.ViewModels
{
    using System;
    using System.Linq;
    using Feasibility.Abstract;

    /// <summary>
    /// Represents the wall type.
    /// </summary>
    public sealed class WallTypeViewModel : DataWithoutUnits
    {
        /// <inheritdoc />
        public override FeasibilityMetricType Type
        {
            get
            {
                return this._type;
            }

            set
            {
                // Checked on every assignment with LINQ Contains; a rejected value throws
                // ArgumentException and leaves _type holding its previous value.
                if (FeasibilityMetricTypeExtension.WallTypes.Contains(value))
                {
                    this._type = value;
                }
                else
                {
                    throw new ArgumentException($"{value} does not in {nameof(FeasibilityMetricTypeExtension)}.{nameof(FeasibilityMetricTypeExtension.WallTypes)}!");
                }
            }
        }
    }
}
