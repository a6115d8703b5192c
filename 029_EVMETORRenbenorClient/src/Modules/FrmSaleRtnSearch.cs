using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 销售退货单查询（批发退货单 RI；“客户端审核”与“已审核”同查已审核的单据）
    /// </summary>
    public partial class FrmSaleRtnSearch : FrmSheetList
    {
        public FrmSaleRtnSearch()
            : base()
        {
            _BaseSheetBll = new WMSheetMasterBll();
            _domainModel = new t_wm_sheet_master();
            _transNo = SheetTransNo.RI;

            InitializeComponent();
        }

        protected override void InitControl()
        {
            int intQueryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));//默认的查询天数
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-intQueryDay);
            this.ucdtEnd.DateValue = DateTime.Today;
            this.ucscBranch.Value = GVar.BranchNo;
        }

        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            return new List<DataColumnParm>()
            {
                new DataColumnParm("approve_flag", "审核状态", 100, ColumnType.CT_COMBOBOX, GPubClass.GetComboTableData("system", "approve_flag")),
                new DataColumnParm("sheet_no","单号",130,AlignmentMethod.CA_MIDDLE),
                new DataColumnParm("branch_no", "仓库编码"),
                new DataColumnParm("branch_name", "仓库名称",150),
                new DataColumnParm("supcust_no", "客户"),
                new DataColumnParm("sup_name", "客户名称",150),
                new DataColumnParm("oper_id", "操作员"),
                new DataColumnParm("oper_name", "操作员名称"),
                new DataColumnParm("oper_date","操作日期",120,AlignmentMethod.CA_MIDDLE),
                new DataColumnParm("sheet_amt", "单据金额", 100, AlignmentMethod.CA_RIGHT, GlobalFormatType.FT_NUMERIC,PriceGrantType.SALE),
                new DataColumnParm("memo", "备注",200)
            };
        }

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity pEntity = new SheetQueryParamsEntity();
            pEntity.BeginDate = this.ucdtStart.DateValue.ToString();
            pEntity.EndDate = this.ucdtEnd.DateValue.ToString();
            pEntity.ApproveFlag = rdoEn.Checked || radioButtonEx1.Checked ? "1" : this.rdoUn.Checked ? "0" : string.Empty;
            pEntity.BranchNo = this.ucscBranch.Value.Trim();
            if (string.IsNullOrEmpty(pEntity.BranchNo))
            {
                pEntity.BranchNo = GVar.BranchNo;
            }
            pEntity.SupcustNo = this.ucscCustNo.Value.Trim();
            pEntity.SheetNo = this.txtSheetNo.Text.Trim();
            pEntity.OperID = this.ucscOperNo.Value.Trim();
            pEntity.SheetAmt = txtSheetAmt.DecValue;
            pEntity.TransNo = _transNo.ToString();
            return pEntity;
        }

        private void rdoAll_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }

        private void rdoUn_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }

        private void rdoEn_CheckedChanged(object sender, EventArgs e)
        {
            QueryData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
