/*
 * Bundles the optional extra data for one grid column: filter, check-box style, decoration
 * offsets, footer, numeric spinner settings, a float dialog and helper data.
 * DataGridViewColumnExtension stores one instance in the column header cell's Style.Tag, creating
 * it on the first write, and reads every extra through it. Reference members stay null until their
 * setter runs. The nested CellDecorateData and CellAssistData are created on demand by the offset
 * setters.
 */
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls
{
    public class ColumnPropertyExData
    {
        /// <summary>
        ///  过滤器
        /// </summary>
        private  ColumnFilterConfig m_filterConfig;

        /// <summary>
        ///  勾选样式
        /// </summary>
        private  DataGridViewColumnCheckBoxStyle m_checkBoxStyle;

        /// <summary>
        ///  装饰数据
        /// </summary>
        private  CellDecorateData m_decorateData;

        /// <summary>
        ///  页脚
        /// </summary>
        private  CellFooterData m_footer;

        /// <summary>
        ///  单元格内数值调整器。
        /// </summary>
        private NumericSpinnerData m_numericSpinnerData;

        /// <summary>
        ///  设置一个该类显示的一个Floatdialog。
        /// </summary>
        private Form m_floatDialog;

        /// <summary>
        /// 辅助数据
        /// </summary>
        private  CellAssistData m_assistData;

        public ColumnFilterConfig FilterConfig
        {
            get { return m_filterConfig; }
            set { m_filterConfig = value; }
        }

        /// <summary>
        /// A value type, so it always holds a value. If the bundle exists but no style was ever
        /// set, GetCheckStyle returns this field's default instead of taking its Default fallback.
        /// </summary>
        public DataGridViewColumnCheckBoxStyle CheckBoxStyle
        {
            get { return m_checkBoxStyle; }
            set { m_checkBoxStyle = value; }
        }

        public CellDecorateData DecorateData
        {
            get { return m_decorateData; }
            set { m_decorateData = value; }
        }

        public CellFooterData Footer
        {
            get { return m_footer; }
            set { m_footer = value; }
        }

        public NumericSpinnerData NumericSpinnerData
        {
            get { return m_numericSpinnerData; }
            set { m_numericSpinnerData = value; }
        }

        /// <summary>
        /// Only the Form reference is stored. Nothing here shows, hides or disposes it.
        /// </summary>
        public Form FloatDialog
        {
            get { return m_floatDialog; }
            set { m_floatDialog = value; }
        }

        /// <summary>
        /// Internal, so code outside the assembly reaches it only through GetCorssCellInitX and
        /// SetCorssCellInitX.
        /// </summary>
        internal CellAssistData AssistData
        {
            get { return m_assistData; }
            set { m_assistData = value; }
        }
    }
}
