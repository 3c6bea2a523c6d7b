using System;
using PEnums = Prot.Enums;
using SolveTo;

namespace SolveTo
{
    /// <summary>
    /// Length is stored apart from Buffer, so setting one never updates the other.
    /// </summary>
    public class CT_Image
    {
        private CT_Uint16 m_length;
        private byte[] buffer;

        /// <summary>
        /// Length of the image buffer
        /// </summary>
        public CT_Uint16 Length
        {
            get { return m_length; }
            set { m_length = value; }
        }

        /// <summary>
        /// Image Buffer.
        /// </summary>
        public byte[] Buffer
        {
            get { return buffer; }
            set { buffer = value; }
        }

    }
}
