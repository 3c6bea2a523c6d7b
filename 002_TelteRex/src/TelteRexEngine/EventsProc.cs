using Prot.Enums;

namespace TelteRexEngine
{
	/// <summary>
	/// What the engine tells the GUI
	/// </summary>
	public enum Engine2GUIMsg
	{
		EngineAPListUpdated,
		EngineCacheListUpdated,
		EngineAPConnected,
		EngineAPDisconnected,
		EngineTryingToConnect,
		EngineAPAssociated,
		EngineAPVerifying,
		EngineManualTryingToConnect,
		EngineManualAPVerifying,
		EngineManualAPConnectComplete,
		EngineManualConnectFailed,
		EngineLogUpdated,
		EngineUpdateWifiOffData,
		EngineWifiOff,
		EngineWifiOn,
		EngineActivSyncDetected,
		EngineTerminate,
		EngineCMMSuggestWiFiOff,
		EngineSaveLog
	}

	/// <summary>
	/// The GUI side of the engine: events and the server's answers
	/// </summary>
	public interface EventsProc
	{
		void SendEvent(Engine2GUIMsg _EventType, object _EventData);
		void SendServerResponse(CCMPResIDS _ResID, object _EvntData);
	}
}
