/*
 * Describes one row of a bar bending schedule: the bar mark, type and size, member and bar counts,
 * length, shape code and the A to E dimensions, plus the rebar ids it covers. The constructor
 * fills Header with a map from column keys to display titles, and the length and dimension titles
 * carry the millimetre unit text.
 */
using System.Collections.Generic;
using Models.Scenarios.ArchitecturalData;


namespace Models.Scenarios.StructuralData
{
    public sealed class Rebar : TableHeader
    {
        public Rebar()
        {
            Header = GetTableHeader();
        }

        public List<int> RebarIds { get; set; }

        public string BarMark { get; set; }

        public string TypeAndSize { get; set; }

        public int NoOfMembers { get; set; }

        public int NoOfBarsInEach { get; set; }

        public int TotalNo { get; set; }

        public int Length { get; set; }

        public string ShapeCode { get; set; }

        public int A { get; set; }

        public int B { get; set; }

        public int C { get; set; }

        public int D { get; set; }

        public int E { get; set; }

        private Dictionary<string, string> GetTableHeader()
        {
            var distanceNameMilliMeters = ArchitectureUnits.GetValueUnit(UnitsEnum.mm);

            // Most keys come from MakeString applied to property names, but member, ids and
            // rebarIds are written as literal keys; member and ids name no property of this class.
            return new Dictionary<string, string>
            {
                {"member", "Member" },
                { MakeString(nameof(BarMark)), "Bar mark" },
                { MakeString(nameof(TypeAndSize)), "Type and size" },
                { MakeString(nameof(NoOfMembers)), "No of members" },
                { MakeString(nameof(NoOfBarsInEach)), "No of bars in each" },
                { MakeString(nameof(TotalNo)), "Total No" },
                { MakeString(nameof(Length)), $"Length, {distanceNameMilliMeters}" },
                { MakeString(nameof(ShapeCode)), "Shape code" },
                { MakeString(nameof(A)), $"A, {distanceNameMilliMeters}" },
                { MakeString(nameof(B)), $"B, {distanceNameMilliMeters}" },
                { MakeString(nameof(C)), $"C, {distanceNameMilliMeters}" },
                { MakeString(nameof(D)), $"D, {distanceNameMilliMeters}" },
                { MakeString(nameof(E)), $"E, {distanceNameMilliMeters}" },
                { "ids", "Ids" },
                { "rebarIds", "RebarIds" },
            };
        }
    }
}
