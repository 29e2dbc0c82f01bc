/*
 * Pairs one changed block with the current building configuration, stamped version 1.
 */
namespace Models.Building.Modular
{
    public sealed class ModularBlockUpdateRequest
    {
        public int Version { get; private set; } = 1;
        public DesiredModularBlock ChangedBlock { get; set; }
        public ModularBuilding CurrentBuildingConfiguration { get; set; }
    }
}
