/*
 * Operating system codes numbered 0 for OS_XP to 4 for OS_Symbian.
 */
namespace Prot.Enums
{
    public enum EOSVersion
    {
        OS_XP,
        OS_VISTA,
        OS_MAC,
        OS_CE,
        OS_Symbian
    }
}
