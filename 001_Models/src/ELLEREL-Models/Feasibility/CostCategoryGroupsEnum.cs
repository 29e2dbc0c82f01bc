/*
 * Cost category groups for shell, fit-out and landlord costs; Unknown is the default.
 */
namespace Models.Feasibility
{
    public enum CostCategoryGroupsEnum
    {
        Unknown,
        ShellAndCore,
        CommunalFitOut,
        NonResidentialLandLordCost
    }
}
