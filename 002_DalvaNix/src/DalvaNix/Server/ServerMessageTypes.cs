namespace DalvaNix.Server
{
    /// <summary>
    /// Written as the first byte of every message.
    /// </summary>
    public enum ServerMessageTypes : byte
    {
        ServerTime,
        ServerStatus,
        SetListeningModes,
        SetOwnPlayerProfile,
        StartGame,
        SubmitResetKeyAndNewPassword,
        UpdateGame,
        ServerGameTurnMessage,
    }
}
