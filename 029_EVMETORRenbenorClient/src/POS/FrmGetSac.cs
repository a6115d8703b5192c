/*
 * Shows the gift amounts tied to a member's stored-value card in a grid and lets the operator pick
 * one. The constructor defines the columns, applies the grid layout through FrmPos.SetGridColumns
 * and binds the rows from VipBll.GetSacMoney for the card's card_id. On OK, the selected row's
 * gift amount and flow id are copied into ReturnMoney and SacId for the caller to read.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.POS
{
     /// <summary>
    /// 获取退货储值卡赠送金额
    /// </summary>
       public partial class FrmGetSac : FrmChild
    {
        private VipBll vipbll = new VipBll();
        /// <summary>
        /// Both values stay 0 unless btnOK_Click runs while the grid has a current cell.
        /// </summary>
        private decimal _returnMoney = 0;
        private decimal _sacId = 0;
       public decimal ReturnMoney
        {
            get { return _returnMoney; }
        }
       public decimal SacId
       {
           get { return _sacId; }
       }
        /// <summary>
        /// 储值卡赠送金额窗体
        /// </summary>
        /// <param name="vipinfo"></param>
        public FrmGetSac(t_rm_vip_info vipinfo)
        {
            InitializeComponent();
            KeyPreview = true;
            dgvGac.ListColumn = GetSelectItemColums();
            global::EVMETOR.Renbenor.Client.POS.FrmBase.FrmPos.SetGridColumns(dgvGac, "FrmGetSac", 0);
            ShowInTaskbar = false;
            // Rows are loaded once, from the card's card_id. The vipinfo object is not kept, so
            // the grid shows the data as it was when the form was built.
            dgvGac.DataSource = vipbll.GetSacMoney(vipinfo.card_id);
            dgvGac.MultiSelect = false;
            dgvGac.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// The keys "ralvibex_num" and "flow_id" are read back by name in btnOK_Click. Renaming them
        /// here breaks that lookup.
        /// </summary>
        public List<DataColumnParm> GetSelectItemColums()
        {
            return new List<DataColumnParm>()
            {
                new DataColumnParm("flow_id", "Id", 10, false),
                new DataColumnParm("ralvibex_num", "赠送金额", 80, AlignmentMethod.right,GlobalFormatType.Money),
                new DataColumnParm("begin_date", "有效期开始",100),
                new DataColumnParm("end_date", "有效期结束",150)
            };
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // With no current cell, for example on an empty grid, base.btnOK_Click is skipped and
            // ReturnMoney and SacId keep their earlier values.
            if (dgvGac.CurrentCell != null)
            {
                // Cells are looked up by the column names from GetSelectItemColums and converted
                // with SIString.TryDec. The flow_id value is read as a decimal to match SacId.
                _returnMoney = SIString.TryDec(dgvGac.CurrentRow.Cells["ralvibex_num"].Value);
                _sacId = SIString.TryDec(dgvGac.CurrentRow.Cells["flow_id"].Value);
                base.btnOK_Click(sender, e);
            }
        }
    }
}
