/*
 * Country choices; UK is first, so an unset value means UK.
 */
namespace Models.Loads
{
    public enum Country
    {
        UK,
        Default
    }
}
