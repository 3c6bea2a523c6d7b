/*
 * Wraps a single protected status byte, kept as an unsigned 8-bit value.
 */
namespace SolveTo
{
    public class CT_SettingStatus
    {
        protected byte m_status;   //uint8 
    }
}
