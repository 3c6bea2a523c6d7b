/*
 * Wraps one network type byte of SIZE 1. It holds INFRASTRUCTURE (0) by default, or ADHOC (1) when
 * that is passed in.
 */
namespace SolveTo
{
    public class CT_NetworkType
    {
        public static readonly byte INFRASTRUCTURE = 0 ;
        public static readonly byte ADHOC = 1;
        public static readonly int SIZE = 1;
        
        private byte value = 0;

        public CT_NetworkType()
        {
        }

        public CT_NetworkType(byte val)
        {
            this.value = val;
        }
    }
}
