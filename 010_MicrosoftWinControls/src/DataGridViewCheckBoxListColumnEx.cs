/*
 * Defines a grid column whose cells host a check-box-list editor, and holds the binding settings
 * that editor needs. The cell template is a CheckBoxListCellExCell. DisplayMember and ValueMember
 * name the row item's fields that receive the chosen text and values. DataSource and the
 * DataSource* members describe the option list, its mark fields and which items appear disabled.
 * The cell reads these settings when editing begins and calls CellValueChanged after each handled
 * check.
 */
using System;
using System.Windows.Forms;
using Microsoft.Common;

namespace Microsoft.WinControls
{
    /// <summary>
    /// 表格的多选列
    /// </summary>
    public class DataGridViewCheckBoxListColumnEx : DataGridViewColumn
    {
        /// <summary>
        /// A public delegate field, not an event. The cell invokes it with the grid as sender after
        /// a check, and skips it when it is null.
        /// </summary>
        public DataGridViewCellEventHandler CellValueChanged;

        private string displayMember;
        private string valueMember;
        /// <summary>
        /// Copied to the editor only when the editor has no data source after
        /// BeforeShowCellEditControl and this value is not a string.
        /// </summary>
        private object dataSource;
        private string dataSourceDisplayMember;
        private string dataSourceValueMember;
        /// <summary>
        /// When set, the cell no longer writes DisplayMember and ValueMember on the row item; the
        /// editor receives it as StatusMember.
        /// </summary>
        private string m_dataSourceMarkMember;
        /// <summary>
        /// Passed to the editor as StatusTrueValue; the false value below becomes StatusFalseValue.
        /// </summary>
        private string m_dataSourceMarkTrueValue;
        private string m_dataSourceMarkFalseValue;
        /// <summary>
        /// Passed to the editor as DisabledMember, and the value below as DisabledValue.
        /// </summary>
        private string m_dataSourceDisabledMember;
        private string m_dataSourceDisabledValue;

        /// <summary>
        /// 构造 grid checkbox moreselector 列
        /// </summary>
        public DataGridViewCheckBoxListColumnEx()
            : base(new CheckBoxListCellExCell())
        {

        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Rejects any template that is not a CheckBoxListCellExCell or a subclass of it.
                // Null is passed to the base.
                if ((value != null) && !typeof(CheckBoxListCellExCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("Must be CheckBoxListCellExCell");
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// 列绑定对象属性的名称
        /// </summary>
        public string DisplayMember
        {
            // Property path on the row item that receives the editor's text after a check; an
            // empty name skips that write.
            get { return displayMember; }
            set { displayMember = value; }
        }

        /// <summary>
        /// 列绑定对象值的属性名称
        /// </summary>
        public string ValueMember
        {
            // Property path on the row item that receives the editor's value. It is also what
            // GetCellData reads, so it sets the cell's value and ValueType.
            get { return valueMember; }
            set { valueMember = value; }
        }

        /// <summary>
        /// 数据源
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }

        /// <summary>
        /// 数据源作为选项的来源的属性
        /// </summary>
        public string DataSourceDisplayMember
        {
            // Field of each data source item passed to the editor as its DisplayMember.
            get { return dataSourceDisplayMember; }
            set { dataSourceDisplayMember = value; }
        }

        /// <summary>
        /// 数据源用于存值的属性
        /// </summary>
        public string DataSourceValueMember
        {
            // Field of each data source item passed to the editor as its ValueMember.
            get { return dataSourceValueMember; }
            set { dataSourceValueMember = value; }
        }

        /// <summary>
        ///  数据源用于判断启用或者不用的属性
        /// </summary>
        public string DataSourceMarkMember
        {
            get { return m_dataSourceMarkMember; }
            set { m_dataSourceMarkMember = value; }
        }

        /// <summary>
        /// 数据源标识为启用的值
        /// </summary>
        public string DataSourceMarkTrueValue
        {
            get { return m_dataSourceMarkTrueValue; }
            set { m_dataSourceMarkTrueValue = value; }
        }

        /// <summary>
        /// 数据源标识为不启用的值
        /// </summary>
        public string DataSourceMarkFalseValue
        {
            get { return m_dataSourceMarkFalseValue; }
            set { m_dataSourceMarkFalseValue = value; }
        }

        /// <summary>
        /// 数据源用于显示灰色项是，记致的属性
        /// </summary>
        public string DataSourceDisabledMember
        {
            get { return m_dataSourceDisabledMember; }
            set { m_dataSourceDisabledMember = value; }
        }

        /// <summary>
        /// 属性值为指定值是显示为灰色
        /// </summary>
        public string DataSourceDisabledValue
        {
            get { return m_dataSourceDisabledValue; }
            set { m_dataSourceDisabledValue = value; }
        }
        
    }
}
