/*
 * Sends the server clock, a daylight-saving flag and a two-part version. It uses the same first
 * two fields and packed byte as ServerStatusMessage, but nothing else. Write emits the base data,
 * the tick count and the packed byte, and the reader constructor reads the ticks and byte back in
 * that order.
 */
using System;
using System.IO;
using DalvaNix.Helpers;

namespace DalvaNix.Server
{
    public class ServerTimeMessage : ServerBaseMessage
    {
        public DateTime serverTime;
        public bool serverDaylightSavingTime;
        public byte serverVersionHigh;
        public byte serverVersionLow;

        /// <summary>
        /// Same derivation as the status message: time of day in UTC, shifted one hour when the
        /// flag is set, scaled to 0 to 999.99 and truncated to two decimals.
        /// </summary>
        public float InternetTime
        {
            get
            {
                DateTime utcTime = serverTime.ToUniversalTime();
                return (int)((utcTime.AddHours(serverDaylightSavingTime ? 1 : 0)).TimeOfDay.TotalSeconds * 100000.0 / 86400.0) / 100.0f;
            }
        }

        public ServerTimeMessage(DateTime setServerTime, bool setServerDaylightSavingTime, byte setServerVersionHigh, byte setServerVersionLow)
            : base(ServerMessageTypes.ServerTime)
        {
            serverTime = setServerTime;
            serverDaylightSavingTime = setServerDaylightSavingTime;
            serverVersionHigh = setServerVersionHigh;
            serverVersionLow = setServerVersionLow;
        }

        public ServerTimeMessage(BinaryReader reader)
            : base(ServerMessageTypes.ServerTime)
        {
            serverTime = new DateTime(reader.ReadInt64());
            byte s = reader.ReadByte();
            // Bit 7 is the flag; the low seven bits split into versionHigh (value / 16) and
            // versionLow (value % 16).
            serverDaylightSavingTime = s >= 128;
            if (s >= 128)
                s -= 128;
            serverVersionHigh = (byte)(s / 16);
            serverVersionLow = (byte)(s % 16);
        }

        public override void Write(BinaryWriter writer)
        {
            base.Write(writer);
            writer.Write(serverTime.Ticks);
            byte s = (byte)(((serverDaylightSavingTime ? 128 : 0)) + serverVersionHigh * 16 + (serverVersionLow));
            writer.Write(s);
        }
    }
}
