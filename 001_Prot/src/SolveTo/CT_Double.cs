/*
 * Holds one protected double value and has a parameterless constructor.
 */
namespace SolveTo
{
    public class CT_Double
    {
        protected double value;
        public CT_Double()
        {
        }
    }
}
