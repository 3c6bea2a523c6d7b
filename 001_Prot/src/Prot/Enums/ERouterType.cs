/*
 * Three network kinds; zero is eNetwork and eUnKnownNetwork is 2.
 */
namespace Prot.Enums
{
    public enum ERouterType
    {
        eNetwork,
        eAdHoc,
        eUnKnownNetwork
    }
}
