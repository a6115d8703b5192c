/*
 * A virtual-mode list view whose rows live in CurrentCacheItemsSource rather than in Items. The
 * control requests each visible row through RetrieveVirtualItem, which simply indexes that list.
 * Every method that changes the list sets VirtualListSize to its count afterwards, so the
 * control's row count matches the list. Selection is read back through SelectedIndices, which are
 * positions in the same list. Clicking a header sorts the list in place by that column's text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Linq;
namespace EVMETOR.ExControls
{
    public class ListViewVirtual : ListView
    {
        /// <summary>
        /// Replaced by a new list on each ReSet, so a reference kept by a caller no longer tracks
        /// the rows.
        /// </summary>
        public List<ListViewItem> CurrentCacheItemsSource { get; private set; }
        #region ListViewItemComparer
        /// <summary>
        /// Compares rows by the text of one subitem. The sign is flipped for descending order, and
        /// every pair compares equal when the order is None.
        /// </summary>
        private class ListViewItemComparer : IComparer<ListViewItem>
        {
            public ListViewItemComparer()
            {
                SortColumn = 0;
                Order = SortOrder.None;
            }
            public ListViewItemComparer(int column) : this()
            {
                SortColumn = column;
            }

            public ListViewItemComparer(int column, SortOrder sortOrder)
                : this(column)
            {
                Order = sortOrder;
            }
            public int Compare(ListViewItem x, ListViewItem y)
            {
                int compareResult = 0;
                string compareStringX;
                string compareStringY;
                try
                {
                    // Rows with fewer subitems than the sort column compare as empty text, so they
                    // sort first in ascending order.
                    compareStringX = SortColumn < x.SubItems.Count ? x.SubItems[SortColumn].Text : string.Empty;
                    compareStringY = SortColumn < y.SubItems.Count ? y.SubItems[SortColumn].Text : string.Empty;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    return 0;

                }
                // string.Compare compares text using the current culture, not numeric value, so
                // for example "10" sorts before "9".
                compareResult = string.Compare(compareStringX, compareStringY);

                if (Order == SortOrder.Ascending)
                {
                    return compareResult;
                }
                else if (Order == SortOrder.Descending)
                {
                    return -compareResult;
                }
                else
                {
                    return 0;
                }

            }
            public int SortColumn
            {
                set; get;
            }
            public SortOrder Order
            {
                set; get;
            }
        }
        #endregion
        private ListViewItemComparer mySorter;
        public ListViewVirtual()
            : base()
        {
            // Activate double buffering  
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer |
                           ControlStyles.AllPaintingInWmPaint, true);
            // Enable the OnNotifyMessage event so we get a chance to filter out   
            // Windows messages before they get to the form's WndProc  
            this.SetStyle(ControlStyles.EnableNotifyMessage, true);
            CurrentCacheItemsSource = new List<ListViewItem>();
            this.VirtualMode = true;
            this.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(listView_RetrieveVirtualItem);
        }
        protected override void OnNotifyMessage(Message m)
        {
            //Filter out the WM_ERASEBKGND message  
            if (m.Msg != 0x14)
            {
                base.OnNotifyMessage(m);
            }
        }

        public void ReSet(IList<ListViewItem> items)
        {
            // The old list is emptied before it is replaced, so any caller still holding it sees
            // it empty.
            CurrentCacheItemsSource.Clear();
            CurrentCacheItemsSource = new List<ListViewItem>();
            if (items != null)
            {
                if (items.Count > 0)
                {
                    foreach (var item in items)
                    {
                        CurrentCacheItemsSource.Add(item);
                    }

                }
                // A non-null but empty argument sets the size to 0, the same as a null argument.
                VirtualListSize = CurrentCacheItemsSource.Count;
            }
            else
            {
                VirtualListSize = 0;
            }
        }
        public void AppendListViewItem(IList<ListViewItem> l)
        {
            // An empty cache goes through ReSet, so appending to an empty list behaves like a
            // reset.
            if (CurrentCacheItemsSource == null || CurrentCacheItemsSource.Count <= 0)
            {
                ReSet(l);
            }
            else
            {
                foreach (var item in l)
                {
                    CurrentCacheItemsSource.Add(item);
                }
                VirtualListSize = CurrentCacheItemsSource.Count;
            }
        }
        /// <summary>
        /// 清空所有，不做确认
        /// </summary>
        public void ClearAllItem()
        {
            if (CurrentCacheItemsSource == null || CurrentCacheItemsSource.Count <= 0)
                return;
            CurrentCacheItemsSource.Clear();
            VirtualListSize = CurrentCacheItemsSource.Count;
        }
        public void RemoveListViewItem(IList<ListViewItem> l)
        {

            if (CurrentCacheItemsSource == null || CurrentCacheItemsSource.Count <= 0)
            {
                return;
            }
            else
            {
                foreach (var item in l)
                {
                    // List.Remove drops the first match for each item and ignores items not in the
                    // list.
                    CurrentCacheItemsSource.Remove(item);
                }
                VirtualListSize = CurrentCacheItemsSource.Count;
            }
        }
        public void RemoveCurrent()
        {
            // Only the first selected index is removed, even when several rows are selected.
            if (this.SelectedIndices.Count <= 0)
                return;
            this.CurrentCacheItemsSource.RemoveAt(this.SelectedIndices[0]);
            this.VirtualListSize = this.CurrentCacheItemsSource.Count;
        }
        /// <summary>
        /// Remove Value By Index
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            // An index outside the list throws ArgumentOutOfRangeException before the size is
            // touched.
            this.CurrentCacheItemsSource.RemoveAt(index);
            this.VirtualListSize = this.CurrentCacheItemsSource.Count;
        }
        private void listView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if (CurrentCacheItemsSource == null || CurrentCacheItemsSource.Count == 0) return;

            var vitem = CurrentCacheItemsSource[e.ItemIndex];
            {
                e.Item = vitem;
            };
        }

        public string FirstSelectItemValue(string key)
        {
            // Requires at least one selected row, and reads the cell in the named column for the
            // first selected index.
            int i = this.GetColumnsIndex(key);
            return CurrentCacheItemsSource[this.SelectedIndices[0]].SubItems[i].Text;
        }

        public int GetColumnsIndex(string key)
        {
            // When no column has the given Name, the loop runs out and the method returns
            // Columns.Count, one past the last column index. For three columns and an unknown key
            // it returns 3.
            int i = 0;
            for (; i < this.Columns.Count; i++)
            {
                if (this.Columns[i].Name == key)
                {
                    break;
                }
            }
            return i;
        }

        public List<ListViewItem> GetSelectItem()
        {
            List<ListViewItem> list = new List<ListViewItem>();
            // Returns null rather than an empty list when nothing is selected.
            if (this.SelectedIndices.Count <= 0)
            {
                return null;
            }
            else
            {

                foreach (var item in this.SelectedIndices)
                {
                    // The collection yields each index as an object, so it is turned back into an
                    // int through its text before indexing the cache.
                    list.Add(CurrentCacheItemsSource[int.Parse(item.ToString())]);
                }
                return list;
            }
        }

        public List<string> GetListViewField(string key)
        {
            List<string> strList = new List<string>();
            // With no selection the loop does not run, and an empty list comes back.
            foreach (var item in this.SelectedIndices)
            {
                string str = CurrentCacheItemsSource[int.Parse(item.ToString())].SubItems[this.GetColumnsIndex(key)].Text;
                strList.Add(str);
            }
            return strList;
        }
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);
            // The first click sorts ascending. Clicking the same header again flips between
            // ascending and descending, and a different header starts ascending on the new column.
            if (mySorter == null)
            {
                mySorter = new ListViewItemComparer(e.Column, SortOrder.Ascending);
            }
            else
            {
                if (mySorter.SortColumn == e.Column)
                {
                    if (mySorter.Order == SortOrder.Ascending)
                    {
                        mySorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        mySorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    mySorter.SortColumn = e.Column;
                    mySorter.Order = SortOrder.Ascending;
                }


            }
            // The cache is sorted in place and the control redrawn. VirtualListSize is unchanged
            // because the count stays the same.
            this.CurrentCacheItemsSource.Sort(mySorter);
            this.Invalidate();
        }
    }
}
