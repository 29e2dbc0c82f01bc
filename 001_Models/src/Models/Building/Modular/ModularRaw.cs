using Models.Aggregate;
using Models.Building.Residential;
using System.Collections.Generic;
using System.Linq;

namespace Models.Building.Modular
{
    /// <summary>
    /// Module in raw form. Contour holds point ids that refer to the Points of the enclosing
    /// ModularRawBlock.
    /// </summary>
    public sealed class ModularRaw
    {
        public int Id { get; set; }

        public ModularType Type { get; set; }

        public List<int> Contour { get; set; }
    }

    public sealed class ModularRawApartment : IDeepCopy<ModularRawApartment>
    {
        public List<ModularRawUnit> Units { get; set; }
        public int Id { get; set; }

        public int BaseEdge { get; set; }

        public FloorSpaceType ApartmentType { get; set; }

        public Polygon Contour { get; set; }

        public ModularRawApartment DeepCopy()
        {
            // Units and Contour must be non-null, because both are deep-copied unconditionally.
            return new ModularRawApartment
            {
                Units = Units.Select(o => o.DeepCopy()).ToList(),
                Id = Id,
                BaseEdge = BaseEdge,
                ApartmentType = ApartmentType,
                Contour = Contour.DeepCopy()
            };
        }
    }

    /// <summary>
    /// Raw block in id form. Edges, Contour and the module contours all refer to entries of Points
    /// by id, so those ids must stay consistent.
    /// </summary>
    public sealed class ModularRawBlock
    {
        /// <summary>
        /// Id Of Block
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// List of points on block
        /// </summary>
        public List<Point> Points { get; set; }

        /// <summary>
        /// List of Edges, represented by IDs of Points
        /// </summary>
        public List<Edge> Edges { get; set; }

        /// <summary>
        /// List of Points which represent the contour of the floor translated to Point ID's
        /// </summary>
        public List<int> Contour { get; set; }

        /// <summary>
        /// List of Modulars fitting rules translated to Point ID's
        /// </summary>
        public List<ModularRaw> Modulars { get; set; }

        /// <summary>
        /// List of edges which make up spaces
        /// </summary>
        public List<List<int>> GroupEdges { get; set; }

        /// <summary>
        /// List of group types
        /// </summary>
        public List<SpaceType> GroupTypes { get; set; }

        /// <summary>
        /// Total floors on block
        /// </summary>
        public int LevelsNumber { get; set; }
    }

    public sealed class ModularRawBlocks
    {
        /// <summary>
        /// List of blocks
        /// </summary>
        public List<ModularRawBlock> Blocks { get; set; }

        /// <summary>
        /// TransferRotation position 
        /// </summary>
        public TransferRotation TransferRotation { get; set; }

        /// <summary>
        /// Id of building
        /// </summary>
        public int BuildingId { get; set; }
    }

    public sealed class ModularRawCode : IDeepCopy<ModularRawCode>
    {
        public string Type { get; set; }

        public int Id { get; set; }

        public ModularRawCode DeepCopy()
        {
            return new ModularRawCode
            {
                Type = Type,
                Id = Id
            };
        }

        public override string ToString()
        {
            // For example, Type "Pod" and Id 3 give "[Pod]/[3]". A null Type gives "[]/[3]".
            return $"[{Type}]/[{Id}]";
        }
    }


    public sealed class ModularRawElement
    {
        public int Ir { get; set; }

        public int Ic { get; set; }

        public int Dr { get; set; }

        public int Dc { get; set; }

        public int R { get; set; }
    }

    public sealed class ModularRawFloorLayoutDescription
    {
        public SimpleApartmentDivision ApartmentDivision { get; set; }

        public Polygon Contour { get; set; }

        public double Area { get; set; }

    }
}
