/*
 * Read-only straight member: start and end positions, a Y direction, a ProfileSection, and text
 * descriptions of its material and profile.
 */
using Models.Architecture.Common;
using Models.SteelService;

namespace Models.Architecture.Abstractions
{
    public interface ILinearMemberDefinition
    {
        Position StartPosition { get; }
        Position EndPosition { get; }
        Position YDirection { get; }
        ProfileSection Section { get; }
        string MaterialDescription { get; }
        string ProfileDescription { get; }
    }
}
