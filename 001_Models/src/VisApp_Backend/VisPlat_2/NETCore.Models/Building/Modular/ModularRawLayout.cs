/*
 * Stores a raw floor layout as an id, contour polygon, units, modules, spaces and a frame
 * rotation, with a deep copy.
 */
using Models.Aggregate;
using Models.Building.Residential;
using System.Collections.Generic;
using System.Linq;

namespace Models.Building.Modular
{
    public sealed class ModularRawLayout : IDeepCopy<ModularRawLayout>
    {
        public static int DefaultId = 0;

        public int Id { get; set; }
        public Polygon Contour { get; set; }
        public List<ModularRawUnit> Units { get; set; }
        public List<Modular> Modules { get; set; }
        public List<FloorSpace> Spaces { get; set; }
        public TransferRotation Frame { get; set; }

        /// <summary>
        /// Null Units, Modules or Spaces lists stay null. Contour and Frame are copied without a
        /// null check, so a layout lacking either throws a NullReferenceException.
        /// </summary>
        public ModularRawLayout DeepCopy()
        {
            return new ModularRawLayout
            {
                 Id=Id,
                 Contour=Contour.DeepCopy(),
                 Units=Units?.Select(o=>o.DeepCopy()).ToList(),
                 Modules=Modules?.Select(o=>o.DeepCopy()).ToList(),
                 Spaces=Spaces?.Select(o=>o.DeepCopy()).ToList(),
                 Frame=Frame.DeepCopy()
            };
        }
    }
}
