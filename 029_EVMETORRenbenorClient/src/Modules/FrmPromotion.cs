/*
 * Shows promotion rows from a DataTable in a grid with a tick column, then computes a reduction
 * that is multiplied by how often the spend threshold fits into the sheet amount. The constructor
 * binds the columns and the data. dgvItem_CellContentClick keeps at most one row ticked.
 * btnOK_Click, which also runs on Enter through FrmPromotion_KeyDown, reads the ticked row, sets
 * PromoteAmt, clears IsCancel and closes.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using System.Collections.Generic;
using EVMETOR.Renbenor.Client.FormBase;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmPromotion : FrmPopup
    {
        /// <summary>
        /// Stays 0 unless OK is confirmed with a ticked row.
        /// </summary>
        private decimal _PromoteAmt = 0;      //对应的促销金额

        public decimal PromoteAmt { get { return _PromoteAmt; } }

        /// <summary>
        /// Starts true, and only btnOK_Click with a ticked row sets it false. Closing the dialog
        /// any other way leaves it true.
        /// </summary>
        bool _isCancel = true;

        public bool IsCancel { get { return _isCancel; } }   //是否取消


        public FrmPromotion(System.Data.DataTable dt)
        {
            InitializeComponent();
            //设置表格内容
            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();
            dgvItem.DataSource = dt;
        }

        /// <summary>
        /// 商品查询列
        /// </summary>
        private List<EVMETOR.ExControls.DataColumnParm> GetSelectItemColums()
        {

            // btnOK_Click and the click handler read the cells by the names flag, reach_val,
            // add_val and sheet_amt. Those entries must stay in this list, and the bound table
            // must supply those columns.
            List<EVMETOR.ExControls.DataColumnParm> list = new List<EVMETOR.ExControls.DataColumnParm>()
            {
                new EVMETOR.ExControls.DataColumnParm("flag", "选择", 50, ColumnType.CheckBoxCell),
                new EVMETOR.ExControls.DataColumnParm("sheet_no", "单号", 150,EVMETOR.ExControls.AlignmentMethod.Left,true),
                new EVMETOR.ExControls.DataColumnParm("memo", "促销描述", 220,EVMETOR.ExControls.AlignmentMethod.Left,true),
                new EVMETOR.ExControls.DataColumnParm("cls_flag", "范围", 10,false),
                new EVMETOR.ExControls.DataColumnParm("reach_val", "买满金额", 100,EVMETOR.ExControls.AlignmentMethod.Right,true),
                new EVMETOR.ExControls.DataColumnParm("add_val", "减少金额", 100,EVMETOR.ExControls.AlignmentMethod.Right,true),
                new EVMETOR.ExControls.DataColumnParm("sheet_amt", "单据金额", 10,false)
            };
            return list;
        }

        /// <summary>
        /// Declared with new, so it hides any base member of the same name. The designer wires
        /// btnOK.Click to this method.
        /// </summary>
        new protected void btnOK_Click(object sender, EventArgs e)
        {

            //只允许选择一个 
            //第一步 检查所有的选中行
            bool isSelect = false;    //是否选中任意一行
            int selRow=0; //选中的行
            // If several rows were ticked, the last one wins, because each match overwrites
            // selRow.
            for (int i = 0; i < dgvItem.Rows.Count; i++)
            {
                // A row counts as ticked only when its flag value converts to the string "1".
                if (SIString.TryStr(dgvItem.Rows[i].Cells["flag"].Value) == "1")
                {
                    selRow = i;
                    isSelect = true;
                }
            }

            //如果没有选中任何行，是否退出购物
            if (!isSelect)
            {
                // Answering No leaves the dialog open with IsCancel still true.
                if (MsgBox.ShowYesNo("没有选择促销，是否退出？") == DialogResult.Yes)
                {
                    btnClose_Click(sender, e);
                }
            }
            else   //否则 计算价格
            {
                decimal reachVal =SIString.TryDec(dgvItem.Rows[selRow].Cells["reach_val"].Value);
                decimal addVal = SIString.TryDec(dgvItem.Rows[selRow].Cells["add_val"].Value);  //减少值
                decimal sheetAmt = SIString.TryDec(dgvItem.Rows[selRow].Cells["sheet_amt"].Value); //总金额
                // The cast truncates. For example, sheet_amt 250 with reach_val 100 gives Times 2,
                // and add_val 20 then gives a PromoteAmt of 40. A reach_val of 0 gives 0 instead
                // of dividing by zero.
                int Times = reachVal == 0 ? 0 : (int)(sheetAmt / reachVal);   //计算倍数
                _PromoteAmt = addVal * Times;  //计算实际促销价格
                _isCancel = false;
                this.Close();
            }

        }

        /// <summary>
        /// 只允许单选
        /// </summary>
        private void dgvItem_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            //判断是否点击的是标题行
            if (e.RowIndex < 0)
            {
                return;
            }

            // The lower-cased name is compared, so only clicks in the tick column go past this
            // point.
            if (!dgvItem.Columns[e.ColumnIndex].Name.ToLower().Equals("flag"))
            {
                return;
            }

            decimal flageCnt = 0;
            foreach (DataGridViewRow dr in dgvItem.Rows)
            {
                if (SIString.TryStr(dr.Cells["flag"].Value) == "1")
                {
                    flageCnt++;
                }
            }

            // The clicked row's own tick is left out of the count, so unticking the single ticked
            // row is still allowed.
            if (SIString.TryStr(dgvItem.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) == "1")
            {
                flageCnt--;
            }

            //多选
            if (flageCnt >= 1)
            {
                // Reached when a different row is already ticked. The handler then sets no value.
                MsgBox.Show("不允许多选");
                return;
            }

            //如果修改了选择状态
            if (dgvItem.Columns[e.ColumnIndex].Name == "flag")
            {
                //获取选择状态
                if (SIString.TryStr(dgvItem[e.ColumnIndex, e.RowIndex].Value) == "1")
                {
                    //如果已经选择，不用操作了 只需要取消操作
                    dgvItem[e.ColumnIndex, e.RowIndex].Value = "0";
                    // A second click on a ticked row clears it.
                    return;
                }

                //否则，自动设置为选中状态
                dgvItem[e.ColumnIndex, e.RowIndex].Value = "1";

            }
        }


        //窗体按下按键事件  2023.4.17 ADD 
        private void FrmPromotion_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so Enter reaches the form first. btnOK_Click then runs
            // with null arguments, which are passed on to btnClose_Click if the user chooses to
            // exit.
            if (e.KeyCode == Keys.Return)//回车
            {
                //execute Click
                btnOK_Click(null, null);
            }
        }
    }


}
