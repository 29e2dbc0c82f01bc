/*
 * Frame rules: whether to frame the exterior, and a frame value around openings.
 */
namespace Models.Norratec
{
    public sealed class NorratecFrameRules
    {
        public bool FrameOnExterior { get; set; }

        public float FrameAroundOpening { get; set; }
    }
}
