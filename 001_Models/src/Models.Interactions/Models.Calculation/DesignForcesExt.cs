/*
 * Holds per-combination values: a wall combination has Ned with bottom and top M values, and a
 * column combination splits those M values by Y and by Z.
 */
namespace Models.Calculation
{
    public sealed class CombinationWall
    {
        public double Ned { get; set; }

        public double Mbot { get; set; }
        
        public double Mtop { get; set; }
    }
    
    public sealed class CombinationColumn
    {
        public double Ned { get; set; }

        public double MbotY { get; set; }
        
        public double MtopY { get; set; }

        public double MbotZ { get; set; }
        
        public double MtopZ { get; set; }
    }
}
