namespace Models.Feasibility.ViewModels
{
    /// <summary>
    /// Areas of the block
    /// </summary>
    /// <example>GIA, GEA, Dwelling Efficiency</example>
    public sealed class BlockAreas
    {
        /// <summary>
        /// Area of basemet
        /// </summary>
        public Area Basement { get; set; }

        /// <summary>
        /// GIA to GEA
        /// </summary>
        public float GIAtoGEA { get; set; }

        /// <summary>
        /// GIA to SiteArea
        /// </summary>
        public float GIAtoSiteArea { get; set; }

        /// <summary>
        /// Max Floor Area
        /// </summary>
        public MaxFloorPlane MaxFloorArea { get; set; }

        /// <summary>
        /// GIA of residential areas
        /// </summary>
        public Area GIAonlyResidential { get; set; }

        /// <summary>
        /// Building efficiency for residential only
        /// </summary>
        public float ResidentialBuidlingEfficiency { get; set; }

        /// <summary>
        /// Building efficiency
        /// </summary>
        public float BuildingEfficiency { get; set; }

        /// <summary>
        /// GEA with basement
        /// </summary>
        public Area GEAwithBasement { get; set; }

        /// <summary>
        /// GEA w/o basement
        /// </summary>
        public Area GEAwithoutBasement { get; set; }

        /// <summary>
        /// Landscape Area
        /// </summary>
        /// <example>Site area minus GEA, greenspace, hard surfaces</example>     
        public Area LandscapeArea { get; set; }
    }
}
