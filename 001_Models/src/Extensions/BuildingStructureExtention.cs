/*
 * Finds the highest ID in use across a building, a steel structure or a list of sections. The
 * building overload visits each block and takes the maximum of the steel frame's result and
 * ReinIdentifer's result for its concrete frame. The steel overload gathers the IDs of the
 * columns, beams and braces on every floor, plus the IDs of their joints. Each overload returns 0
 * when it finds nothing to scan.
 */
using System.Linq;
using Models.Construction;
using Models.SteelService.Joints;

namespace Models.Extentions
{
    public static class BuildingStructureExtention
    {
        public static int GetLastId(this BuildingStructure buildingStructure)
        {
            var lastIds = new System.Collections.Generic.List<int>();
            foreach (var block in buildingStructure.Blocks)
            {
                // This extension call works even when SteelFrame is null, because the steel
                // overload below gets null floors and returns 0.
                lastIds.Add(block.SteelFrame.GetLastId());
                lastIds.Add(Models.ReinforcementService.ReinIdentifer.GetLastId(block?.ConcreteFrame));
            }

            return lastIds.Count <= 0 ? 0 : lastIds.Max();
        }

        /// <summary>
        /// extends the getLast id for a block structure
        /// </summary>
        public static int GetLastId(this SteelService.SteelStructure block)
        {
            var lastIds = new System.Collections.Generic.List<int>();

            //get all floors
            var floors = block?.Floors;
            if (floors == null || floors.Count == 0) return 0;

            //get all columns, beams and braces
            var members = from floor in floors
                          let columns = floor?.Columns != null ? floor.Columns : new System.Collections.Generic.List<SteelService.Element>()
                          let beams = floor?.Beams != null ? floor.Beams : new System.Collections.Generic.List<SteelService.Element>()
                          let braces = floor?.Braces != null ? floor.Braces : new System.Collections.Generic.List<SteelService.Element>()
                          from list in new[] { columns, beams, braces }
                          from el in list
                          select el;

            //append max id
            if (members != null && members.Count() > 0)
            {
                lastIds.AddRange(members.Select(e => e.ID));
                // Joint IDs join the maximum too; for example, a beam with ID 5 whose joint has ID
                // 9 yields 9.
                lastIds.AddRange(members.SelectMany(e => e.Joints.Select(j => j.ID)));
            }

            return lastIds.Count <= 0 ? 0 : lastIds.Max();
        }

        public static int GetLastId(this System.Collections.Generic.List<Section> sections)
        {
            // The negated test returns 0 for a null list and for an empty one alike; for example,
            // sections with LastId 3 and 7 give 7.
            return !(sections?.Count > 0) ? 0 : sections.Max(s => s.LastId);
        }
    }
}
