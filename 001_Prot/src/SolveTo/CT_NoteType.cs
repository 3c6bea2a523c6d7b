/*
 * Holds one protected note byte and has a parameterless constructor.
 */
namespace SolveTo
{
    public class CT_NoteType
    {
        protected byte value;
        public CT_NoteType()
        {
        }
    }
}
