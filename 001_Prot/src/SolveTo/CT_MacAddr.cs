/*
 * Wraps a MAC address as a byte array, built from a hex string or from raw bytes. Equals accepts
 * another CT_MacAddr or a bare byte[] and compares contents through Globals.IsEqual. GetHashCode
 * and ToString both use BitConverter's dash-separated hex text, so equal bytes hash alike, and a
 * null array gives hash 0.
 */
using System;
using Util;

namespace SolveTo
{
    public class CT_MacAddr
    {
        private byte[] value;

        public CT_MacAddr()
        {
        }

        /// <summary>
        /// After dashes are removed, the string needs at least 12 hex digits. With fewer, the loop
        /// throws IndexOutOfRangeException, a non-hex digit throws FormatException, a null string
        /// fails at Replace, and digits past the twelfth are ignored.
        /// </summary>
        public CT_MacAddr(string val)
        {
            // The value must be in the form "XX-XX-XX-XX-XX-XX" or "XXXXXXXXXXXX" (also in lower case).
            // Remove the "-" characters.
            val = val.Replace("-", "");

            // A MAC address contains 12 hex character (2 characters per byte).
            byte[] b = new byte[6];

            for (int i = 0; i < 6; ++i)
            {
                byte times16;
                byte units;

                // Each byte is built from two digits. For example, "00-1A-2B-3C-4D-5E" gives the
                // pair '1','A' for i=1, which is 1*16 + 10 = 26, or 0x1A.
                times16 = (byte)(byte.Parse(val[i * 2].ToString(), System.Globalization.NumberStyles.HexNumber) * 16);
                units = byte.Parse(val[i * 2 + 1].ToString(), System.Globalization.NumberStyles.HexNumber);

                b[i] = (byte)(times16 + units);
            }

            value = b;
        }

        /// <summary>
        /// An array longer than 6 bytes is cut to its first 6 in a new array. A null array, or one
        /// of 6 or fewer bytes, is stored as the same reference without a copy, so later writes to
        /// it show through.
        /// </summary>
        public CT_MacAddr(byte[] val)
        {
            if (val != null && val.Length > 6)
            {
                value = new byte[6];
                value[0] = val[0];
                value[1] = val[1];
                value[2] = val[2];
                value[3] = val[3];
                value[4] = val[4];
                value[5] = val[5];
            }
            else
            {
                value = val;
            }
        }

        // Overriding base class with pertinent comparisons
        public override bool Equals(object obj)
        {
            byte[] bytes = obj as byte[];
            bool ret = false;

            if (bytes != null)
            {
                ret = Globals.IsEqual(value, bytes);
            }
            else
            {
                CT_MacAddr mac = obj as CT_MacAddr;
                if (mac != null)
                {
                    ret = Globals.IsEqual(value, mac.value);
                }
                else
                {
                    ret = false;
                }
            }
            return ret;
        }

        // Overriding all 3 overridable base class funcs
        public override int GetHashCode()
        {
            // use inner field to calc hash
            if (value == null) return 0;
            return BitConverter.ToString(value).GetHashCode();
        }

        public override string ToString()
        {
            if (value == null) return string.Empty;
            return BitConverter.ToString(value);
        }
    }
}
