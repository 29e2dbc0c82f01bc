/*
 * Lists the loads on one slab by shape: over the whole slab, along edges, over polygons and along
 * paths.
 */
using System.Collections.Generic;

namespace Models.Loads
{
    public sealed class Slab
    {
        public int SlabId { get; set; }

        public List<LoadSlab> LoadSlab { get; set; }

        public List<LoadSlabEdge> LoadSlabEdge { get; set; }

        public List<LoadSlabPolygon> LoadSlabPolygon { get; set; }

        public List<LoadSlabPath> LoadSlabPath { get; set; }
    }
}
