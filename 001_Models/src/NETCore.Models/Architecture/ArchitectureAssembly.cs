/*
 * Defines a construction assembly as a list of material layers. Each layer has a thickness and a
 * functional role. The assembly also holds a base layer index and units. The assembly and its
 * nested layer type both implement deep copies.
 */
using System.Collections.Generic;
using System.Linq;
using Models.Scenarios.ArchitecturalData;

namespace Models.Architecture
{
    public class ArchitectureAssembly : IDeepCopy<ArchitectureAssembly>
    {
        public enum LayerFunction
        {
            Unknown,
            Structure,
            Substrate,
            Membrane,
            Insulation,
            Finish,
            NonStructure
        }

        public string Identity { get; set; }

        public string DisplayName { get; set; }

        public List<AssemblyLayer> Layers { get; set; }

        public int BaseLayerIndex { get; set; }

        public UnitsEnum Units { get; set; }

        public sealed class AssemblyLayer:IDeepCopy<AssemblyLayer>
        {
            public string MaterialIdentity { get; set; }

            public string DisplayName { get; set; }

            public float Thickness { get; set; }

            public LayerFunction Function { get; set; }

            /// <summary>
            /// Copies the four fields. They are strings, a float and an enum, so the copy shares no
            /// mutable state with the original.
            /// </summary>
            public AssemblyLayer DeepCopy()
            {
                return new AssemblyLayer()
                {
                    MaterialIdentity=MaterialIdentity,
                    DisplayName=DisplayName,
                    Thickness=Thickness,
                    Function=Function,
                };
            }
        }

        /// <summary>
        /// Returns 0 when Layers is null or empty, otherwise the plain sum of layer thicknesses;
        /// for example, layers 0.2, 0.05 and 0.01 give 0.26, in whatever Units the assembly uses.
        /// </summary>
        public float GetTotalThickness()
        {
            if (Layers == null || Layers.Count < 1)
            {
                return 0f;
            }

            return Layers.Sum(o => o.Thickness);
        }

        /// <summary>
        /// A null Layers list stays null, and each present layer is copied through
        /// AssemblyLayer.DeepCopy. A null entry inside Layers would throw, because the lambda calls
        /// DeepCopy on it without a check.
        /// </summary>
        public ArchitectureAssembly DeepCopy()
        {
            return new ArchitectureAssembly()
            {
                 Identity=Identity,
                 DisplayName=DisplayName,
                 Layers=Layers?.Select(o=>o.DeepCopy()).ToList(),
                 BaseLayerIndex=BaseLayerIndex,
                 Units=Units
            };
        }
    }
}
