namespace Models.Feasibility.ViewModels
{
    /// <summary>
    /// Represent unit balcony value per category.
    /// </summary>
    public sealed class UnitBalconyByCategoryViewModel : UnitValueByCategory<float>
    {
    }
}
