/*
 * Holds settable layout defaults: Scale 1, Width 3, Length 6, HalfCorridorWidth 1, BlockGap 6, and
 * NumOfModularNmin and NumOfModularNmax of 3 and 6.
 */
namespace Models.Building.Modular
{
    public sealed class ModularConfiguration
    {
        public double Scale { get; set; } = 1;
        public int Width { get; set; } = 3;
        public int Length { get; set; } = 6;
        public int HalfCorridorWidth { get; set; } = 1;
        public int BlockGap { get; set; } = 6;
        public int NumOfModularNmin { get; set; } = 3;
        public int NumOfModularNmax { get; set; } = 6;
    }
}
