/*
 * Carries data for an event about a selected item: the item number, an optional DataView result
 * set, the grid's selected rows, and a Cancel flag that a handler can set. The three constructors
 * each fill more of these fields. Any field a constructor does not receive stays null. Every
 * property has a public setter, so any code holding the instance can change it after it is
 * created.
 */
using System;
using System.Windows.Forms;
using System.Data;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    public class SelectGiftEventArgs : EventArgs
    {

        /// <summary>
        /// 自定义属性:反馈信息
        /// </summary>
        private string _item_no;

        /// <summary>
        /// 新增自定义属性:反馈信息
        /// </summary>
        private DataView _datasource;
        /// <summary>
        /// 新增自定义属性:反馈信息
        /// </summary>
        private DataGridViewSelectedRowCollection _dataGridViewRows;
        /// <summary>
        /// 是否取消修改的内容...
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// 对外开放的属性:信息...
        /// </summary>
        public string item_no
        {
            get
            {
                return _item_no;
            }
            set
            {
                _item_no = value;
            }
        }

        /// <summary>
        /// 对外开放的属性:结果集...
        /// </summary>
        public DataView DataSource
        {
            get
            {
                return _datasource;
            }
            set
            {
                _datasource = value;
            }
        }

        /// <summary>
        /// 对外开放的属性:结果集...
        /// </summary>
        public DataGridViewSelectedRowCollection DataGridViewRows
        {
            get
            {
                return _dataGridViewRows;
            }
            set
            {
                _dataGridViewRows = value;
            }
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="item_no">外部信息值</param>
        public SelectGiftEventArgs(string item_no)
        {
            // Only the item number is set here, so DataSource and DataGridViewRows stay null and
            // readers must check for null.
            this._item_no = item_no;
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="item_no">外部信息值</param>
        /// <param name="dataSource">结果集</param>
        public SelectGiftEventArgs(string item_no, DataView dataSource)
        {
            this._item_no = item_no;
            // The DataView reference is stored as given. Changes made to that view later are
            // visible through DataSource.
            this._datasource = dataSource;
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="item_no">外部信息值</param>
        /// <param name="dataSource">结果集</param>
        public SelectGiftEventArgs(string item_no, DataView dataSource, DataGridViewSelectedRowCollection dataGridViewRows)
        {
            this._item_no = item_no;
            this._datasource = dataSource;
            // The selected-row collection is stored by reference, so it shows the grid's selection
            // as it was captured by the caller.
            this._dataGridViewRows = dataGridViewRows;
        }
    }
}
