/*
 * Wraps a key byte array, which is read and replaced whole through Value.
 */
namespace SolveTo
{
    public class CT_EncryptionKey
    {
        private byte[] value;

        public byte[] Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
