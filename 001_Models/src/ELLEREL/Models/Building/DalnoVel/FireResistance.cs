/*
 * Fire resistance classes as named members; Unknown is the default.
 */
namespace Models.Building.DalnoVel
{
	public enum FireResistance
    {
        Unknown,
        R00,
        R30,
        R60,
        R90
    }
}
