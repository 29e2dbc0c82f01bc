/*
 * Stores the width and height of a rectangular section, used by columns and mullions. DeepCopy
 * returns a new instance holding the same two floats.
 */
namespace Models.Architecture
{
    public sealed class ColumnSection:IDeepCopy<ColumnSection>
    {
        public float Width { get; set; }

        public float Height { get; set; }

        public ColumnSection DeepCopy()
        {
            return new ColumnSection()
            {
                 Width=Width,
                 Height=Height
            };
        }
    }
}
