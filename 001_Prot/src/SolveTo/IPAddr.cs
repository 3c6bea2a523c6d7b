/*
 * Wraps an IPv4 address as a byte array. It compares by contents against another CT_IPAddr or a
 * raw byte array, hashes by its hex string, and prints in dotted form.
 */
using PEnums = Prot.Enums;
using Pcol = Prot;

namespace SolveTo
{
    public class CT_IPAddr
    {
        private byte[] value = null;
        private int SIZE;
        
        public CT_IPAddr()
        {
        }

        public CT_IPAddr(byte[] val)
        {
            this.value = val;  
        }

        public byte[] Value
        {
            set { this.value = value; }
            // Returns a new array of IPAddressLength bytes with the first four copied in, so
            // changes to the result never reach the stored array. A null stored value throws here.
            get { byte[] retValue = new byte[Util.BaseParams.IPAddressLength];
                retValue[0] = value[0];
                retValue[1] = value[1];
                retValue[2] = value[2];
                retValue[3] = value[3];
                return retValue;
            }
        }

        public int SZ
        {
            set { SIZE = value; }
            get { return SIZE; }
        }    

        public override bool Equals(object obj)
        {
            bool isEqual = false;
            if (obj is byte[])
            {
                isEqual = Util.Globals.IsEqual(value, (byte[])obj);
            }
            else if (obj is CT_IPAddr)
            {
                isEqual = Util.Globals.IsEqual(value, ((CT_IPAddr)obj).value);
            }
            else
            {
                isEqual = false;
            }
            return isEqual;
            
        }

        public override int GetHashCode()
        {
            return value == null ? 0 : System.BitConverter.ToString(value).GetHashCode();
        }

        public override string ToString()
        {
            // When the value is null, this returns an empty string instead of a dotted address.
            return value == null ? string.Empty : string.Format("{0}.{1}.{2}.{3}", value[0], value[1], value[2], value[3]);
        }
    }
}
