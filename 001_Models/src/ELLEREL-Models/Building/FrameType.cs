/*
 * Frame materials; Unknown comes last, so the default is Concrete.
 */
namespace Models.Building
{
    public enum FrameType
    {
        Concrete,
        Steel,
        Modular,
        Wood,
        Unknown
    }
}
