/*
 * Submits a player name, a reset key and a new password hash. Write emits name, key, a one-byte
 * hash length and the hash bytes. The reader reads them back in that order and runs the same name
 * check as the first constructor.
 */
using System.Data;
using System.IO;

namespace DalvaNix.Server
{
    public class SubmitResetKeyAndNewPasswordMessage : ServerBaseMessage
    {
        public string playerName;
        public string resetKey;
        public byte[] newPlayerPasswordHash;

        public SubmitResetKeyAndNewPasswordMessage(string setPlayerName, string setResetKey, byte[] setNewPlayerPasswordHash)
            : base(ServerMessageTypes.SubmitResetKeyAndNewPassword)
        {
            playerName = setPlayerName;
            DalvaNix.Helpers.StringHelper.CheckIfNameContainsForbiddenChars(playerName);
            resetKey = setResetKey;
            newPlayerPasswordHash = setNewPlayerPasswordHash;
        }

        public SubmitResetKeyAndNewPasswordMessage(BinaryReader reader)
            : base(ServerMessageTypes.SubmitResetKeyAndNewPassword)
        {
            playerName = reader.ReadString();
            DalvaNix.Helpers.StringHelper.CheckIfNameContainsForbiddenChars(playerName);

            resetKey = reader.ReadString();

            // The one-byte length caps the hash at 255 bytes, and Write casts Length to byte, so
            // the hash must stay within that range to be read back whole. A length of 0 makes the
            // reader throw NoNullAllowedException, so a message with an empty hash is rejected.
            byte passwordHashLength = reader.ReadByte();
            newPlayerPasswordHash = null;
            if (passwordHashLength > 0)
            {
                newPlayerPasswordHash = reader.ReadBytes(passwordHashLength);
            }
            else
                throw new NoNullAllowedException(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("UABhAHMAcwB3AG8AcgBkACAAbQB1AHMAdAAgAGIAZQAgAHMAZQB0ACEAIABIAGEAcwBoACAAdgBhAGwAdQBlACAAaQBzACAAbgBvAHQAIABzAGUAdAAhAA=="));
        }

        public override void Write(BinaryWriter writer)
        {
            base.Write(writer);
            writer.Write(playerName);
            writer.Write(resetKey);
            writer.Write((byte)newPlayerPasswordHash.Length);
            writer.Write(newPlayerPasswordHash);
        }
    }
}
