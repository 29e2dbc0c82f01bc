/*
 * Connectivity of a building, one Connections per section, each holding beam connections with a
 * host beam id and connected beam ids.
 */
using System.Collections.Generic;

namespace Models.Connectivity
{
    public sealed class BeamsConnection
    {
        /// <summary>
        /// A shared -1 sentinel; because it is a settable static, a change applies to every reader
        /// in the process.
        /// </summary>
        public static int NOT_HOSTED { get; set; } = -1;
        
        public int ID { get; set; }
        
        public int HostBeamId { get; set; }

        /// <summary>
        /// ID of beams which connected to host beam. Size is always 2.
        /// </summary>
        public List<int> BeamsConnected { get; set; } = new List<int>();
        
        public Construction.Point Position { get; set; }
    }

    public sealed class BuildingConnectionsModel
    {
        public List<Connections> SectionsConnections { get; set; }
    }

    public sealed class Connections
    {
        public List<BeamsConnection> beamsConnections { get; set; } = new List<BeamsConnection>();
    }
}
