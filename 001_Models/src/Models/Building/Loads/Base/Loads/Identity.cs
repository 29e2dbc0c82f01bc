/*
 * Base type carrying an integer Id, which ObjectId reuses.
 */
namespace Models.Loads
{
    public class Identity
    {
        public int Id { get; set; }
    }
}
