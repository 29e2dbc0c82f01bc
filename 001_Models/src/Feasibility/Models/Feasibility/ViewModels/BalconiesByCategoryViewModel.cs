namespace Models.Feasibility.ViewModels
{
    /// <summary>
    /// Balcony's twiching by appartment's categories
    /// </summary>
    public sealed class BalconiesByCategoryViewModel: UnitValueByCategory<float>
    {

    }
}
