/*
 * Holds one protected byte and declares only a parameterless constructor.
 */
namespace SolveTo
{
    public class CT_AcessStatus
    {
        protected byte value;
        public CT_AcessStatus()
        {
        }
    }    
}
