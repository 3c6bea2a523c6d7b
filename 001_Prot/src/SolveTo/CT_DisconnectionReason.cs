/*
 * Holds one protected reason byte, initialized to 0, with a parameterless constructor.
 */
namespace SolveTo
{
    public class CT_DisconnectionReason
    {
        protected byte value = 0;
        public CT_DisconnectionReason()
        {
        }
    }
}
