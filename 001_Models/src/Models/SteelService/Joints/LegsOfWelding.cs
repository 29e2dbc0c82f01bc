/*
 * Carries two weld leg sizes, sf and sw, with no logic.
 */
namespace Models.SteelService.Joints
{
	public sealed class LegsOfWelding
	{
		public double sf { get; set; }
		public double sw { get; set; }

		public LegsOfWelding() { }
	}
}
