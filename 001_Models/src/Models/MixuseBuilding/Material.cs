/*
 * Holds a material's name and standard, and deep copy puts both strings into a new instance.
 */
namespace Models.MixuseBuilding
{
    public sealed class Material
        :IDeepCopy<Material>
    {
        public string Name { get; set; }
        public string Standard { get; set; }
        public Material DeepCopy()
        {
            return new Material()
            {
                Name = Name,
                Standard = Standard,
            };
        }
    }




}
