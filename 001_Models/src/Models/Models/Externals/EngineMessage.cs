namespace Models.Externals
{
    /// <summary>
    /// This class is used as a model for serialization and deserialization purposes
    /// </summary>
    public sealed class EngineData
    {
        /// <summary>
        /// Holds the data
        /// </summary>
        public byte[] Data { get; set; }
    }
}
