/*
 * Enumerates the vertical binding positions Top, Middle and Bottom.
 */
using Platform.Nemesis.DAL.Abstraction;

namespace Platform.Nemesis.DAL.Models
{
    public enum Binding
    {
        Top = 0,
        Middle = 1,
        Bottom = 2
    }
}
