/*
 * Describes one row of a bar type summary: diameter, mass per metre, total length and total mass,
 * plus a Header map from column keys to display titles.
 */
using System;
using System.Collections.Generic;
using Models.Scenarios.ArchitecturalData;

namespace Models.Scenarios.StructuralData
{
    public sealed class BarType : TableHeader
    {
        /// <summary>
        /// Steel density in kg per cubic metre.
        /// </summary>
        private const double RoSteel = 7850;

        public BarType(double type, double length)
        {
            Header = GetTableHeader();

            Type = type;

            TotalLength = Math.Round(length, 0, MidpointRounding.AwayFromZero);

            // Cross-section area times density; with the diameter in millimetres, dividing by 10^6
            // gives kg per metre. For type 12: pi*144/4 = 113.097, times 7850 = 887,814, divided
            // by 10^6 = 0.8878, rounded to 0.888.
            Mass = Math.Round((Math.PI * type * type / 4.0) * RoSteel / Math.Pow(10, 6), 3, MidpointRounding.AwayFromZero);

            // The length in millimetres is turned into metres, so 0.888 kg/m over 12346 mm gives
            // 10.963 kg, which rounds to 11.
            TotalMass = Math.Round(Mass * TotalLength / 1000.0, 0, MidpointRounding.AwayFromZero);
        }

        public BarType()
        {
            Header = GetTableHeader();
        }

        public double Type { get; set; }
        public double Mass { get; set; }
        public double TotalLength { get; set; }
        public double TotalMass { get; set; }

        /// <summary>
        /// Keys come from MakeString applied to property names; only the mass-per-length,
        /// millimetre and mass unit texts appear in the titles.
        /// </summary>
        private Dictionary<string, string> GetTableHeader()
        {
            var distanceName = ArchitectureUnits.GetValueUnit(UnitsEnum.m);
            var distanceNameMilliMeters = ArchitectureUnits.GetValueUnit(UnitsEnum.mm);
            var areaName = ArchitectureUnits.GetValueUnit(UnitsEnum.m2);
            var volumeName = ArchitectureUnits.GetValueUnit(UnitsEnum.m3);
            var massName = ArchitectureUnits.GetValueUnit(UnitsEnum.kg);
            var massNameTons = ArchitectureUnits.GetValueUnit(UnitsEnum.mton);
            var densityName = ArchitectureUnits.GetValueUnit(UnitsEnum.kg_div_m);

            return new Dictionary<string, string>
            {
                { MakeString(nameof(Type)), "Type and size" },
                { MakeString(nameof(Mass)), $"Mass, {densityName}" },
                { MakeString(nameof(TotalLength)), $"Total length, {distanceNameMilliMeters}" },
                { MakeString(nameof(TotalMass)), $"Total Mass, {massName}" }
            };
        }
    }
}
