/*
 * Wraps one status byte, which the Value property reads and writes directly.
 */
namespace SolveTo
{
    public class CT_UserStatus
    {
        protected byte  value;  //uint8 

        #region properties
        
        public byte Value { get { return value; } set { this.value = value; }}

        #endregion
    }
}
