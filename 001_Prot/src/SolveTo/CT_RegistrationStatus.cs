/*
 * Holds one status byte behind a read-write Value property.
 */
namespace SolveTo
{
    public class CT_RegistrationStatus
    {
        private byte value;
        public byte Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
