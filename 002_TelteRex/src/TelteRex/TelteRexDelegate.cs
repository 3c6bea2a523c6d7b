/*
 * Declares the delegate signatures the program passes between its parts, grouped into regions for
 * the mobile side, a mobile thread and the server thread. Every one returns void and takes
 * nothing, an APInfo, an SSID string, a LogSource with text, or an untyped server payload.
 */
using System.Threading;
using System.Windows.Forms;

using Util;
using Prot;

namespace TelteRex {
    #region Mobile
    internal delegate void ActivSyncDetected();

    /// <summary>
    /// Automatic-connection events carry the full APInfo, while the manual-connect delegates below
    /// carry only the SSID string.
    /// </summary>
    internal delegate void TryingToConnect (APInfo _APInfo);
    internal delegate void APAssociated (APInfo _APInfo);

    internal delegate void APDisconnected ();
    internal delegate void APConnected ();
    internal delegate void APVerifying (APInfo _APInfo);
    internal delegate void APListUpdated ();

    internal delegate void ManualAPConnectComplete ();
    internal delegate void ManualAPVerifying (string _SSID);
    internal delegate void ManualTryingToConnect (string _SSID);
    internal delegate void ManualConnectFailed (string _SSID);

    internal delegate void CMMSuggestWiFiOff ();

    internal delegate void EngineLoadComplete ();

    /// <summary>
    /// Carries the LogSource alongside the text, so the handler knows where each entry came from.
    /// </summary>
    internal delegate void LogUpdated (LogSource _Source, string _LogStr);
    internal delegate void SaveLog ();

    // WiFi card on/off.
    internal delegate void WifiOn ();
    internal delegate void WiFiOff ();

    // Forwarding to TimerEngine.
    internal delegate void Terminate ();
    internal delegate void UpdateWiFiOffData ();
    #endregion

    #region Mobile Thread
    internal delegate void CacheListUpdated ();
    #endregion

    #region Server Thread
    // ClResPacket Responses from Server.
    internal delegate void GetSrvrConRes (object _SrvrData);
    internal delegate void GetSrvrLoginRes (object _SrvrData);
    internal delegate void GetSrvrClientRegRes (object _SrvrData);
    internal delegate void GetSrvrAccessRes (object _SrvrData);
    internal delegate void GetSrvrConReportRes (object _SrvrData);
    internal delegate void GetSrvrPassRetRes (object _SrvrData);
    internal delegate void GetSrvrTopologyRes (object _SrvrData);
    internal delegate void GetSrvrCacheRetrieveRes (object _SrvrData);
    #endregion
}
