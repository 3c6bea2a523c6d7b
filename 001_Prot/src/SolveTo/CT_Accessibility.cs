/*
 * Holds a 16-bit accessibility value whose high byte carries an EApAccessibilityIds code.
 */
using Util;
using Prot.Enums;

namespace SolveTo
{
    public class CT_Accessibility
    {
        protected short value;

        public CT_Accessibility()
        {
        }

        public CT_Accessibility(short val)
        {
            value = val;
        }

        public CT_Accessibility(int val)
        {
            value = (short)val;
        }

        /// <summary>
        /// Puts the code in the high byte: code 3 is stored as 768.
        /// </summary>
        public CT_Accessibility(EApAccessibilityIds val)
        {
            value = (short)val;
            value <<= 8;
        }

        public short Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public EApAccessibilityIds AccessibilityIds
        {
            // Shifting right by 8 drops the low byte, so 768 yields code 3 again.
            get { return (EApAccessibilityIds)(value >> 8); }
        }
    }
}
