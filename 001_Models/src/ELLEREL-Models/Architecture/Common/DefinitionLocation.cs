/*
 * Records where a definition sits as a block number and a level number; DeepCopy returns a new
 * instance holding the same two integers.
 */
namespace Models.Architecture.Common
{
    public sealed class DefinitionLocation : IDeepCopy<DefinitionLocation>
    {
        public int Block { get; set; }

        public int Level { get; set; }

        public DefinitionLocation DeepCopy()
        {
            return new DefinitionLocation
            {
                Block = Block,
                Level = Level
            };
        }
    }
}
