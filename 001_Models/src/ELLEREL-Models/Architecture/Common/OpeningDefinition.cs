/*
 * Describes an opening by id, name, identity string, relative position, size and type, and copies
 * itself with DeepCopy so that WallGeometry can copy its list of openings.
 */
namespace Models.Architecture.Common
{
    public class OpeningDefinition : IDeepCopy<OpeningDefinition>
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int OpeningId { get; set; }

        public string OpeningIdentity { get; set; }

        public RelativePosition Position { get; set; }

        public OpeningSize Size { get; set; }

        public OpeningType OpeningType { get; set; }

        public OpeningType Type { get; set; }

        /// <summary>
        /// Position and Size are copied through their own DeepCopy when set and stay null
        /// otherwise; every other member is assigned directly.
        /// </summary>
        public OpeningDefinition DeepCopy()
        {
            return new OpeningDefinition
            {
                Id = Id,
                Name = Name,
                OpeningId = OpeningId,
                OpeningIdentity = OpeningIdentity,
                Position = Position?.DeepCopy(),
                Size = Size?.DeepCopy(),
                OpeningType = OpeningType,
                Type = Type
            };
        }
    }
}
