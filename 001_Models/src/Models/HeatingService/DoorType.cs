/*
 * Door type, described only by its height.
 */
namespace Models.HeatingService
{
    public sealed class DoorType
    {
        public double Height { get; set; }
    }
}
