/*
 * Restricts an external door type item to the metric types listed in
 * FeasibilityMetricTypeExtension.DoorTypes, rejecting any other value at assignment.
 */
namespace Models.Feasibility.ViewModels
{
    using System;
    using System.Linq;
    using Models.Feasibility.Abstract;

    /// <summary>
    /// Represents the external door type.
    /// </summary>
    public sealed class ExternalDoorTypeViewModel : DataWithoutUnits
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
                // Membership is tested on every assignment with LINQ Contains; a rejected value
                // throws ArgumentException and leaves _type at its previous value.
                if (FeasibilityMetricTypeExtension.DoorTypes.Contains(value))
                {
                    this._type = value;
                }
                else
                {
                    throw new ArgumentException($"{value} does not in {nameof(FeasibilityMetricTypeExtension)}.{nameof(FeasibilityMetricTypeExtension.DoorTypes)}!");
                }
            }
        }
    }
}
