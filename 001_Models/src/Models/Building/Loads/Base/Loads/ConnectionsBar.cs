/*
 * Links one rod, by ObjectId, to the joints at its connections.
 */
using System.Collections.Generic;

namespace Models.Loads
{
    public sealed class ConnectionsBar
    {
        public ObjectId RodID { get; set; }

        public List<Joint> Joints { get; set; }
    }
}
