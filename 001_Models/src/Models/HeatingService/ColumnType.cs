/*
 * Column type, described only by its width.
 */
namespace Models.HeatingService
{
    public sealed class ColumnType
    {
        public double Width { get; set; }
    }
}
