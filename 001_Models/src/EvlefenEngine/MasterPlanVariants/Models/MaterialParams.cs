/*
 * Holds render settings for a named material. Only the name is required, and any of color,
 * transparency, roughness or metalness left out stays null. Name is a public field, while the rest
 * are properties.
 */
namespace Models.EvlefenEngine
{
    public sealed class MaterialParams
    {
        public string Name;

        public string Color { get; set; }

        public float? Transparency { get; set; }

        public float? Roughness { get; set; }

        public float? Metalness { get; set; }

        /// <summary>
        /// The optional arguments come in the order metalness, roughness, transparency, color, so
        /// pass them by name when setting only some.
        /// </summary>
        public MaterialParams(string name,
                              float? metalness = null,
                              float? roughness = null,
                              float? transparency = null,
                              string color = null)
        {
            this.Name = name;

            this.Color = color;

            this.Transparency = transparency;

            this.Roughness = roughness;

            this.Metalness = metalness;
        }
    }
}
