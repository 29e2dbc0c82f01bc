/*
 * Nullable long host reference, so an object may carry none.
 */
namespace Models.Externals.Revit
{
    public interface IHostObjectRevit
    {
        long? HostObject { get; set; }
    }
}
