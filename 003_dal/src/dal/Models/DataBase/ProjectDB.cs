/*
 * Enumerates project status values and the ascending or descending sort direction used by project
 * listings.
 */
namespace Platform.Nemesis.DAL.Models
{
    public enum ProjectStatusType
    {
        Unknown = 0,
        Active = 1,
        Archived = 2
    }

    public enum DirectionType
    {
        Ascending = 0,
        Descending = 1
    }
}
