/*
 * Length units valued in millimetres: m to cm is 1000 / 10 = 100.
 */
namespace Models.Units
{
    public enum Dimensions
    {
        Unknown,
        mm = 1,
        cm = 10,
        dm = 100,
        m = 1000,
    }
}
