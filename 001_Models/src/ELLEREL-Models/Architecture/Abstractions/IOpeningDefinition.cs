/*
 * Read-only opening placed by a RelativePosition, with an OpeningSize and OpeningType.
 */
using Models.Architecture.Common;

namespace Models.Architecture.Abstractions
{
    public interface IOpeningDefinition
    {
        RelativePosition Position { get; }
        OpeningSize Size { get; }
        OpeningType Type { get; }
    }
}
