// Stand-in for the CCMP server (a remote server that cannot be had here), run in process.
// Call() dispatches on MethodOnServer: registration gives a new client id; login lets the guest in
// and checks other users against users.txt in the program folder (name and password a line);
// connect is accepted; topology gives each MAC a CNR id and counts the sessions whose last report
// named that CNR; reportUpdate records the session's CNR.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

using CommEngine;
using Prot.Enums;
using services;
using SolveTo;
using Util;

namespace CcmpServer
{
	public static class Server
	{
		private static object m_Lock = new object();
		private static int m_LastClientID = 1000;
		private static int m_LastSessionID;
		private static long m_LastCnrID = 5000;
		private static Dictionary<string, long> m_CnrIDs = new Dictionary<string, long>();
		private static Dictionary<int, long> m_SessionCnrs = new Dictionary<int, long>();

		public static ServiceResponse Call(ServiceRequest _Request)
		{
			lock (m_Lock)
			{
				switch (_Request.MethodOnServer)
				{
					case "registration":
						return Register();
					case "login":
						return Login(((LoginServiceRequest)_Request).Req);
					case "connect":
						ConnectServiceResponse connect = new ConnectServiceResponse();
						connect.ConnectRsp = new CCMP_IE_ConnectRsp();
						connect.ConnectRsp.ConnStatues = ECStatus.CSTATUS_OK;
						return connect;
					case "topology":
						return Topology(((TopologyServiceRequest)_Request).Req);
					case "reportUpdate":
						m_SessionCnrs[_Request.SrvcHeader.SessionID] = _Request.SrvcHeader.CNR;
						ReportUpdateServiceResponse report = new ReportUpdateServiceResponse();
						report.Success = true;
						return report;
					default:
						throw new NotSupportedException(_Request.MethodOnServer);
				}
			}
		}

		private static ServiceResponse Register()
		{
			RegistrationServiceResponse response = new RegistrationServiceResponse();
			response.Rsp = new CCMP_IE_ClientRegistrationRsp();
			response.Rsp.RegistrationStatus = new CT_RegistrationStatus();
			response.Rsp.CncId = new CT_CncId(++m_LastClientID);
			return response;
		}

		private static ServiceResponse Login(CCMP_IE_LoginReq _Req)
		{
			string user = Encoding.UTF8.GetString(_Req.UserName);
			string pswd = Encoding.UTF8.GetString(_Req.Password);
			int userID = -1;
			if (user == BaseParams.InitCfg.GuestUserName)
			{
				userID = BaseParams.InitCfg.GuestUserID;
			}
			else
			{
				string[] lines = File.ReadAllLines(Globals.TelteRexPath("users.txt"));
				for (int i = 0; i < lines.Length; i++)
				{
					string[] fields = lines[i].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
					if (fields.Length == 2 && fields[0] == user && fields[1] == pswd)
						userID = 100 + i;
				}
			}

			LoginServiceResponse response = new LoginServiceResponse();
			response.Response = new CCMP_IE_LoginRsp();
			if (userID == -1)
			{
				response.Response.ConnStatues = ECStatus.CSTATUS_CREDENTIAL_ERROR;
				return response;
			}
			response.Response.ConnStatues = ECStatus.CSTATUS_OK;
			response.Response.CnuId = new CT_CnuId(userID);
			response.Response.Cookie = ++m_LastSessionID;
			response.Response.CommServerIP = new CT_IPAddr(IPAddress.Loopback.GetAddressBytes());
			response.Response.AppServerIP = new CT_IPAddr(IPAddress.Loopback.GetAddressBytes());
			return response;
		}

		private static ServiceResponse Topology(CCMP_IE_TopologyReqV3[] _Req)
		{
			List<CCMP_IE_TopologyRspV3> spots = new List<CCMP_IE_TopologyRspV3>();
			foreach (CCMP_IE_TopologyReqV3 req in _Req)
			{
				string mac = req.MacAddr.ToString();
				long cnr;
				if (!m_CnrIDs.TryGetValue(mac, out cnr))
				{
					cnr = ++m_LastCnrID;
					m_CnrIDs.Add(mac, cnr);
				}
				short users = 0;
				foreach (long sessionCnr in m_SessionCnrs.Values)
				{
					if (sessionCnr == cnr)
						users++;
				}
				CCMP_IE_TopologyRspV3 spot = new CCMP_IE_TopologyRspV3();
				spot.CnrId = new CT_CnrID(cnr);
				spot.MacAddr = req.MacAddr;
				spot.SsId = req.SsId;
				spot.ConnectedUsers = new CT_Uint16(users);
				spots.Add(spot);
			}
			TopologyServiceResponse response = new TopologyServiceResponse();
			response.Rsp = spots.ToArray();
			return response;
		}
	}
}
