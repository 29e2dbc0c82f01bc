/*
 * Holds one module's id, type, height, contour and openings, all fixed by the constructor except
 * GroupItem, which starts null and can be set later. The read-only lists are the caller's own list
 * objects viewed through IReadOnlyList, so changes the caller makes to them afterwards show
 * through.
 */
using Models.Architecture;
using Models.Architecture.Common;
using System.Collections.Generic;

namespace Models.Building.Modular
{
    public sealed class ModularDefinition
    {
        public ModularDefinition(int modularId, ModularType modularType, List<Position> contour, float height, List<List<Position>> openings)
        {
            ModularId = modularId;
            ModularType = modularType;
            Contour = contour;
            Height = height;
            Openings = openings;
        }

        public int ModularId { get; }
        public IReadOnlyList<Position> Contour { get; }
        public IReadOnlyList<IReadOnlyList<Position>> Openings { get; }
        public ModularType ModularType { get; }
        public GroupItem GroupItem { get; set; }
        public float Height { get; }
    }
}
