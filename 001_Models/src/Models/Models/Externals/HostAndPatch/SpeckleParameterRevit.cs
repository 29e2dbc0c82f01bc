namespace Models.Externals.Revit
{
    public sealed class SpeckleParameterRevit : IDeepCopy<SpeckleParameterRevit>
    {
        /// <summary>
        /// True if it is Shared parameter
        /// </summary>
        public bool IsShared { get; set; }

        /// <summary>
        /// True if it is builtInParameter
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// True if it is instance of type
        /// </summary>
        public bool IsTypeParameter { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Internal Key
        /// </summary>
        public string Key { get; set; }

        public string Units { get; set; }

        /// <summary>
        /// Value of the parameter
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Value is assigned by reference, so a mutable object held in Value is shared between the
        /// original and the copy.
        /// </summary>
        public SpeckleParameterRevit DeepCopy()
        {
            return new SpeckleParameterRevit
            {
                IsShared = this.IsShared,
                IsReadOnly = this.IsReadOnly,
                IsTypeParameter = this.IsTypeParameter,
                Name = this.Name,
                Key = this.Key,
                Units = Units,
                Value = this.Value
            };
        }
    }
}
