/*
 * Text box grid column that holds a list of RichLabelItem entries and a cell padding for its
 * cells, and accepts only RichLabelExCell-based cell templates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// 表格控件的文本框扩展列
    /// </summary>
    public class DataGridViewRichLabelColumnEx : DataGridViewTextBoxColumn
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataGridViewRichLabelColumnEx()
        {

        }


        /// <summary>
        /// One list is shared by the whole column; the setter swaps the list reference, so null can
        /// be assigned.
        /// </summary>
        private List<RichLabelItem> m_items = new List<RichLabelItem>();

        /// <summary>
        /// 获取列中所有标签项
        /// </summary>
        public List<RichLabelItem> Items
        {
            get { return m_items; }
            set { m_items = value; }
        }
    

        /// <summary>
        /// 对象类型
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Null is allowed; any other template whose type is not RichLabelExCell or derived
                // from it is rejected with InvalidCastException before it reaches the base.
                if (value != null && !typeof(RichLabelExCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("Must be TextBoxExCell");
                }
                base.CellTemplate = value;
            }
        }


        private Padding m_cellPadding = new Padding();

        /// <summary>
        /// 获取或设置文本与单元格的边距
        /// </summary>
        public Padding CellPadding
        {
            get { return m_cellPadding; }
            set { m_cellPadding = value; }
        }


    }




}
