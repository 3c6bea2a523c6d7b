/*
 * Four accessibility states, numbered 0 to 3 in declaration order.
 */
namespace Prot.Enums
{
    public enum EApAccessibilityIds
    {
        NOT_MEASURED,
        NO_GW,
        KNOWN_GW,
        INTERNET_ACCESS
    };
}
