/*
 * Lists patch server message kinds; the trailing NumOfMessageTypes equals the count of the members
 * before it, which is two.
 */
namespace DalvaNix.Patches
{
    public enum PatchServerMessageTypes
    {
        NeedPatch = 0,
        IamUpToDateBye,

        NumOfMessageTypes
    }
}
