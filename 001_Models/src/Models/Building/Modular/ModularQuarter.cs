/*
 * Specialises the generic Quarter for ModularBuilding and adds no members of its own.
 */
namespace Models.Building.Modular
{
    public sealed class ModularQuarter : Quarter<ModularBuilding>
    {
    }
}
