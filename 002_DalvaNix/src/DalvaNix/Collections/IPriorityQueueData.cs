/*
 * Declares a read-only float Priority property for implementing types to expose.
 */
namespace DalvaNix.Collections
{
    public interface IPriorityQueueData
    {
        float Priority { get; }
    }
}
