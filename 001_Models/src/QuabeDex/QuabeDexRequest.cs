/*
 * Carries a building along with a project ID, a district ID and a district name.
 */
namespace Models.QuabeDex
{
    public sealed class QuabeDexRequest
    {
        public Building Building { get; set; }
        public string ProjectId { get; set; }
        public string DistrictId { get; set; }
        public string DistrictName { get; set; }
    }
}
