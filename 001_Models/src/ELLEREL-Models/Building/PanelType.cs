/*
 * Panel kinds, CLT and LVL variants, defaulting to Unknown.
 */
namespace Models.Building
{
    public enum PanelType
    {
        Unknown,
        CLT,
        CLT_RP,
        LVL_Open,
        LVL_Semi_Open,
        LVL_Closed
    }
}
