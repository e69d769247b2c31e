/*
 * Tells the server which list updates a client wants to receive, sent as one byte after the base
 * message data.
 */
using System.IO;

namespace DalvaNix.Server
{
    public class SetListeningModesMessage : ServerBaseMessage
    {
        /// <summary>
        /// Stored as a byte on the wire: DontListenToAnything is 0, ListenForChannelListUpdate 1
        /// and ListenForGameListUpdate 2.
        /// </summary>
        public enum ListeningModes : byte
        {
            DontListenToAnything,
            ListenForChannelListUpdate,
            ListenForGameListUpdate,
        }
        public ListeningModes listeningMode;

        public SetListeningModesMessage(ListeningModes setListeningMode)
            : base(ServerMessageTypes.SetListeningModes)
        {
            listeningMode = setListeningMode;
        }

        public SetListeningModesMessage(BinaryReader reader)
            : base(ServerMessageTypes.SetListeningModes)
        {
            listeningMode = (ListeningModes)reader.ReadByte();
        }

        public override void Write(BinaryWriter writer)
        {
            base.Write(writer);

            writer.Write((byte)listeningMode);
        }
    }
}
