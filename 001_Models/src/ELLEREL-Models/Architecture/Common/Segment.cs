/*
 * Joins a Start and an End Position; DeepCopy copies each endpoint through Position.DeepCopy,
 * leaving a null endpoint null in the copy.
 */
namespace Models.Architecture.Common
{
    public sealed class Segment : IDeepCopy<Segment>
    {
        public Position Start { get; set; }

        public Position End { get; set; }

        public Segment DeepCopy()
        {
            return new Segment
            {
                Start = Start?.DeepCopy(),
                End = End?.DeepCopy()
            };
        }
    }
}
