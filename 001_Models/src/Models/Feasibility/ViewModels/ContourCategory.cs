/*
 * Contour categories; with no Unknown member, the default is Basement.
 */
namespace Models.Feasibility.ViewModels
{
    public enum ContourCategory
    {
        Basement,
        Hall,
        Apartment,
        Amenity,
        Commercial,
        Kernel,
        GroundUps
    }
}
