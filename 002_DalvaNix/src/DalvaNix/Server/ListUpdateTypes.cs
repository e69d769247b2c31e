/*
 * Byte-backed list update kinds, numbered 0 to 3 in declared order.
 */
namespace DalvaNix.Server
{
    public enum ListUpdateTypes : byte
    {
        CreateNewList = 0,
        AddToList,
        RemoveFromList,
        UpdateListEntries,
    }
}
