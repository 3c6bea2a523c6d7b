/*
 * Holds a protected address byte array, which is null after the parameterless constructor.
 */
using PEnums = Prot.Enums;
using Pcol = Prot;
namespace SolveTo
{
    public class CT_DnsAddr 
    {
        protected byte[] value;

        public CT_DnsAddr()
        {
        }
    }
}
