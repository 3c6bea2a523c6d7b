/*
 * Bit flags that can be OR-ed, e.g. MSR_TYPE_DEFAULT_AP with MSR_TYPE_CAPTIVE_PORTAL_DETECTED
 * gives 0x801.
 */
namespace Prot.Enums
{
    public enum EMsrType
    {
        MSR_TYPE_NONE = 0x00000000,
        MSR_TYPE_DEFAULT_AP = 0x00000001,
        MSR_TYPE_LONG_TRIP_MEASURED = 0x00000040,
        MSR_TYPE_ACCESSIBILITY_STATE_CHANGED = 0x00000080,
        MSR_TYPE_CAPTIVE_PORTAL_DETECTED = 0x00000800 // captive portal
    }
}
