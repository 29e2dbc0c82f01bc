using Models.Aggregate;
using System.Collections.Generic;

namespace Models.MasterPlan
{
    /// <summary>
    /// Contour is declared here alongside the inherited TransformedContour; each is set on its own.
    /// </summary>
    public sealed class BlockLayoutWithHeight : BlockLayout
    {
        public double Height { get; set; }

        /// <summary>
        /// Контур (Боковая проекция PIC, Боковая проекция PAR, Боковая проекция WF)
        /// </summary>
        public Polygon Contour { get; set; }

        /// <summary>
        /// MinElevation and MaxElevation are stored apart from Height; nothing here keeps them
        /// consistent.
        /// </summary>
        public double MinElevation { get; set; }

        public double MaxElevation { get; set; }
    }

    /// <summary>
    /// Здание с привязанными высотами строений (Для визуализации)
    /// </summary>
    public sealed class BuildingLayoutWithHeight
    {
        public int Id { get; set; }

        public string Uuid { get; set; }

        public List<BlockLayoutWithHeight> Layouts { get; set; }
    }
}
