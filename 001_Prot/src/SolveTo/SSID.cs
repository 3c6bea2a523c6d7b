/*
 * Wraps SSID bytes. Value stores and returns the array itself, and the default constructor leaves
 * it null.
 */
namespace SolveTo
{
    public class CT_SSID
    {
        private byte[] value = null;

        public CT_SSID()
        {
        }

        public CT_SSID(byte[] val)
        {
            this.value = val;
        }

        public byte[] Value
        {
            set { this.value = value; }
            get { return value; }
        }
    }
}
