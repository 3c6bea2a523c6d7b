/*
 * Wraps a 32-bit id with a static SIZE of 4. The V3 connect request fills it from the current user
 * id.
 */
namespace SolveTo
{
    public class CT_CnuId
    {
        public static readonly int SIZE = 4;

        private int value;

        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }
        public CT_CnuId()
        { 
        }

        public CT_CnuId(int value) 
        {
            this.value = value;
        }
    }
}
