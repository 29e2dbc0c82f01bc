/*
 * Base class for slab elements. DeepCopy copies nested parts only when they are non-null, and
 * always returns a plain Slab, even when called on a FoundationSlab or PileCap.
 */
using Models.ReinforcementService.Abstraction;

namespace Models.ReinforcementService
{
    public class Slab : IDeepCopy<Slab>
    {
        public int Id { get; set; }

        public Plate Geometry { get; set; }

        public Reinforcement Reinforcement { get; set; }

        public SlabMark Mark { get; set; }

        public Construction.SlabType Type { get; set; }

        public Slab DeepCopy()
        {
            return new Slab { Id = Id, Geometry = Geometry?.DeepCopy(), Reinforcement = Reinforcement?.DeepCopy(), Mark = Mark?.DeepCopy(), Type = Type };
        }
    }
}
