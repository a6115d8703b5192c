/*
 * Looks up a member from the text box and lists per-item purchase rows in the grid, with item,
 * last purchase date, quantity, days and a date column. The constructor ties the on-screen keypad
 * to the text box and sets up the grid columns, and Load masks the input if configured and clears
 * both box and grid. F1, Enter and the hidden query button all run btnQurey_Click. That method
 * resolves the input to a card_id, asking the user to pick through FrmVipList when several members
 * match, then hands the member record to RefreshVipInfo, which binds the grid.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Vip
{
    public partial class FrmQueryVipUD : FrmChild
    {
        private VipBll _vipBll = new VipBll();

        public FrmQueryVipUD()
        {
            InitializeComponent();
            // Keypad presses are sent to txtQuery.
            NumKey.ControlFocus = txtQuery;

            // The column list is assigned first, and SetDataGridViewColumns is called after it.
            dgvUD.ListColumn = GetSelectUSColums();
            dgvUD.SetDataGridViewColumns();
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void FrmQueryVipUS_Load(object sender, EventArgs e)
        {
            // Card input is masked when the global IsVipNoInvisible setting is true.
            txtQuery.UseSystemPasswordChar = Global.GVip.IsVipNoInvisible;
            RefreshVipInfo(null);
            txtQuery.Text = string.Empty;
            txtQuery.Focus();
        }

        /// <summary>
        /// 获取使用天数列表字段
        /// </summary>
        /// <returns></returns>
        private List<DataColumnParm> GetSelectUSColums()
        {
            // The first argument of each entry is the source field name, so it has to agree with
            // the fields of the data GetSaleForUD returns.
            List<DataColumnParm> columList = new List<DataColumnParm>()
            {
                new DataColumnParm("item_no", "货号", 100, AlignmentMethod.LeftAlign),
                new DataColumnParm("item_name", "品名", 100, AlignmentMethod.LeftAlign),
                new DataColumnParm("sale_date", "最近购买日期", 120, AlignmentMethod.LeftAlign),
                new DataColumnParm("sale_qnty", "购买数量", 80, AlignmentMethod.Center),
                new DataColumnParm("u_days", "可使用天数", 80, AlignmentMethod.Center),
                new DataColumnParm("used_date", "预计可使用日期", 180, AlignmentMethod.Center),
            };

            return columList;
        }

        /// <summary>
        /// 窗口按键事件监听
        /// </summary>
        private void FrmQueryVipUS_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.F1)
            {//读卡
                // The box is cleared first, so a rejected F1 does not leave old text behind.
                txtQuery.Text = string.Empty;
                // Card reading happens only when VipCardType is 1; any other value just shows a
                // message.
                if(Global.GVip.VipCardType == 1)
                {
                    txtQuery.Text = GFunc.GetCardID();
                    // Passing null is fine, because the handler reads neither argument.
                    btnQurey_Click(null, null);
                }
                else
                {
                    MsgBox.Show("会员卡类型必须为IC卡才可使用读卡器！");
                }
            }
            else if(e.KeyCode == Keys.Return)
            {//回车
                btnQurey_Click(null, null);
            }
            else if (e.KeyData == Keys.Escape)
            {
                // Matching on KeyData rather than KeyCode means Escape closes the form only when
                // pressed with no modifier keys.
                this.Close();
            }
        }

        private void btnQurey_Click(object sender, EventArgs e)
        {
            // Passing null clears the grid, so no previous member's rows stay on screen.
            RefreshVipInfo(null);
            string vipNo = txtQuery.Text.Trim();
            // The input is trimmed and run through ReplaceFix before any lookup.
            vipNo = GFunc.ReplaceFix(vipNo);
            
            // A direct card match skips this block. Otherwise VipOtherExist decides whether any
            // member matches, and FrmVipList resolves the input to a card_id.
            if (!_vipBll.VipExist(vipNo))
            {
                if (!_vipBll.VipOtherExist(vipNo))
                {
                    MsgBox.Show("未输入有效会员卡号！");
                    return;
                }

                FrmVipList frm = new FrmVipList(vipNo);
                // For example, three matching rows open the picker, while a single row is taken as
                // is without a dialog.
                if (frm.dtTmp.Rows.Count > 1)
                {
                    frm.ShowDialog();
                    // A null SelectRow means the picker closed without a choice, so the grid stays
                    // empty.
                    if (frm.SelectRow == null)
                    {
                        frm.Dispose();
                        return;
                    }

                    vipNo = SIString.TryStr(frm.SelectRow.Cells["card_id"].Value).Trim();
                    txtQuery.Text = vipNo;
                }
                else
                {
                    vipNo = SIString.TryStr(frm.dtTmp.Rows[0]["card_id"]).Trim();
                }
                frm.Dispose();

                // The box is updated to show the resolved card_id.
                txtQuery.Text = vipNo;
            }
            t_rm_vip_info vipInfo = _vipBll.GetVipInfo(vipNo);
            if (vipInfo == null)
            {
                MsgBox.Show("未输入有效会员卡号！");
                return;
            }
            
            RefreshVipInfo(vipInfo);
        }

        /// <summary>
        /// 刷新使用天数列表
        /// </summary>
        /// <param name="vipInfo">会员信息对象模型</param>
        private void RefreshVipInfo(t_rm_vip_info vipInfo)
        {
            if (vipInfo != null)
            {
                // Rows are fetched for the current branch and the member's card_id.
                dgvUD.DataSource = _vipBll.GetSaleForUD(Global.GVar.BranchNo, vipInfo.card_id);
                
                // The message is shown, and the grid stays bound even when there are no rows.
                if (dgvUD.DataSource == null || dgvUD.Rows.Count < 1)
                {
                    MsgBox.Show("无信息！");
                }
            }
            else
            {
                dgvUD.DataSource = null;
            }
        }

        /// <summary>
        /// 会员管理按钮监听
        /// </summary>
        private void btnVip_Click(object sender, EventArgs e)
        {
            // The member form opens modally and is disposed once it closes.
            FrmVipInfo frm = new FrmVipInfo();
            frm.ShowDialog();
            frm.Dispose();
        }
    }
}
