/*
 * Settable integer Id paired with a DefinitionLocation for an item.
 */
using Models.Architecture.Common;

namespace Models.Externals.Revit
{
    public interface IItemId
    {
        int Id { get; set; }
        DefinitionLocation Location { get; set; }
    }
}
