/*
 * A floor record of three integer ids: its own, its level's and the upper floor's.
 */
namespace Models.MixuseBuilding
{
    public sealed class Floor
    {
        public int Id { get; set; }
        public int LevelId { get; set; }
        public int UpperFloorId { get; set; }
    }
}
