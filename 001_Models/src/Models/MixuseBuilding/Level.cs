namespace Models.MixuseBuilding
{
    public sealed class Level
    {
        public int Id { get; set; }
        public string Identity { get; set; }
        public double Elevation { get; set; }
    }
}
