/*
 * Checks the two id schemes. In the construction scheme, Identifier.SetID numbers sections and
 * basement sections in separate ranges and records each section's next free id. In the
 * reinforcement scheme, ReinIdentifer reads the highest id in a section and numbers rebar sets,
 * and the wall and column mark classes format their marks. Both tests build small object graphs in
 * memory and assert exact values, so any change to id ranges or mark formats must update these
 * numbers.
 */
using System.Collections.Generic;
using Models.ReinforcementService;
using Xunit;
using ConstructionColumn = global::Models.Construction.Column;
using ConstructionLevel = global::Models.Construction.Level;
using ConstructionSection = global::Models.Construction.Section;
using ConstructionServiceModel = global::Models.Construction.ConstructionServiceModel;
using ConstructionSlab = global::Models.Construction.Slab;
using Identifier = global::Models.Construction.Identifier;
using ReinLevel = global::Models.ReinforcementService.Level;
using ReinSection = global::Models.ReinforcementService.Section;

namespace Enterprise.Tests.Revit
{
    public class IdentifierTests
    {
        /// <summary>
        /// Builds a section with one level that holds the requested number of empty slabs and
        /// columns, so a test controls how many ids the section uses up.
        /// </summary>
        private static ConstructionSection SectionWith(int slabs, int columns)
        {
            var level = new ConstructionLevel();
            for (int i = 0; i < slabs; i++) level.Slabs.Add(new ConstructionSlab());
            for (int i = 0; i < columns; i++) level.Columns.Add(new ConstructionColumn());
            return new ConstructionSection { Levels = new List<ConstructionLevel> { level } };
        }

        [Fact]
        public void ConstructionIdsRunPerSectionAndBasement()
        {
            var model = new ConstructionServiceModel
            {
                Sections = new List<ConstructionSection> { SectionWith(2, 1) },
                Basement = new List<ConstructionSection> { SectionWith(1, 0) },
            };

            Identifier.SetID(model);

            var level = model.Sections[0].Levels[0];
            // Slabs are numbered before columns within a level: the two slabs take 0x1000000 and
            // 0x1000001, so the column gets 0x1000002 and LastId holds the next unused value.
            Assert.Equal(new[] { 0x1000000, 0x1000001 }, new[] { level.Slabs[0].Id, level.Slabs[1].Id });
            Assert.Equal(0x1000002, level.Columns[0].Id);
            Assert.Equal(0x1000003, model.Sections[0].LastId);
            // Basement sections start from their own base of 0x2000000 instead of continuing after
            // the ordinary sections.
            Assert.Equal(0x2000000, model.Basement[0].Levels[0].Slabs[0].Id);
            Assert.Equal(0x2000001, Identifier.GetNextId(model.Basement[0]));
            // A section with no elements yields 1 from GetNextId.
            Assert.Equal(1, Identifier.GetNextId(SectionWith(0, 0)));
        }

        [Fact]
        public void RebarIdsAndMarks()
        {
            var section = new ReinSection
            {
                Levels = new List<ReinLevel>
                {
                    new ReinLevel
                    {
                        Columns = new List<Column> { new Column { Id = 5, Reinforcement = new Reinforcement(new List<RebarSet> { new RebarSet(new List<Rebar>(), 70, 0.2, null) }) } },
                        Slabs = new List<Slab> { new Slab { Id = 3 } },
                        Walls = new List<Wall> { new Wall { Id = 12 } },
                        StairFlights = new List<StairFlight>(),
                    },
                },
            };

            // The expected value is the rebar set's 70 rather than the element ids 5, 3 or 12, so
            // GetLastId has to look inside the reinforcement sets; a section with no levels gives
            // 0.
            Assert.Equal(70, ReinIdentifer.GetLastId(section));
            Assert.Equal(0, ReinIdentifer.GetLastId(new ReinSection()));

            var sets = new Reinforcement(new List<RebarSet> { new RebarSet(new List<Rebar>(), 0, 0.15, null), new RebarSet(new List<Rebar>(), 0, 0.2, null) });
            var numbered = ReinIdentifer.SetIdsOnRebarsSets(sets, 5, 1);
            // The two sets are numbered with the same element id and start value, and their ids
            // end up 65536 apart; each numbered set keeps its own spacing.
            Assert.Equal(new[] { 2093062, 2158598 }, new[] { numbered.Rebars[0].RebarSetId, numbered.Rebars[1].RebarSetId });
            Assert.Equal(0.2, numbered.Rebars[1].Space);

            // Marks read as a type letter, the cross-section type, a dot and a serial number, then
            // " - ", then the reinforcement serial, a dot and the vertical rebar type.
            Assert.Equal("W2.3 - 4.A", new WallMark { CrossSectionType = 2, HeightSerialNumber = 3, ReinforcementSerialNumber = 4, TypeVerticalRebars = "A" }.Parse());
            Assert.Equal("C1.2 - 3.B", new ColumnMark { CrossSectionType = 1, LenghtSerialNumber = 2, ReinforcementSerialNumber = 3, TypeVerticalRebars = "B" }.Parse());
        }
    }
}
