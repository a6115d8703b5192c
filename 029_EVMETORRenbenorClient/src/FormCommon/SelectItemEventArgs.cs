/*
 * Event data that carries an item number, optionally with a DataView and a set of selected grid
 * rows, plus a Cancel flag that a handler can set; the three constructors fill in progressively
 * more of these fields.
 */
using System;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    public class SelectItemEventArgs : EventArgs
    {
        private string _item_no;
        /// <summary>
        /// Starts false; a handler can set it so the code that raised the event can check it
        /// afterwards.
        /// </summary>
        public bool Cancel { get; set; }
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

        private System.Data.DataView _datasource;
        public System.Data.DataView DataSource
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

        private System.Windows.Forms.DataGridViewSelectedRowCollection _dataGridViewRows;
        public System.Windows.Forms.DataGridViewSelectedRowCollection DataGridViewRows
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
        /// DataSource and DataGridViewRows stay null with this overload.
        /// </summary>
        public SelectItemEventArgs(string item_no)
        {
            _item_no = item_no;
        }
        /// <summary>
        /// DataGridViewRows stays null with this overload.
        /// </summary>
        public SelectItemEventArgs(string item_no,System.Data.DataView dataSource)
        {
            _item_no = item_no;
            _datasource = dataSource;
        }
        public SelectItemEventArgs(string item_no, System.Data.DataView dataSource,System.Windows.Forms.DataGridViewSelectedRowCollection dataGridViewRows)
        {
            _item_no = item_no;
            _datasource = dataSource;
            _dataGridViewRows = dataGridViewRows;
        }
    }
}
