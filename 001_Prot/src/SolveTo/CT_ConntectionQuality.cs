/*
 * Wraps one quality byte that stays 0 unless it is given to the constructor or set through Value.
 */
namespace SolveTo
{
    public class CT_ConntectionQuality
    {
        private byte value = 0;

        public CT_ConntectionQuality()
        {
        }

        public CT_ConntectionQuality(byte val)
        {
            this.value = val;
        }

       public byte Value
        {
            get { return value; }
            set {this.value = value;}
        }
    }
}
