/*
 * Serializable record of a level id with real, low and high float values.
 */
using System;

namespace Models.Architecture
{
    [Serializable]
    public sealed class LevelCorrection
    {
        public int LevelId { get; set; }
        public float RealValue { get; set; }
        public float LowValue { get; set; }
        public float HighValue { get; set; }
    }
}
