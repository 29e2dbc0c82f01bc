using System.Collections.Generic;
using Models.Aggregate;

namespace Models.Building.Residential
{
    /// <summary>
    /// ResidentialBuildingVariants contains all building variants sorted by number of points in sections 
    /// </summary>
    public sealed class ResidentialBuildingVariants
    {
        /// <summary>
        /// Site contour
        /// </summary>
        public Polygon Site { get; set; }

        /// <summary>
        /// List with all available building variants
        /// </summary>
        public List<ResidentialSections> ResidentialVariants { get; set; }
    }

    /// <summary>
    /// Building option for frame plan.
    /// </summary>
    public sealed class ResidentialSections
    {
        /// <summary>
        /// List of sections which represent all level for one building
        /// </summary>
        public List<Section> Sections { get; set; }

        /// <summary>
        /// Rotation of the section relative to the start of the coordinate system.
        /// </summary>
        public TransferRotation TransferRotation { get; set; }

        public int BuildingId { get; set; }

        /// <summary>
        /// The TransferRotation reference is shared with this instance, so changing it affects
        /// both.
        /// </summary>
        public ResidentialSections WithNewSections(List<Section> newSections)
        {
            return new ResidentialSections
            {
                Sections = newSections,
                BuildingId = BuildingId,
                TransferRotation = TransferRotation,
            };
        }
    }

    /// <summary>
    /// Section of building which contains additional informantion 
    /// </summary>
    public sealed class Section
    {
        /// <summary>
        /// Points in current section
        /// </summary>
        public List<Point> Points { get; set; }

        /// <summary>
        /// Edges in current section with relation to global points in level
        /// </summary>
        public List<Edge> Edges { get; set; }

        /// <summary>
        /// Describes the outline of a section. Relative to <c>Contour</c>. 
        /// </summary>
        public List<int> Contour { get; set; }

        /// <summary>
        /// Number of levels in section 
        /// </summary>
        public int LevelsNumber { get; set; }

        /// <summary>
        /// The Points and Contour lists are shared with this section. Only Edges is replaced.
        /// </summary>
        public Section WithNewEdges(List<Edge> newEdges)
        {
            return new Section
            {
                Points = Points,
                Contour = Contour,
                LevelsNumber = LevelsNumber,
                Edges = newEdges
            };
        }
    }
}
