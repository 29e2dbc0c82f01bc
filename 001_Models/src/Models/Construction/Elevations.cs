/*
 * Holds a floor's bottom and top levels as floats with its TypeFloor; the parameterless
 * constructor leaves both levels at zero and the type at its default value.
 */
namespace Models.Construction
{
    public sealed class Elevations
    {
        public float BotLevel { get; set; }
        public float TopLevel { get; set; }
        public TypeFloor Type { get; set; }

        public Elevations() { }
        public Elevations(float bot, float top, TypeFloor type)
        {
            BotLevel = bot;
            TopLevel = top;
            Type = type;
        }
    }
}
