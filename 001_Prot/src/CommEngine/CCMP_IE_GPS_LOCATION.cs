/*
 * Declares a GPS location element's id and length, 64-bit latitude and longitude fields, and a
 * static SIZE.
 */
using PEnums = Prot.Enums;
using SolveTo;

namespace CommEngine
{
    public class CCMP_IE_GPS_LOCATION
    {
        protected int m_ieId;
        protected int m_msgLength;
        protected long m_lat;
        protected long m_long;
        public static readonly int SIZE;
    }
}
