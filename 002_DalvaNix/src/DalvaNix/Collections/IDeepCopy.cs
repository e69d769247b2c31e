/*
 * Declares one parameterless method, CreateDeepCopy, that returns an object.
 */
namespace DalvaNix.Collections
{
    public interface IDeepCopy
    {
        object CreateDeepCopy();
    }
}
