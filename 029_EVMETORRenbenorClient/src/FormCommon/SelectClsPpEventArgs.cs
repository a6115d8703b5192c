/*
 * Event data that carries a selected code from a query form to its handlers, optionally with a
 * DataView and the grid's selected rows.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    /// <summary>
    /// 点击查询Button传递参数
    /// </summary>
    public class SelectClsPpEventArgs : System.EventArgs
    {
        string _item_no;
        /// <summary>
        /// 选择的品牌编码
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }

        DataView _datasource;
        /// <summary>
        /// 要返回的实体
        /// </summary>
        public DataView DataSource
        {
            set { _datasource = value; }
            get { return _datasource; }
        }

        private DataGridViewSelectedRowCollection _dataGridViewRows;
        /// <summary>
        /// 要返回的DataGridView中Selected的行
        /// </summary>
        public DataGridViewSelectedRowCollection DataGridViewRows
        {
            set { _dataGridViewRows = value; }
            get { return _dataGridViewRows; }
        }

        /// <summary>
        /// Sets only the code; DataSource and DataGridViewRows stay null, so handlers must check
        /// them before use.
        /// </summary>
        public SelectClsPpEventArgs(string item_no)
        {
            _item_no = item_no;
        }

        public SelectClsPpEventArgs(string item_no, DataView dataSource)
        {
            _item_no = item_no;
            _datasource = dataSource;
        }

        /// <summary>
        /// Stores all three arguments as given; each property also has a public setter, so a
        /// handler can replace any of them after construction.
        /// </summary>
        public SelectClsPpEventArgs(string item_no, DataView dataSource, DataGridViewSelectedRowCollection dataGridViewRows)
        {
            _item_no = item_no;
            _datasource = dataSource;
            _dataGridViewRows = dataGridViewRows;
        }
    }
}
