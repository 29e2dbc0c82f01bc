/*
 * Supplies a starting block request of three floors, each 3.3 high, for callers that need
 * defaults.
 */
namespace Models.Building.Modular
{
    public static class DesiredModularBlockExtensions
    {
        public static DesiredModularBlock CreateDefaultDesiredModularBlock()
        {
            return new DesiredModularBlock
            {
                FloorNumbers = 3,
                FloorHeight = 3.3
            };
        }
    }
}
