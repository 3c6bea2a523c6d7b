/*
 * Connection states; the default zero value is eConNotInit, before activity is known.
 */
namespace Prot.Enums
{
    public enum EInactivityState
    {
        eConNotInit,
        eConActive,
        eConInactive
    }
}
