namespace Models.ReinforcementService
{
    /// <summary>
    /// BOTTOM_ONLY is zero and the default; SlabTypes nearby names element kinds instead.
    /// </summary>
    public enum SlabType
    {
        /// <summary>
        /// Only Bottom part of slab is reinforced
        /// </summary>
        BOTTOM_ONLY,
        /// <summary>
        /// Top and bottom part of slab are both reinforced
        /// </summary>
        FULL_STACK,
        /// <summary>
        /// Only Top part of slab is reinforced
        /// </summary>
        TOP_ONLY
    }
}
