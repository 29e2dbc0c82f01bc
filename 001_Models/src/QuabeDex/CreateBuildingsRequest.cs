/*
 * Combines a unit mix input with a QuabeDexRequest in a single request.
 */
namespace Models.QuabeDex
{
    public sealed class CreateBuildingsRequest
    {
        public UnitMixInput UnitMix { get; set; }
        public QuabeDexRequest VuciyRequest { get; set; }
    }
}
