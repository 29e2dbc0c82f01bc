/*
 * Two parallel settings classes with the same grid and weighting fields and the same defaults:
 * steps of 70 by 70, an area range of 0.8 to 1.2, and every other value zero. They differ only in
 * TypBestAlpha, which is an int in the model and a bool in the VM class. Any code that copies
 * values between them must convert that one field.
 */
namespace Models.District
{
    public sealed class SiteDecomposerGridProperties
    {
        public double StepX { get; set; }
        public double StepY { get; set; }
        public double Alpha { get; set; }
        public int TypBestAlpha { get; set; }
        public double AreaWidth { get; set; }
        public double ShapeWeight { get; set; }
        public double ConvexWeight { get; set; }
        public double AreaMin { get; set; }
        public double AreaMax { get; set; }
        public double Offset { get; set; }


        /// <summary>
        /// Returns a new instance on each call; TypBestAlpha defaults to 1 here.
        /// </summary>
        public static SiteDecomposerGridProperties GetDefaultProperties()
        {

            return new SiteDecomposerGridProperties()
            {
                StepX = 70,
                StepY = 70,
                Alpha = 0,
                TypBestAlpha = 1,
                AreaWidth = 0,
                ShapeWeight = 0,
                ConvexWeight = 0,
                AreaMin = 0.8,
                AreaMax = 1.2,
                Offset = 0
            };
        }
    }
    /// <summary>
    /// View-model twin of SiteDecomposerGridProperties, identical apart from the type of
    /// TypBestAlpha.
    /// </summary>
    public sealed class SiteDecomposerGridPropertiesVM
    {
        public double StepX { get; set; }
        public double StepY { get; set; }
        public double Alpha { get; set; }
        /// <summary>
        /// A bool here, while the model class uses an int. The default true matches the model's
        /// default of 1.
        /// </summary>
        public bool TypBestAlpha { get; set; }
        public double AreaWidth { get; set; }
        public double ShapeWeight { get; set; }
        public double ConvexWeight { get; set; }
        public double AreaMin { get; set; }
        public double AreaMax { get; set; }
        public double Offset { get; set; }


        public static SiteDecomposerGridPropertiesVM GetDefaultProperties()
        {

            return new SiteDecomposerGridPropertiesVM()
            {
                StepX = 70,
                StepY = 70,
                Alpha = 0,
                TypBestAlpha = true,
                AreaWidth = 0,
                ShapeWeight = 0,
                ConvexWeight = 0,
                AreaMin = 0.8,
                AreaMax = 1.2,
                Offset = 0
            };
        }
    }
}
