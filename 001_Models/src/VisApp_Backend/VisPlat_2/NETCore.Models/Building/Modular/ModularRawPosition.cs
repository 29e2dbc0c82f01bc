/*
 * Places a raw unit by an origin point, an Ox point and a flip flag.
 */
using Models.Aggregate;

namespace Models.Building.Modular
{
    public sealed class ModularRawPosition:IDeepCopy<ModularRawPosition>
    {
        public bool flip { get; set; }
        public Point Origin { get; set; }
        public Point Ox { get; set; }

        /// <summary>
        /// Origin and Ox are copied without null checks, so both must be set before copying.
        /// </summary>
        public ModularRawPosition DeepCopy()
        {
            return new ModularRawPosition()
            {
                flip=flip,
                Origin=Origin.DeepCopy(),
                Ox=Ox.DeepCopy(),
            };
        }
    }
}
