/*
 * Assigns integer Ids to a model's structural elements, one section at a time, and finds the next
 * free Id in a section. SetID numbers Sections first and then Basement, with one running section
 * index across both lists. Each section gets its own numbering block. Inside a level the elements
 * are numbered in a fixed kind order. GetNextId reads the Ids already present, so it depends on
 * them having been set beforehand.
 */
using System.Collections.Generic;
using System.Linq;

namespace Models.Construction
{
    public static class Identifier
    {
        // Magic constants
        const int MAGIC_SECTION_OFFSET = 0x1000000;

        /// <summary>
        /// secID is the index given to the first section. With the default 0, two Sections and one
        /// Basement section get indices 0, 1 and 2. A null model or empty lists assign nothing.
        /// </summary>
        public static void SetID(ConstructionServiceModel model, int secID = 0)
        {
            var counter = secID;

            if (model?.Sections?.Count > 0)
            {
                foreach (var section in model.Sections)
                {
                    SetIdBySection(section, counter);
                    counter++;
                }
            }

            if (model?.Basement?.Count > 0)
            {
                foreach (var section in model.Basement)
                {
                    SetIdBySection(section, counter);
                    counter++;
                }
            }
        }

        private static void SetIdBySection(Section section, int sectionIndex)
        {
            // The block start is the offset times (index + 1). For index 2 this is 0x3000000, and
            // each element after that takes the next integer in the order slabs, beams, braces,
            // columns, walls, stair flights, cells, panels.
            var counter = MAGIC_SECTION_OFFSET * (sectionIndex + 1);

            foreach (var level in section.Levels)
            {
                foreach (var s in level.Slabs) s.Id = counter++;
                foreach (var b in level.Beams) b.Id = counter++;
                foreach (var b in level.Braces) b.Id = counter++;
                foreach (var c in level.Columns) c.Id = counter++;
                foreach (var w in level.Walls) w.Id = counter++;
                foreach (var sf in level.StairFlights) sf.Id = counter++;
                foreach (var c in level.Cells) c.Id = counter++;
                foreach (var p in level.Panels) p.Id = counter++;
            }

            section.InitLastId();
        }

        #region Service methods
        /// <summary>
        /// Gathers the Ids of all eight element kinds over every level and returns the largest plus
        /// one. When there are no elements, DefaultIfEmpty supplies 0, so the result is 1.
        /// </summary>
        public static int GetNextId(Section section)
        {
            var levels = section.Levels;
            var beamIds = levels.SelectMany(l => l.Beams?.Select(o => o.Id)).ToList();
            var braceIds = levels.SelectMany(l => l.Braces?.Select(o => o.Id)).ToList();
            var columnIds = levels.SelectMany(l => l.Columns?.Select(o => o.Id)).ToList();
            var slabIds = levels.SelectMany(l => l.Slabs?.Select(s => s.Id)).ToList();
            var stairsIds = levels.SelectMany(l => l.StairFlights?.Select(o => o.Id)).ToList();
            var wallIds = levels.SelectMany(l => l.Walls?.Select(o => o.Id)).ToList();
            var cellIds = levels.SelectMany(l => l.Cells?.Select(o => o.Id)).ToList();
            var panelIds = levels.SelectMany(l => l.Panels?.Select(o => o.Id)).ToList();

            return new List<List<int>>
            {
                beamIds,
                braceIds,
                columnIds,
                slabIds,
                stairsIds,
                wallIds,
                cellIds,
                panelIds
            }.SelectMany(l => l).DefaultIfEmpty().Max() + 1;
        }
        #endregion
    }
}
