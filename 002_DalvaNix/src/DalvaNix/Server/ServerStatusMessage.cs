/*
 * Serializes a server status snapshot: the server clock, a daylight-saving flag, a two-part
 * version and eleven counters. Write and the reader constructor handle the fields in the same
 * fixed order, so adding or moving a field means changing both together. Time travels as raw
 * ticks, and the flag and version share one packed byte. The seven int counters use the 65535
 * helper pair and the four long totals use the 32-bit helper pair. InternetTime derives a
 * time-of-day value from the clock.
 */
using System;
using System.IO;
using DalvaNix.Helpers;

namespace DalvaNix.Server
{
    public class ServerStatusMessage : ServerBaseMessage
    {
        public DateTime serverTime;
        public bool serverDaylightSavingTime;
        public byte serverVersionHigh;
        public byte serverVersionLow;
        public int players;
        public int openGames;
        public int runningGames;
        /// <summary>
        /// Number of channels
        /// </summary>
        public int channels;
        /// <summary>
        /// Number of registered users in all channels
        /// </summary>
        public int registeredUsers;
        public int accounts;
        public int registeredAccounts;
        public long totalGamesPlayed;
        public long totalChannelsCreated;
        public long totalLogins;
        public long totalChatMessages;

        /// <summary>
        /// Maps the time of day to a value from 0 to 999.99. Seconds since midnight are scaled to
        /// 100000 units per day, truncated to an int, then divided by 100. Example: 12:00 UTC with
        /// the flag false gives 43200 × 100000 / 86400 = 50000, so 500.00. With the flag true the
        /// hour becomes 13:00, giving 54166 and so 541.66.
        /// </summary>
        public float InternetTime
        {
            get
            {
                // A time rebuilt from ticks by the reader has Unspecified kind, which
                // ToUniversalTime treats as local time of the receiving machine.
                DateTime utcTime = serverTime.ToUniversalTime();
                return (int)((utcTime.AddHours(serverDaylightSavingTime ? 1 : 0)).TimeOfDay.TotalSeconds * 100000.0 / 86400.0) / 100.0f;
            }
        }

        public ServerStatusMessage(DateTime setServerTime, bool setServerDaylightSavingTime, byte setServerVersionHigh, byte setServerVersionLow, int setPlayers, int setOpenGames, int setRunningGames, int setChannels, int setRegisteredUsers, int setAccounts, int setRegisteredAccounts, long setTotalGamesPlayed, long setTotalChannelsCreated, long setTotalLogins, long setTotalChatMessages)
            : base(ServerMessageTypes.ServerStatus)
        {
            serverTime = setServerTime;
            serverDaylightSavingTime = setServerDaylightSavingTime;
            serverVersionHigh = setServerVersionHigh;
            serverVersionLow = setServerVersionLow;
            players = setPlayers;
            openGames = setOpenGames;
            runningGames = setRunningGames;
            channels = setChannels;
            registeredUsers = setRegisteredUsers;
            accounts = setAccounts;
            registeredAccounts = setRegisteredAccounts;
            totalGamesPlayed = setTotalGamesPlayed;
            totalChannelsCreated = setTotalChannelsCreated;
            totalLogins = setTotalLogins;
            totalChatMessages = setTotalChatMessages;
        }

        public ServerStatusMessage(BinaryReader reader)
            : base(ServerMessageTypes.ServerStatus)
        {
            // Only ticks are sent, so the DateTimeKind of the sender's value is not carried
            // across.
            serverTime = new DateTime(reader.ReadInt64());
            // Bit 7 holds the daylight-saving flag; the remaining seven bits hold versionHigh × 16
            // + versionLow. Example: 165 gives flag true, leaving 37, so version parts 2 and 5.
            byte s = reader.ReadByte();
            serverDaylightSavingTime = s >= 128;
            if (s >= 128)
                s -= 128;
            serverVersionHigh = (byte)(s / 16);
            serverVersionLow = (byte)(s % 16);

            players = StreamHelper.ReadNumberMostlySmallerThan65535(reader);
            openGames = StreamHelper.ReadNumberMostlySmallerThan65535(reader);
            runningGames = StreamHelper.ReadNumberMostlySmallerThan65535(reader);
            channels = StreamHelper.ReadNumberMostlySmallerThan65535(reader);
            registeredUsers = StreamHelper.ReadNumberMostlySmallerThan65535(reader);
            accounts = StreamHelper.ReadNumberMostlySmallerThan65535(reader);
            registeredAccounts = StreamHelper.ReadNumberMostlySmallerThan65535(reader);
            totalGamesPlayed = StreamHelper.ReadNumberMostlySmallerThan32Bit(reader);
            totalChannelsCreated = StreamHelper.ReadNumberMostlySmallerThan32Bit(reader);
            totalLogins = StreamHelper.ReadNumberMostlySmallerThan32Bit(reader);
            totalChatMessages = StreamHelper.ReadNumberMostlySmallerThan32Bit(reader);
        }

        public override void Write(BinaryWriter writer)
        {
            base.Write(writer);
            writer.Write(serverTime.Ticks);
            // Packs the flag and version into one byte. It round-trips only while versionHigh is
            // at most 7 and versionLow at most 15; otherwise the parts overlap. Example: flag true
            // with version 2 and 5 gives 128 + 32 + 5 = 165.
            byte s = (byte)(((serverDaylightSavingTime ? 128 : 0)) + serverVersionHigh * 16 + (serverVersionLow));
            writer.Write(s);

            StreamHelper.WriteNumberMostlySmallerThan65535(writer, players);
            StreamHelper.WriteNumberMostlySmallerThan65535(writer, openGames);
            StreamHelper.WriteNumberMostlySmallerThan65535(writer, runningGames);
            StreamHelper.WriteNumberMostlySmallerThan65535(writer, channels);
            StreamHelper.WriteNumberMostlySmallerThan65535(writer, registeredUsers);
            StreamHelper.WriteNumberMostlySmallerThan65535(writer, accounts);
            StreamHelper.WriteNumberMostlySmallerThan65535(writer, registeredAccounts);
            StreamHelper.WriteNumberMostlySmallerThan32Bit(writer, totalGamesPlayed);
            StreamHelper.WriteNumberMostlySmallerThan32Bit(writer, totalChannelsCreated);
            StreamHelper.WriteNumberMostlySmallerThan32Bit(writer, totalLogins);
            StreamHelper.WriteNumberMostlySmallerThan32Bit(writer, totalChatMessages);
        }
    }
}
