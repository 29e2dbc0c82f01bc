/*
 * Edge kinds; with no Unknown member, the default is Street.
 */
namespace Models.Building.Residential
{
    public enum EdgeType
    {
        Street,
        Regular
    }
}
