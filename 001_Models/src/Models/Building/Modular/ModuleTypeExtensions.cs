/*
 * ModuleTypes holds Pod, Kernel and Space, and ModuleSpaceTypes only Pod and Kernel. Both are
 * static but not readonly, so reassigning one affects every user.
 */
using System.Collections.Generic;

namespace Models.Building.Modular
{
    public static class ModuleTypeExtensions
    {
        public static IReadOnlyList<SpaceType> ModuleTypes = new List<SpaceType>() { SpaceType.Pod , SpaceType.Kernel , SpaceType.Space};
        public static IReadOnlyList<SpaceType> ModuleSpaceTypes = new List<SpaceType>() { SpaceType.Pod, SpaceType.Kernel };
    }
}
