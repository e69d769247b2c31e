/*
 * Sends a player's own profile in one of two parts, chosen by sentType. The first part carries
 * logo name, web page, clan and country, and any other sentType carries the four description
 * lines. Write and the reader constructor branch on the same value, so the fields of the part not
 * sent stay null after reading. Write needs the chosen part's strings set, since BinaryWriter
 * rejects a null string.
 */
using System.IO;

namespace DalvaNix.Server
{
    public class SetOwnPlayerProfileMessage : ServerBaseMessage
    {
        public enum SentTypes : byte
        {
            SentPart1,
            SentPart2,
        }
        public SentTypes sentType;
        
        public string logoName;
        public string webPage;
        public string clan;
        public string description1;
        public string description2;
        public string description3;
        public string description4;
        public PlayerProfileMessage.CountryTypes country;

        public SetOwnPlayerProfileMessage(SentTypes setSentType, string setLogoName, string setWebPage, string setClan,
            string setDescription1, string setDescription2, string setDescription3, string setDescription4,
            PlayerProfileMessage.CountryTypes setCountry)
            : base(ServerMessageTypes.SetOwnPlayerProfile)
        {
            sentType = setSentType;

            logoName = setLogoName;
            webPage = setWebPage;
            clan = setClan;
            description1 = setDescription1;
            description2 = setDescription2;
            description3 = setDescription3;
            description4 = setDescription4;
            country = setCountry;
        }

        public SetOwnPlayerProfileMessage(BinaryReader reader)
            : base(ServerMessageTypes.SetOwnPlayerProfile)
        {
            // The leading byte decides the layout of the rest; any value other than SentPart1 is
            // read as the description part.
            sentType = (SentTypes)reader.ReadByte();

            if (sentType == SentTypes.SentPart1)
            {
                logoName = reader.ReadString();
                webPage = reader.ReadString();
                clan = reader.ReadString();

                // If reading the trailing country byte throws, for example at the end of the
                // stream, country falls back to Global and the part-1 message still parses.
                try
                {
                    country = (PlayerProfileMessage.CountryTypes)reader.ReadByte();
                }
                catch
                {
                    country = PlayerProfileMessage.CountryTypes.Global;
                }
            }
            else
            {
                description1 = reader.ReadString();
                description2 = reader.ReadString();
                description3 = reader.ReadString();
                description4 = reader.ReadString();
            }
        }

        public override void Write(BinaryWriter writer)
        {
            base.Write(writer);

            // The sentType byte must come first because the reader needs it to pick the branch.
            writer.Write((byte)sentType);

            if (sentType == SentTypes.SentPart1)
            {
                writer.Write(logoName);
                writer.Write(webPage);
                writer.Write(clan);
                writer.Write((byte)country);
            }
            else
            {
                writer.Write(description1);
                writer.Write(description2);
                writer.Write(description3);
                writer.Write(description4);
            }
        }
    }
}
