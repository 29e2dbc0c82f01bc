/*
 * Anchor positions; Top is the default, while NotSet is a separate explicit member.
 */
namespace Models.Construction
{
    public enum Binding
    {
		Top,
		Middle,
		Bottom,
		Left,
		Right,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		NotSet,
		Custom
	}
}
