/*
 * A stair flight label's section, serial number, reinforcement number and one-letter type, which
 * Extension.Parse joins into text.
 */
namespace Models.ReinforcementService
{
    public sealed class StairFlightMark : IDeepCopy<StairFlightMark>
    {
        public int Section { get; set; }

        public int SerialNumber { get; set; }

        public int Reinforcement { get; set; }

        public string Type { get; set; }

        public StairFlightMark()
        {
        }

        public StairFlightMark(int section, int serialNumber, SlabType slabType)
        {
            // FULL_STACK maps to "f", BOTTOM_ONLY to "b", and any other value to "t".
            // Reinforcement is not set here and stays 0, so section 2, serial 3 and FULL_STACK
            // format as "Sf2.3 - 0f".
            var type = slabType == SlabType.FULL_STACK ? "f" :
                slabType == SlabType.BOTTOM_ONLY ? "b" : "t";
            Section = section;
            SerialNumber = serialNumber;
            Type = type;
        }

        public StairFlightMark DeepCopy()
        {
            return new StairFlightMark { Section = Section, SerialNumber = SerialNumber, Reinforcement = Reinforcement, Type = Type };
        }
    }
}
