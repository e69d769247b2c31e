/*
 * Byte-backed server commands, numbered from Kick at 0 up to CancelAwayAndDnd at 11.
 */
namespace DalvaNix.Server
{
    public enum ServerCommands : byte
    {
        Kick = 0,
        Ban,
        Unban,
        Ignore,
        Unignore,
        Away,
        Dnd,
        Dndf,
        Op,
        Resign,
        SetTopic,
        CancelAwayAndDnd,
    }
}
