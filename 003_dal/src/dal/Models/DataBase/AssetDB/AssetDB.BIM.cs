/*
 * Enumerates BIM object kinds, modular or IFC.
 */
namespace Platform.Nemesis.DAL.Models
{
    public enum BimObjectType
    {
        Modular = 0,
        Ifc = 1
    }
}
