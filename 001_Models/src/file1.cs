using Models.Scenarios.ArchitecturalData;
using System.Collections.Generic;
using System.Linq;
using Point = Models.Aggregate.Point;

namespace Models.Scenarios.StructuralData
{
    /// <summary>
    /// One report holds any number of packs. Each pack adds one structural schedule table and one
    /// bar bending schedule table, and its bar types feed the single shared summary.
    /// </summary>
    public sealed class
        StructuralReports //represents one tuple in the main form (one grid line) - 2023_03_29_Excel_reports_Prezentation, slide 10
    {
        /// <summary>
        /// Packs are processed in the order given, so both table lists keep that order. With no
        /// packs, both lists stay empty and the summary holds only its header.
        /// </summary>
        public StructuralReports(params (StructuralSchedule structuralScheduleLshape, BarBendingSchedule barBendingSchedule,
            List<BarType> barTypes)[] packs)
        {
            // The summary header comes from a fresh BarType and is set before any rows are merged.
            Summary.Head = new BarType().Header;
            foreach (var pack in packs)
            {
                StructuralSchedules.Add(new Table<StructuralSchedule>(pack.structuralScheduleLshape,
                    new StructuralScheduleRow()));
                BarBendingSchedules.Add(new Table<BarBendingSchedule>(pack.barBendingSchedule, new Rebar()));
                // Merging per pack keeps the summary grouped by type after every call.
                Summary.Rows.AddTypes(pack.barTypes);
            }
        }

        public List<Table<StructuralSchedule>> StructuralSchedules { get; set; } = new List<Table<StructuralSchedule>>();

        public List<Table<BarBendingSchedule>> BarBendingSchedules { get; set; } = new List<Table<BarBendingSchedule>>();

        public Table<SummaryOfReinforcement> Summary { get; set; } = new Table<SummaryOfReinforcement>()
        { Rows = new SummaryOfReinforcement() };


        //12/2025 additional required schedules for steel structure
        public List<Table<SteelStructuralSchedule>> SteelStructureShedules { get; set; } = new List<Table<SteelStructuralSchedule>>(); //it has reference to Id of the element (revit) - it needs to be skipped in UI while creating report gen
        public Table<SummaryOfSteel> SummaryOfSteelElements { get; set; } = new Table<SummaryOfSteel>()
        { Rows = new SummaryOfSteel() };
        // end of 12/2025 additional required schedules for steel structure
    }

    public sealed class
        SummaryOfReinforcement //6 table Summary of bar in assembly - 2023_03_29_Excel_reports_Prezentation, slide 191
    {
        //All types of reinforcements 
        public List<BarType> SummaryOfReinforcementPerBarWeight =
            new List<BarType>();


        /// <summary>
        /// Appends the given types, merges entries that share a Type into one whose TotalLength is
        /// their sum, then sorts by Type. Example: [A 10, B 5] plus [A 2] gives [A 12, B 5]. The
        /// list is replaced, not edited in place, and a null argument throws in AddRange.
        /// </summary>
        public void AddTypes(List<BarType> barTypes)
        {
            SummaryOfReinforcementPerBarWeight.AddRange(barTypes);
            SummaryOfReinforcementPerBarWeight = SummaryOfReinforcementPerBarWeight.GroupBy(bt => bt.Type).Select(
                gr => new BarType(gr.Key, gr.Select(el => el.TotalLength).Sum())).OrderBy(e => e.Type).ToList();
        }
    }

    //12/2025 additional required schedules for steel structure
    public sealed class SummaryOfSteel //2023_03_29_Excel_reports_Prezentation, slide 191
    {
        public List<WeightSteelSection> SummaryOfSteelSectionWeight = new List<WeightSteelSection>();
    }
    //end of 12/2025 additional required schedules for steel structure
}
