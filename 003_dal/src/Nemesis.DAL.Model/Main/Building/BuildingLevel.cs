using MongoDB.Bson.Serialization.Attributes;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class BuildingLevel :
        SimpleObjectWithoutUD,
        IDeepCopy<BuildingLevel>
    {
        public string Name { get; set; }

        /// <summary>
        /// Смещение верхней границы этажа от уровня 0.
        /// </summary>
        public double Elevation { get; set; }

        /// <summary>
        /// Uuid is kept, so the copy has the same identity as the source level.
        /// </summary>
        public BuildingLevel DeepCopy() =>
            new BuildingLevel()
            {
                Uuid = Uuid,
                Name = Name,
                Elevation = this.Elevation
            };

        /// <summary>
        /// Получить текстовое представление имени этажа по его номеру.
        /// </summary>
        public static string GetLevelName(int number)
        {
            // The d3 format pads to three digits: 7 gives "Level 007", -5 gives "Level -005", and
            // 1234 stays "Level 1234".
            return $"Level {number:d3}";
        }
    }
}
