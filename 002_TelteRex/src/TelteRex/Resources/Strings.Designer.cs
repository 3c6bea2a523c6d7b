namespace TelteRex.Resources {

    /// <summary>
    /// Strongly-typed and parameterized string resources.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TelteRex.Resources.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TelteRex is disabled while ActiveSync is connected.
        ///
        ///Would you like this application to automatically disable itself while the ActiveSync connection is active?.
        /// </summary>
        internal static string ActivSyncMsg {
            get {
                return ResourceManager.GetString("ActivSyncMsg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ago.
        /// </summary>
        internal static string Ago {
            get {
                return ResourceManager.GetString("Ago", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Access point disconnection required.
        ///
        ///in Queue:.
        /// </summary>
        internal static string APDisQue {
            get {
                return ResourceManager.GetString("APDisQue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Apply.
        /// </summary>
        internal static string Apply {
            get {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Asc.
        /// </summary>
        internal static string Asc {
            get {
                return ResourceManager.GetString("Asc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Associated.
        /// </summary>
        internal static string Associated {
            get {
                return ResourceManager.GetString("Associated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Clear.
        /// </summary>
        internal static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connect.
        /// </summary>
        internal static string Connect {
            get {
                return ResourceManager.GetString("Connect", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connected.
        /// </summary>
        internal static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connected AP.
        /// </summary>
        internal static string ConnectedAP {
            get {
                return ResourceManager.GetString("ConnectedAP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connecting.
        /// </summary>
        internal static string Connecting {
            get {
                return ResourceManager.GetString("Connecting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Desc.
        /// </summary>
        internal static string Desc {
            get {
                return ResourceManager.GetString("Desc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disconnect.
        /// </summary>
        internal static string Disconnect {
            get {
                return ResourceManager.GetString("Disconnect", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disconnected.
        /// </summary>
        internal static string Disconnected {
            get {
                return ResourceManager.GetString("Disconnected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Secured network requires password..
        /// </summary>
        internal static string EmptyPassword {
            get {
                return ResourceManager.GetString("EmptyPassword", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to [Enter Key]:.
        /// </summary>
        internal static string EnterKey {
            get {
                return ResourceManager.GetString("EnterKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TelteRex is closing because the license agreement was declined.
        /// </summary>
        internal static string EulaDeclined {
            get {
                return ResourceManager.GetString("EulaDeclined", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Good.
        /// </summary>
        internal static string Good {
            get {
                return ResourceManager.GetString("Good", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hot Spot AP.
        /// </summary>
        internal static string HotSpotAP {
            get {
                return ResourceManager.GetString("HotSpotAP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Internet&lt;br /&gt;
        ///Access Verified &lt;br /&gt;
        ///and Connected.
        /// </summary>
        internal static string InetVerified {
            get {
                return ResourceManager.GetString("InetVerified", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Last Wake Up:.
        /// </summary>
        internal static string LastWakeUp {
            get {
                return ResourceManager.GetString("LastWakeUp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} ago.
        /// </summary>
        internal static string LastWakeUpAgo {
            get {
                return ResourceManager.GetString("LastWakeUpAgo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Locked AP.
        /// </summary>
        internal static string LockedAP {
            get {
                return ResourceManager.GetString("LockedAP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Looking for Internet. Please Wait....
        /// </summary>
        internal static string LookingForInet {
            get {
                return ResourceManager.GetString("LookingForInet", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Low.
        /// </summary>
        internal static string Low {
            get {
                return ResourceManager.GetString("Low", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Menu.
        /// </summary>
        internal static string Menu {
            get {
                return ResourceManager.GetString("Menu", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refresh list again to find open TelteRex access points..
        /// </summary>
        internal static string NoSpots {
            get {
                return ResourceManager.GetString("NoSpots", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Wi-Fi present on this device. TelteRex will not work..
        /// </summary>
        internal static string NoWifiSupport {
            get {
                return ResourceManager.GetString("NoWifiSupport", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open AP.
        /// </summary>
        internal static string OpenAP {
            get {
                return ResourceManager.GetString("OpenAP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pause.
        /// </summary>
        internal static string PauseLog {
            get {
                return ResourceManager.GetString("PauseLog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Play.
        /// </summary>
        internal static string PlayLog {
            get {
                return ResourceManager.GetString("PlayLog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Poor.
        /// </summary>
        internal static string Poor {
            get {
                return ResourceManager.GetString("Poor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Quality.
        /// </summary>
        internal static string Quality {
            get {
                return ResourceManager.GetString("Quality", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refresh list.
        /// </summary>
        internal static string RefreshList {
            get {
                return ResourceManager.GetString("RefreshList", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Signal/Space.
        /// </summary>
        internal static string SignalSpace {
            get {
                return ResourceManager.GetString("SignalSpace", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Available TelteRex AP&apos;s Nearby:.
        /// </summary>
        internal static string SpotsAvail {
            get {
                return ResourceManager.GetString("SpotsAvail", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        internal static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Strong.
        /// </summary>
        internal static string Strong {
            get {
                return ResourceManager.GetString("Strong", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attempting to connect to SSID.
        /// </summary>
        internal static string TryingToConnect {
            get {
                return ResourceManager.GetString("TryingToConnect", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Turn on Wi-Fi or move within range of an AP to start TelteRex action..
        /// </summary>
        internal static string TurnOnWifi {
            get {
                return ResourceManager.GetString("TurnOnWifi", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Turn Wi-Fi On.
        /// </summary>
        internal static string TurnWiFiOn {
            get {
                return ResourceManager.GetString("TurnWiFiOn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unlocked AP.
        /// </summary>
        internal static string UnlockedAP {
            get {
                return ResourceManager.GetString("UnlockedAP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Verified AP.
        /// </summary>
        internal static string VerifiedAP {
            get {
                return ResourceManager.GetString("VerifiedAP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Verifying.
        /// </summary>
        internal static string Verifying {
            get {
                return ResourceManager.GetString("Verifying", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        internal static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TelteRex.
        /// </summary>
        internal static string TelteRex {
            get {
                return ResourceManager.GetString("TelteRex", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TelteRex can&apos;t discover open access points when Wi-Fi is turned off..
        /// </summary>
        internal static string WiFiIsOff {
            get {
                return ResourceManager.GetString("WiFiIsOff", resourceCulture);
            }
        }
    }
}
