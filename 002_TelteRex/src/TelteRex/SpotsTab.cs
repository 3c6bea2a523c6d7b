using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TelteRexEngine;
using Microsoft.WindowsCE.Forms;

namespace TelteRex
{
  /// <summary>
  /// Spots page list. m_APList holds the sorted, filtered spots and m_ListView shows them; each
  /// row's Tag is that spot's index in m_APList. When a spot is connected, it sits at row 0 with an
  /// Orchid background.
  /// </summary>
  public class SpotsTab
  {
    #region Construction
    public SpotsTab()
    {
      m_ListView = new MyListView();
      m_APList = new APList();
      m_SortType = APList.SortType.SortByType;

      // Initialize to invalid value, because the first item could have a valid AP
      m_ConAPPos = InvalidPos;
      m_LastModDescPos = InvalidPos;
    }
    #endregion

    #region Form Notification dispatch Methods
    public void FormLoading()
    {
      // IsLargeScreen returns an int, and only 1 counts as a large screen.
      if (GUINative.IsLargeScreen() == 1)
        TelteRexApp.m_TelteRexForm.APListView.SmallImageList = TelteRexApp.m_TelteRexForm.APLargeImgList;

      // Initialize Connect menu state
      APListSelChanged(null, EventArgs.Empty);
    }
    #endregion

    #region Engine Notification dispatch Methods

    /// <summary>
    /// Engine calls this method to provide updated status on AP's the engine is tracking over time.
    /// </summary>
    /// <param name="_APinfo">The AP the status is being updated for</param>
    /// <param name="_StateStr">The new state to be written, e.g. Associating or Authenticating</param>
    public void UpdateStatus(Prot.APInfo _APinfo, string _StateStr)
    {
      // find the AP's position
      int pos = FindAPPosInGUIList(_APinfo);
      // Only one row shows a state string at a time, so the row changed last is restored to its
      // description first.
      if (pos != InvalidPos && pos < m_ListView.Count)
      {
        // clear last modified AP's item if there was one
        if (m_LastModDescPos != InvalidPos && m_LastModDescPos < m_ListView.Count)
        {
          // The Tag maps the row back to its index in m_APList.
          ListViewItem lvi = m_ListView[m_LastModDescPos];
          int ListPos = (int)lvi.Tag;
          GUIAPInfo _APInfo2 = m_APList[ListPos];
          if (_APInfo2 != null)
          {
            lvi.SubItems[3].Text = GetAPDesc(_APInfo2);
            _APInfo2 = null;
          }
        }

        // remember the modified item so its description can be restored later
        if (pos != InvalidPos && pos < m_ListView.Count)
        {
          m_ListView[pos].SubItems[3].Text = _StateStr;
          m_LastModDescPos = pos;
        }
        else
          m_LastModDescPos = InvalidPos;
      }
    }

    /// <summary>
    /// Matches by Name only. Returns InvalidPos for null input, or when the spot is in neither
    /// list.
    /// </summary>
    private int FindAPPosInGUIList(Prot.APInfo _APInfo)
    {
      int pos = InvalidPos;
      if (_APInfo != null)
      {
        int ListPos = m_APList.GetAPPos(_APInfo.Name);
        if (ListPos != InvalidPos)
          pos = m_ListView.FindPosByTag(ListPos);
      }

      return pos;
    }
    #endregion

    #region TelteRex Control Event Handlers
    /// <summary>
    /// The Connect menu is only touched while the Spots page is showing. It reads Disconnect when
    /// the single selected row is the connected one.
    /// </summary>
    public void APListSelChanged(object sender, EventArgs e)
    {
      // update Connect menu based on selection
      if (GUIObj.Tab.SelectedIndex == (int)TelteRexApp.BasePage.SpotsPage)
      {
        bool SingleSel = m_ListView.SingleSelect;
        GUIObj.ConnectMenuItem.Enabled = SingleSel;
        if (SingleSel)
        {
          GUIObj.ConnectMenuItem.Text = m_ListView.SelIndex == m_ConAPPos ? TelteRex.Resources.Strings.Disconnect : TelteRex.Resources.Strings.Connect;
        }
      } 
    }

    #endregion

    // BEGIN methods called by WiFiTab

    public void APConnected()
    {
      // An empty list has nothing to reorder or highlight.
      if (m_ListView.Count != 0)
      {
        m_IgnoreDisconnect = false;

        m_ConAPPos = DefConAPPos;
        // An Orchid row 0 means the connected spot is already at the top, so a repeated call
        // doesn't move it again.
        if (m_ListView[0].BackColor != Color.Orchid)
        {
          // Sort the Connected AP to the top and highlight it
          int ListPos = m_APList.GetConAPPos();
          // Moves the row only when the connected position is valid and within the row count.
          if (ListPos != InvalidPos && ListPos < m_ListView.Count)
          {
            ListViewItem lvi = m_ListView[ListPos];  // first find the item with ListPos in the tag
            m_ListView.ReInsert(0, lvi);             // Move it to the head of the list, and null it out in orig position
            m_ListView[0].BackColor = Color.Orchid;  // highlight
          }
        }
      }
    }

    /// <summary>
    /// Matches by Name and returns null for null input.
    /// </summary>
    public GUIAPInfo GetGUIAPInfo(Prot.APInfo _APInfo)
    {
      GUIAPInfo _GUIAPInfo = null;
      if (_APInfo != null)
        _GUIAPInfo = m_APList.Find(_APInfo.Name);
      
      return _GUIAPInfo;
    }

    public void APDisconnected()
    {
      // the engine may have preformed a disconnect because the AP disappeared
      // (or never existed, we're already offline, or any of a number of reasons)
      // In these cases we don't give the intrusive Disconnect notification
      // On the other hand if the user initiated it we don't give a notification either
      string disconnectedFrom = string.Empty;
      // Acts only while a row is marked connected, and that row is always row 0 by the convention
      // of Update and APConnected.
      if (m_ConAPPos != InvalidPos && m_ListView.Count > 0)
      {
        m_ConAPPos = InvalidPos;

        ListViewItem lvi = m_ListView[0];
        // The Tag gives the spot's index in m_APList, and the row is reinserted at that position
        // below.
        int ListPos = (int)m_ListView[0].Tag;
        Prot.APInfo APInfo = m_APList[ListPos];
        disconnectedFrom = APInfo.Name;
        // Replaces any state string that UpdateStatus left with the normal description.
        lvi.SubItems[3].Text = GetAPDesc(APInfo);
        APInfo = null;

        // restore white background and sort in AP where it originally was when connected
        lvi.BackColor = TelteRexApp.m_TelteRexForm.APListView.BackColor;
        m_ListView.ReInsert((int)lvi.Tag, lvi);
      }

      // if not ignoring, not auto, and del connected is not empty
      if (!m_IgnoreDisconnect && !TelteRexEngine.Engine.AutoMode && disconnectedFrom != string.Empty)
      {
        // A notice is shown only with WiFi on. A disconnect the app itself started, or one in auto
        // mode, shows none.
        if (TelteRexEngine.Engine.WiFiOn)
          TelteRex.GUINative.ShowDisconnectNotif(disconnectedFrom);
        m_IgnoreDisconnect = false;
      }
    }

    /// <summary>
    /// Turning WiFi off is handled as a disconnect of the connected row.
    /// </summary>
    public void SetWifiOffState()
    {
      APDisconnected();
    }

    public void SetWifiOnState()
    {
    }
    // END methods called by WiFiTab

    #region List View Management Methods
    /// <summary>
    /// Clears APList and repopulates it from parallel SpotsList
    /// </summary>
    public void Update()
    {
      // because clearing the list resets 
      m_LastModDescPos = InvalidPos;
      m_ListView.Clear();
      // No row counts as connected until Step 3 decides.
      m_ConAPPos = InvalidPos;

      // Step 1, (re)sync APList with SpotsList using current sort order and filter settings
      m_APList.SetSortType(m_SortType, m_SortDown);
      m_APList.Populate(TelteRexApp.m_TelteRexForm.MenuItemStrongAP.Checked, TelteRexApp.m_TelteRexForm.MenuItemFreeAP.Checked); 

      // Step 2, take the sorted list and throw out connected stuff, and put it in ListView
      int ConAPPos = m_APList.GetConAPPos();
      // ThisAPPos counts every spot, including the skipped connected one, so each row's Tag stays
      // its real index in m_APList.
      int ThisAPPos = 0;
      foreach(GUIAPInfo _APInfo in m_APList)
      {
        // A null entry ends the walk.
        if (_APInfo == null)
          break;

        if (ThisAPPos != ConAPPos)
          m_ListView.Add(CreateAPListItem( _APInfo, ThisAPPos));

        ThisAPPos++;
      }

      // Step 3, optionally (re)position the connected one to the top of the list
      if (ConAPPos != InvalidPos)
      {
        // The connected spot is added last at row 0 and keeps its real index as its Tag.
        ListViewItem lvi = CreateAPListItem(m_APList[ConAPPos], ConAPPos);
        m_ListView.Insert(0, lvi);
        m_ConAPPos = DefConAPPos;
        m_ListView[m_ConAPPos].BackColor = Color.Orchid;
      }

      // Step 4, fix menu state based on multi-select issues
      APListSelChanged(null, EventArgs.Empty);
    }

    /// <summary>
    /// UpdateStatus and APDisconnected overwrite the description through SubItems[3], so the
    /// sub-items must be added in this order.
    /// </summary>
    private ListViewItem CreateAPListItem(GUIAPInfo _APInfo, int _PosInList)
    {
      ListViewItem lvi = m_ListView.GetNew();
      lvi.Tag = _PosInList;
      lvi.ImageIndex = GetImageIndex( _APInfo);
      lvi.SubItems.Add(_APInfo.Name);
      lvi.SubItems.Add(_APInfo.m_Quality);
      lvi.SubItems.Add(GetAPDesc(_APInfo));

      return lvi;
    }
    #endregion

    #region Event Handlers

    /// <summary>
    /// Handles clear cache option.  The Clear() function will be successful if connected or cache is cleared.
    /// If not empty Clear will return false if cancel is selected and at that point we don't do anythign
    /// </summary>
    public void OnClearCache(object sender, EventArgs e)
    {
      // The user's answer to "Reset passwords?" is passed to Clear. The list is emptied only when
      // Clear returns true.
      if (TelteRexEngine.Engine.Cmm.Clear(MsgBox.Que("Reset passwords?")))
      {
        // only need to clear the ListView if the engine cleared the cache for us (the refresh will sort it out apropriately)
        m_ListView.Clear();
      }
    }

    /// <summary>
    /// Handles refresh option
    /// </summary>
    public void OnRefresh(object sender, EventArgs e)
    {
      // With WiFi off, a refresh turns it on through the WiFi tab instead of restarting the
      // engine.
      if (TelteRexEngine.Engine.WiFiOn)
      {
        // in Auto mode the list refuses to refresh so I have to clear it first
        if (TelteRexEngine.Engine.AutoMode)
          m_ListView.Clear();

        // This will generate a RouteStateChanged event even if nothing else changed.
        // This refreshes our current status notification in the case of current network,
        // as well as causes an APDisappeared/AvailablesPresent event if the timeout is hit because the engine does some housekeeping on those events
        TelteRexEngine.Engine.Restart();  
      }
      else
        TelteRexApp.m_TelteRexForm.m_WiFiTab.OnWiFiOnOff(null, EventArgs.Empty);
    }
    #endregion

    #region Image/Desc Methods

    public static Image GetImage(Prot.APInfo _APInfo)
    {
      return (TelteRexApp.m_TelteRexForm.APImgList.Images[GetImageIndex(_APInfo)]);
    }

    /// <summary>
    /// Defaults to the hotspot text, which an unverified captive-portal spot keeps. Verified wins
    /// over locked, and a locked spot reads Unlocked when a password is stored.
    /// </summary>
    public static string GetAPDesc(Prot.APInfo _APInfo)
    {
      string desc = TelteRex.Resources.Strings.HotSpotAP;

      // only CP's are being status updated atm
      if (_APInfo.IsCP == false || _APInfo.Verified == true)
      {
	    // either way we let verified status show through
	    if (_APInfo.Verified == true)
          desc = TelteRex.Resources.Strings.VerifiedAP;
	    else if (_APInfo.Locked == true)
	    {
	      if (_APInfo.HasPassword)
            desc = TelteRex.Resources.Strings.UnlockedAP;
	      else
            desc = TelteRex.Resources.Strings.LockedAP;
	    }
	    else
          desc = TelteRex.Resources.Strings.OpenAP;
      }

      return desc;
    }

    /// <summary>
    /// The value is used as an index into the image lists, so this order must match theirs.
    /// </summary>
    enum WiFiImages {CaptiveImage, OpenInternetImage, LockedImage, LockedInternetImage, OpenImage, LockedNoInternetImage}
    /// <summary>
    /// Uses the same precedence as GetAPDesc: captive unless the spot is not a captive portal or is
    /// verified, then verified, then locked with or without a password, then open.
    /// </summary>
    public static int GetImageIndex(Prot.APInfo _APInfo)
    {
      WiFiImages Image = WiFiImages.CaptiveImage;  // best representation for other covered networks

      // if it's a CP spot we want to get captive/hotspot 
      if (_APInfo.IsCP == false || _APInfo.Verified)
      {
        if (_APInfo.Verified)
        {
          if (_APInfo.Locked)
	        Image = WiFiImages.LockedInternetImage;
          else
	        Image = WiFiImages.OpenInternetImage;
        }
        else if (_APInfo.Locked)
        {
          if (_APInfo.HasPassword)
	        Image = WiFiImages.LockedNoInternetImage;
          else
	        Image = WiFiImages.LockedImage;
        }
        else
	      Image = WiFiImages.OpenImage;
      }

      return (int)Image;
    }
    #endregion

    #region Sorting
    /// <summary>
    /// Choosing the same field again flips the direction. A new field keeps the current direction.
    /// </summary>
    public void Sort(APList.SortType _SortType)
    {
      if (m_SortType == _SortType)
        m_SortDown = !m_SortDown;  // flip it if we are resorting by same field

      m_SortType = _SortType;
      Update();
    }
    #endregion

    #region Access Point Context Quick Menu

    /// <summary>
    /// Called to build a quick context menu based on current AP selection state
    /// </summary>
    public void OnAPListMenuShown(object sender, EventArgs e)
    {
      ContextMenu cm = TelteRexApp.m_TelteRexForm.APListMenu;
      // The menu is left empty when there is nothing to act on or WiFi is off.
      if (m_ListView.Count == 0 || m_ListView.NoSel || !TelteRexEngine.Engine.WiFiOn)
      {
        cm.MenuItems.Clear();
        return;
      }

      cm.MenuItems.Clear();            // Clear the menu items
      int Selrow = m_ListView.SelIndex;       // note that this only returns valid data if exactly one row is selected

      // m_ConAPPos is InvalidPos when nothing is connected, so every selected row then counts as
      // not connected.
      if (Selrow != m_ConAPPos)
      {
        // non-connected AP
        MenuItem ConnectItem = new MenuItem();
        ConnectItem.Text = TelteRex.Resources.Strings.Connect;
        ConnectItem.Click += new System.EventHandler(TelteRexApp.m_TelteRexForm.OnConnect);
        cm.MenuItems.Add(ConnectItem);

        int APListPos = (int)m_ListView[Selrow].Tag;
        Prot.APInfo _APInfo = m_APList[APListPos];
        // Enter key is offered only for cached locked spots.
        if (_APInfo.IsCached && _APInfo.Locked)
        {
          MenuItem EnterKeyItem = new MenuItem();
          EnterKeyItem.Text = TelteRex.Resources.Strings.EnterKey;
          EnterKeyItem.Click += new System.EventHandler(EnterKey);
          cm.MenuItems.Add(EnterKeyItem);
        }
      }
      else
      {
        // connected AP
        MenuItem DisconnectItem = new MenuItem();
        DisconnectItem.Text = TelteRex.Resources.Strings.Disconnect;
        DisconnectItem.Click += new System.EventHandler(QuickMenu);
        cm.MenuItems.Add(DisconnectItem);
      }
    }

    /// <summary>
    /// If exactly one item is selected, disconnects when it is the connected AP,
    /// otherwise connects to it
    /// </summary>
    public void QuickMenu(object sender, EventArgs e)
    {
      if (m_ListView.SingleSelect)
      {
        if (m_ListView.SelIndex == m_ConAPPos)
          Disconnect();
        else
          Connect(); 
      }
    }

    /// <summary>
    /// Handles the Enter Key option of the context menu, prompted us for Password, saves it
    /// and attempts a Connect
    /// </summary>
    public void EnterKey(object sender, EventArgs e)
    {
      int SelRow = m_ListView.SelIndex;       // note that this only returns valid data if exactly one row is selected
      int APListPos = (int)m_ListView[SelRow].Tag;
      GUIAPInfo _APInfo = m_APList[APListPos];

      string Password = string.Empty;
      // On a cancelled or empty prompt, nothing is stored and no connect starts.
      if (GetPassword(ref Password))
      {
        _APInfo.Password = Password;
        // new connection so reset NeverRoam mode
        TelteRexApp.m_TelteRexForm.m_WiFiTab.NeverRoamMode();
        // Set before Connect so that the disconnect this switch may cause shows no notice.
        m_IgnoreDisconnect = true;
        TelteRexEngine.Engine.Connect(_APInfo.MacAddrStr, Password);
      }
    }

    /// <summary>
    /// Prepares Disconnect if possible, if so Disconnect         
    /// </summary>
    private void Disconnect()
    {
      if (MsgBox.Que(TelteRex.Resources.Strings.APDisQue))
      {
        // The user asked for this disconnect, so APDisconnected stays silent.
        m_IgnoreDisconnect = true;
        // user initiated disconnect, turn off NeverRoam mode
        TelteRexApp.m_TelteRexForm.m_WiFiTab.NeverRoamMode();
        TelteRexEngine.Engine.Disconnect();
      }
    }

    /// <summary>
    /// Prepares to connect if possible, if so Connect         
    /// </summary>
    private void Connect()
    {
      bool wasWiFiOff = !TelteRexEngine.Engine.WiFiOn;
      // Asks only when WiFi is off, and declining aborts the connect.
      if (wasWiFiOff == false || MsgBox.Que(TelteRex.Resources.Strings.TurnWiFiOn))
      {
        // Turn on Wifi if it's off
        if (wasWiFiOff)
          TelteRexApp.m_TelteRexForm.m_WiFiTab.TurnWiFiOn();

        int SelRow = m_ListView.SelIndex;
        int APListPos = (int)m_ListView[SelRow].Tag;
        GUIAPInfo _APInfo = m_APList[APListPos];

        string Password = string.Empty;
        if (_APInfo.Locked)
        {
          // A stored password of a cached spot is reused without prompting.
          if (_APInfo.IsCached && _APInfo.HasPassword)
            Password = _APInfo.Password;
          else
          {
            if (GetPassword(ref Password) == false)
              return;             // password query was cancelled
          }
        }

        // Set before Connect so that the disconnect this switch may cause shows no notice.
        m_IgnoreDisconnect = true;
        // new connection so reset NeverRoam mode
        TelteRexApp.m_TelteRexForm.m_WiFiTab.NeverRoamMode();
        TelteRexEngine.Engine.Connect(_APInfo.MacAddrStr, Password);
      }
    }

    //
    // Prompts for password via EditBox        
    //
    private bool GetPassword(ref string _Password)
    {
      // True only for OK with non-empty text. An empty entry shows a message and returns false,
      // leaving _Password unchanged.
      bool ReturnVal = false;
      EditBoxForm _EBForm = new EditBoxForm();
      _EBForm.Owner = TelteRexApp.m_TelteRexForm;

      _EBForm.ShowDialog();
      if (_EBForm.DialogResult == DialogResult.OK)
      {
        ReturnVal = _EBForm.EditText.Length > 0;
        if (ReturnVal)
          _Password = _EBForm.EditText;
        else
          MsgBox.Show(TelteRex.Resources.Strings.EmptyPassword);
      }

      // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is disposed
      // here.
      _EBForm.Dispose();

      return ReturnVal;
    }
    #endregion

    #region Properties

    public bool SortDown
    {
      get { return m_SortDown; }
      set { m_SortDown = value; }
    }

    public APList.SortType SortType
    {
      get { return m_SortType; }
      set { m_SortType = value; }
    }

    public APList SpotsList
    {
      get { return m_APList; }
    }
    #endregion

    #region Private Members

    private MyListView m_ListView;
    private APList.SortType m_SortType;
    private APList m_APList;

    private const int InvalidPos = -1;
    /// <summary>
    /// The connected spot's row: DefConAPPos (0) when connected, InvalidPos otherwise.
    /// </summary>
    private int m_ConAPPos = InvalidPos;
    private const int DefConAPPos = 0;
    /// <summary>
    /// The row now showing a state string from UpdateStatus, or InvalidPos.
    /// </summary>
    int m_LastModDescPos;

    /// <summary>
    /// Set when the app starts a connect or disconnect so the resulting disconnect shows no notice.
    /// APDisconnected leaves it set, and APConnected clears it.
    /// </summary>
    private bool m_IgnoreDisconnect;
    #endregion

    private bool m_SortDown;
  }

  /// <summary>
  /// Handles command messages sent to the application:
  /// connect request, WiFi off request and device power on
  /// </summary>
  internal class NotifHandler : MessageWindow
  {
    /// <summary>
    /// Command IDs arrive as the wParam of WM_COMMAND, so senders must use these exact numbers.
    /// </summary>
    private const int ConnectMsg = 1001;
    private const int WiFiOffMsg = 1002;
    private const int PowerOnMsg = 1003;
    private const int WmCommand = 0x111;   // standard
    /// <summary>
    /// Every message, handled or not, still reaches the base WndProc.
    /// </summary>
    protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message m)
    {
      if (m.Msg == WmCommand)
      {
        switch ((int)m.WParam)
        {
          case ConnectMsg:
            TelteRexApp.m_TelteRexForm.m_WiFiTab.LostSignalMode();
            break;

          case WiFiOffMsg:
            TelteRexApp.m_TelteRexForm.m_WiFiTab.TurnWiFiOff();
            break;

          case PowerOnMsg:
            TelteRexApp.m_TelteRexForm.m_WiFiTab.DeviceWoke();
            break;

          default:
            break;
        }
      }

      // Call the base class WndProc.
      base.WndProc( ref m );
    }
  }
}

namespace TelteRex.Properties
{
  #region Cached Resource
  [System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "8.0.0.0")]
  internal class Resources
  {

    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources()
    {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
    {
      get
      {
        // Created on first use and reused afterwards.
        if (object.ReferenceEquals(resourceMan, null))
        {
          global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TelteRex.Properties.Resources", typeof(Resources).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture
    {
      // A null culture makes the ResourceManager use the current UI culture.
      get
      {
        return resourceCulture;
      }
      set
      {
        resourceCulture = value;
      }
    }

    internal static byte[] Connect
    {
      get
      {
        // Returns null when the resource is missing. A resource of another type makes the cast
        // throw.
        object obj = ResourceManager.GetObject("Connect", resourceCulture);
        return ((byte[])(obj));
      }
    }

    internal static byte[] Disconnect
    {
      get
      {
        object obj = ResourceManager.GetObject("Disconnect", resourceCulture);
        return ((byte[])(obj));
      }
    }

    internal static global::System.Drawing.Icon icon_zoowi
    {
      get
      {
        object obj = ResourceManager.GetObject("icon_zoowi", resourceCulture);
        return ((global::System.Drawing.Icon)(obj));
      }
    }
  }
  #endregion
}
