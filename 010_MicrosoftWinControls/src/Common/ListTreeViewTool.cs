/*
 * Flattens a hierarchy of entities into a display list in depth-first order. Properties are read
 * and written by name through Entity, using the names held in ListTreeViewConfig. Each item gets
 * its parent recorded, is appended, and then has its child list walked, unless its status property
 * equals CollapsedValue. Descendants of collapsed rows therefore never reach the result. For roots
 * A (expanded, children A1 and A2) and B (collapsed, child B1), the result is A, A1, A2, B.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Microsoft.Common;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 列表树工具类
    /// </summary>
    public class ListTreeViewTool
    {
        /// <summary>
        /// 得到列表树的数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="_soruce"></param>
        /// <param name="_cfg"></param>
        /// <returns></returns>
        public static List<T> GetView<T>(List<T> _soruce, ListTreeViewConfig _cfg) where T : class
        {
            List<T> rsList = new List<T>();
            GetTreeViewList<T>(_soruce, rsList, _cfg, null);
            return rsList;
        }

        /// <summary>
        /// Points every child in the item's child list back to the item. It returns without change
        /// when either property name is empty or the child value is not enumerable.
        /// </summary>
        public static void SetChildItemsOwner(object _item, ListTreeViewConfig _cfg)
        {
            if (string.IsNullOrEmpty(_cfg.ChildListName) || string.IsNullOrEmpty(_cfg.ParentPropertyName))
                return;

            IEnumerable childs = Entity.GetProperty(_item, _cfg.ChildListName) as IEnumerable;
            if (childs == null)
                return;

            foreach (object child in childs)
            {
                Entity.SetProperty(child, _cfg.ParentPropertyName, _item);
            }
        }

        private static void GetTreeViewList<T>(List<T> _srcList, List<T> _rsList, ListTreeViewConfig _cfg, object _parent) where T : class
        {
            // Status values are compared as strings, and a null CollapsedValue is compared as the
            // empty string.
            string collapsedValue = _cfg.CollapsedValue == null ? "" : _cfg.CollapsedValue.ToString();
            string strValue;
            object tmpList;

            foreach (T tmpData in _srcList)
            {
                // Roots receive null as their parent.
                Entity.SetProperty(tmpData, _cfg.ParentPropertyName, _parent);
                _rsList.Add(tmpData);

                strValue = Entity.GetProperty<string>(tmpData, _cfg.StatusPropertyName, "");
                if (strValue.Equals(collapsedValue))
                    continue;

                tmpList = Entity.GetProperty(tmpData, _cfg.ChildListName);
                if (tmpList == null)
                    continue;

                // A child list that is not List<T> is copied into one; any other value is skipped.
                List<T> childList = tmpList as List<T>;
                if (childList == null && tmpList is IEnumerable<T>)
                    childList = new List<T>((IEnumerable<T>)tmpList);
                if (childList == null)
                    continue;
                // Children are appended right after their parent, and the recursion goes as deep
                // as the tree.
                GetTreeViewList<T>(childList, _rsList, _cfg, tmpData);
            }

        }
    }
}
