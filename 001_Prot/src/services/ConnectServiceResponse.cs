/*
 * Collects the information elements of a connect response: the connect status element plus the
 * network profile, measurement parameters, logger profile, statistics files and statistics info,
 * version update, server info and one more parameter element, nine in all. The constructor fixes
 * only the response ID through ServiceResponse. Every element and the inherited header stay null
 * until a caller assigns them.
 */
using SolveTo;
using CommEngine;

namespace services
{
    public class ConnectServiceResponse : ServiceResponse
    {
        private CCMP_IE_ConnectRsp m_connectRsp;
        private CCMP_IE_NetworkProfile m_networkProfile;
        private CCMP_IE_MeasurmentParamV3 m_measurement;
        private CCMP_IE_LoggerProfileRspV3 m_loggerProfile;
        private CCMP_IE_CondorParameters m_condorParameters;
        private CCMP_IE_StatisticFiles m_StatisticsFiles;
        private CCMP_IE_StatisticInfo m_StatisticsInfo;
        private CCMP_IE_VersionUpdate m_versionUpdate;
        private CCMP_IE_ServerInfo m_serverInfo;

        /// <summary>
        /// Unlike ServiceRequest, no shared header is attached here, so SrvcHeader remains null.
        /// </summary>
        public ConnectServiceResponse()
            : base(Prot.Enums.CCMPResIDS.CCMP_RES_ID_CON_RES)
        {
        }

        /// <summary>
        /// ConnectRsp holds the element whose ConnStatues gives the ECStatus. Nothing here requires
        /// it to be present, so check it for null before reading.
        /// </summary>
        public CCMP_IE_ConnectRsp ConnectRsp
        {
            get { return m_connectRsp; }
            set { m_connectRsp = value; }
        }

        public CCMP_IE_NetworkProfile NetworkProfile
        {
            get { return m_networkProfile; }
            set { m_networkProfile = value; }
        }

        public CCMP_IE_MeasurmentParamV3 Measurement
        {
            get { return m_measurement; }
            set { m_measurement = value; }
        }

        public CCMP_IE_LoggerProfileRspV3 LoggerProfile
        {
            get { return m_loggerProfile; }
            set { m_loggerProfile = value; }
        }

        public CCMP_IE_CondorParameters CondorParameters
        {
            get { return m_condorParameters; }
            set { m_condorParameters = value; }
        }

        public CCMP_IE_StatisticFiles StatisticsFiles
        {
            get { return m_StatisticsFiles; }
            set { m_StatisticsFiles = value; }
        }

        public CCMP_IE_StatisticInfo StatisticsInfo
        {
            get { return m_StatisticsInfo; }
            set { m_StatisticsInfo = value; }
        }

        public CCMP_IE_VersionUpdate VersionUpdate
        {
            get { return m_versionUpdate; }
            set { m_versionUpdate = value; }
        }

        public CCMP_IE_ServerInfo ServerInfo
        {
            get { return m_serverInfo; }
            set { m_serverInfo = value; }
        }
    }
}
