/*
 * Grid settings whose defaults are a Cell of 1, visible, unlocked, rotation 0 and a new Point3DDB
 * position. DeepCopy copies each value, and a null Position stays null.
 */
namespace Platform.Nemesis.DAL.Models
{
    public sealed class GridDB : IDeepCopy<GridDB>
    {
        public float Cell { get; set; } = 1;
        public bool Visible { get; set; } = true;
        public bool Lock { get; set; }
        public Point3DDB Position { get; set; } = new Point3DDB();
        public float Rotation { get; set; }

        public GridDB DeepCopy()
        {
            return new GridDB
            {
                Cell = Cell,
                Visible = Visible,
                Lock = Lock,
                Position = Position?.DeepCopy(),
                Rotation = Rotation,
            };
        }
    }
}
