/*
 * Typed list of TabHeaderData built on CollectionBase: Add, Remove, the indexer and Count all go
 * through the base class's List view. That view is what the designer serializes through
 * TabHeaderControl.Items, and TabHeaderControl rebuilds it from its bars after adds and removes.
 */
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.WinControls.Default.TabHeader
{
    public  class TabHeaderDataCollection : CollectionBase
    {
        private List<TabHeaderData> m_items;
        /// <summary>
        /// 初始化选项卡封装项数据集合
        /// </summary>
        public TabHeaderDataCollection()
        {
            m_items = new List<TabHeaderData>();
        }

        /// <summary>
        /// 封装项数据的数量
        /// </summary>
        public int Count
        {
            get
            {
                return this.List.Count;
            }
        }

        /// <summary>
        /// 返回指定下标的封装项数据
        /// </summary>
        /// <param name="_index">下标</param>
        /// <returns>一个选项卡封装项数据</returns>
        public TabHeaderData this[int _index]
        {
            get { return (TabHeaderData)List[_index]; }
            set { List[_index] = value; }
        }

        /// <summary>
        /// 添加一个封装项数据
        /// </summary>
        /// <param name="_item">要添加的数据</param>
        public void Add(TabHeaderData _item)
        {
            // Goes through CollectionBase's List, which rejects a null item with
            // ArgumentNullException.
            this.List.Add(_item);
        }

        /// <summary>
        /// 移除一个封装项数据
        /// </summary>
        /// <param name="_item">要移除的数据</param>
        public void Remove(TabHeaderData _item)
        {
            // Removing an item that is not present throws ArgumentException from CollectionBase.
            this.List.Remove(_item);
        }
    }
}
