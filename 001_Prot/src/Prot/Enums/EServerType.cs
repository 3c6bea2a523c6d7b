/*
 * Server roles numbered 0 for GateServer through 5 for CacheServer.
 */
namespace Prot.Enums
{
    public enum EServerType
    {
        GateServer,
        LoginServer,
        CommEngineSerer,
        AppServer,
        LogServer,
        CacheServer
    }
}
