namespace Models.Norratec
{
    /// <summary>
    /// Информация по памятке при обработке документов в pdf формате
    /// </summary>
    public sealed class PdfRecogProps : IDeepCopy<PdfRecogProps>
    {
        /// <summary>
        /// Тип элемента памятки
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// Группирующий тип элемента памятки
        /// </summary>
        public string flat_type { get; set; }

        /// <summary>
        /// Местоположения и размеры памятки <see cref="Aggregate.BoundingRectangle"/>
        /// </summary>
        public string location { get; set; }

        /// <summary>
        /// Текстовое содержимое памятки
        /// </summary>
        public string inner_text { get; set; }

        /// <summary>
        /// Strings are immutable, so copying the four references leaves the copy independent of
        /// this instance.
        /// </summary>
        public PdfRecogProps DeepCopy()
        {
            return new PdfRecogProps
            {
                type = this.type,
                flat_type = this.flat_type,
                location = this.location,
                inner_text = this.inner_text
            };
        }
    }
}
