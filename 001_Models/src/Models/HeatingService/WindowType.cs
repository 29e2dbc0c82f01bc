namespace Models.HeatingService
{
    /// <summary>
    /// Window type given by Height plus FlHeight, both doubles.
    /// </summary>
    public sealed class WindowType
    {
        public double Height { get; set; }
        public double FlHeight { get; set; }
    }
}
