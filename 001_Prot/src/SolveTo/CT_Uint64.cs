/*
 * Stores a signed long in a field that only subclasses can reach.
 */
namespace SolveTo
{
    public class CT_Uint64
    {
        protected long value;
    }
}
