/*
 * Settable name, family name, numeric element id and unique string id.
 */
namespace Models.Externals.Revit
{
    public interface IPatchObjectRevit
    {
        string Name { get; set; }
        string FamilyName { get; set; }
        long ElementId { get; set; }
        string UniqueId { get; set; }
    }
}
