/*
 * Runs three console demos in turn. The first merges two rectangles into one polygon and prints
 * its area, the second prints the apartment shares of a two-floor modular block, and the third
 * migrates a one-block option to levels and prints each level's elevation. Rectangle and NewFloor
 * build the inputs, and the demos share no state.
 */
using System;
using System.Collections.Generic;
using MathNet.Spatial.Euclidean;
using Models.Building.Modular;
using SpatialUtils;
using Dal = Platform.Nemesis.DAL.Models;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            // S1: merge two overlapping rectangles.
            var first = new Polygon(new Contour(Rectangle(0, 0, 4, 3)));
            // The rectangles have areas 12 and 16 and overlap in the 2 by 2 square from (2,1) to
            // (4,3), so their union covers 24 m2.
            var second = new Polygon(new Contour(Rectangle(2, 1, 6, 5)));
            var merged = first.MergeWith(second);
            Console.WriteLine($"S1 merged area: {merged.Area():F2} m2");

            // M1: apartment division of a small modular block (1-, 2- and 3-bed spaces), as shares.
            var spaceTypes = new[] { FloorSpaceType.OneBedApartment, FloorSpaceType.OneBedApartment, FloorSpaceType.TwoBedApartment, FloorSpaceType.ThreeBedApartment };
            // Each of the two floors gets the same four spaces, so the block holds four one-bed,
            // two two-bed and two three-bed spaces, that is shares of 50%, 25% and 25%.
            var modularBlock = new ModularBlock { Floors = new List<ModularFloorLayout>() };
            for (var floor = 0; floor < 2; floor++)
            {
                var spaces = new List<FloorSpace>();
                foreach (var type in spaceTypes)
                    spaces.Add(new FloorSpace { Type = type, ModularIDs = new List<int>() });
                modularBlock.Floors.Add(new ModularFloorLayout { Id = floor, Spaces = spaces });
            }
            foreach (var apartment in modularBlock.GetAppDivision().Apartments)
                Console.WriteLine($"M1 {apartment.Type}: {apartment.Probability:P0} of apartments, {apartment.PodNums} pods");

            // D1: migrate a small option (one building, one block, two floors of 3 m) to levels.
            var block = new Dal.Block
            {
                Uuid = Guid.NewGuid(), Name = "Block A", Position = new Dal.Point3DDB(),
                Rotation = Dal.Rotation3DDB.GetDefaultWithZRotation(0), Floors = new List<Dal.Floor> { NewFloor(0), NewFloor(3) }
            };
            var building = new Dal.Building { Uuid = Guid.NewGuid(), Name = "Building", Blocks = new List<Dal.Block> { block } };
            var option = new Dal.OptionDB { ID = "example", Buildings = new List<Dal.Building> { building } };
            // The building was built without Levels, and the loop below reads them only after
            // OptionMigrate has run on the option.
            Platform.Nemesis.Application.Converters.MigrationyConverter.OptionMigrate(option);
            foreach (var level in option.Buildings[0].Levels)
                Console.WriteLine($"D1 {level.Name}: elevation {level.Elevation:F2} m");
        }

        private static Dal.Floor NewFloor(double z)
        {
            return new Dal.Floor
            {
                Uuid = Guid.NewGuid(), Name = $"Floor at {z} m", Height = 3, UserData = new Dictionary<string, object>(),
                Position = new Dal.Point3DDB { Z = z }, Rotation = Dal.Rotation3DDB.GetDefaultWithZRotation(0)
            };
        }

        private static List<Point2D> Rectangle(double x1, double y1, double x2, double y2)
        {
            // The corners go counter-clockwise from (x1,y1) when x1 < x2 and y1 < y2, as in both
            // calls above.
            return new List<Point2D> { new Point2D(x1, y1), new Point2D(x2, y1), new Point2D(x2, y2), new Point2D(x1, y2) };
        }
    }
}
