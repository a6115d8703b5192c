/*
 * PropertyGrid that reorders categories to a list supplied by the selected object and takes over
 * Tab, Shift+Tab and the arrow keys. Each selection change saves the current sort mode, forces
 * categorized sorting and marks the categories unsorted. The next paint reads a "Categorys"
 * List<string> from the selected object and rewrites the grid's internal entry array through
 * reflection in that order. It then puts back the saved sort mode. ProcessCmdKey sends Tab, Up and
 * Down to Skip, which walks the visible item tree with GetNextItem and GetPreviousItem.
 */
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls.CheckedSet;
using Microsoft.WinControls.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.PropertyGrid
{
    public class PropertyGridEx : System.Windows.Forms.PropertyGrid
    {
        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        public PropertyGridEx()
        {
        }

        /// <summary>
        /// Reset to false on each selection change and set to true once a sort attempt finishes, so
        /// sorting runs only once per selection.
        /// </summary>
        private bool m_isSorted = false;
        /// <summary>
        /// Sort mode in effect before categorized sorting was forced; SortCategories and
        /// RestoreSort put it back.
        /// </summary>
        private PropertySort m_oldSort;

        /// <summary>
        /// True while a command key is handled, and for a short delay afterwards.
        /// </summary>
        private bool m_isProcessing;

        [Browsable(false)]
        public bool IsProcessing
        {
            get { return m_isProcessing; }
            set { m_isProcessing = value; }
        }

        protected override void OnSelectedObjectsChanged(EventArgs e)
        {
            base.OnSelectedObjectsChanged(e);
            m_isSorted = false;
            m_oldSort = this.PropertySort;
            // The mode is saved first, then categorized sorting is forced, so the top-level
            // entries are the categories that SortCategories reorders.
            this.PropertySort = PropertySort.CategorizedAlphabetical;
        }

        /// <summary>
        /// 处理热键
        /// </summary>
        /// <param name="_msg"></param>
        /// <param name="_keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message _msg, Keys _keyData)
        {
            this.IsProcessing = true;
            // Flag keys format with ", " between names, so Shift+Tab arrives as "Tab, Shift" and
            // becomes "tab,shift".
            string key = _keyData.ToString().Replace(" ", "").ToLower();
            bool isProcessed = false;
            // With no selected item, no key is handled here and all keys go to the base grid.
            if (this.SelectedGridItem != null)
            {
                switch (key)
                {
                    case "tab":
                        //模拟下箭头处理
                        isProcessed = this.Skip("down");
                        break;
                    // Shift+Tab is swallowed and does nothing.
                    case "tab,shift":
                        isProcessed = true;
                        break;
                    case "up":
                    case "down":
                        // Skip always returns true, so Up and Down are consumed even at the first
                        // or last row.
                        isProcessed = this.Skip(key);
                        break;
                    case "left":
                    case "right":
                        //阻止“顶层节点”的左右箭头展开折叠
                        if (this.SelectedGridItem != null && this.SelectedGridItem.GetType().Name == "CategoryGridEntry")
                        {
                            // Compared by type name; only category rows lose left and right expand
                            // or collapse.
                            isProcessed = true;
                        }
                        else
                        {
                            isProcessed = false;
                        }
                        break;
                }
            }

            if (isProcessed)
            {
                // For handled keys, a window DC is taken and released, and Result is set to zero
                // only when the DC handle is non-zero.
                IntPtr hdc = GetWindowDC(_msg.HWnd);
                if (hdc.ToInt32() != 0)
                {
                    _msg.Result = IntPtr.Zero;
                    ReleaseDC(_msg.HWnd, hdc);
                }
            }

            // IsProcessing is cleared through UIAssistor with 200 as its delay, so it stays true
            // briefly after the key.
            UIAssistor.AsyncSetObjectValue(this, "IsProcessing", false, 200);
            // Handled keys never reach the base grid; all others get the default processing.
            return isProcessed || base.ProcessCmdKey(ref _msg, _keyData);
        }

        //对属性按指定的分类排序
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // Sorting after the base paint means the entries exist; m_isSorted keeps it to one
            // pass.
            if (!m_isSorted) SortCategories();
        }

        /// <summary>
        /// 对分类排序
        /// </summary>
        private void SortCategories()
        {
            if (this.SelectedObject == null) { RestoreSort(); return; }
            // The member is read by name. Without a "Categorys" value, or with a value that is not
            // a List<string>, the default order stays and the old sort mode is put back.
            object cos = this.SelectedObject.GetValue<object>("Categorys");
            if (cos == null) { RestoreSort(); return; }

            List<string> list = cos as List<string>;
            if (list == null) { RestoreSort(); return; }
            // Collapsing before the swap and expanding after lets the grid rebuild its rows from
            // the reordered array.
            this.CollapseAllGridItems();

            FieldInfo field = typeof(System.Windows.Forms.PropertyGrid).GetField("currentPropEntries", BindingFlags.NonPublic | BindingFlags.Instance);
            // If the private field is absent, m_isSorted stays false, so SortCategories runs again
            // on every paint.
            if (field == null) return;
            GridItemCollection entries = field.GetValue(this) as GridItemCollection;
            // Labels missing from the list get index -1 and come first, and OrderBy is stable; for
            // example, list ["B","A"] with categories A, B, C gives C, B, A.
            GridItem[] items = entries.Cast<GridItem>().OrderBy(t => { return list.IndexOf(t.Label); }).ToArray();

            field = entries.GetType().GetField("entries", BindingFlags.NonPublic | BindingFlags.Instance);
            if (field == null) return;
            // Replacing the collection's inner array changes the displayed order without adding or
            // removing entries.
            field.SetValue(entries, items);

            this.ExpandAllGridItems();
            this.PropertySort = m_oldSort;

            m_isSorted = true;
        }

        private void RestoreSort()
        {
            // Setting m_isSorted here too stops further attempts until the next selection change.
            this.PropertySort = m_oldSort;
            m_isSorted = true;
        }



        //控制分组属性的(不可编辑)输入框的Tab操作-----------------start
        /// <summary>
        /// 重写上，下箭头如下代码解决
        /// </summary>
        /// <param name="_key"></param>
        private bool Skip(string _key)
        {
            // When no neighbor exists, the selection stays as it is, but the key still counts as
            // handled.
            GridItem gItem = this.SelectedGridItem;
            GridItem nextItem = null;
            switch (_key)
            {
                case "down":
                    nextItem = this.GetNextItem(gItem);
                    break;
                case "up":
                    nextItem = this.GetPreviousItem(gItem);
                    break;
            }
            if (nextItem != null)
            {
                SelectedGridItem = nextItem;
                // Focus returns to the grid so the next arrow key reaches ProcessCmdKey.
                Focus();
            }
            return true;
        }

        /// <summary>
        /// Previous visible row: for an item after the first among its siblings, this is the
        /// deepest visible descendant of the sibling before it; for a first child that is not a
        /// category, it is the parent; otherwise null. If the item is not found, index stays 0 and
        /// it is treated as the first.
        /// </summary>
        private GridItem GetPreviousItem(GridItem _item)
        {
            //当前节点的的父节点
            GridItem parentItem = _item.Parent;

            //父节点的所有子节点
            GridItemCollection subItems = parentItem.GridItems;

            //在父节点所有子节点中的序号 
            int index = 0;
            for (int i = 0; i < subItems.Count; i++)
            {
                if (subItems[i] == _item)
                {
                    index = i;
                    break;
                }
            }

            //若是节点 并且不是第一个节点
            if (index > 0)
            {
                return GetLastVisibleNode(subItems[index - 1]);
            }//若是第一个节点 并且逻辑上父节点可见
            else if (_item.GridItemType.ToString() != "Category")
            {
                return parentItem;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// A collapsed item counts as last, because its children are not shown.
        /// </summary>
        private GridItem GetLastVisibleNode(GridItem _item)
        {
            //若是无子节点或保留下节点，则是最后节点
            if (_item.GridItems == null || _item.GridItems.Count == 0 || (!_item.Expanded))
            {
                return _item;
            }

            //最后那个节点的最后节点
            GridItem item = _item.GridItems[_item.GridItems.Count - 1];
            return GetLastVisibleNode(item);
        }

        /// <summary>
        /// Next visible row: the first child of an expanded item, otherwise the next sibling,
        /// otherwise the next sibling found by climbing through the parents.
        /// </summary>
        private GridItem GetNextItem(GridItem _item)
        {
            GridItem curItem = _item;
            if (curItem.GridItems != null && curItem.GridItems.Count > 0 && curItem.Expanded)
            {
                //当前节点有子节点，且展开，则下一节点为子节点
                return curItem.GridItems[0];
            }
            else
            {
                //当前节点的的父节点
                GridItem parentItem = curItem.Parent;
                //父节点的所有子节点
                GridItemCollection subItems = parentItem.GridItems;
                //在父节点所有子节点中的序号 
                int index = 0;
                for (int i = 0; i < subItems.Count; i++)
                {
                    if (subItems[i] == _item)
                    {
                        index = i;
                        break;
                    }
                }

                //若不是最后节点，则下个节点为相邻节点
                if (index < subItems.Count - 1)
                {
                    return subItems[index + 1];
                }
                else
                {//否则下个节点为父节点的下个节点
                    return GetNextSiblingItem(parentItem);
                }
            }

        }

        /// <summary>
        /// Climbs level by level until a following sibling is found. An item that is last at every
        /// level gets null, so the selection stays where it is.
        /// </summary>
        private GridItem GetNextSiblingItem(GridItem _item)
        {
            //当前节点的的父节点
            GridItem parentItem = _item.Parent;
            if (parentItem == null) return null;
            //父节点的所有子节点
            GridItemCollection subItems = parentItem.GridItems;
            //在父节点所有子节点中的序号 
            int index = 0;
            // Index stays 0 if the item is not found among the parent's children.
            for (int i = 0; i < subItems.Count; i++)
            {
                if (subItems[i] == _item)
                {
                    index = i;
                    break;
                }
            }

            //若不是父节点的最后节点，点减下一相邻节点
            if (index < subItems.Count - 1)
            {
                return subItems[index + 1];
            }
            else
            {//否则为父节点的下个节点
                return GetNextSiblingItem(parentItem);
            }
        }
        //控制分组属性的(不可编辑)输入框的Tab操作-----------------end
    }
}
