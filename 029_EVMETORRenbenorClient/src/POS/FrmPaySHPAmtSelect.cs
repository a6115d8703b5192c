/*
 * Lists gift voucher classes and their face amounts in a grid, and lets the user pick one for a
 * voucher exchange. On load the grid's columns are defined, then filled from PayBll by class code.
 * Every change to the filter text box runs the query again with the trimmed text. Enter, F5, the
 * confirm button or a double-click all go through SelectData. It copies the current row's face
 * amount and a voucher number into the public fields _faceAmt and _shpNo, then closes the form.
 * Closing with Esc or the exit button leaves those fields at 0 and an empty string, so a caller
 * that reads them after the form closes can tell no choice was made.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// 购物劵置换时,置换面值选择
    /// </summary>
    public partial class FrmPaySHPAmtSelect : Form
    {
        /// <summary>
        /// 购物劵置换
        /// </summary>
        private readonly PayBll _payBll = new PayBll();
        /// <summary>
        /// 面值
        /// </summary>
        public decimal _faceAmt = 0;
        /// <summary>
        /// 礼券号
        /// </summary>
        public string _shpNo = string.Empty;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmPaySHPAmtSelect()
        {
            InitializeComponent();
        }
        /// <summary>
        ///  窗体加载事件
        /// </summary>
        private void FrmPaySHPAmtSelect_Load(object sender, System.EventArgs e)
        {
            txtCls.Focus();
            //设置dgvShpInfo的数据源
            dgvShpInfo.ListColumn = SetDetailSheetColumns();
            // The column list assigned just above is applied here, before QuerryData binds any
            // rows.
            dgvShpInfo.SetDataGridViewColumns();
            QuerryData(string.Empty);
        }
        /// <summary>
        /// 设置dgvShpInfo的数据源格式
        /// </summary>
        /// <returns> 数据源格式集合</returns>
        private List<DataColumnParm> SetDetailSheetColumns()
        {
            // These field names must match the cell names that SelectData reads, face_amount and
            // gift_cls_no.
            var dcp = new List<DataColumnParm>
                          {
                              new DataColumnParm("gift_cls_no", "类别编码", 100, AlignmentMethod.MiddleLeft),
                              new DataColumnParm("gift_cls_name", "类别名称", 150, AlignmentMethod.MiddleLeft),
                              new DataColumnParm("face_amount", "面值", 100, AlignmentMethod.MiddleLeft),
                              new DataColumnParm("memo", "备注", 255, AlignmentMethod.MiddleLeft)
                          };
            return dcp;
        }
        /// <summary>
        /// 按类别查找面值
        /// </summary>
        /// <param name="clsno"> </param>
        private void QuerryData(string clsno)
        {
            var table = new DataTable();
            table = _payBll.GettGiftClsTable(clsno);
            // Each query replaces the whole row set in the grid.
            dgvShpInfo.DataSource = table;
        }
        /// <summary>
        /// 选中数据,关闭窗体
        /// </summary>
        private void SelectData()
        {
            // With no rows, the message is shown and the form stays open, so both public fields
            // keep their previous values.
            if (dgvShpInfo.DtSource == null || dgvShpInfo.DtSource.Rows.Count < 1)
            {
                MsgBox.Show("数据为空,不能选择！");
                return;
            }
            if (dgvShpInfo.CurrentRow == null)
            {
                MsgBox.Show("请选择对应面值的礼券！");
                return;
            }
             _faceAmt = SIString.TryDec(dgvShpInfo.CurrentRow.Cells["face_amount"].Value);
             // The number is the class code plus a fixed suffix, so class code A12 gives A12001.
             _shpNo = SIString.TryStr(dgvShpInfo.CurrentRow.Cells["gift_cls_no"].Value) + "001";
            Close();
        }


        #region 控件事件


        /// <summary>
        /// 变更礼券类别时，过滤数据
        /// </summary>
        private void txtCls_TextChanged(object sender, EventArgs e)
        {
            // Trimming means a code typed with surrounding spaces queries the same as one without.
            var cls = txtCls.Text.Trim();
            QuerryData(cls);
        }
        /// <summary>
        /// 配合回车及上下键，移动行，1.在文本框里按[上下]时箭头移到表格，2.按回车选择数据
        /// </summary>
        private void txtCls_KeyUp(object sender, KeyEventArgs e)
        {
            // Up or Down hands focus to the grid so the arrow keys then move its current row; Esc
            // closes without a selection.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) { dgvShpInfo.Focus(); }
            if (e.KeyCode == Keys.Escape) { Close(); }
            if (e.KeyCode == Keys.F5 || e.KeyCode == Keys.Return) { SelectData(); }
        }
        /// <summary>
        /// 确定
        /// </summary>
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            SelectData();
        }
        /// <summary>
        /// 按键盘时，选择数据
        /// </summary>
        private void dgvShpInfo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5 || e.KeyCode == Keys.Return)
            {
                SelectData();
            }
        }
        /// <summary>
        /// 鼠标双击时，选择数据
        /// </summary>
        private void dgvShpInfo_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            SelectData();
        }
        /// <summary>
        /// 退出
        /// </summary>
        private void buttonEx2_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

    }
}
