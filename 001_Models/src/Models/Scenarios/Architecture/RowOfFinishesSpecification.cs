/*
 * One row of a finishes specification per room type, carrying ceiling, wall-and-column and floor
 * areas plus floor type and texture. It is its own TableHeader and rebuilds the header in each
 * constructor because Header is not serialized.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class RowOfFinishesSpecification : TableHeader
    {
        [JsonConstructor]
        public RowOfFinishesSpecification(string roomType, float ceilingArea, float wallsColumnsArea,
            string floorType, string floorTexture, float floorArea)
        {
            Header = GetTableHeader();
            RoomType = roomType;
            CeilingArea = ceilingArea;
            WallsColumnsArea = wallsColumnsArea;
            FloorType = floorType;
            FloorTexture = floorTexture;
            FloorArea = floorArea;
        }

        /// <summary>
        /// Leaves all values at their defaults: null strings and zero areas.
        /// </summary>
        public RowOfFinishesSpecification()
        {
            Header = GetTableHeader();
        }

        public string RoomType { get; }
        public float CeilingArea { get; }
        public float WallsColumnsArea { get; }
        public string FloorType { get; }
        public string FloorTexture { get; }
        public float FloorArea { get; }

        private Dictionary<string, string> GetTableHeader()
        {
            // All three area columns share this unit, "m²", e.g. "Ceiling area, m²".
            string unit = ArchitectureUnits.GetValueUnit(UnitsEnum.m2);
            return  new Dictionary<string, string>
            {
                {MakeString(nameof(RoomType)), $"Room type"},
                {MakeString(nameof(CeilingArea)), $"Ceiling area, {unit}"},
                {MakeString(nameof(WallsColumnsArea)), $"Walls and columns area, {unit}"},
                {MakeString(nameof(FloorType)), $"Floor type" },
                {MakeString(nameof(FloorTexture)), $"Floor texture"},
                {MakeString(nameof(FloorArea)), $"Floor area, {unit}"}
            };
        }
    }
}
