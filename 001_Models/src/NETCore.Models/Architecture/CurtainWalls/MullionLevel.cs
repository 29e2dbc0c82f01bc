/*
 * Pairs a float level value with an integer floor id.
 */
namespace Models.Architecture
{
    public sealed class MullionLevel
    {
        public float Level { get; set; }
        public int FloorId { get; set; }
    }
}
