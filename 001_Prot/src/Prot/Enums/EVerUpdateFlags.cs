/*
 * Update flag bits that combine, e.g. CRITICAL_UPDATE | CLIENT_UPDATE gives 0x0006.
 */
namespace Prot.Enums
{
    public enum EVerUpdateFlags
    {
        NO_UPDATE = 0x0000,
        NON_CRITICAL_UPDATE = 0x0001,
        CRITICAL_UPDATE = 0x0002,
        CLIENT_UPDATE = 0X0004,
        DRIVER_UPDATE = 0x0008
    }
}
