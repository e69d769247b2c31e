/*
 * Carries a list of opaque byte blocks as one server message. Write emits the base message data,
 * then the block count, then each block as a length followed by its raw bytes. The reader
 * constructor parses the same layout from a point after the base data. Both sides must therefore
 * use the matching StreamHelper pair for counts and lengths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DalvaNix.Helpers;

namespace DalvaNix.Server
{
    public class ServerGameTurnMessage : ServerBaseMessage
    {
        public List<byte[]> gameTurnMessages;

        public ServerGameTurnMessage(List<byte[]> setGameTurnMessage)
            : base(ServerMessageTypes.ServerGameTurnMessage)
        {
            gameTurnMessages = setGameTurnMessage;
        }

        public ServerGameTurnMessage(BinaryReader reader)
            : base(ServerMessageTypes.ServerGameTurnMessage)
        {
            int gameTurnMessagesCount = StreamHelper.ReadNumberMostlySmallerThan255(reader);

            gameTurnMessages = new List<byte[]>();
            for (int i = 0; i < gameTurnMessagesCount; i++)
            {
                int gameTurnMessageLength = StreamHelper.ReadNumberMostlySmallerThan255(reader);
                // ReadBytes returns a shorter array instead of throwing when the stream ends
                // early.
                byte[] gameTurnMessage = reader.ReadBytes(gameTurnMessageLength);
                gameTurnMessages.Add(gameTurnMessage);
            }
        }

        public override void Write(BinaryWriter writer)
        {
            base.Write(writer);

            StreamHelper.WriteNumberMostlySmallerThan255(writer, gameTurnMessages.Count);
            foreach (byte[] gameTurnMessage in gameTurnMessages)
            {
                StreamHelper.WriteNumberMostlySmallerThan255(writer, gameTurnMessage.Length);
                writer.Write(gameTurnMessage);
            }
        }
    }
}
