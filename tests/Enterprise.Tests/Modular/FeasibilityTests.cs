/*
 * Checks how the feasibility models turn floor layouts into a block summary. Two identical floors
 * go into GenerateBlockViewModel, and the tests read back the story count, floor plate, grouped
 * unit counts and areas, ground-up kernel and hall entries, circulation share and commercial area.
 * Every space is a strip of the 10-deep floor, so each area is its x-width times 10, which keeps
 * the expected numbers easy to trace. The first test then runs the summing helpers and
 * UpdateCirculationAreaPercent on the generated block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.Feasibility;
using Models.Feasibility.Extensions;
using Models.Feasibility.ViewModels;
using Models.Scenarios.ArchitecturalData;
using Xunit;
using Point = Models.Aggregate.Point;
using Polygon = Models.Aggregate.Polygon;

namespace Enterprise.Tests.Modular
{
    public class FeasibilityTests
    {
        private static Polygon Rect(double x1, double y1, double x2, double y2)
        {
            return new Polygon { Nodes = new List<Point> { new Point(x1, y1), new Point(x2, y1), new Point(x2, y2), new Point(x1, y2) } };
        }

        /// <summary>
        /// The contour spans x1..x2 at a fixed depth of 0..10, so a space from 0 to 5 has an area
        /// of 50 m²; the studio, kernel and commercial areas below all follow from this.
        /// </summary>
        private static SpaceArea Space(ContourCategory category, int id, double x1, double x2, ApartmentType type = ApartmentType.Unknown)
        {
            return new SpaceArea { SpaceAreaCategory = category, SpaceAreaId = id, UnitType = type, UnitCategory = ApartmentCategory.Unknown, Contour = Rect(x1, 0, x2, 10) };
        }

        [Fact]
        public void BlockViewModelSumsUnitsHallsAndCirculation()
        {
            // Per floor: a 200 m² plate, studios of 50 and 60, a kernel of 20, and 70 left
            // uncovered, which the asserts expect to come back as a hall.
            Layout Floor() => new Layout
            {
                Contour = Rect(0, 0, 20, 10),
                Spaces = new List<SpaceArea>
                {
                    Space(ContourCategory.Apartment, 1, 0, 5, ApartmentType.Studio),
                    Space(ContourCategory.Apartment, 2, 5, 11, ApartmentType.Studio),
                    Space(ContourCategory.Kernel, 3, 11, 13)
                }
            };
            var request = new BlockViewModel
            {
                Name = "A",
                BlockForm = new BlockForm { FloorToCeilingHeight = new Length(2.7m, UnitsEnum.m), FloorToFloorHeight = new Length(3.1m, UnitsEnum.m) },
                AreasForm = new AreasForm()
            };

            var block = new BlockLayoutsModel { Layouts = new List<Layout> { Floor(), Floor() } }.GenerateBlockViewModel(4, request);

            Assert.Equal(2, block.BlockForm.StoriesNumber);
            Assert.Equal(200m, block.AreasForm.MaxFloorPlateGIA.GetInUnits(UnitsEnum.m2));
            // The four studios over two floors fall into one category and one type, with area 55,
            // the mean of 50 and 60.
            var studios = block.UnitsForm.UnitsByCategory.Single().UnitsByType.Single();
            Assert.Equal(4, studios.Number);
            Assert.Equal(55.0, (double)studios.Area.GetInUnits(UnitsEnum.m2), 6);
            // Each floor yields a kernel followed by a hall; the hall's 70 is 200 − 110 − 20, and
            // its id sits one below KernelStartId.
            Assert.Equal(new[] { "Kernel", "Hall", "Kernel", "Hall" }, block.AreasForm.GroundUps.Select(g => g.Name));
            Assert.Equal(70m, block.AreasForm.GroundUps[1].Area.GetInUnits(UnitsEnum.m2));
            Assert.Equal(BlockViewModelExtension.KernelStartId - 1, block.AreasForm.GroundUps[1].Id);
            // 0.45 is (20 kernel + 70 hall) / 200 plate.
            Assert.Equal(0.45f, block.AreasForm.Circulation, 5);

            // NIA is 4 × 55 = 220 and circulation GIA is 2 × 90 = 180; the expected total adds 400
            // × 0.45 / 0.55 ≈ 327.27 to their sum of 400, about 727.27.
            Assert.Equal(220.0, (double)block.GetUnitsNIA(UnitsEnum.m2).GetInUnits(UnitsEnum.m2), 6);
            Assert.Equal(180m, block.GetCirculationGIA(UnitsEnum.m2).GetInUnits(UnitsEnum.m2));
            var total = BlockViewModelExtension.GetTotalArea(block, UnitsEnum.m2).GetInUnits(UnitsEnum.m2);
            Assert.Equal(400 + 400 * 0.45 / 0.55, (double)total, 3);
            // A bare BlockViewModel has no forms to read, and GetTotalArea reports this as
            // ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => BlockViewModelExtension.GetTotalArea(new BlockViewModel(), UnitsEnum.m2));

            block.UnitsForm.UnitsByCategory.Clear();
            block.AreasForm.GroundUps.Clear();
            block.UpdateCirculationAreaPercent();
            Assert.Equal(0f, block.AreasForm.Circulation); // nothing to serve: no circulation share
        }

        [Fact]
        public void CommercialSpaceTakesEfficiencyOncePerFloor()
        {
            Layout Floor() => new Layout
            {
                Contour = Rect(0, 0, 20, 10),
                Spaces = new List<SpaceArea> { Space(ContourCategory.Apartment, 1, 0, 5, ApartmentType.Studio), Space(ContourCategory.Commercial, 5, 5, 19.4) }
            };
            var request = new BlockViewModel
            {
                Name = "A",
                BlockForm = new BlockForm { FloorToCeilingHeight = new Length(2.7m, UnitsEnum.m), FloorToFloorHeight = new Length(3.1m, UnitsEnum.m) },
                AreasForm = new AreasForm { CommercialAreas = new CommercialAreas { Areas = new List<CommercialArea> { new CommercialArea { Id = 5, Name = "Shop" } }, Efficiency = 0.8f } }
            };

            // The commercial space, id 5, spans 5..19.4, so 144 m² per floor; its id matches the
            // CommercialArea given in the request.
            var block = new BlockLayoutsModel { Layouts = new List<Layout> { Floor(), Floor() } }.GenerateBlockViewModel(4, request);

            CommercialArea shop = block.AreasForm.CommercialAreas.Areas.Single();
            // The name from the request is kept and the area comes out splittable; 2 floors × 144
            // × 0.8 efficiency = 230.4.
            Assert.Equal(("Shop", true), (shop.Name, shop.Splitable));
            Assert.Equal(2 * 144 * 0.8, (double)shop.Area.GetInUnits(UnitsEnum.m2), 3);
        }
    }
}
