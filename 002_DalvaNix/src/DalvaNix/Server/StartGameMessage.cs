/*
 * Announces a game start with its id, time and capture limits and up to twelve player slots. Each
 * slot is written as a presence flag followed, when set, by a GamePlayer record, so an empty slot
 * costs one byte. The reader constructor fills a fresh twelve-element array in slot order and
 * leaves absent slots null. Write walks the same twelve indices.
 */
using System.IO;
using DalvaNix.Helpers;

namespace DalvaNix.Server
{
    public class StartGameMessage : ServerBaseMessage
    {
        /// <summary>
        /// One player slot: team, kind, connection status, start position, colour, name, handicap,
        /// computer skill and logo, serialized field by field in a fixed order shared by the reader
        /// constructor and Write.
        /// </summary>
        public class GamePlayer
        {
            public enum Types : byte
            {
                Human,
                Computer,
                Observer,
                ClosedSlot,
                Reserved,
            }

            public enum Status : int
            {
                Connecting,
                WaitForIncommingConnection,
                Ok,
                Failed,
                Exited,
            }

            public bool blueTeam;
            public Types type;
            public Status status;
            public byte startPosNum;
            public byte colorNum;
            public string name;
            public int handicap;
            public byte computerSkill;
            public string playerLogoName;

            public GamePlayer(bool setBlueTeam, Types setType, Status setStatus, byte setStartPosNum, byte setColorNum, string setName, int setHandicap, byte setComputerSkill, string setPlayerLogoName)
            {
                blueTeam = setBlueTeam;
                type = setType;
                status = setStatus;
                startPosNum = setStartPosNum;
                colorNum = setColorNum;
                name = setName;
                handicap = setHandicap;
                computerSkill = setComputerSkill;
                playerLogoName = setPlayerLogoName;
            }

            public GamePlayer(BinaryReader reader)
            {
                blueTeam = reader.ReadBoolean();
                type = (Types)reader.ReadByte();
                // Status is declared as an int enum but travels as one byte; the five defined
                // values 0 to 4 fit.
                status = (Status)reader.ReadByte();
                startPosNum = reader.ReadByte();
                colorNum = reader.ReadByte();
                name = reader.ReadString();
                handicap = reader.ReadInt32();
                computerSkill = reader.ReadByte();
                playerLogoName = reader.ReadString();
            }

            public void Write(BinaryWriter writer)
            {
                writer.Write(blueTeam);
                writer.Write((byte)type);
                writer.Write((byte)status);
                writer.Write(startPosNum);
                writer.Write(colorNum);
                writer.Write(name);
                writer.Write(handicap);
                writer.Write(computerSkill);
                writer.Write(playerLogoName);
            }
        }

        public int gameId;
        public int timeLimit, captureLimit;
        /// <summary>
        /// The reader constructor relies on this twelve-slot initializer; the other constructor
        /// replaces it with the caller's array.
        /// </summary>
        public GamePlayer[] players = new GamePlayer[12];

        public StartGameMessage(int setGameId, int setTimeLimit, int setCaptureLimit, GamePlayer[] setPlayers)
            : base(ServerMessageTypes.StartGame)
        {
            gameId = setGameId;
            timeLimit = setTimeLimit;
            captureLimit = setCaptureLimit;
            players = setPlayers;
        }

        public StartGameMessage(BinaryReader reader)
            : base(ServerMessageTypes.StartGame)
        {
            gameId = reader.ReadInt32();

            // Any exception after the game id is swallowed, so a truncated message keeps what was
            // read: limits may stay 0 and unread slots stay null.
            try
            {
                timeLimit = StreamHelper.ReadNumberMostlySmallerThan255(reader);
                captureLimit = StreamHelper.ReadNumberMostlySmallerThan255(reader);

                // Twelve must match the loop count in Write.
                for (int i = 0; i < 12; i++)
                {
                    bool set = reader.ReadBoolean();
                    if (set)
                        players[i] = new GamePlayer(reader);
                }
            }
            catch
            {
            }
        }

        public override void Write(BinaryWriter writer)
        {
            base.Write(writer);

            writer.Write(gameId);
            StreamHelper.WriteNumberMostlySmallerThan255(writer, timeLimit);
            StreamHelper.WriteNumberMostlySmallerThan255(writer, captureLimit);
            // Indexes twelve entries, so players must hold at least twelve elements; a shorter
            // array from the first constructor throws here.
            for (int i = 0; i < 12; i++)
            {
                if (players[i] == null)
                {
                    writer.Write(false);
                }
                else
                {
                    writer.Write(true);
                    players[i].Write(writer);
                }
            }
        }
    }
}
