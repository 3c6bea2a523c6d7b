/*
 * Zero is eMale, so default(EGender) is eMale rather than eUnKnown.
 */
namespace Prot.Enums
{
    public enum EGender
    {
        eMale,
        eFemale,
        eUnKnown
    }
}
