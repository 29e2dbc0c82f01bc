/*
 * Async material lookup: all MaterialParams, or one material's parameter as a string.
 */
using System.Threading.Tasks;

namespace Models.EvlefenEngine
{
    public interface IMaterialsProvider
    {
        Task<MaterialParams[]> GetAllMaterialParams();
        Task<string> GetMaterialParamByName(string materialName);
    }
}
