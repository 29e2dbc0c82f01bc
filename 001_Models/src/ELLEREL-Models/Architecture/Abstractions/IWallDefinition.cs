/*
 * Read-only wall: a Polyline path, a height, a face direction vector, an ArchitectureAssembly, and
 * its list of OpeningDefinition items.
 */
using System.Collections.Generic;
using Models.Architecture.Common;

namespace Models.Architecture.Abstractions
{
    public interface IWallDefinition
    {
        Polyline Polyline { get; }
        float Height { get; }
        Position FaceVector { get; }
        ArchitectureAssembly Assembly { get; }
        List<OpeningDefinition> Openings { get; }
    }
}
