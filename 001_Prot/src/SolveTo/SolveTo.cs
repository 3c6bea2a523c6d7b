namespace SolveTo
{
    public class CT_CnrID
    {
        private long value;
        public CT_CnrID()
        {
        }
        public CT_CnrID(long val)
        {
            value = val;
        }
        public long Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
    }

    public class CT_Uint16
    {
        /// <summary>
        /// Stored as a short, so values above 32767 read back negative.
        /// </summary>
        private short value;
        public short Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
        public CT_Uint16(short val)
        {
            value = val;
        }
        public CT_Uint16()
        {
        }
        // The accessibility type is held in the first octet
        public Prot.Enums.EApAccessibilityIds AccessibilityIds
        {
            get
            {
                // The shift on a short sign-extends: 0x0102 gives 1, while 0x8100 gives -127, not
                // 129.
                return (Prot.Enums.EApAccessibilityIds)((value >> 8));
            }
        }
    }

    public class CT_Country
    {
        private short value;
        public short Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
        public CT_Country()
        {
        }
    }

    public class CT_Cipher
    {
        protected byte value;
        public CT_Cipher()
        {
        }
        public CT_Cipher(byte val)
        {
            value = val;
        }
        public CT_Cipher(Prot.Enums.ECipher val)
        {
            // The enum is narrowed to a byte, so an enum value above 255 loses its high bits.
            value = (byte)val;
        }

        public Prot.Enums.ECipher Val
        {
            get { return (Prot.Enums.ECipher)value; }
        }

        /// <summary>
        /// One byte, matching the single byte value.
        /// </summary>
        public static readonly int SIZE = 1;
    }

}
