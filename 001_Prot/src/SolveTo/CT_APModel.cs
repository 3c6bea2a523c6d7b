/*
 * Wraps a single 16-bit number behind a read-write property.
 */
namespace SolveTo
{
    public class CT_APModel
    {
        private short value;

        public short Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
