namespace Models.FloorPlan
{
    /// <summary>
    /// Доля квартиры в общей площади
    /// </summary>
    public sealed class ApartmentArea
    {
        /// <summary>
        /// Доля квартиры
        /// </summary>
        public double Percent { get; set; }

        /// <summary>
        /// Площадь
        /// </summary>
        public double Area { get; set; }
    }
}
