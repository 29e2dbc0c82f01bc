/*
 * Holds per-floor apartment counts for a report table and builds the column header in each
 * constructor, using the unit "nr." from ArchitectureUnits, because TableHeader.Header is not
 * serialized. Each row stores its counts by flat type and derives the total from them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class ApartmentNumbersForReport : TableHeader
    {
        [JsonConstructor]
        public ApartmentNumbersForReport(List<RowOfApartmentNumbers> rows)
        {
            Header = GetTableHeader();
            Rows = rows;
        }

        /// <summary>
        /// Leaves Rows null; only the header is set.
        /// </summary>
        public ApartmentNumbersForReport()
        {
            Header = GetTableHeader();
        }

        public List<RowOfApartmentNumbers> Rows { get; }

        private Dictionary<string, string> GetTableHeader()
        {
            // Resolves to "nr.", giving titles such as "1BedFlat, nr.".
            string unit = ArchitectureUnits.GetValueUnit(UnitsEnum.nr);
            // Block is a row property but gets no entry in this header.
            return new Dictionary<string, string>
            {
                {MakeString(nameof(RowOfApartmentNumbers.Floor)), $"Floor"},
                {MakeString(nameof(RowOfApartmentNumbers.OneBedroomApartments)), $"1BedFlat, {unit}"},
                {MakeString(nameof(RowOfApartmentNumbers.TwoBedroomApartments)), $"2BedFlat, {unit}"},
                {MakeString(nameof(RowOfApartmentNumbers.ThreeBedroomApartments)), $"3BedFlat, {unit}"},
                {MakeString(nameof(RowOfApartmentNumbers.StudioApartments)), $"Studio, {unit}"},
                {MakeString(nameof(RowOfApartmentNumbers.TotalApartments)), $"Total, {unit}"}
            };
        }

        public sealed class RowOfApartmentNumbers
        {
            public int Block { get; }
            public int Floor { get; }
            public int OneBedroomApartments { get; }
            public int TwoBedroomApartments { get; }
            public int ThreeBedroomApartments { get; }
            public int StudioApartments { get; }
            /// <summary>
            /// Computed on every read rather than stored, e.g. 2 one-bed, 3 two-bed, 1 three-bed
            /// and 4 studio flats give 10. Newtonsoft writes it out but cannot read it back, since
            /// it has no setter and no matching constructor parameter.
            /// </summary>
            public int TotalApartments => OneBedroomApartments + TwoBedroomApartments + ThreeBedroomApartments + StudioApartments;

            /// <summary>
            /// With no parameterless constructor, Newtonsoft deserializes through this one; the
            /// JsonProperty attribute binds JSON StudioApartments to a parameter whose name would
            /// not otherwise match.
            /// </summary>
            public RowOfApartmentNumbers(int block, int floor, int oneBedroomApartments,
                int twoBedroomApartments, int threeBedroomApartments, [JsonProperty(nameof(StudioApartments))] int studioBedroomApartments)
            {
                Block = block;
                Floor = floor;
                OneBedroomApartments = oneBedroomApartments;
                TwoBedroomApartments = twoBedroomApartments;
                ThreeBedroomApartments = threeBedroomApartments;
                StudioApartments = studioBedroomApartments;
            }
        }
    }
}
