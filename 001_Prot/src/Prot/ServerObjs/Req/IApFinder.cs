/*
 * Contract for looking up an APInfo by a MAC address string.
 */
namespace Prot.ServerObjs.Req
{
    public interface IApFinder
    {
        APInfo FindAPInList(string _MacAddr);
    }
}
