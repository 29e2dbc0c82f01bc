using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Models.Architecture
{
    public static class ModelHelper
    {
        /// <summary>
        /// Identity of an assembly without one: its display name and its layers (material and thickness), so equal assemblies get equal names.
        /// </summary>
        public static string CombineElementName(ArchitectureAssembly assembly)
        {
            var layers = (assembly.Layers ?? new List<ArchitectureAssembly.AssemblyLayer>())
                .Select(o => $"{o.MaterialIdentity}-{o.Thickness.ToString("0.###", CultureInfo.InvariantCulture)}");

            return string.Join("_", new List<string> { assembly.DisplayName }.Concat(layers));
        }
    }
}
