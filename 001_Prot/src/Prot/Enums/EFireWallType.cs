/*
 * Four firewall modes; eFWNone comes last, so its value is 3.
 */
namespace Prot.Enums
{
    public enum EFireWallType
    {
        eFWSignaling,
        eFWInternetNoWLan,
        eFWInternetWithWLan,
        eFWNone
    }
}
