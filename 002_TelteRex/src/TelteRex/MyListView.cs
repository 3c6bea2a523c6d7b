/*
 * Wraps the main form's AP list view, adding pooled row creation and selection helpers. Rows come
 * from a pool sized to APList.MaxAPListSize, with CreateNew making the raw items. GetNew resets
 * each reused row, and Clear empties the view and returns every row to the pool.
 */
using System.Windows.Forms;

using Util;

namespace TelteRex
{
	/// <summary>
	/// Summary description for MyListView.
	/// </summary>
	class MyListView : IObjCreatorEx
	{
		private ListView m_ListView;
		private StatesObjPool m_ObjPool;

		public MyListView()
		{
			m_ListView = TelteRexApp.m_TelteRexForm.APListView;
			m_ObjPool = new StatesObjPool(APList.MaxAPListSize, this);
		}

		public ListViewItem this[int index]
		{
			get
			{
				return m_ListView.Items[index];
			}
		}

		public object CreateNew()
		{
			return new ListViewItem();
		}

		public int Count
		{
			get
			{
				return m_ListView.Items.Count;
			}
		}

		public bool SingleSelect
		{
			get
			{
				return m_ListView.SelectedIndices.Count == 1;
			}
		}

		/// <summary>
		/// Precondition: at least one row is selected, since it reads SelectedIndices[0].
		/// </summary>
		public int SelIndex
		{
			get
			{
				return m_ListView.SelectedIndices[0];
			}
		}

		public bool NoSel
		{
			get
			{
				return m_ListView.SelectedIndices.Count == 0;
			}
		}

		/// <summary>
		/// Returns the index of the first row whose Tag equals _Tag, or _Tag itself when none
		/// matches; for example, a search for 5 with no match returns 5.
		/// </summary>
		public int FindPosByTag(int _Tag)
		{
			int retPos = _Tag;
			int pos = 0;
			foreach (ListViewItem lvi in m_ListView.Items)
			{
				if ((int)lvi.Tag == _Tag)
				{
					retPos = pos;
					break;
				}
				pos ++;
			}
			return retPos;
		}

		public void Clear()
		{
			m_ListView.Items.Clear();
			m_ObjPool.FreeAll();
		}

		public void Add(ListViewItem _ListViewItem)
		{
			m_ListView.Items.Add(_ListViewItem);
		}

		public void Insert(int _Pos, ListViewItem _ListViewItem)
		{
			m_ListView.Items.Insert(_Pos, _ListViewItem);
		}

		/// <summary>
		/// A pooled row may carry an old colour, text and subitems, so all three are reset before
		/// it is handed out.
		/// </summary>
		public ListViewItem GetNew()
		{
			ListViewItem lvi = (ListViewItem)m_ObjPool.GetNew();
			lvi.BackColor = TelteRexApp.m_TelteRexForm.APListView.BackColor;
			lvi.Text = string.Empty;
			lvi.SubItems.Clear();
			return lvi;
		}

		/// <summary>
		/// Removal happens before the insert, so _Pos counts positions in the list without this
		/// item.
		/// </summary>
		public void ReInsert(int _Pos, ListViewItem _ListViewItem)
		{
			m_ListView.Items.Remove(_ListViewItem);
			m_ListView.Items.Insert(_Pos, _ListViewItem);
		}
	}
}
