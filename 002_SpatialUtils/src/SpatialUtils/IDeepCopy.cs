/// <summary>
/// Contract for returning a new instance of the same reference type T.
/// </summary>
public interface IDeepCopy<T> where T : class
{
    T DeepCopy();
}
