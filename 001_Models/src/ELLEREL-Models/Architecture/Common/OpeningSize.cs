/*
 * Holds an opening's width and height as doubles; DeepCopy returns a new size with both values,
 * and OpeningDefinition.DeepCopy relies on it.
 */
namespace Models.Architecture.Common
{
    public sealed class OpeningSize : IDeepCopy<OpeningSize>
    {
        public double Width { get; set; }

        public double Height { get; set; }

        public OpeningSize DeepCopy()
        {
            return new OpeningSize
            {
                Width = Width,
                Height = Height
            };
        }
    }
}
