/*
 * Wraps one byte with a SIZE of 1. It can be read raw through Value or cast to an EServiceType
 * through ServiceType.
 */
using Prot;
using Prot.Enums;

namespace SolveTo
{
    public class CT_ApServiceType
    {
        public static readonly int SIZE = 1;

        private byte value;
        public byte Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public EServiceType ServiceType
        {
            get { return (EServiceType)value; }
        }
    }
}
