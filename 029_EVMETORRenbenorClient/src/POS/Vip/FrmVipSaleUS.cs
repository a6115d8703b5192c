/*
 * Shows the usage rows from the DataTable given to the constructor in a grid with four fixed
 * columns: usage, purchased flag, last purchase date and days since then. The form closes on any
 * character key typed in the grid.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System.Collections.Generic;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using System.Data;

namespace EVMETOR.Renbenor.Client.POS.Vip
{
    public partial class FrmVipSaleUS : FrmChild
    {
        /// <summary>
        /// 初始化窗口
        /// </summary>    
        public FrmVipSaleUS(DataTable dt)
        {
            InitializeComponent();
            dgvUS.ListColumn = GetSelectUSColums();
            //表格网格是否自定义
            dgvUS.SetDataGridViewColumns();
            // Sorting is turned off after DataSource is set, so the loop reaches every column that
            // exists after binding.
            dgvUS.DataSource = dt;
            foreach (DataGridViewColumn dgc in dgvUS.Columns)
            {//禁止表头 排序
                dgc.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// 表格列
        /// </summary>
        /// <returns></returns>
        private List<DataColumnParm> GetSelectUSColums()
        {
            return new List<DataColumnParm>()
            {
                new DataColumnParm("code_name", "用途", 100, AlignmentMethod.LeftCenter),
                new DataColumnParm("issale", "是否已购买",80, AlignmentMethod.LeftCenter),
               new DataColumnParm("sale_date", "最近购买日期",100, AlignmentMethod.LeftCenter),
               new DataColumnParm("coosdays", "距今天数",60, AlignmentMethod.RightCenter)
            };
        }


        /// <summary>
        /// btnOK is hidden in the designer, so a key press here and the Esc button are the ways to
        /// close the form.
        /// </summary>
        private void dgvUS_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.Close();
        }
    }
}
