/*
 * Holds a bolt steel's standard, grade, fub and fyb; these values can be set only through the
 * constructor. GetGrade finds the standard by its Description text, then maps the grade text to
 * BoltSteelGrade or to SteelGradeName depending on that standard. It returns the result as a boxed
 * enum.
 */
namespace Models.SteelService
{
    public sealed class BoltSteel
    {
        public string Standard { get; private set; }
        public double fub { get; private set; }    //EN1993-1-8#3.6.1(2) Ultimate tensile bolt strength
        public double fyb { get; private set; }    //EN1993-1-8#3.6.1(2) Bolt yield strength
        public string Grade { get; private set; }

        public BoltSteel() { }

        public BoltSteel(string _Standard, string _Grade, double _fub, double _fyb)
        {
            this.Standard = _Standard;
            this.Grade = _Grade;
            this.fub = _fub;
            this.fyb = _fyb;
        }

        /// <summary>
        /// The clone shares the string references with its source, and strings cannot be changed in
        /// place.
        /// </summary>
        public BoltSteel ShallowCopy()
        {
            return (BoltSteel)this.MemberwiseClone();
        }

        public object GetGrade()
        {
            var boltStandard = Models.SteelService.ExtensionMethods.GetEnumValueFromDescription<BoltSteelStandard>(this.Standard);
            if (boltStandard == BoltSteelStandard.EN1993_1_8)
            {
                var curGrade = Models.SteelService.ExtensionMethods.GetEnumValueFromDescription<BoltSteelGrade>(this.Grade);
                return curGrade;
            }
            else if (boltStandard == BoltSteelStandard.EN1993_1_1)
            {
                var curGrade = Models.SteelService.ExtensionMethods.GetEnumValueFromDescription<SteelGradeName>(this.Grade);
                return curGrade;
            }
            // Standards other than the two above give null, so callers must check both for null
            // and for the runtime enum type.
            return null;
        }
    }
}
