/*
 * Hosts the main window of a WiFi hotspot manager for Windows CE devices and connects it to a
 * background engine and a server link. The constructor builds the controls, shows a one-time
 * licence dialog, creates helper objects for each tab, and wires control events to them. It then
 * wraps each UI update in a delegate before starting the engine. The engine and server report
 * events from their own threads through SendEvent, SendServerResponse and Report; these route each
 * event through Invoke, which runs the matching handler on the UI thread and is skipped once the
 * engine is quitting. Options are kept in the registry, read at startup and written on Apply,
 * slider changes and closing.
 */
namespace TelteRex
{
	#region Using directives

	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Microsoft.WindowsCE.Forms;
	using System.Runtime.InteropServices;
	using System.Diagnostics;
	using Prot;
	using static Prot.Profs;
	using Util;
	using TelteRexEngine;
	using TelteRex.Resources;

	#endregion

	/// <summary>
	/// Serves as the engine's event sink (EventsProc) and as a log listener, so the engine and
	/// logger call into it from outside the UI thread.
	/// </summary>
	public class TelteRexForm : System.Windows.Forms.Form, TelteRexEngine.EventsProc, ILogListener
	{
		#region methods

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu TelteRexMenu;
		public System.Windows.Forms.TabControl TabControl;
		public System.Windows.Forms.TabPage SpotsTab;
		public System.Windows.Forms.ListView APListView;
		public System.Windows.Forms.ColumnHeader NameHeader;
		public System.Windows.Forms.ColumnHeader SignalHeader;
		public System.Windows.Forms.ColumnHeader TypeHeader;
		public System.Windows.Forms.MenuItem ConnectMenuItem;
		public System.Windows.Forms.MenuItem RightSoftKey;
		public Microsoft.WindowsCE.Forms.InputPanel InputPanel;
		public System.Windows.Forms.ImageList APImgList;
		public System.Windows.Forms.TabPage OptTab;
		public System.Windows.Forms.CheckBox TurnWiFiCheck;
		public System.Windows.Forms.TabPage DebugTab;
		public System.Windows.Forms.ListView CacheListView;
		public System.Windows.Forms.ColumnHeader columnHeader1;
		public System.Windows.Forms.ColumnHeader columnHeader2;
		public System.Windows.Forms.ColumnHeader columnHeader4;
		public System.Windows.Forms.ColumnHeader columnHeader5;
		public System.Windows.Forms.ColumnHeader columnHeader6;
		public System.Windows.Forms.TabPage LogTab;
		public System.Windows.Forms.ColumnHeader IconHeader;
		public System.Windows.Forms.ContextMenu APListMenu;
		public System.Windows.Forms.MenuItem menuItem1;
		public System.Windows.Forms.MenuItem menuItem2;
		public System.Windows.Forms.Button ButtonClearCache;
		public System.Windows.Forms.Button ButtonPause;
		public System.Windows.Forms.ListBox ListBoxLog;
		public System.Windows.Forms.ToolBar toolBar1;
		public System.Windows.Forms.ToolBar toolBar2;
		public System.Windows.Forms.MenuItem MenuItemRepair;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem MenuItemShowOnly;
		public System.Windows.Forms.MenuItem MenuItemStrongAP;
		public System.Windows.Forms.MenuItem MenuItemFreeAP;
		private System.Windows.Forms.MenuItem MenuItemSortBy;
		private System.Windows.Forms.MenuItem MenuItemStatusSort;
		private System.Windows.Forms.MenuItem MenuItemQualitySort;
		private System.Windows.Forms.MenuItem MenuItemNameSort;
		private System.Windows.Forms.MenuItem MenuItemQuit;
		private System.Windows.Forms.MenuItem MenuItemAbout;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MainMenu LogMenu;
		private System.Windows.Forms.MenuItem SaveMenuItem;
		private System.Windows.Forms.MenuItem ClearMenuItem;
		public System.Windows.Forms.ComboBox ComboBoxApps;
		private System.Windows.Forms.CheckBox CheckBoxLaunchApp;
		public System.Windows.Forms.TabPage WiFiTab;
		public System.Windows.Forms.CheckBox CheckBoxSounds;
		public System.Windows.Forms.Label LabelTotalAP;
		public System.Windows.Forms.Label LabelSignal;
		public System.Windows.Forms.Label LabelStatus;
		public System.Windows.Forms.LinkLabel LabelViewSpots;
		public System.Windows.Forms.PictureBox PicBoxSpotIcon;
		public System.Windows.Forms.PictureBox PicBoxWiFiOnOff;
		public System.Windows.Forms.PictureBox PicBoxAutoManual;
		public System.Windows.Forms.PictureBox PicBoxSlider;
		public System.Windows.Forms.PictureBox pictureBox1;
		public System.Windows.Forms.Button ButtonRefresh;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		public System.Windows.Forms.CheckBox CheckBoxTurnWiFiOn;
		public System.Windows.Forms.CheckBox CheckBoxPromptWiFiOn;
		public System.Windows.Forms.ImageList APLargeImgList;
		public System.Windows.Forms.CheckBox CheckBoxGPS;
		public System.Windows.Forms.TabPage TabPageSrv;
		public System.Windows.Forms.ListBox ListBoxSrvLog;
		public System.Windows.Forms.Button ButtonPauseSrvLog;
		private System.Windows.Forms.TextBox TextBoxSrvLog;
		private System.Windows.Forms.TextBox TextBoxLog;
		private System.Windows.Forms.Button ButtonStopSrvr;
		public System.Windows.Forms.CheckBox CheckBoxWiFiSuspend;
		public System.Windows.Forms.Label LabelSrvrData;
		public System.Windows.Forms.TextBox TxtBxUser;
		public System.Windows.Forms.Panel PnlSrvrLogin;
		public System.Windows.Forms.Button BtnAccept;
		public System.Windows.Forms.Button BtnLogin;
		public System.Windows.Forms.TextBox TxtBxPswd;
		public System.Windows.Forms.Label LblPswd;
		public System.Windows.Forms.Label LblUser;

		/// <summary>
		/// Each of these delegates is created once in the constructor and passed to Invoke so that
		/// engine and server callbacks run their handlers on the UI thread. They must be assigned
		/// before the engine starts, or an early event would reach Invoke with a null delegate.
		/// </summary>
		private APAssociated m_APAssociatedFunc;
		private ManualAPVerifying m_ManualAPVerifyingFunc;
		private ManualAPConnectComplete m_ManualAPConnectCompleteFunc;
		private APVerifying m_APVerifyingFunc;
		private ManualTryingToConnect m_ManualTryingToConnectFunc;
		private APDisconnected m_APDisconnectedFunc;
		private APConnected m_APConnectedFunc;
		private APListUpdated m_APListUpdatedFunc;
		private TryingToConnect m_TryingToConnectFunc;
		private LogUpdated m_LogUpdatedFunc;
		private CacheListUpdated m_CacheListUpdatedFunc;
		private WiFiOff m_WiFiOffFunc;
		private UpdateWiFiOffData m_UpdateWiFiOffData;
		private WifiOn m_WiFiOnFunc;
		private ActivSyncDetected m_ActivSyncDetected;
		private Terminate m_Terminate;
		private ManualConnectFailed m_ManualConnectFailed;
		private SaveLog m_SaveLog;
		private CMMSuggestWiFiOff m_CMMSuggestWiFiOff;
		private GetSrvrAccessRes m_GetServerAccessRes;
		private GetSrvrCacheRetrieveRes m_GetServerCacheRetrieveRes;
		private GetSrvrClientRegRes m_GetServerClientRegRes;
		private GetSrvrConReportRes m_GetServerConReportRes;
		private GetSrvrConRes m_GetServerConRes;
		private GetSrvrLoginRes m_GetServerLoginRes;
		private GetSrvrPassRetRes m_GetServerPassRetRes;
		private GetSrvrTopologyRes m_GetServerTopologyRes;

		/// <summary>
		/// Helper objects that own the behaviour of each tab; the form forwards control events and
		/// engine notifications to them.
		/// </summary>
		public WiFiTab m_WiFiTab;
		public SpotsTab m_SpotsTab;
		private OptionsTab m_OptionsTab;
		private CacheTab m_CacheTab;
		public LogTab m_LogTab;
		public LogTab m_LogSrvTab;
		/// <summary>
		/// Set on every tab change; its starting value is the Spots tab.
		/// </summary>
		private TelteRexTabs m_LastTab;
		private NotifHandler m_NotifHandler;
		/// <summary>
		/// True while the tab control has its full height, false while it is shortened for the
		/// on-screen keyboard; OnSipShowing uses it so each resize is applied only once.
		/// </summary>
		private bool m_NormalSize;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released on an explicit dispose; base.Dispose runs
			// either way.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.TelteRexMenu = new System.Windows.Forms.MainMenu();
            this.ConnectMenuItem = new System.Windows.Forms.MenuItem();
            this.RightSoftKey = new System.Windows.Forms.MenuItem();
            this.MenuItemQuit = new System.Windows.Forms.MenuItem();
            this.MenuItemAbout = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.MenuItemRepair = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.MenuItemShowOnly = new System.Windows.Forms.MenuItem();
            this.MenuItemStrongAP = new System.Windows.Forms.MenuItem();
            this.MenuItemFreeAP = new System.Windows.Forms.MenuItem();
            this.MenuItemSortBy = new System.Windows.Forms.MenuItem();
            this.MenuItemStatusSort = new System.Windows.Forms.MenuItem();
            this.MenuItemQualitySort = new System.Windows.Forms.MenuItem();
            this.MenuItemNameSort = new System.Windows.Forms.MenuItem();
            this.TabControl = new System.Windows.Forms.TabControl();
            this.WiFiTab = new System.Windows.Forms.TabPage();
            this.PnlSrvrLogin = new System.Windows.Forms.Panel();
            this.TxtBxPswd = new System.Windows.Forms.TextBox();
            this.LblPswd = new System.Windows.Forms.Label();
            this.TxtBxUser = new System.Windows.Forms.TextBox();
            this.LblUser = new System.Windows.Forms.Label();
            this.BtnAccept = new System.Windows.Forms.Button();
            this.BtnLogin = new System.Windows.Forms.Button();
            this.LabelSrvrData = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.PicBoxSlider = new System.Windows.Forms.PictureBox();
            this.PicBoxAutoManual = new System.Windows.Forms.PictureBox();
            this.PicBoxWiFiOnOff = new System.Windows.Forms.PictureBox();
            this.PicBoxSpotIcon = new System.Windows.Forms.PictureBox();
            this.LabelViewSpots = new System.Windows.Forms.LinkLabel();
            this.LabelTotalAP = new System.Windows.Forms.Label();
            this.LabelSignal = new System.Windows.Forms.Label();
            this.LabelStatus = new System.Windows.Forms.Label();
            this.SpotsTab = new System.Windows.Forms.TabPage();
            this.ButtonRefresh = new System.Windows.Forms.Button();
            this.APListView = new System.Windows.Forms.ListView();
            this.IconHeader = new System.Windows.Forms.ColumnHeader();
            this.NameHeader = new System.Windows.Forms.ColumnHeader();
            this.SignalHeader = new System.Windows.Forms.ColumnHeader();
            this.TypeHeader = new System.Windows.Forms.ColumnHeader();
            this.APListMenu = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.APImgList = new System.Windows.Forms.ImageList();
            this.OptTab = new System.Windows.Forms.TabPage();
            this.CheckBoxWiFiSuspend = new System.Windows.Forms.CheckBox();
            this.CheckBoxGPS = new System.Windows.Forms.CheckBox();
            this.CheckBoxPromptWiFiOn = new System.Windows.Forms.CheckBox();
            this.CheckBoxTurnWiFiOn = new System.Windows.Forms.CheckBox();
            this.CheckBoxSounds = new System.Windows.Forms.CheckBox();
            this.CheckBoxLaunchApp = new System.Windows.Forms.CheckBox();
            this.ComboBoxApps = new System.Windows.Forms.ComboBox();
            this.TurnWiFiCheck = new System.Windows.Forms.CheckBox();
            this.DebugTab = new System.Windows.Forms.TabPage();
            this.ButtonClearCache = new System.Windows.Forms.Button();
            this.CacheListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.LogTab = new System.Windows.Forms.TabPage();
            this.ListBoxLog = new System.Windows.Forms.ListBox();
            this.TextBoxLog = new System.Windows.Forms.TextBox();
            this.ButtonPause = new System.Windows.Forms.Button();
            this.TabPageSrv = new System.Windows.Forms.TabPage();
            this.ButtonStopSrvr = new System.Windows.Forms.Button();
            this.ListBoxSrvLog = new System.Windows.Forms.ListBox();
            this.TextBoxSrvLog = new System.Windows.Forms.TextBox();
            this.ButtonPauseSrvLog = new System.Windows.Forms.Button();
            this.APLargeImgList = new System.Windows.Forms.ImageList();
            this.InputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBar2 = new System.Windows.Forms.ToolBar();
            this.LogMenu = new System.Windows.Forms.MainMenu();
            this.SaveMenuItem = new System.Windows.Forms.MenuItem();
            this.ClearMenuItem = new System.Windows.Forms.MenuItem();
            this.TabControl.SuspendLayout();
            this.WiFiTab.SuspendLayout();
            this.PnlSrvrLogin.SuspendLayout();
            this.SpotsTab.SuspendLayout();
            this.OptTab.SuspendLayout();
            this.DebugTab.SuspendLayout();
            this.LogTab.SuspendLayout();
            this.TabPageSrv.SuspendLayout();
            this.SuspendLayout();
            // 
            // TelteRexMenu
            // 
            this.TelteRexMenu.MenuItems.Add(this.ConnectMenuItem);
            this.TelteRexMenu.MenuItems.Add(this.RightSoftKey);
            // 
            // ConnectMenuItem
            // 
            this.ConnectMenuItem.Text = "Connect";
            this.ConnectMenuItem.Click += new System.EventHandler(this.OnConnect);
            // 
            // RightSoftKey
            // 
            this.RightSoftKey.MenuItems.Add(this.MenuItemQuit);
            this.RightSoftKey.MenuItems.Add(this.MenuItemAbout);
            this.RightSoftKey.MenuItems.Add(this.menuItem4);
            this.RightSoftKey.MenuItems.Add(this.MenuItemRepair);
            this.RightSoftKey.MenuItems.Add(this.menuItem3);
            this.RightSoftKey.MenuItems.Add(this.MenuItemShowOnly);
            this.RightSoftKey.MenuItems.Add(this.MenuItemSortBy);
            this.RightSoftKey.Text = "Menu";
            // 
            // MenuItemQuit
            // 
            this.MenuItemQuit.Text = "Quit";
            this.MenuItemQuit.Click += new System.EventHandler(this.OnQuit);
            // 
            // MenuItemAbout
            // 
            this.MenuItemAbout.Text = "About";
            this.MenuItemAbout.Click += new System.EventHandler(this.OnAbout);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // MenuItemRepair
            // 
            this.MenuItemRepair.Text = "Repair Wifi";
            this.MenuItemRepair.Click += new System.EventHandler(this.OnRepair);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // MenuItemShowOnly
            // 
            this.MenuItemShowOnly.MenuItems.Add(this.MenuItemStrongAP);
            this.MenuItemShowOnly.MenuItems.Add(this.MenuItemFreeAP);
            this.MenuItemShowOnly.Text = "Show Only";
            // 
            // MenuItemStrongAP
            // 
            this.MenuItemStrongAP.Text = "Strong Spots";
            this.MenuItemStrongAP.Click += new System.EventHandler(this.OnAPListFilter);
            // 
            // MenuItemFreeAP
            // 
            this.MenuItemFreeAP.Text = "Free Spots";
            this.MenuItemFreeAP.Click += new System.EventHandler(this.OnAPListFilter);
            // 
            // MenuItemSortBy
            // 
            this.MenuItemSortBy.MenuItems.Add(this.MenuItemStatusSort);
            this.MenuItemSortBy.MenuItems.Add(this.MenuItemQualitySort);
            this.MenuItemSortBy.MenuItems.Add(this.MenuItemNameSort);
            this.MenuItemSortBy.Text = "Sort By";
            // 
            // MenuItemStatusSort
            // 
            this.MenuItemStatusSort.Text = "Status";
            this.MenuItemStatusSort.Click += new System.EventHandler(this.OnSort);
            // 
            // MenuItemQualitySort
            // 
            this.MenuItemQualitySort.Text = "Quality";
            this.MenuItemQualitySort.Click += new System.EventHandler(this.OnSort);
            // 
            // MenuItemNameSort
            // 
            this.MenuItemNameSort.Text = "Name";
            this.MenuItemNameSort.Click += new System.EventHandler(this.OnSort);
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.WiFiTab);
            this.TabControl.Controls.Add(this.SpotsTab);
            this.TabControl.Controls.Add(this.OptTab);
            this.TabControl.Controls.Add(this.DebugTab);
            this.TabControl.Controls.Add(this.LogTab);
            this.TabControl.Controls.Add(this.TabPageSrv);
            this.TabControl.Location = new System.Drawing.Point(0, 0);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(240, 294);
            this.TabControl.TabIndex = 0;
            this.TabControl.SelectedIndexChanged += new System.EventHandler(this.OnTabChanged);
            // 
            // WiFiTab
            // 
            this.WiFiTab.AutoScroll = true;
            this.WiFiTab.BackColor = System.Drawing.Color.LightGray;
            this.WiFiTab.Controls.Add(this.PnlSrvrLogin);
            this.WiFiTab.Controls.Add(this.BtnAccept);
            this.WiFiTab.Controls.Add(this.BtnLogin);
            this.WiFiTab.Controls.Add(this.LabelSrvrData);
            this.WiFiTab.Controls.Add(this.pictureBox1);
            this.WiFiTab.Controls.Add(this.PicBoxSlider);
            this.WiFiTab.Controls.Add(this.PicBoxAutoManual);
            this.WiFiTab.Controls.Add(this.PicBoxWiFiOnOff);
            this.WiFiTab.Controls.Add(this.PicBoxSpotIcon);
            this.WiFiTab.Controls.Add(this.LabelViewSpots);
            this.WiFiTab.Controls.Add(this.LabelTotalAP);
            this.WiFiTab.Controls.Add(this.LabelSignal);
            this.WiFiTab.Controls.Add(this.LabelStatus);
            this.WiFiTab.Location = new System.Drawing.Point(0, 0);
            this.WiFiTab.Name = "WiFiTab";
            this.WiFiTab.Size = new System.Drawing.Size(240, 271);
            this.WiFiTab.Text = "Home";
            // 
            // PnlSrvrLogin
            // 
            this.PnlSrvrLogin.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.PnlSrvrLogin.Controls.Add(this.TxtBxPswd);
            this.PnlSrvrLogin.Controls.Add(this.LblPswd);
            this.PnlSrvrLogin.Controls.Add(this.TxtBxUser);
            this.PnlSrvrLogin.Controls.Add(this.LblUser);
            this.PnlSrvrLogin.Location = new System.Drawing.Point(1, 40);
            this.PnlSrvrLogin.Name = "PnlSrvrLogin";
            this.PnlSrvrLogin.Size = new System.Drawing.Size(180, 45);
            this.PnlSrvrLogin.Visible = false;
            // 
            // TxtBxPswd
            // 
            this.TxtBxPswd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.TxtBxPswd.Location = new System.Drawing.Point(60, 25);
            this.TxtBxPswd.Name = "TxtBxPswd";
            this.TxtBxPswd.PasswordChar = '*';
            this.TxtBxPswd.Size = new System.Drawing.Size(120, 19);
            this.TxtBxPswd.TabIndex = 66;
            // 
            // LblPswd
            // 
            this.LblPswd.Location = new System.Drawing.Point(2, 25);
            this.LblPswd.Name = "LblPswd";
            this.LblPswd.Size = new System.Drawing.Size(65, 20);
            this.LblPswd.Text = "Password:";
            // 
            // TxtBxUser
            // 
            this.TxtBxUser.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.TxtBxUser.Location = new System.Drawing.Point(60, 2);
            this.TxtBxUser.Name = "TxtBxUser";
            this.TxtBxUser.Size = new System.Drawing.Size(120, 19);
            this.TxtBxUser.TabIndex = 65;
            // 
            // LblUser
            // 
            this.LblUser.Location = new System.Drawing.Point(2, 2);
            this.LblUser.Name = "LblUser";
            this.LblUser.Size = new System.Drawing.Size(65, 20);
            this.LblUser.Text = "User:";
            // 
            // BtnAccept
            // 
            this.BtnAccept.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BtnAccept.Location = new System.Drawing.Point(182, 40);
            this.BtnAccept.Name = "BtnAccept";
            this.BtnAccept.Size = new System.Drawing.Size(56, 20);
            this.BtnAccept.TabIndex = 67;
            this.BtnAccept.Text = "Login";
            this.BtnAccept.Visible = false;
            // 
            // BtnLogin
            // 
            this.BtnLogin.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BtnLogin.Location = new System.Drawing.Point(182, 65);
            this.BtnLogin.Name = "BtnLogin";
            this.BtnLogin.Size = new System.Drawing.Size(56, 20);
            this.BtnLogin.TabIndex = 68;
            this.BtnLogin.Text = "Login";
            this.BtnLogin.Visible = false;
            // 
            // LabelSrvrData
            // 
            this.LabelSrvrData.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.LabelSrvrData.Location = new System.Drawing.Point(3, 61);
            this.LabelSrvrData.Name = "LabelSrvrData";
            this.LabelSrvrData.Size = new System.Drawing.Size(171, 25);
            this.LabelSrvrData.Text = "Server connection not available";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 162);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(240, 17);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // PicBoxSlider
            // 
            this.PicBoxSlider.Location = new System.Drawing.Point(0, 188);
            this.PicBoxSlider.Name = "PicBoxSlider";
            this.PicBoxSlider.Size = new System.Drawing.Size(240, 48);
            this.PicBoxSlider.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // PicBoxAutoManual
            // 
            this.PicBoxAutoManual.Location = new System.Drawing.Point(119, 86);
            this.PicBoxAutoManual.Name = "PicBoxAutoManual";
            this.PicBoxAutoManual.Size = new System.Drawing.Size(120, 76);
            this.PicBoxAutoManual.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // PicBoxWiFiOnOff
            // 
            this.PicBoxWiFiOnOff.Location = new System.Drawing.Point(0, 86);
            this.PicBoxWiFiOnOff.Name = "PicBoxWiFiOnOff";
            this.PicBoxWiFiOnOff.Size = new System.Drawing.Size(120, 76);
            this.PicBoxWiFiOnOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // PicBoxSpotIcon
            // 
            this.PicBoxSpotIcon.Location = new System.Drawing.Point(1, 1);
            this.PicBoxSpotIcon.Name = "PicBoxSpotIcon";
            this.PicBoxSpotIcon.Size = new System.Drawing.Size(16, 16);
            this.PicBoxSpotIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // LabelViewSpots
            // 
            this.LabelViewSpots.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
            this.LabelViewSpots.Location = new System.Drawing.Point(162, 42);
            this.LabelViewSpots.Name = "LabelViewSpots";
            this.LabelViewSpots.Size = new System.Drawing.Size(75, 13);
            this.LabelViewSpots.TabIndex = 59;
            this.LabelViewSpots.Text = "View spots";
            this.LabelViewSpots.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.LabelViewSpots.Click += new System.EventHandler(this.OnViewSpots);
            // 
            // LabelTotalAP
            // 
            this.LabelTotalAP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.LabelTotalAP.Location = new System.Drawing.Point(4, 42);
            this.LabelTotalAP.Name = "LabelTotalAP";
            this.LabelTotalAP.Size = new System.Drawing.Size(176, 19);
            // 
            // LabelSignal
            // 
            this.LabelSignal.Location = new System.Drawing.Point(5, 23);
            this.LabelSignal.Name = "LabelSignal";
            this.LabelSignal.Size = new System.Drawing.Size(227, 19);
            // 
            // LabelStatus
            // 
            this.LabelStatus.Location = new System.Drawing.Point(21, 2);
            this.LabelStatus.Name = "LabelStatus";
            this.LabelStatus.Size = new System.Drawing.Size(211, 15);
            this.LabelStatus.Text = "Loading...";
            // 
            // SpotsTab
            // 
            this.SpotsTab.AutoScroll = true;
            this.SpotsTab.Controls.Add(this.ButtonRefresh);
            this.SpotsTab.Controls.Add(this.APListView);
            this.SpotsTab.Location = new System.Drawing.Point(0, 0);
            this.SpotsTab.Name = "SpotsTab";
            this.SpotsTab.Size = new System.Drawing.Size(232, 268);
            this.SpotsTab.Text = "Spots";
            // 
            // ButtonRefresh
            // 
            this.ButtonRefresh.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonRefresh.Location = new System.Drawing.Point(0, 248);
            this.ButtonRefresh.Name = "ButtonRefresh";
            this.ButtonRefresh.Size = new System.Drawing.Size(232, 20);
            this.ButtonRefresh.TabIndex = 4;
            this.ButtonRefresh.Text = "Refresh List";
            // 
            // APListView
            // 
            this.APListView.BackColor = System.Drawing.Color.LightCyan;
            this.APListView.Columns.Add(this.IconHeader);
            this.APListView.Columns.Add(this.NameHeader);
            this.APListView.Columns.Add(this.SignalHeader);
            this.APListView.Columns.Add(this.TypeHeader);
            this.APListView.ContextMenu = this.APListMenu;
            this.APListView.Dock = System.Windows.Forms.DockStyle.Top;
            this.APListView.FullRowSelect = true;
            this.APListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.APListView.Location = new System.Drawing.Point(0, 0);
            this.APListView.Name = "APListView";
            this.APListView.Size = new System.Drawing.Size(232, 225);
            this.APListView.SmallImageList = this.APImgList;
            this.APListView.TabIndex = 3;
            this.APListView.View = System.Windows.Forms.View.Details;
            this.APListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnSort);
            // 
            // IconHeader
            // 
            this.IconHeader.Text = "!";
            this.IconHeader.Width = 20;
            // 
            // NameHeader
            // 
            this.NameHeader.Text = "Name";
            this.NameHeader.Width = 80;
            // 
            // SignalHeader
            // 
            this.SignalHeader.Text = "Signal";
            this.SignalHeader.Width = 60;
            // 
            // TypeHeader
            // 
            this.TypeHeader.Text = "Status";
            this.TypeHeader.Width = 60;
            // 
            // APListMenu
            // 
            this.APListMenu.MenuItems.Add(this.menuItem1);
            this.APListMenu.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Connect";
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Enter Key...";
            // 
            // APImgList
            // 
            this.APImgList.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // OptTab
            // 
            this.OptTab.AutoScroll = true;
            this.OptTab.Controls.Add(this.CheckBoxWiFiSuspend);
            this.OptTab.Controls.Add(this.CheckBoxGPS);
            this.OptTab.Controls.Add(this.CheckBoxPromptWiFiOn);
            this.OptTab.Controls.Add(this.CheckBoxTurnWiFiOn);
            this.OptTab.Controls.Add(this.CheckBoxSounds);
            this.OptTab.Controls.Add(this.CheckBoxLaunchApp);
            this.OptTab.Controls.Add(this.ComboBoxApps);
            this.OptTab.Controls.Add(this.TurnWiFiCheck);
            this.OptTab.Location = new System.Drawing.Point(0, 0);
            this.OptTab.Name = "OptTab";
            this.OptTab.Size = new System.Drawing.Size(232, 268);
            this.OptTab.Text = "Options";
            // 
            // CheckBoxWiFiSuspend
            // 
            this.CheckBoxWiFiSuspend.Location = new System.Drawing.Point(7, 187);
            this.CheckBoxWiFiSuspend.Name = "CheckBoxWiFiSuspend";
            this.CheckBoxWiFiSuspend.Size = new System.Drawing.Size(207, 20);
            this.CheckBoxWiFiSuspend.TabIndex = 26;
            this.CheckBoxWiFiSuspend.Text = "Check WiFi when suspended";
            // 
            // CheckBoxGPS
            // 
            this.CheckBoxGPS.Location = new System.Drawing.Point(7, 161);
            this.CheckBoxGPS.Name = "CheckBoxGPS";
            this.CheckBoxGPS.Size = new System.Drawing.Size(100, 20);
            this.CheckBoxGPS.TabIndex = 25;
            this.CheckBoxGPS.Text = "Enable GPS";
            // 
            // CheckBoxPromptWiFiOn
            // 
            this.CheckBoxPromptWiFiOn.Location = new System.Drawing.Point(31, 135);
            this.CheckBoxPromptWiFiOn.Name = "CheckBoxPromptWiFiOn";
            this.CheckBoxPromptWiFiOn.Size = new System.Drawing.Size(183, 20);
            this.CheckBoxPromptWiFiOn.TabIndex = 24;
            this.CheckBoxPromptWiFiOn.Text = "Ask for confirmation";
            // 
            // CheckBoxTurnWiFiOn
            // 
            this.CheckBoxTurnWiFiOn.Location = new System.Drawing.Point(7, 109);
            this.CheckBoxTurnWiFiOn.Name = "CheckBoxTurnWiFiOn";
            this.CheckBoxTurnWiFiOn.Size = new System.Drawing.Size(226, 20);
            this.CheckBoxTurnWiFiOn.TabIndex = 23;
            this.CheckBoxTurnWiFiOn.Text = "Turn WiFi on when started";
            // 
            // CheckBoxSounds
            // 
            this.CheckBoxSounds.Location = new System.Drawing.Point(7, 57);
            this.CheckBoxSounds.Name = "CheckBoxSounds";
            this.CheckBoxSounds.Size = new System.Drawing.Size(182, 20);
            this.CheckBoxSounds.TabIndex = 22;
            this.CheckBoxSounds.Text = "Disable sounds";
            // 
            // CheckBoxLaunchApp
            // 
            this.CheckBoxLaunchApp.Location = new System.Drawing.Point(7, 3);
            this.CheckBoxLaunchApp.Name = "CheckBoxLaunchApp";
            this.CheckBoxLaunchApp.Size = new System.Drawing.Size(225, 20);
            this.CheckBoxLaunchApp.TabIndex = 21;
            this.CheckBoxLaunchApp.Text = "When connected, launch:";
            this.CheckBoxLaunchApp.Click += new System.EventHandler(this.OnCheckBoxLaunchClick);
            // 
            // ComboBoxApps
            // 
            this.ComboBoxApps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ComboBoxApps.Location = new System.Drawing.Point(39, 29);
            this.ComboBoxApps.Name = "ComboBoxApps";
            this.ComboBoxApps.Size = new System.Drawing.Size(201, 22);
            this.ComboBoxApps.TabIndex = 20;
            // 
            // TurnWiFiCheck
            // 
            this.TurnWiFiCheck.Location = new System.Drawing.Point(7, 83);
            this.TurnWiFiCheck.Name = "TurnWiFiCheck";
            this.TurnWiFiCheck.Size = new System.Drawing.Size(226, 20);
            this.TurnWiFiCheck.TabIndex = 2;
            this.TurnWiFiCheck.Text = "Turn WiFi off when closed";
            // 
            // DebugTab
            // 
            this.DebugTab.AutoScroll = true;
            this.DebugTab.Controls.Add(this.ButtonClearCache);
            this.DebugTab.Controls.Add(this.CacheListView);
            this.DebugTab.Location = new System.Drawing.Point(0, 0);
            this.DebugTab.Name = "DebugTab";
            this.DebugTab.Size = new System.Drawing.Size(232, 268);
            this.DebugTab.Text = "Dbg";
            // 
            // ButtonClearCache
            // 
            this.ButtonClearCache.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonClearCache.Location = new System.Drawing.Point(0, 248);
            this.ButtonClearCache.Name = "ButtonClearCache";
            this.ButtonClearCache.Size = new System.Drawing.Size(232, 20);
            this.ButtonClearCache.TabIndex = 5;
            this.ButtonClearCache.Text = "Clear Cache";
            // 
            // CacheListView
            // 
            this.CacheListView.Columns.Add(this.columnHeader1);
            this.CacheListView.Columns.Add(this.columnHeader2);
            this.CacheListView.Columns.Add(this.columnHeader7);
            this.CacheListView.Columns.Add(this.columnHeader4);
            this.CacheListView.Columns.Add(this.columnHeader5);
            this.CacheListView.Columns.Add(this.columnHeader6);
            this.CacheListView.Dock = System.Windows.Forms.DockStyle.Top;
            this.CacheListView.FullRowSelect = true;
            this.CacheListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.CacheListView.Location = new System.Drawing.Point(0, 0);
            this.CacheListView.Name = "CacheListView";
            this.CacheListView.Size = new System.Drawing.Size(232, 225);
            this.CacheListView.SmallImageList = this.APImgList;
            this.CacheListView.TabIndex = 4;
            this.CacheListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 60;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "DB";
            this.columnHeader2.Width = 35;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Mac";
            this.columnHeader7.Width = 58;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "C";
            this.columnHeader4.Width = 19;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "T";
            this.columnHeader5.Width = 19;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Age";
            this.columnHeader6.Width = 34;
            // 
            // LogTab
            // 
            this.LogTab.Controls.Add(this.ListBoxLog);
            this.LogTab.Controls.Add(this.TextBoxLog);
            this.LogTab.Controls.Add(this.ButtonPause);
            this.LogTab.Location = new System.Drawing.Point(0, 0);
            this.LogTab.Name = "LogTab";
            this.LogTab.Size = new System.Drawing.Size(232, 268);
            this.LogTab.Text = "Log";
            // 
            // ListBoxLog
            // 
            this.ListBoxLog.BackColor = System.Drawing.Color.PeachPuff;
            this.ListBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBoxLog.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ListBoxLog.Location = new System.Drawing.Point(0, 0);
            this.ListBoxLog.Name = "ListBoxLog";
            this.ListBoxLog.Size = new System.Drawing.Size(232, 223);
            this.ListBoxLog.TabIndex = 2;
            this.ListBoxLog.SelectedIndexChanged += new System.EventHandler(this.ListBoxLog_SelectedIndexChanged);
            // 
            // TextBoxLog
            // 
            this.TextBoxLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TextBoxLog.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.TextBoxLog.Location = new System.Drawing.Point(0, 229);
            this.TextBoxLog.Name = "TextBoxLog";
            this.TextBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.TextBoxLog.Size = new System.Drawing.Size(232, 19);
            this.TextBoxLog.TabIndex = 5;
            // 
            // ButtonPause
            // 
            this.ButtonPause.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonPause.Location = new System.Drawing.Point(0, 248);
            this.ButtonPause.Name = "ButtonPause";
            this.ButtonPause.Size = new System.Drawing.Size(232, 20);
            this.ButtonPause.TabIndex = 1;
            this.ButtonPause.Text = "Pause";
            // 
            // TabPageSrv
            // 
            this.TabPageSrv.Controls.Add(this.ButtonStopSrvr);
            this.TabPageSrv.Controls.Add(this.ListBoxSrvLog);
            this.TabPageSrv.Controls.Add(this.TextBoxSrvLog);
            this.TabPageSrv.Controls.Add(this.ButtonPauseSrvLog);
            this.TabPageSrv.Location = new System.Drawing.Point(0, 0);
            this.TabPageSrv.Name = "TabPageSrv";
            this.TabPageSrv.Size = new System.Drawing.Size(232, 268);
            this.TabPageSrv.Text = "Srv";
            // 
            // ButtonStopSrvr
            // 
            this.ButtonStopSrvr.Location = new System.Drawing.Point(3, 251);
            this.ButtonStopSrvr.Name = "ButtonStopSrvr";
            this.ButtonStopSrvr.Size = new System.Drawing.Size(73, 20);
            this.ButtonStopSrvr.TabIndex = 5;
            this.ButtonStopSrvr.Text = "Activate";
            // 
            // ListBoxSrvLog
            // 
            this.ListBoxSrvLog.BackColor = System.Drawing.Color.PeachPuff;
            this.ListBoxSrvLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBoxSrvLog.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.ListBoxSrvLog.Location = new System.Drawing.Point(0, 0);
            this.ListBoxSrvLog.Name = "ListBoxSrvLog";
            this.ListBoxSrvLog.Size = new System.Drawing.Size(232, 222);
            this.ListBoxSrvLog.TabIndex = 3;
            this.ListBoxSrvLog.SelectedIndexChanged += new System.EventHandler(this.ListBoxSrvLog_SelectedIndexChanged);
            // 
            // TextBoxSrvLog
            // 
            this.TextBoxSrvLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TextBoxSrvLog.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.TextBoxSrvLog.Location = new System.Drawing.Point(0, 229);
            this.TextBoxSrvLog.Name = "TextBoxSrvLog";
            this.TextBoxSrvLog.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.TextBoxSrvLog.Size = new System.Drawing.Size(232, 19);
            this.TextBoxSrvLog.TabIndex = 4;
            // 
            // ButtonPauseSrvLog
            // 
            this.ButtonPauseSrvLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonPauseSrvLog.Location = new System.Drawing.Point(0, 248);
            this.ButtonPauseSrvLog.Name = "ButtonPauseSrvLog";
            this.ButtonPauseSrvLog.Size = new System.Drawing.Size(232, 20);
            this.ButtonPauseSrvLog.TabIndex = 2;
            this.ButtonPauseSrvLog.Text = "Pause";
            // 
            // APLargeImgList
            // 
            this.APLargeImgList.ImageSize = new System.Drawing.Size(32, 32);
            // 
            // InputPanel
            // 
            this.InputPanel.EnabledChanged += new System.EventHandler(this.OnSipShowing);
            // 
            // toolBar1
            // 
            this.toolBar1.Name = "toolBar1";
            // 
            // toolBar2
            // 
            this.toolBar2.Name = "toolBar2";
            // 
            // LogMenu
            // 
            this.LogMenu.MenuItems.Add(this.SaveMenuItem);
            this.LogMenu.MenuItems.Add(this.ClearMenuItem);
            // 
            // SaveMenuItem
            // 
            this.SaveMenuItem.Text = "Save";
            // 
            // ClearMenuItem
            // 
            this.ClearMenuItem.Text = "Clear";
            // 
            // TelteRexForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.TabControl);
            this.KeyPreview = true;
            this.Name = "TelteRexForm";
            this.Text = "TelteRex (Beta)";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.TabControl.ResumeLayout(false);
            this.WiFiTab.ResumeLayout(false);
            this.PnlSrvrLogin.ResumeLayout(false);
            this.SpotsTab.ResumeLayout(false);
            this.OptTab.ResumeLayout(false);
            this.DebugTab.ResumeLayout(false);
            this.LogTab.ResumeLayout(false);
            this.TabPageSrv.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		/// <summary>
		/// Copies saved settings from the registry into the controls and tab helpers, using the
		/// second argument of each getter as the default when a value is absent. It needs
		/// m_SpotsTab, m_WiFiTab and m_OptionsTab to exist, so it may only run after the
		/// constructor has created them.
		/// </summary>
		private void ReadOptions()
		{
			RegKey regKey = new RegKey();

			CheckBoxWiFiSuspend.Checked		= regKey.GetBool( "CheckWiFiSuspended", true );
			CheckBoxTurnWiFiOn.Checked		= regKey.GetBool( "TurnOnStartup", false );
			CheckBoxPromptWiFiOn.Checked	= regKey.GetBool( "PromptOnStartup", false );
			CheckBoxSounds.Checked			= regKey.GetBool( "DisableSounds", false );
			MenuItemStrongAP.Checked		= regKey.GetBool( "ShowStongAP", false );	
			MenuItemFreeAP.Checked			= regKey.GetBool( "ShowFreeAP", false );
			CheckBoxLaunchApp.Checked		= regKey.GetBool( "LaunchApp", false );
			TurnWiFiCheck.Checked			= regKey.GetBool( "TurnWiFiOff", false );
			
			m_SpotsTab.SortDown				= regKey.GetBool("SortOrder", false );
			// Keeps the same rule as OnCheckBoxLaunchClick: the application combo is usable only
			// while launching is enabled.
			ComboBoxApps.Enabled			= CheckBoxLaunchApp.Checked;

            // Asking for confirmation is pointless when WiFi is switched on unconditionally, so
            // the prompt option is disabled in that case.
            CheckBoxPromptWiFiOn.Enabled = !CheckBoxTurnWiFiOn.Checked;

            // Enum values are stored as integers; an unknown stored integer is cast through
            // unchanged.
            m_WiFiTab.PowerOperMode = (TelteRexEngine.Cmm.ModeOfOperation)regKey.GetInt("PowerMode", (int)TelteRexEngine.Cmm.ModeOfOperation.NormalPower);
			m_SpotsTab.SortType				= (APList.SortType)regKey.GetInt("SortType", (int)APList.SortType.SortByName );
			
			// Marks the saved sort type in the menu and appends a direction suffix; a stored value
			// matching none of the three cases leaves every sort item unchecked.
			switch( m_SpotsTab.SortType )
			{
				case( APList.SortType.SortByName ):
					SetSortMenuItem( MenuItemNameSort );
					break;

				case( APList.SortType.SortByQuality ):
					SetSortMenuItem( MenuItemQualitySort );
					break;

				case( APList.SortType.SortByType ):
					SetSortMenuItem( MenuItemStatusSort );		
					break;
			}

			// Without a saved value the default is Internet Explorer.
			m_OptionsTab.AppToRun			= regKey.GetStr("AppToRun", "Internet Explorer" );

			regKey.Close();
		}

		/// <summary>
		/// Checks the given sort menu item and appends the direction string to its current text, so
		/// its text must be the plain base name when this is called.
		/// </summary>
		private void SetSortMenuItem( MenuItem _MenuItem )
		{
			_MenuItem.Checked = true;					
			if( m_SpotsTab.SortDown )
			{
				_MenuItem.Text += TelteRex.Resources.Strings.Asc;
			}
			else
			{
				_MenuItem.Text += TelteRex.Resources.Strings.Desc;
			}
		}
			
		/// <summary>
		/// Writes the same registry values that ReadOptions reads, under the same names, so a
		/// change to one key name must be made in both methods.
		/// </summary>
		private void SaveOptions()
		{
			RegKey regKey = new RegKey();
			
			regKey.Set("CheckWiFiSuspended" ,CheckBoxWiFiSuspend.Checked );
			regKey.Set("TurnOnStartup",	CheckBoxTurnWiFiOn.Checked );
			regKey.Set("PromptOnStartup",CheckBoxPromptWiFiOn.Checked );
			regKey.Set("DisableSounds" ,CheckBoxSounds.Checked );
			regKey.Set("LaunchApp" ,CheckBoxLaunchApp.Checked );
			regKey.Set("ShowStongAP" ,MenuItemStrongAP.Checked );
			regKey.Set("ShowFreeAP" ,MenuItemFreeAP.Checked );
			regKey.Set("TurnWiFiOff" ,TurnWiFiCheck.Checked );
			regKey.Set("SortOrder" ,m_SpotsTab.SortDown );
			regKey.Set("SortType",(int)m_SpotsTab.SortType );
			regKey.Set("PowerMode",(int)m_WiFiTab.PowerOperMode );
			regKey.Set("AppToRun" ,m_OptionsTab.AppToRun );
			
			regKey.Close();
		}

		/// <summary>
		/// Reads the saved options, then pushes the engine-facing ones into the connection manager.
		/// StartTelteRexMobile calls this before VerifyWiFi because VerifyWiFi reads the turn-on
		/// and prompt checkboxes.
		/// </summary>
		private void LoadOptions()
		{			
			ReadOptions();

			TelteRexEngine.Engine.Cmm.CheckWiFiOnSuspend	= CheckBoxWiFiSuspend.Checked;
			// The checkbox means "disable sounds", so the engine flag is its inverse.
			TelteRexEngine.Engine.Cmm.PlaySounds			= !CheckBoxSounds.Checked;
			TelteRexEngine.Engine.Cmm.OperationMode			= m_WiFiTab.PowerOperMode;
		}

		/// <summary>
		/// Log listener callback, which may arrive on any thread; it is marshalled through the
		/// LogUpdated delegate to AddToLog, which picks the engine or server log list by source.
		/// </summary>
		public void Report(Util.LogSource source, string msg)
		{
			if( !Engine.Quitting )
			{
				Invoke( m_LogUpdatedFunc, new object[] { source, msg });
			}
		}

		/// <summary>
		/// Maps each server response ID to its UI handler and runs it on the UI thread with the
		/// response payload; an unlisted ID is only written to the server log.
		/// </summary>
		public void SendServerResponse( Prot.Enums.CCMPResIDS resID, object evntData )
		{
			switch( resID )
			{
				case( Prot.Enums.CCMPResIDS.CCMP_RES_ID_ACCESS_RES ):
					Invoke( m_GetServerAccessRes, new object[] { evntData });
					break;

				case( Prot.Enums.CCMPResIDS.CCMP_RES_ID_CACHE_RETRIVE ):
					Invoke( m_GetServerCacheRetrieveRes, new object[] { evntData });
					break;

				case( Prot.Enums.CCMPResIDS.CCMP_RES_ID_CLIENT_REG ):
					Invoke( m_GetServerClientRegRes, new object[] { evntData });
					break;

				case( Prot.Enums.CCMPResIDS.CCMP_RES_ID_CON_REPORT ):
					Invoke( m_GetServerConReportRes, new object[] { evntData });
					break;

				case( Prot.Enums.CCMPResIDS.CCMP_RES_ID_CON_RES ):
					Invoke( m_GetServerConRes, new object[] { evntData });
					break;

				case( Prot.Enums.CCMPResIDS.CCMP_RES_ID_LOGIN_RES ):
					Invoke( m_GetServerLoginRes, new object[] { evntData });								
					break;

				case( Prot.Enums.CCMPResIDS.CCMP_RES_ID_PASS_RET ):
					Invoke( m_GetServerPassRetRes, new object[] { evntData });								
					break;

				case( Prot.Enums.CCMPResIDS.CCMP_RES_ID_TOPOLOGY_RES ):
					Invoke( m_GetServerTopologyRes, new object[] { evntData } );
					break;

				default:
					Log.SrvrLogTNSprtd( "SendServerResponse "+resID, resID.GetType() );
					break;
			}
		}

		/// <summary>
		/// Hides Control.Invoke for calls made inside this class. Once the engine is quitting it
		/// returns null without touching the form, so late callbacks during shutdown do not reach a
		/// closing window. The base call is synchronous, so the calling thread waits until the UI
		/// thread has finished the handler.
		/// </summary>
		public object Invoke( System.Delegate method, params object[] args )
		{
			if( !Engine.Quitting )
			{
				return base.Invoke( method, args );
			}
			else
			{
				return null;
			}
		}

		#endregion

		#region implemetation of TelteRexEngine.EventsProc

		/// <summary>
		/// Writes both log lists out; both calls pass an empty string to Save.
		/// </summary>
		public void SaveLogFunc()
		{
			m_LogTab.Save( string.Empty );
			m_LogSrvTab.Save( string.Empty );
		}

		/// <summary>
		/// Runs on the UI thread via m_LogUpdatedFunc; server messages go to the server log tab,
		/// everything else to the main log tab.
		/// </summary>
		public void AddToLog( LogSource _Source, string _LogStr )
		{
			if( _Source == LogSource.Server )
			{
				m_LogSrvTab.Add( _LogStr );
			}
			else
			{
				m_LogTab.Add( _LogStr );
			}
		}

		/// <summary>
		/// Entry point for engine notifications. Each recognised type is sent through Invoke to its
		/// handler, with the payload cast by `as`, so a payload of the wrong type reaches the
		/// handler as null. Any exception, including one from a handler running under Invoke, is
		/// caught and logged so it does not propagate back into the engine.
		/// </summary>
		public void SendEvent( Engine2GUIMsg _EventType, object _EventData )
		{
			try
			{
				if( !Engine.Quitting )
				{
					switch( _EventType )
					{
						case( Engine2GUIMsg.EngineAPListUpdated ):
							Invoke( m_APListUpdatedFunc );
							break;

						case( Engine2GUIMsg.EngineAPConnected ):
							// Connect and disconnect notices are not shown while the connection
							// manager is in WiFi-off mode.
							if( !Engine.Cmm.WifiOffMode )
							{
								Invoke( m_APConnectedFunc );
							}
							break;

						case( Engine2GUIMsg.EngineAPDisconnected ):
							if( !Engine.Cmm.WifiOffMode )
							{
								Invoke( m_APDisconnectedFunc );
							}
							break;

						case( Engine2GUIMsg.EngineAPVerifying ):
							Invoke(	m_APVerifyingFunc, new Object[] { _EventData as Prot.APInfo });
							break;

						case( Engine2GUIMsg.EngineManualAPVerifying ):
							Invoke(	m_ManualAPVerifyingFunc, new Object[] { _EventData as string });
							break;

						case( Engine2GUIMsg.EngineManualAPConnectComplete ):
							Invoke( m_ManualAPConnectCompleteFunc);
							break;

						case( Engine2GUIMsg.EngineManualTryingToConnect ):
							Invoke(	m_ManualTryingToConnectFunc, new Object[] { _EventData as string });
							break;

						case( Engine2GUIMsg.EngineAPAssociated ):
							Invoke( m_APAssociatedFunc, new Object[] { _EventData as Prot.APInfo });
							break;

						case( Engine2GUIMsg.EngineTryingToConnect):
							Invoke(	m_TryingToConnectFunc, new Object[] { _EventData as Prot.APInfo } );
							break;

						case( Engine2GUIMsg.EngineLogUpdated ):
							Invoke(	m_LogUpdatedFunc, new Object[] { LogSource.Engine, _EventData as string } );
							break;

						case( Engine2GUIMsg.EngineCacheListUpdated ):
							Invoke( m_CacheListUpdatedFunc );
							break;

						case( Engine2GUIMsg.EngineUpdateWifiOffData ):
							Invoke( m_UpdateWiFiOffData );
							break;

						case( Engine2GUIMsg.EngineWifiOff ):
							Invoke( m_WiFiOffFunc );
							break;

						case( Engine2GUIMsg.EngineWifiOn ):
							Invoke( m_WiFiOnFunc );
							break;

						case( Engine2GUIMsg.EngineManualConnectFailed ):
							Invoke( m_ManualConnectFailed , new Object[] {_EventData as string } );
							break;

						case( Engine2GUIMsg.EngineActivSyncDetected ):
							Invoke( m_ActivSyncDetected );
							break;

						case( Engine2GUIMsg.EngineTerminate ):
							Invoke( m_Terminate );
							break;

						case(Engine2GUIMsg.EngineCMMSuggestWiFiOff):
							Invoke( m_CMMSuggestWiFiOff );
							break;

						case(Engine2GUIMsg.EngineSaveLog):
							Invoke( m_SaveLog );
							break;

						default:
							Log.DbgLog("Event of kind: {0} is not supported!", _EventType );
							break;
					}
				}
			}
			catch( Exception e )
			{
				Log.DbgLog( true, "SendEvent: {0}", e.ToString() );
			}
		}

		/// <summary>
		/// Refreshes the spots list, the cache list and the home-tab totals together, and only
		/// while WiFi is on, so a list update that arrives after WiFi is switched off leaves the
		/// last display in place.
		/// </summary>
		private void APListUpdatedFunc()	
		{
			try
			{
				if( Engine.WiFiOn )
				{
					m_SpotsTab.Update();
					m_CacheTab.Update();
					m_WiFiTab.UpdateTotals( m_SpotsTab.SpotsList );
				}
			}
			catch( System.Exception e )
			{
				Log.DbgLog( true, "APListUpdatedFunc: {0}", e.ToString() );
			}
		}

		/// <summary>
		/// Lets the WiFi tab work out the new power mode from the click position, then saves all
		/// options at once so the mode persists without pressing Apply.
		/// </summary>
		private void SliderPowerValueChanged( object sender, MouseEventArgs e )
		{
			try
			{
				m_WiFiTab.SliderPowerValueChanged( e );

				SaveOptions();
			}
			catch( System.Exception exc )
			{
				Log.DbgLog( true,"SliderPowerValueChanged: {0}", exc.ToString() );
			}
		}

		/// <summary>
		/// Shows the connecting state on the home tab and marks the spot's row as connecting in the
		/// list.
		/// </summary>
		private void TryingToConnectFunc( Prot.APInfo _APInfo )
		{
			try
			{
				m_WiFiTab.TryingToConnectState( _APInfo );
				m_SpotsTab.UpdateStatus( _APInfo, Strings.Connecting );
			}
			catch( System.Exception e )
			{
				Log.DbgLog( true,"TryingToConnectFunc: {0}", e.ToString() );
			}
		}

        /// <summary>
        /// Manual connections report only an SSID, so the matching entry is looked up in the
        /// current spots list and handled like an automatic attempt.
        /// </summary>
        private void ManualTryingToConnectFunc(	string _SSID )
		{
			try
			{
				Prot.APInfo apInfo = m_SpotsTab.SpotsList.Find( _SSID );
				TryingToConnectFunc( apInfo );
			}
			catch( System.Exception e )
			{
				Log.DbgLog( true,"ManualTryingToConnectFunc: {0}", e.ToString() );
			}
		}

		private void APVerifyingFunc( Prot.APInfo _APInfo )
		{
			try
			{
				m_WiFiTab.VerifyingState( _APInfo );
				m_SpotsTab.UpdateStatus( _APInfo, Strings.Verifying );
			}
			catch( System.Exception e )
			{
				Log.DbgLog( true,"APVerifyingFunc: {0}", e.ToString() );
			}
		}

		/// <summary>
		/// Routes engine-requested termination through OnQuit, so the normal closing path (engine
		/// stop, option save, optional WiFi off) runs.
		/// </summary>
		private void TerminateFunc()
		{
			try
			{
				this.OnQuit( null, EventArgs.Empty );
			}
			catch( System.Exception e )
			{
				Log.DbgLog( true,"TerminateFunc: {0}", e.ToString() );
			}
		}

		/// <summary>
		/// Resets the display as for a disconnect before showing the failure notification for that
		/// SSID. Only the exception message is logged here, not the full trace.
		/// </summary>
		private void ManualConnectFailedFunc( string _SSID )
		{
			try
			{
				APDisconnectedFunc();
				GUINative.ShowBadConnectNotif( _SSID );
			}
			catch( System.Exception exc )
			{
				Log.DbgLog( true,"ManualConnectFailedFunc: {0}", exc.Message );
			}
		}

        private void CMMSuggestWiFiOffFunc()
        {
			try
			{
				GUINative.ShowAutoFailConnect();
			}
			catch( System.Exception e )
			{
				Log.DbgLog( true,"CMMSuggestWiFiOffFunc: {0}", e.ToString() );
			}
        }

		/// <summary>
		/// Same as APVerifyingFunc, except that the spot is looked up by SSID first.
		/// </summary>
		private void ManualAPVerifyingFunc( string _SSID )
		{
			try
			{
				Prot.APInfo apInfo = m_SpotsTab.SpotsList.Find( _SSID );
				m_WiFiTab.VerifyingState( apInfo );
				m_SpotsTab.UpdateStatus( apInfo, Strings.Verifying );
			}
			catch( System.Exception e )
			{
				Log.DbgLog( true,"ManualAPVerifyingFunc: {0}", e.ToString() );
			}
		}

		/// <summary>
		/// Reloads the spots list, then refreshes the home-tab status from it, so the status
		/// reflects the list after the manual connection.
		/// </summary>
		private void ManualAPConnectCompleteFunc()
		{
			try
			{
				m_SpotsTab.Update();
				m_WiFiTab.UpdateAPStatus( m_SpotsTab.SpotsList );
			}
			catch( System.Exception e )
			{
				Log.DbgLog( true,"ManualAPConnectCompleteFunc: {0}", e.ToString() );
			}
		}

		private void APAssociatedFunc( Prot.APInfo _APInfo )
		{
			try
			{
				m_WiFiTab.AssociatedState( _APInfo );
			}
			catch( System.Exception e )
			{
				Log.DbgLog( true,"APAssociatedFunc: {0}", e.ToString() );
			}
		}

		private void UpdateWiFiOffDataFunc()
		{
			try
			{
				m_WiFiTab.UpdateWiFiOffState();
			}
			catch( System.Exception e )
			{
				Log.DbgLog( true,"UpdateWiFiOffDataFunc: {0}", e.ToString() );
			}
		}

		/// <summary>
		/// The spots tab is updated first because UpdateAPStatus reads the updated spots list. The
		/// today-screen connect flag is then cleared.
		/// </summary>
		private void APDisconnectedFunc()
		{
			try
			{
				m_SpotsTab.APDisconnected(); 
				m_WiFiTab.UpdateAPStatus( m_SpotsTab.SpotsList );
				m_WiFiTab.TodayConnectState = false;
			}
			catch( System.Exception e )
			{
				Log.DbgLog( true, "APDisconnectedFunc: {0}", e.ToString() );
			}
		}

		/// <summary>
		/// Clears pending notifications, updates the list and home status in the same order as
		/// APDisconnectedFunc, and sets the today-screen flag. If launching is enabled and a path
		/// is configured, the application is started only when no window with its name is found, so
		/// a connection that repeats does not start a second copy.
		/// </summary>
		private void APConnectedFunc()
		{		
			try
			{
				GUINative.RemoveAllNotifs();
			
				m_SpotsTab.APConnected();
				m_WiFiTab.UpdateAPStatus( m_SpotsTab.SpotsList );
				m_WiFiTab.TodayConnectState = true;
				// application launching
				if( CheckBoxLaunchApp.Checked )
				{
					string fileName = m_OptionsTab.AppToRun;
					if( fileName != string.Empty )
					{
						IntPtr winHandle = FindWindow( null, m_OptionsTab.AppNameToRun);
						if( winHandle == IntPtr.Zero )
						{
							Process.Start( fileName, string.Empty );
						}
					}
				}
			}
			catch( System.Exception e )
			{
				Log.DbgLog( true, "APConnectedFunc: {0}", e.ToString() );
			}
		}

	    /// <summary>
	    /// Find the first window that matches the class name and window name.
	    /// See the native function FindWindow.
	    /// </summary>
	    /// <param name="className">Name of the class.</param>
	    /// <param name="wndName">Name of the WND.</param>
	    /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("CoreDll.dll")]
	    internal static extern IntPtr FindWindow(string className, string wndName );

		#region returns from server - update status bar about the user that is connected

			/// <summary>
			/// The login button acts as a toggle: it reads "Login" for a guest session and "Logout"
			/// for a named user. The button becomes visible once the server has answered.
			/// </summary>
			private void SetConnectingAsText()
			{
				string user ="";
				if( User.IsGuest )
				{
					user = "Guest";
					BtnLogin.Text = "Login";
				}
				else
				{
					user = User.CurrUserName;
					BtnLogin.Text = "Logout";
				}
				LabelSrvrData.Text = string.Format("Connecting as {0}", user );
				BtnLogin.Visible = true;
			}

			/// <summary>
			/// The access response payload is not used; only the status text is refreshed.
			/// </summary>
			private void GetSrvrAccessResFunc( object _SrvrData )
			{
				try
				{
					SetConnectingAsText();
				}
				catch( System.Exception e )
				{
					Log.DbgLog( true,"GetSrvrAccessResFunc: {0}", e.ToString() );
				}
			}

			private void GetSrvrCacheRetrieveResFunc( object _SrvrData )
			{
				try
				{
					Log.NotImp("GetSrvrCacheRetrieveResFunc");
				}
				catch( System.Exception e )
				{
					Log.DbgLog( true,"GetSrvrCacheRetrieveResFunc: {0}", e.ToString() );
				}
			}

			/// <summary>
			/// The payload must be a boxed bool; any other type fails the cast and is caught and
			/// logged. On false the server area returns to its unavailable text and the login
			/// button is hidden.
			/// </summary>
			private void GetSrvrClientRegResFunc( object _SrvrData )
			{
				try
				{
					if( (bool) _SrvrData )
					{
						SetConnectingAsText();
					}
					else
					{
						LabelSrvrData.Text = "Server connection not available";					
						BtnLogin.Visible = false;
					}
				}
				catch( System.Exception e )
				{
					Log.DbgLog( true,"GetSrvrClientRegResFunc: {0}", e.ToString() );
				}
			}

			/// <summary>
			/// A null payload is replaced by the text "Null" only so the log line shows something.
			/// </summary>
			private void GetSrvrConReportResFunc( object _SrvrData )
			{
				try
				{
					if( _SrvrData == null )
					{
						_SrvrData = "Null";
					}
					Log.SrvrLog("Got con rep res: {0}", _SrvrData );							
				}
				catch( System.Exception e )
				{
					Log.DbgLog( true,"GetSrvrConReportResFunc: {0}", e.ToString() );
				}
			}

			private void GetSrvrConResFunc( object _SrvrData )
			{
				try
				{
					Log.DbgLog( "Connected to server" );					
				}
				catch( System.Exception e )
				{
					Log.DbgLog( true,"GetSrvrConResFunc: {0}", e.ToString() );
				}
			}

			/// <summary>
			/// The payload must be a boxed ECStatus value. On success the greeting or the user name
			/// is shown. On a credential error the user is warned and the engine logs in again with
			/// the configured guest credentials. Any other status shows the connecting text.
			/// </summary>
			private void GetSrvrLoginResFunc( object _SrvrData )
			{
				try
				{
					Prot.Enums.ECStatus status = (Prot.Enums.ECStatus)_SrvrData;
					switch( status )
					{
						case( Prot.Enums.ECStatus.CSTATUS_OK):
							if( User.IsGuest )
							{
								LabelSrvrData.Text = "Welcome Guest";
							}
							else
							{
								LabelSrvrData.Text = User.CurrUserName;								
							}
							break;

						case( Prot.Enums.ECStatus.CSTATUS_CREDENTIAL_ERROR):
							MessageBox.Show( "User name or password incorrect", "TelteRex", MessageBoxButtons.OK,
												MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1 );
                            TelteRexEngine.Engine.ServerRes.LoginWithDifferentUser(Util.BaseParams.InitCfg.GuestUserName, Util.BaseParams.InitCfg.GuestPswd);
							SetConnectingAsText();
							break;

						default:
							SetConnectingAsText();
							break;
					}

					// The Tag keeps this base text so GetSrvrTopologyResFunc can append the user
					// count without stacking counts on top of each other.
					LabelSrvrData.Tag = LabelSrvrData.Text;
				}
				catch( System.Exception e )
				{
					Log.DbgLog( true,"GetSrvrLoginResFunc: {0}", e.ToString() );
				}
			}

			private void GetSrvrPassRetResFunc( object _SrvrData )
			{
				try
				{
					Log.NotImp("GetSrvrPassRetResFunc");
				}
				catch( System.Exception e )
				{
					Log.DbgLog( true,"GetSrvrPassRetResFunc: {0}", e.ToString() );
				}
			}

			/// <summary>
			/// Accepts only a boxed Int16, checked by exact type, so a boxed int is logged as
			/// unsupported. The count is appended to the text saved in the Tag: a Tag of "Welcome
			/// Guest" with 3 users gives "Welcome Guest, 3 Users on spot". Any value of 1 or less,
			/// 0 included, shows "1 User".
			/// </summary>
			private void GetSrvrTopologyResFunc( object _SrvrData )
			{
				try
				{
					if( _SrvrData != null )
					{
						if( _SrvrData.GetType() == typeof(Int16) )
						{
							short users = (short)_SrvrData;
							if( users <= 1 )
							{
								LabelSrvrData.Text = string.Format("{0}, 1 User on spot", LabelSrvrData.Tag );
							}
							else
							{
								LabelSrvrData.Text = string.Format("{0}, {1} Users on spot", LabelSrvrData.Tag, users );
							}
						}
						else
						{
							Log.DbgLog( true, "Type: {0} not supported in GetSrvrTopologyResFunc", _SrvrData.GetType() );
						}
					}
					else
					{
						Log.DbgLog( true, "Given null value in {0}", "GetSrvrTopologyResFunc" );
					}
				}
				catch( System.Exception e )
				{
					Log.DbgLog( true,"GetSrvrTopologyResFunc: {0}", e.ToString() );
				}
			}
		
		#endregion

		#endregion

		/// <summary>
		/// Copies the selected server log line into the text box below the list, where a long line
		/// can be scrolled sideways.
		/// </summary>
		private void ListBoxSrvLog_SelectedIndexChanged( object sender, System.EventArgs e)
		{
			try
			{
				if( ListBoxSrvLog.SelectedItem != null )
				{
					TextBoxSrvLog.Text = ListBoxSrvLog.SelectedItem.ToString();
				}
			}
			catch( System.Exception exc )
			{
				Log.DbgLog( true, "ListBoxSrvLog_SelectedValueChanged: {0}", exc.ToString() );
			}
		}

		/// <summary>
		/// Same as the server log version, for the main log.
		/// </summary>
		private void ListBoxLog_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if( ListBoxLog.SelectedItem != null )
				{
					TextBoxLog.Text = ListBoxLog.SelectedItem.ToString();							
				}
			}
			catch( System.Exception exc )
			{
				Log.DbgLog( true, "ListBoxLog_SelectedIndexChanged: {0}", exc.ToString() );
			}
		}

		/// <summary>
		/// The order of steps matters. The controls must exist before the licence dialog takes this
		/// form as owner. The tab helpers must exist before SetEventsHandlers binds to their
		/// methods. Every delegate must be assigned before the log listener is registered and the
		/// engine started, because callbacks can arrive immediately afterwards.
		/// </summary>
		public TelteRexForm()
		{	
			// Published before anything else so other code reaching the form through TelteRexApp
			// finds it during construction.
			TelteRexApp.m_TelteRexForm		= this;
			m_NormalSize			= true;
			m_LastTab				= TelteRexTabs.SpotsTab;

			InitializeComponent();
			ShowEula();
			GUIObj.Init();
			m_WiFiTab				= new WiFiTab();
			m_OptionsTab			= new OptionsTab();
			m_CacheTab				= new CacheTab();
			m_SpotsTab				= new SpotsTab();
			// The integer is the tab's index and the last argument the file name used when saving.
			m_LogTab				= new LogTab( ButtonPause, ListBoxLog, (int)TelteRexTabs.LogTab, "TelteRexLog.txt" );
			m_LogSrvTab				= new LogTab( ButtonPauseSrvLog, ListBoxSrvLog, (int)TelteRexTabs.SrvTab, "ServerLog.txt" );
			m_WiFiTab.UpdateTodayScreen("TelteRex Starting", string.Empty );
			m_NotifHandler			= new NotifHandler();
			// The notification window's handle is given to the native layer so its notifications
			// are delivered there.
			GUINative.SetNotifHandler( m_NotifHandler.Hwnd );

			SetEventsHandlers();

			m_APConnectedFunc				= new APConnected( APConnectedFunc );
			m_APListUpdatedFunc				= new APListUpdated( APListUpdatedFunc );
			m_APDisconnectedFunc			= new APDisconnected( APDisconnectedFunc );
			m_TryingToConnectFunc			= new TryingToConnect( TryingToConnectFunc );
			m_APAssociatedFunc				= new APAssociated( APAssociatedFunc );
			m_ManualTryingToConnectFunc		= new ManualTryingToConnect( ManualTryingToConnectFunc );
			m_ManualAPVerifyingFunc			= new ManualAPVerifying( ManualAPVerifyingFunc );
			m_ManualAPConnectCompleteFunc	= new ManualAPConnectComplete( ManualAPConnectCompleteFunc );
			m_APVerifyingFunc				= new APVerifying( APVerifyingFunc );
			m_LogUpdatedFunc				= new LogUpdated( AddToLog );
			m_CacheListUpdatedFunc			= new CacheListUpdated( m_CacheTab.Update );
			m_WiFiOffFunc					= new WiFiOff( m_WiFiTab.SetWifiOffState );
			m_UpdateWiFiOffData				= new UpdateWiFiOffData( UpdateWiFiOffDataFunc );
			m_WiFiOnFunc					= new WifiOn( m_WiFiTab.SetWifiOnState );
			m_ManualConnectFailed			= new ManualConnectFailed( ManualConnectFailedFunc );
			m_ActivSyncDetected				= new ActivSyncDetected( m_WiFiTab.ActivSyncDetectedFunc );
			m_Terminate						= new Terminate( TerminateFunc );
			m_SaveLog						= new SaveLog( SaveLogFunc );
			m_CMMSuggestWiFiOff				= new CMMSuggestWiFiOff( CMMSuggestWiFiOffFunc );
			m_GetServerAccessRes			= new GetSrvrAccessRes( GetSrvrAccessResFunc );
			m_GetServerCacheRetrieveRes		= new GetSrvrCacheRetrieveRes( GetSrvrCacheRetrieveResFunc );
			m_GetServerClientRegRes			= new GetSrvrClientRegRes( GetSrvrClientRegResFunc );
			m_GetServerConReportRes			= new GetSrvrConReportRes( GetSrvrConReportResFunc );
			m_GetServerConRes				= new GetSrvrConRes( GetSrvrConResFunc );
			m_GetServerLoginRes				= new GetSrvrLoginRes( GetSrvrLoginResFunc );
			m_GetServerPassRetRes			= new GetSrvrPassRetRes( GetSrvrPassRetResFunc );
			m_GetServerTopologyRes			= new GetSrvrTopologyRes( GetSrvrTopologyResFunc );

			// From here on, engine events and log lines can start arriving on other threads.
			Util.Log.RegisterListener( this );
			TelteRexEngine.Engine.Start( this );
			TelteRexEngine.Engine.StartSrvrMan();	

			// Runs last, because it may close the form if WiFi is unavailable.
			StartTelteRexMobile();
		}

		/// <summary>
		/// Routes control events to the tab helper object that owns the behaviour. It must run
		/// after those objects are created, since each handler is bound to a specific instance.
		/// </summary>
		private void SetEventsHandlers()
		{			
			// custom cache
			ButtonClearCache.Click				+= new EventHandler( m_SpotsTab.OnClearCache );
			// spots list
			APListView.SelectedIndexChanged		+= new EventHandler( m_SpotsTab.APListSelChanged );
			// Refresh and clear-cache both go to the spots helper, even though clear-cache sits on
			// the debug tab.
			ButtonRefresh.Click					+= new EventHandler( m_SpotsTab.OnRefresh );
			// log save and clear events
			ClearMenuItem.Click					+= new EventHandler( this.OnClear );
			// Save and Clear belong to LogMenu, which UpdateButtons shows only on the two log
			// tabs.
			SaveMenuItem.Click					+= new EventHandler( this.OnSave );
			// spots list context menu
			APListMenu.Popup					+= new EventHandler( m_SpotsTab.OnAPListMenuShown );
			// log pause
			ButtonPause.Click					+= new EventHandler( m_LogTab.OnPauseLog );
			// Each log tab has its own pause button and its own LogTab helper.
			ButtonPauseSrvLog.Click				+= new EventHandler( m_LogSrvTab.OnPauseLog );
			
			// wifi events
			PicBoxWiFiOnOff.Click				+= new EventHandler( m_WiFiTab.OnWiFiOnOff );
			// auto mode
			PicBoxAutoManual.Click				+= new EventHandler( m_WiFiTab.OnAutoManual );
			// custom applications
			ComboBoxApps.SelectedIndexChanged	+= new EventHandler( m_OptionsTab.OnAppComboSelChanged );
			// power save
			PicBoxSlider.MouseDown				+= new MouseEventHandler( this.SliderPowerValueChanged);					
			// server login
			BtnLogin.Click						+= new EventHandler( m_WiFiTab.OnBtnLoginClick );
			// user and password text box
			TxtBxPswd.GotFocus					+= new EventHandler( m_WiFiTab.TxtBxGotFocus );
			// Both login text boxes share the same focus and text handlers on the WiFi tab helper.
			TxtBxPswd.LostFocus					+= new EventHandler( m_WiFiTab.TxtBxLostFocus );
			TxtBxPswd.TextChanged				+= new EventHandler( m_WiFiTab.TxtBxTextChanged );
			TxtBxUser.TextChanged				+= new EventHandler( m_WiFiTab.TxtBxTextChanged );
			TxtBxUser.LostFocus					+= new EventHandler( m_WiFiTab.TxtBxLostFocus );
			TxtBxUser.GotFocus					+= new EventHandler( m_WiFiTab.TxtBxGotFocus );
			BtnAccept.Click						+= new EventHandler( m_WiFiTab.BtnAccept_Click );
			// options checkboxes
			CheckBoxTurnWiFiOn.CheckStateChanged	+= new EventHandler( m_OptionsTab.OnCheckBoxTurnOnClick );
			// GPS changes are handled by the options helper; SaveOptions and ReadOptions do not
			// store this checkbox.
			CheckBoxGPS.CheckStateChanged			+= new EventHandler( m_OptionsTab.OnCheckBoxGPSClick );
			CheckBoxWiFiSuspend.CheckStateChanged	+= new EventHandler( m_OptionsTab.OnCheckBoxSuspendClick );
			CheckBoxSounds.CheckStateChanged        += new EventHandler( m_OptionsTab.OnCheckBoxSoundsClick );
		}

		/// <summary>
		/// Hides the input panel, loads options, then checks WiFi. Only when WiFi is usable does it
		/// start the connection manager, register power notifications and let every tab load.
		/// Otherwise it quits at once.
		/// </summary>
		private void StartTelteRexMobile()
		{
			InputPanel.Enabled = false;

			LoadOptions();		

			if( VerifyWiFi() )
			{
				TelteRexEngine.Engine.Cmm.StartCMM();
				
				GUINative.SetPowerNotify( m_NotifHandler.Hwnd );

				UpdateButtons();

				m_SpotsTab.FormLoading();
				m_WiFiTab.FormLoading();
				m_CacheTab.FormLoading();
				m_OptionsTab.FormLoading();

				// Without debug logging the last three tabs are removed. Removing index 3 three
				// times works because the later pages shift down each time: Debug (3) goes first,
				// then Log moves to 3, then Srv. Only WiFi, Spots and Options remain, at the same
				// indices as their enum values.
				if( !Util.BaseParams.LogActivated )
				{
					TabControl.TabPages.RemoveAt((int)TelteRexTabs.DebugTab);
					TabControl.TabPages.RemoveAt((int)TelteRexTabs.DebugTab);
					TabControl.TabPages.RemoveAt((int)TelteRexTabs.DebugTab);
					LogTab.Dispose();
					TabPageSrv.Dispose();
					LogTab = null;
					TabPageSrv = null;
					DebugTab.Dispose();
					DebugTab = null;
					TabControl.SelectedIndex = 0;
				}
			}
			else
			{
				this.OnQuit( null, EventArgs.Empty );
			}
		}

        /// <summary>
        /// The flag is written only after the dialog is accepted, so the licence is shown again on
        /// every start until it is accepted. Cancel kills the process straight away without running
        /// any close handling.
        /// </summary>
        private void ShowEula()
        {
            RegKey regKey = new RegKey();

            if( !(regKey.GetBool( "EulaShown", false)) )
            {
                EulaForm frmEula = new EulaForm();
                frmEula.Owner = this;
                if( frmEula.ShowDialog() == DialogResult.Cancel )
                {
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
                frmEula.Dispose();
                regKey.Set("EulaShown", true);
            }
        }

		/// <summary>
		/// Returns false when the application should not continue. A cradle with no WiFi hardware
		/// shows the ActivSync warning; no WiFi hardware at all stops the engine and reports that
		/// WiFi is unsupported. Otherwise WiFi that is off is switched on, either automatically or
		/// after the user confirms, and the home tab is set to on or off to match.
		/// </summary>
		private bool VerifyWiFi()
		{
			bool quit = false;

			if( Microsoft.WindowsMobile.Status.SystemState.CradlePresent &&
				!TelteRexEngine.Engine.WiFiMan.Exists )
			{
				MsgBox.Warn( Strings.ActivSyncMsg );
				quit = true;
			}
			else if( TelteRexEngine.Engine.WiFiMan.Exists )
			{
                CheckBoxPromptWiFiOn.Enabled = !CheckBoxTurnWiFiOn.Checked;

				if( !TelteRexEngine.Engine.WiFiOn )
				{
					// Short-circuiting means the confirmation question is asked only when
					// automatic turn-on is disabled and prompting is enabled.
					if( CheckBoxTurnWiFiOn.Checked || 
						( CheckBoxPromptWiFiOn.Checked && MsgBox.Que( Strings.TurnWiFiOn)) )
					{
						TelteRexEngine.Engine.WiFiOn = true;
						m_WiFiTab.SetWifiOnState();
					}
					else
					{
						m_WiFiTab.SetWifiOffState();
					}
				}
				else
				{
					m_WiFiTab.SetWifiOnState();
				}
			}
			else
			{
				// WiFi is not supported by the device
				CloseTelteRex();
				quit = true;
				MsgBox.Show( Strings.NoWifiSupport );
			}

			return !quit;
		}

		/// <summary>
		/// Stops power and pending notifications before stopping the engine, so the display
		/// receives no further updates while the engine shuts down, then lets the WiFi tab finish
		/// up.
		/// </summary>
		private void CloseTelteRex()
		{
			//Making the GUI stop updating
			GUINative.StopPowerNotify();
			GUINative.RemoveAllNotifs();
			TelteRexEngine.Engine.Stop();
			m_WiFiTab.FormClosing();
		}

		/// <summary>
		/// Relies on the sender being one of the three sort menu items. All three items are reset
		/// to their base text and unchecked first, so a repeated sort never adds a second direction
		/// suffix. The list is then sorted, which sets the direction read afterwards.
		/// </summary>
		private void OnSort(object sender, System.EventArgs e)
		{
			MenuItem _MenuItem = sender as MenuItem;

			MenuItemNameSort.Text		= Strings.Name;
			MenuItemStatusSort.Text		= Strings.Status;
			MenuItemQualitySort.Text	= Strings.Quality;

			MenuItemNameSort.Checked	= false;
			MenuItemStatusSort.Checked	= false;
			MenuItemQualitySort.Checked	= false;
			_MenuItem.Checked			= true;
			
			if( _MenuItem.Equals( MenuItemNameSort ) )
			{
				m_SpotsTab.Sort( APList.SortType.SortByName );
			}
			else if( _MenuItem.Equals( MenuItemStatusSort ) )
			{
				m_SpotsTab.Sort( APList.SortType.SortByType );
			}
			else if( _MenuItem.Equals( MenuItemQualitySort ) )
			{
				m_SpotsTab.Sort( APList.SortType.SortByQuality );
			}

			if( m_SpotsTab.SortDown )
			{
				_MenuItem.Text += Strings.Asc;
			}
			else
			{
				_MenuItem.Text += Strings.Desc;
			}
		}

		/// <summary>
		/// Close raises Closing, so every quit path goes through OnClosing.
		/// </summary>
		private void OnQuit(object sender, System.EventArgs e)
		{					
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Any sender other than the strong-spots item toggles the free-spots filter. The list is
		/// redrawn so the filter takes effect at once.
		/// </summary>
		private void OnAPListFilter( object sender, EventArgs e )
		{
			if( sender.Equals( MenuItemStrongAP ) )
			{
				MenuItemStrongAP.Checked = !MenuItemStrongAP.Checked;
			}
			else
			{
				MenuItemFreeAP.Checked = !MenuItemFreeAP.Checked;				
			}
			m_SpotsTab.Update();
		}

		private void OnAbout( object sender, EventArgs e )
		{
			AboutDialog about = new AboutDialog();
			about.Owner = this;
			about.ShowDialog();
			about.Dispose();
		}

		private void OnRepair( object sender, EventArgs e )
		{
			TelteRexEngine.Engine.RepairWiFi();
		}

		#region telterex form evens handlers

		/// <summary>
		/// KeyPreview is set on the form, so Ctrl+Q is seen here whichever control has focus. The
		/// input panel is hidden before the form quits.
		/// </summary>
		private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Q && e.Control)
			{
				InputPanel.Enabled = false;
				this.OnQuit(null, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Shrinks the tab control by the keyboard's height when the input panel appears and
		/// restores that height when it hides. With a panel 80 pixels high, 294 becomes 214 and
		/// returns to 294. The m_NormalSize flag stops two events in a row from applying the same
		/// change twice.
		/// </summary>
		private void OnSipShowing(object sender, EventArgs e)
		{
			if( InputPanel.Enabled)
			{
				if( m_NormalSize)
				{					
					m_NormalSize = false;
					TabControl.Height -= this.InputPanel.Bounds.Height;
				}
			}
			else
			{
				if( !m_NormalSize)
				{
					m_NormalSize = true;
					TabControl.Height += this.InputPanel.Bounds.Height;
				}
			}		
		}

		/// <summary>
		/// The selected index is cast straight to the tab enum, which holds because the pages are
		/// added, and sometimes removed, in enum order. Focus goes to the tab's main list, the
		/// options tab refreshes its application combo, and the soft-key menu is rebuilt.
		/// </summary>
		private void OnTabChanged(object sender, System.EventArgs e)
		{
			m_LastTab = (TelteRexTabs)TabControl.SelectedIndex;
			switch( m_LastTab )
			{
				case( TelteRexTabs.SpotsTab):
					APListView.Focus();
					break;

				case( TelteRexTabs.LogTab ):
					ListBoxLog.Focus();
					break;

				case( TelteRexTabs.SrvTab ):
					ListBoxSrvLog.Focus();
					break;

				case( TelteRexTabs.DebugTab ):
					CacheListView.Focus();
					break;

				case( TelteRexTabs.OptionsTab ):
					m_OptionsTab.PopulateAppCombo();
					break;
			}
			UpdateButtons();
		}

		/// <summary>
		/// The left soft key does something different on each tab: view cache files on Debug, apply
		/// options on Options, and open the spots quick menu elsewhere.
		/// </summary>
		public void OnConnect(object sender, System.EventArgs e)
		{
			if( TabControl.SelectedIndex == (int)TelteRexTabs.DebugTab )
			{
				TelteRexEngine.Engine.ShowCacheFiles();
			}
			else if( TabControl.SelectedIndex == (int)TelteRexTabs.OptionsTab )
			{
				this.SaveOptions();
				// Only the sound setting is pushed to the engine on Apply; the other engine
				// settings are loaded at startup.
				TelteRexEngine.Engine.Cmm.PlaySounds = !CheckBoxSounds.Checked;
			}
			else
			{
				m_SpotsTab.QuickMenu( null, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Setting the index raises SelectedIndexChanged, so OnTabChanged handles focus and menus.
		/// </summary>
		private void OnViewSpots(object sender, System.EventArgs e)
		{								
			TabControl.SelectedIndex = (int)TelteRexTabs.SpotsTab;
		}

		/// <summary>
		/// Nothing is saved when the device has no WiFi hardware. Otherwise the engine is stopped
		/// first, then options are saved, and WiFi is switched off only if it is on and the user
		/// asked for this.
		/// </summary>
		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{		
			if( TelteRexEngine.Engine.WiFiMan.Exists )
			{
				CloseTelteRex();

				SaveOptions();

				if( TelteRexEngine.Engine.WiFiOn && TurnWiFiCheck.Checked)
				{
					TelteRexEngine.Engine.WiFiOn = false;
				}
			}
		}

		/// <summary>
		/// LogMenu is shown only on the two log tabs, so any tab other than Log here means the
		/// server log tab.
		/// </summary>
		public void OnClear(object sender, System.EventArgs e)
		{
			if( TabControl.SelectedIndex == (int)TelteRexTabs.LogTab )
			{
				m_LogTab.Clear();
			}
			else
			{
				m_LogSrvTab.Clear();
			}
		}

		public void OnSave(object sender, System.EventArgs e)
		{
			if( TabControl.SelectedIndex == (int)TelteRexTabs.LogTab )
			{
				m_LogTab.Save( string.Empty );
			}
			else
			{
				m_LogSrvTab.Save( string.Empty );
			}
		}

		private void OnCheckBoxLaunchClick(object sender, System.EventArgs e)
		{
			ComboBoxApps.Enabled = CheckBoxLaunchApp.Checked;
		}

		#endregion

		/// <summary>
		/// Starts from the main menu each time and then adjusts it for the selected tab. The two
		/// log tabs use LogMenu instead. On the Spots tab the enabled state of the left key is left
		/// to APListSelChanged, which depends on the selection. The home tab falls through to the
		/// last case, where the left key is blank and disabled.
		/// </summary>
		private void UpdateButtons()
		{						
			Menu			= TelteRexMenu;
			RightSoftKey.Enabled = true;
			RightSoftKey.Text = Strings.Menu;

			if( TabControl.SelectedIndex == (int)TelteRexTabs.LogTab || 
				TabControl.SelectedIndex == (int)TelteRexTabs.SrvTab )
			{
				Menu = LogMenu;
				ConnectMenuItem.Enabled		= true;
				RightSoftKey.Enabled		= true;								
			}
			else if( TabControl.SelectedIndex == (int)TelteRexTabs.DebugTab )
			{
				ConnectMenuItem.Text		= Strings.View;
				ConnectMenuItem.Enabled		= true;
			}
			else if( TabControl.SelectedIndex == (int)TelteRexTabs.SpotsTab)
			{
				ConnectMenuItem.Text		= Strings.Connect;
				m_SpotsTab.APListSelChanged( null, EventArgs.Empty );
			}
			else if( TabControl.SelectedIndex == (int)TelteRexTabs.OptionsTab)
			{
				ConnectMenuItem.Text		= Strings.Apply;
				ConnectMenuItem.Enabled		= true;
			}
			else
			{
				ConnectMenuItem.Text		= string.Empty;
				ConnectMenuItem.Enabled		= false;
			}
		}

		/// <summary>
		/// The values must match the order in which InitializeComponent adds the tab pages, because
		/// indices and this enum are cast back and forth throughout the form.
		/// </summary>
		public enum TelteRexTabs : int
		{
			WiFiTab = 0, 
			SpotsTab = 1, 
			OptionsTab = 2, 
			DebugTab = 3, 
			LogTab = 4, 
			SrvTab = 5
		}
	}
}
