/*
 * The parts of a slab label: a type prefix, section, level and serial number, which the Extension
 * formatters join into text. Each constructor maps SlabTypes to a prefix through GetType; numbers
 * that are not set stay 0.
 */
namespace Models.ReinforcementService
{
    public sealed class SlabMark : IDeepCopy<SlabMark>
    {
        public string Type { get; set; }

        public int Section { get; set; }

        public int Level { get; set; }

        public int SerialNumber { get; set; }

        public SlabMark()
        {
        }

        public SlabMark(SlabTypes slabType, int section, int level)
        {
            Type = GetType(slabType);
            Section = section;
            Level = level;
        }

        public SlabMark(SlabTypes slabType, int section)
        {
            Type = GetType(slabType);
            Section = section;
        }

        /// <summary>
        /// A call with exactly three ints binds to the (type, section, level) constructor, because
        /// C# prefers it over this one with its optional argument left out. To set SerialNumber,
        /// pass all four arguments.
        /// </summary>
        public SlabMark(SlabTypes slabType, int section, int serial, int level = 0)
        {
            Type = GetType(slabType);
            Section = section;
            Level = level;
            SerialNumber = serial;
        }

        /// <summary>
        /// Any SlabTypes value other than Foundation and Floor falls to the "PCm" prefix.
        /// </summary>
        private static string GetType(SlabTypes type)
        {
            switch (type)
            {
                case SlabTypes.Foundation:
                    return "FSm";
                case SlabTypes.Floor:
                    return "Fm";
                default:
                    return "PCm";
            }
        }

        public SlabMark DeepCopy()
        {
            return new SlabMark { Type = Type, Section = Section, Level = Level, SerialNumber = SerialNumber };
        }
    }
}
