namespace Models.Aggregate
{
    /// <summary>
    /// Edge between two points given by their indices in a list of points.
    /// </summary>
    public class EdgeIndex
    {
        public int Start { get; set; }

        public int End { get; set; }
    }
}
