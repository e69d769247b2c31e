using System.IO;

namespace DalvaNix.Server
{
    /// <summary>
    /// Write puts the type first; each message's reader ctor reads what follows it.
    /// </summary>
    public class ServerBaseMessage
    {
        public ServerMessageTypes messageType;

        protected ServerBaseMessage(ServerMessageTypes setMessageType)
        {
            messageType = setMessageType;
        }

        public virtual void Write(BinaryWriter writer)
        {
            writer.Write((byte)messageType);
        }
    }
}
