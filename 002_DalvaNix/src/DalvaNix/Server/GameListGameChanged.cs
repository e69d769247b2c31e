using System.IO;

namespace DalvaNix.Server
{
    /// <summary>
    /// One change of the game list: which game, and how the list changes.
    /// </summary>
    public class GameListGameChanged
    {
        public int gameId;
        public ListUpdateTypes updateType;

        public GameListGameChanged(int setGameId, ListUpdateTypes setUpdateType)
        {
            gameId = setGameId;
            updateType = setUpdateType;
        }

        public GameListGameChanged(BinaryReader reader)
        {
            gameId = reader.ReadInt32();
            updateType = (ListUpdateTypes)reader.ReadByte();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(gameId);
            writer.Write((byte)updateType);
        }
    }
}
