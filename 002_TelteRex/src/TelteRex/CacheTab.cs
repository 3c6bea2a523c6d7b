/*
 * Shows one row per access point from the engine's connect list, then its locked list, and
 * rebuilds the view from scratch on each Update. Rows are ListViewItems taken from a pool sized to
 * APList.MaxAPListSize. This class supplies the pool's new items through CreateNew. Each rebuild
 * frees every pooled item and clears the view before any item is reused.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Util;
using Prot;
using WiFi;
using TelteRexEngine;


namespace TelteRex
{
	class CacheTab : IObjCreatorEx
	{
		private ListView m_CacheListView;
		private StatesObjPool m_ObjPool;


		public CacheTab()
		{
			m_CacheListView = TelteRexApp.m_TelteRexForm.CacheListView;
			m_ObjPool = new StatesObjPool(APList.MaxAPListSize, this);
		}

		public void FormLoading()
		{
			// Only on a large screen is the small image list swapped for the large one; otherwise
			// the designer's list stays.
			if (GUINative.IsLargeScreen() == 1)
			{
				m_CacheListView.SmallImageList = TelteRexApp.m_TelteRexForm.APLargeImgList;
			}
		}

		public void Update()
		{
			UpdateInternal();
		}

		private void UpdateInternal()
		{
			// Pooled items are released and the view emptied before refilling, so a row from the
			// last update is never shown twice.
			m_ObjPool.FreeAll();
			m_CacheListView.Items.Clear();
			CacheListUpdatedFunc(Engine.ConnectList);
			CacheListUpdatedFunc(Engine.LockedList);
		}

		public object CreateNew()
		{
			return new ListViewItem();
		}

		private void CacheListUpdatedFunc(IEnumerable _APList)
		{
			ListViewItem item;
			// Column order after the SSID text is RSSI, MAC, cached flag, connect-attempted flag,
			// age and second-attempt flag, with flags written as "T" or "F".
			foreach(APInfo api in _APList)
			{
				item = GetNew(api.Name);
				item.ImageIndex = SpotsTab.GetImageIndex(api);
				item.SubItems.Add(api.Rssi.ToString());
				item.SubItems.Add(api.MacAddrStr);

				if (api.IsCached)
					item.SubItems.Add("T");
				else
					item.SubItems.Add("F");

				if (api.ConAttempted)
					item.SubItems.Add("T");
				else
					item.SubItems.Add("F");

				item.SubItems.Add(api.Age.ToString());
				if (api.SecondConAttempted)
					item.SubItems.Add("T");
				else
					item.SubItems.Add("F");

				// A nonzero age takes precedence over the hidden flag; only a fresh, visible entry
				// gets the AP list view's normal background.
				if (api.Age != 0)
				{
					item.BackColor = Color.Gray;
				}
				else if (api.Hidden)
				{
					item.BackColor = Color.BlanchedAlmond;
				}
				else
				{
					item.BackColor = TelteRexApp.m_TelteRexForm.APListView.BackColor;
				}

				m_CacheListView.Items.Add(item);
			}
		}

		private ListViewItem GetNew(string _SSID)
		{
			ListViewItem lvi = (ListViewItem)m_ObjPool.GetNew();
			lvi.SubItems.Clear();
			lvi.Text = _SSID;
			return lvi;
		}
	}
}
