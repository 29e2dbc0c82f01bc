namespace Models.Feasibility.ViewModels
{
    using Aggregate;

    /// <summary>
    /// Represent unit area.
    /// </summary>
    public sealed class UnitAreaByCategoryViewModel : UnitValueByCategory<Area>
    {
    }
}
