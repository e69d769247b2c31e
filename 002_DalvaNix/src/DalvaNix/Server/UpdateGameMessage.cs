/*
 * Wraps one GameListGameChanged record. Write emits the base message data and then lets the record
 * write itself, and the reader constructor rebuilds the record from the same stream.
 */
using System.IO;

namespace DalvaNix.Server
{
    public class UpdateGameMessage : ServerBaseMessage
    {
        public GameListGameChanged glgc;

        public UpdateGameMessage(GameListGameChanged setGlgc)
            : base(ServerMessageTypes.UpdateGame)
        {
            glgc = setGlgc;
        }

        public UpdateGameMessage(BinaryReader reader)
            : base(ServerMessageTypes.UpdateGame)
        {
            glgc = new GameListGameChanged(reader);
        }

        public override void Write(BinaryWriter writer)
        {
            base.Write(writer);
            glgc.Write(writer);
        }
    }
}
