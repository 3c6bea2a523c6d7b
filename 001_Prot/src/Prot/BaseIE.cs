/*
 * Abstract base that fixes an element's CCMPIEIDS identifier at construction, exposed read-only.
 */
using Prot.Enums;

namespace Prot
{
    public abstract class BaseIE
    {
        public BaseIE(CCMPIEIDS _ID)
        {
            m_ID = _ID;
        }

        private readonly CCMPIEIDS m_ID;
        public CCMPIEIDS ID
        {
            get { return m_ID; }
        }
    }
}
