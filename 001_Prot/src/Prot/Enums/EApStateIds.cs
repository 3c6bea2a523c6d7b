/*
 * Six access point states, numbered 0 through 5 in order.
 */
namespace Prot.Enums
{
    public enum EApStateIds
    {
        AP_STATE_IGNORE,
        AP_STATE_BLOCKED,
        AP_STATE_NOT_AUTHORIZED,
        AP_STATE_AUTHORIZED,
        AP_STATE_ACNR,
        AP_STATE_NON_TELTEREX
    }
}
