/*
 * A residential building specialised over ResidentialSections, which carries sections and a
 * rotation.
 */
using Models.Building.Abstraction;

namespace Models.Building.Residential
{
    public sealed class ResidentialBuilding : Building<ResidentialSections>
    {
    }
}
