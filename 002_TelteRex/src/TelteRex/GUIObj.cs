using System.Windows.Forms;

using TelteRex.Resources;
using Util;
using Prot;

namespace TelteRex {
    // During object creation, it would be safer for us to instanciate our local
    // object in the same order as in main form form creation...need to better
    // understand referencing through delegates. All should be instantiated 
    // before running threds.

    internal class GUIObj {

        static MenuItem m_ConnectMenuItem;
        static TabControl m_Tab;

        /// <summary>
        /// Must run after TelteRexApp.m_TelteRexForm is built. Until then Tab and ConnectMenuItem
        /// return null. Only references are copied, so a control swapped out of the form later is
        /// not seen here.
        /// </summary>
        public static void Init () {
            m_Tab = TelteRexApp.m_TelteRexForm.TabControl;
            m_ConnectMenuItem = TelteRexApp.m_TelteRexForm.ConnectMenuItem;
        }

        public static TabControl Tab {
            get { return m_Tab; }
        }

        public static MenuItem ConnectMenuItem {
            get { return m_ConnectMenuItem; }
        }

    }
}
