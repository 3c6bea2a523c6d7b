/*
 * Bit flags stored in a ushort, one bit per report kind, so they combine, e.g. 0x0001 | 0x0004
 * gives 0x0005.
 */
namespace Prot.Enums
{
    public enum ELogReportType : ushort
    {
        REPORT_LOG_MASK_NONE =                             0x0000,
        REPORT_LOG_MASK_CRITICAL_CRASH =                   0x0001,
        REPORT_LOG_MASK_LOG_FILE =                         0x0002,
        REPORT_LOG_MASK_STATISTICS =                       0x0004
    }
}
