/*
 * Counter with SetCounter taking a ModularBuildingToRevit and GetNextFreeId returning an int.
 */
namespace Models.Building.Modular
{
    public interface ICounter
    {
        void SetCounter(ModularBuildingToRevit modulaBuildingToRevit);
        int GetNextFreeId();
    }
}
