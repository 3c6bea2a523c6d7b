/*
 * Five encryption kinds, int-based, numbered 0 for eNotEnc to 4.
 */
namespace Prot.Enums
{
    public enum EEncType
    {
        eNotEnc,
        eGenEnc,
        eWepEnc,
        eWpaEnc,
        eWpa2Enc
    }
}
