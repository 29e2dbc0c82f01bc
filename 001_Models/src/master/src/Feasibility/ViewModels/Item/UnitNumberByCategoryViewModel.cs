namespace Models.Feasibility.ViewModels
{
    /// <summary>
    /// Represent unit number per category.
    /// </summary>
    public sealed class UnitNumberByCategoryViewModel : UnitValueByCategory<UnitDescriptionViewModel>
    {
    }
}
