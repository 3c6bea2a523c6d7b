/*
 * Service kinds; zero, the default value, is eServiceNone.
 */
namespace Prot.Enums
{
    public enum EServiceType
    {
        eServiceNone,
        eServiceCaptivePortal
    }
}
