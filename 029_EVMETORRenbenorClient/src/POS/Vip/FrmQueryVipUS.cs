/*
 * Looks up a VIP member from typed or card-read text and shows that member's purchase-use records
 * in the grid. Enter, F1 and the hidden query button all run btnQurey_Click, which checks the
 * server connection, clears the grid, normalizes the text, resolves it to a card_id (through
 * FrmVipList when several members match) and loads t_rm_vip_info. RefreshVipInfo then binds
 * GetSaleForUS for the current branch, or clears the grid when given null.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.POS.Vip
{
    public partial class FrmQueryVipUS : EVMETOR.FOOD.Base.FrmChild
    {
        /// <summary>
        /// The grid columns are built after InitializeComponent creates dgvUS, so every later
        /// DataSource assignment binds against these four column definitions; NumKey is pointed at
        /// txtQuery to receive its input.
        /// </summary>
        public FrmQueryVipUS()
        {
            InitializeComponent();
            NumKey.ControlFocus = txtQuery;
            dgvUS.ListColumn = GetSelectUSColums();
            dgvUS.SetDataGridViewColumns();
        }

        private VipBll _vipBll = new VipBll();

        #region Event

        private void FrmQueryVipUS_Load(object sender, EventArgs e)
        {
            // The masking follows the global IsVipNoInvisible setting on every load, and the grid
            // and text are then cleared so a reopened form starts empty.
            if (Global.GVip.IsVipNoInvisible)
            {
                txtQuery.UseSystemPasswordChar = true;
            }
            else
            {
                txtQuery.UseSystemPasswordChar = false;
            }

            RefreshVipInfo(null);
            
            txtQuery.Text = string.Empty;
            txtQuery.Focus();
        }

        /// <summary>
        /// Each entry maps a data field name to a header and width; coosdays takes the
        /// constructor's default alignment. The field names must match the columns in the table
        /// from GetSaleForUS.
        /// </summary>
        private List<DataColumnParm> GetSelectUSColums()
        {
            return new List<DataColumnParm>
                       {
                           new DataColumnParm("code_name", "用途", 100, AlignmentMethod.Left),
                           new DataColumnParm("issale", "是否已购买", 100, AlignmentMethod.Left),
                           new DataColumnParm("sale_date", "最近购买日期", 120, AlignmentMethod.Left),
                           new DataColumnParm("coosdays", "距今天数", 80),
                       };
        }

        private void FrmQueryVipUS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // The box is cleared before the card-type check, so pressing F1 with a non-IC card
                // type leaves it empty.
                txtQuery.Text = string.Empty;

                if (Global.GVip.VipCardType == 1)
                {
                    txtQuery.Text = GFunc.GetCardID();
                    btnQurey_Click(null, null);
                }
                else
                    MsgBox.Show("会员卡类型必须为IC卡才可使用读卡器！");
            }

            if (e.KeyCode == Keys.Enter)
            {
                btnQurey_Click(null, null);
            }

            // KeyData includes modifiers, so only a bare Escape closes the form; Shift+Escape does
            // not.
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Entry point for Enter, F1 and the hidden query button. A lookup that finds no match or
        /// has its picker dialog cancelled returns early and leaves the grid empty, because
        /// RefreshVipInfo(null) clears it. A failed connection check returns before that.
        /// </summary>
        private void btnQurey_Click(object sender, EventArgs e)
        {
            // The connection is checked only when IsConnectServer is true; otherwise the lookup
            // proceeds without a check.
            if (Common.GConn.IsConnectServer)
            {
                if (!Common.GConn.CheckDBConnectForOperate("用途查询"))
                    return;
            }

            RefreshVipInfo(null);

            string qryVipNoStr = this.txtQuery.Text.Trim();

            qryVipNoStr = GFunc.ReplaceFix(qryVipNoStr);

            FrmVipList frmVipList;

            // When VipExist fails, VipOtherExist decides whether FrmVipList is used. With one
            // matching row its card_id is taken without showing the dialog; with two or more the
            // user picks one. For example, a name matching three members opens the picker, and
            // cancelling it leaves the grid empty.
            if (!_vipBll.VipExist(qryVipNoStr))
            {
                if (!_vipBll.VipOtherExist(qryVipNoStr))
                {
                    MsgBox.Show("未输入有效会员卡号！");
                    return;
                }

                frmVipList = new FrmVipList(qryVipNoStr);
                //如果查询出的会员卡个数大于1的时候
                if (frmVipList.dtTmp.Rows.Count > 1)
                {
                    frmVipList.ShowDialog();
                    //如果没有选中具体的会员卡则直接返回
                    if (frmVipList.SelectRow == null)
                    {
                        frmVipList.Dispose();
                        return;
                    }
                    qryVipNoStr = SIString.TryStr(frmVipList.SelectRow.Cells["card_id"].Value).Trim();
                    txtQuery.Text = qryVipNoStr;
                }
                else
                {
                    qryVipNoStr = SIString.TryStr(frmVipList.dtTmp.Rows[0]["card_id"]).Trim();
                }
                frmVipList.Dispose();
                txtQuery.Text = qryVipNoStr;
            }

            // Both the direct path and the picker path arrive here with the resolved number in
            // qryVipNoStr.
            t_rm_vip_info vipInfo = _vipBll.GetVipInfo(qryVipNoStr);

            if (vipInfo == null)
            {
                MsgBox.Show("未输入有效会员卡号！");
                return;
            }
            RefreshVipInfo(vipInfo);
        }

        /// <summary>
        /// 刷新界面会员显示项
        /// </summary>
        private void RefreshVipInfo(t_rm_vip_info vipInfo)
        {
            if (vipInfo != null)
            {
                // Rows are filtered by the global branch number as well as the member's card_id.
                dgvUS.DataSource = _vipBll.GetSaleForUS(Global.GVar.BranchNo, vipInfo.card_id);
            }
            else
            {
                dgvUS.DataSource = null;
            }

        }

        private void btnVip_Click(object sender, EventArgs e)
        {
            FrmVipInfo frm = new FrmVipInfo();
            frm.ShowDialog();
            frm.Dispose();
        }
        #endregion


    }
}
