/*
 * Byte-sized cipher codes; WEP and WPA follow ENCRYPTED as 2 and 3.
 */
namespace Prot.Enums
{
    public enum ECipher : byte
    {
        NONE = 0,
        ENCRYPTED = 1,
        WEP,
        WPA
    }
}
