/*
 * Holds a two-dimensional X and Y offset as doubles, used for an opening's Position; DeepCopy
 * returns an equal new instance.
 */
namespace Models.Architecture.Common
{
    public sealed class RelativePosition : IDeepCopy<RelativePosition>
    {
        public double X { get; set; }

        public double Y { get; set; }

        public RelativePosition DeepCopy()
        {
            return new RelativePosition
            {
                X = X,
                Y = Y
            };
        }
    }
}
