/*
 * Models curtain wall mullions. The base class holds location, section, facing vector, material,
 * length and offset. One sealed subclass adds start and end points. The other adds the ids and
 * offsets of the mullions at its two ends.
 */
using Models.Architecture.Common;
using Models.Architecture.CurtainWalls;

namespace Models.Architecture
{
    public class Mullion
    {
        public int Id { get; set; }

        public DefinitionLocation Location { get; set; }

        public ColumnSection Section { get; set; }

        public Position FaceVector { get; set; }
        /// <summary>
        /// Only code in the same assembly can set this, so each subclass constructor fixes its own
        /// kind; a plain Mullion keeps the default MullionType value.
        /// </summary>
        public MullionType Type { get;internal set; }
        public string MaterialIdentity { get; set; }
        public float Length { get; set; }
        public float Offset { get; set; }

        public CurtainWallInfo Info { get; set; }
    }


    public sealed class MullionVertical : Mullion
    {
        public Position StartPoint { get; set; }

        public Position EndPoint { get; set; }

        public MullionVertical()
        {
            Type = MullionType.Vertical;
        }
    }

    public sealed class MullionHorizontal : Mullion
    {
        public int StartMullionId { get; set; }

        public int EndMullionId { get; set; }

        public float StartOffset { get; set; }

        public float EndOffset { get; set; }

        public MullionHorizontal()
        {
            Type = MullionType.Horizontal;
        }
    }

}
