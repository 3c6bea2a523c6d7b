/*
 * Requests go through a queue: Start, LoginWithDifferentUser and OnConnected fill it through
 * Enqueue, which adds under the queue lock and signals m_Wake. The thread made in Start takes one
 * request at a time in Run and passes it to Send. Send stores what each kind of response carries
 * in Profs and passes a result to Engine.SendServerResponse. Requests queued before Start stay
 * queued until a thread runs, and Start clears them.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Prot;
using Prot.Enums;
using services;
using Util;

namespace TelteRexEngine
{
	/// <summary>
	/// The server manager: its own thread sends the queued requests to the CCMP server,
	/// keeps the answers in the profiles and hands them to the GUI
	/// </summary>
	public class SrvrMan
	{
		/// <summary>
		/// Run compares itself to this field, so a second Start makes the earlier loop leave after
		/// its current request.
		/// </summary>
		private Thread m_Thread;
		/// <summary>
		/// An AutoResetEvent keeps a Set made before WaitOne, so a request queued between Run's
		/// empty check and its wait still wakes the loop.
		/// </summary>
		private AutoResetEvent m_Wake = new AutoResetEvent(false);
		private Queue<ServiceRequest> m_Requests = new Queue<ServiceRequest>();
		/// <summary>
		/// Volatile so the loop sees Stop without taking the queue lock.
		/// </summary>
		private volatile bool m_Stop;

		/// <summary>
		/// Registration (once per client) and login of the current user
		/// </summary>
		internal void Start()
		{
			lock (m_Requests)
			{
				m_Requests.Clear();
			}
			// Reset before the thread starts; otherwise an earlier Stop would end the new loop at
			// once.
			m_Stop = false;
			Enqueue(new RegistrationServiceRequest());
			Enqueue(new LoginServiceRequest());
			m_Thread = new Thread(Run);
			m_Thread.IsBackground = true;
			m_Thread.Name = "SrvrMan";
			m_Thread.Start();
		}

		internal void Stop()
		{
			m_Stop = true;
			m_Wake.Set();
		}

		public void LoginWithDifferentUser(string _UserName, string _Pswd)
		{
			Profs.UserFile = _UserName;
			Profs.User.CurrUserName = _UserName;
			Profs.User.CurrPswd = _Pswd;
			Enqueue(new LoginServiceRequest());
		}

		/// <summary>
		/// Connected to a spot with internet: connect, topology, connection report, topology
		/// </summary>
		internal void OnConnected()
		{
			Enqueue(new ConnectServiceRequest());
			Enqueue(new TopologyServiceRequest());
			Enqueue(new ReportUpdateServiceRequest());
			Enqueue(new TopologyServiceRequest());
		}

		private void Enqueue(ServiceRequest _Request)
		{
			lock (m_Requests)
			{
				m_Requests.Enqueue(_Request);
			}
			m_Wake.Set();
		}

		private void Run()
		{
			Engine.WaitForGUI();
			// a manager started again ends the one before
			Thread loop = Thread.CurrentThread;
			// Stop's Set wakes a waiting loop so that it reaches this check and exits.
			while (!m_Stop && m_Thread == loop)
			{
				ServiceRequest request = null;
				lock (m_Requests)
				{
					if (m_Requests.Count > 0)
						request = m_Requests.Dequeue();
				}
				if (request == null)
				{
					m_Wake.WaitOne();
					continue;
				}
				try
				{
					// Sent outside the lock so Enqueue is not blocked during the server call; a
					// failed request is logged and dropped, not retried.
					Send(request);
				}
				catch (Exception e)
				{
					Log.SrvrLog("{0} failed: {1}", request.MethodOnServer, e.Message);
				}
			}
		}

		private void Send(ServiceRequest _Request)
		{
			// With a client ID already held, registration is skipped, yet the GUI still gets a
			// successful CLIENT_REG.
			if (_Request is RegistrationServiceRequest && Profs.Client.CurrClientID != BaseParams.InitCfg.UnknownClientID)
			{
				Log.SrvrLog("Registered as {0}", Profs.Client.CurrClientID);
				Engine.SendServerResponse(CCMPResIDS.CCMP_RES_ID_CLIENT_REG, true);
				return;
			}

			_Request.PrepareReq();
			_Request.SrvcHeader.Prepare();
			Log.SrvrLog("-> {0} cnc:{1} cnu:{2} cnr:{3}", _Request.MethodOnServer, _Request.SrvcHeader.CNCID,
				_Request.SrvcHeader.CNUID, _Request.SrvcHeader.CNR);
			ServiceResponse response = CcmpServer.Server.Call(_Request);
			// Reached only when Call returns without throwing.
			Profs.Server.LastSuccessfulMsgToSrvr = DateTime.Now;

			if (response is RegistrationServiceResponse)
			{
				Profs.Client.CurrClientID = ((RegistrationServiceResponse)response).Rsp.CncId.Value;
				Log.SrvrLog("<- registration: client {0}", Profs.Client.CurrClientID);
				Engine.SendServerResponse(response.ID, true);
			}
			else if (response is LoginServiceResponse)
			{
				CommEngine.CCMP_IE_LoginRsp rsp = ((LoginServiceResponse)response).Response;
				// Only an OK login overwrites user, session and server addresses; on failure the
				// old values stay and the status still goes to the GUI.
				if (rsp.ConnStatues == ECStatus.CSTATUS_OK)
				{
					Profs.User.CurrUserID = rsp.CnuId.Value;
					Profs.Client.CurrSessionID = rsp.Cookie;
					Profs.Server.CurrCommSrvrIP = rsp.CommServerIP;
					Profs.Server.CurrApSrvrIP = rsp.AppServerIP;
				}
				Log.SrvrLog("<- login: {0} user {1} session {2}", rsp.ConnStatues, Profs.User.CurrUserID, Profs.Client.CurrSessionID);
				Engine.SendServerResponse(response.ID, rsp.ConnStatues);
			}
			else if (response is ConnectServiceResponse)
			{
				ECStatus status = ((ConnectServiceResponse)response).ConnectRsp.ConnStatues;
				Log.SrvrLog("<- connect: {0}", status);
				Engine.SendServerResponse(response.ID, status);
			}
			else if (response is TopologyServiceResponse)
			{
				short users = 0;
				// users stays 0 unless an entry matches the associated MAC; for example, three
				// entries with 4 users on the matching one send 4.
				string connectedMac = WiFi.WiFiImpl.GetAssociatedMacAddrStr();
				foreach (CommEngine.CCMP_IE_TopologyRspV3 rsp in ((TopologyServiceResponse)response).Rsp)
				{
					string mac = rsp.MacAddr.ToString();
					APInfo apInfo = Engine.Spots.FindAPInList(mac);
					// Entries for spots the list doesn't know are skipped here but can still
					// supply the user count.
					if (apInfo != null)
						apInfo.CnrID = rsp.CnrId.Value;
					if (mac == connectedMac)
						users = rsp.ConnectedUsers.Value;
				}
				Log.SrvrLog("<- topology: {0} spots, {1} users on spot", ((TopologyServiceResponse)response).Rsp.Length, users);
				Engine.SendServerResponse(response.ID, users);
			}
			else if (response is ReportUpdateServiceResponse)
			{
				bool success = ((ReportUpdateServiceResponse)response).Success;
				Log.SrvrLog("<- report: {0}", success);
				Engine.SendServerResponse(response.ID, success);
			}
		}
	}
}
