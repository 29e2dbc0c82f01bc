using Models.SpatialMetadataObjects;
using Platform.Nemesis.DAL.Abstraction;
using UnitsNet; 

namespace Platform.Nemesis.DAL.Models
{
    public enum Binding
    {
        Top = 0,
        Middle = 1,
        Bottom = 2
    }

    public interface IDeepCopy<T> where T : class
    {
        T DeepCopy();
    }
}
