/*
 * Wraps a 32-bit id with a static SIZE of 4 bytes. The parameterless constructor leaves the value
 * at 0.
 */
namespace SolveTo
{
    public class CT_CncId
    {
        public static readonly int SIZE = 4;

        private int value;
        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public CT_CncId()
        { 
        }

        public CT_CncId(int cncId)
        {
            this.value = cncId;
        }
    }
}
