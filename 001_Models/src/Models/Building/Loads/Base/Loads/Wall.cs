/*
 * Lists a wall's LoadSlab loads, plus a single TrapeziodalLoad.
 */
using System.Collections.Generic;

namespace Models.Loads
{
    public sealed class Wall
    {
        public int WallId { get; set; }

        public List<LoadSlab> LoadSlab { get; set; }

        public TrapeziodalLoad TrapeziodalLoad { get; set; }
    }
}
