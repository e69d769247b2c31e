/*
 * Declares a byte-sized country enum whose only member, Global, is 0.
 */
namespace DalvaNix.Server
{
    public class PlayerProfileMessage
    {
        public enum CountryTypes : byte
        {
            Global,
        }
    }
}
