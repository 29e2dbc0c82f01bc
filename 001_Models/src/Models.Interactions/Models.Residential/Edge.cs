/*
 * An edge between integer start and end values with an edge type. WithNewType returns a new edge
 * with the same ends and the given type, leaving the original unchanged.
 */
using System;

namespace Models.Building.Residential
{
    public sealed class Edge
    {
        public int Start { get; set; }
        
        public int End { get; set; }
        
        public EdgeType Type { get; set; }

        public Edge WithNewType(EdgeType newEdgeType)
        {
            return new Edge
            {
                Start = Start,
                End = End,
                Type = newEdgeType
            };
        }
    }
}
