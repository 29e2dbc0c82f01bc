/*
 * Assigns one material to a list of objects by ObjectId.
 */
using System.Collections.Generic;

namespace Models.Loads
{
    public sealed class MaterialAssignment
    {
        public List<ObjectId> Objects { get; set; }

        public Material Material { get; set; }
    }
}
