/*
 * Builds a sheet list form on top of FrmSheetList. The constructors set the transaction type, the
 * business object and the domain model. The overrides supply the grid columns, the default date
 * range and the query conditions. InitControl fills the date pickers. GetSqlWhereCondtions later
 * reads the dates, the approval radio buttons, the branch, the sheet number and the operator into
 * a SheetQueryParamsEntity tagged with the transaction type.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using System.Collections.Generic;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.UControls;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmSheetListDY : FrmSheetList
    {
        public FrmSheetListDY()
        {
            // The transaction type, business object and domain model are assigned before
            // InitializeComponent runs, so they are already set once the designer controls exist;
            // the query conditions later send _transNo as the sheet type.
            _transNo = SheetTransNo.DY; //设置交易类型 
            _BaseSheetBll = new IMSheetMasterBll();
            _domainModel = new t_im_sheet_master();
            InitializeComponent();


        }





        /// <summary>
        /// 带单号的构造函数,用于直接传单号过来打开.
        /// </summary>
        /// <param name="sheetNo"></param>
        public FrmSheetListDY(string sheetNo)
            : this()
        {
            // Chains to the parameterless constructor first, so the type setup and the controls
            // exist before the sheet number is stored in _sheetNo.
            this._sheetNo = sheetNo;
        }





        #region FrmSheetList虚拟方法重写

        /// <summary>
        /// 设置View的列
        /// </summary>
        /// <returns></returns>
        protected override List<object> SetMasterSheetColumns()
        {
            // Each DataColumnParm maps a data field to a caption and width. The two status columns
            // render as combo boxes whose choices come from GPubClass.GetComboTableData for that
            // table and field. sheet_amt is right-aligned with amount formatting under
            // PriceGrantType.InPutdeveloper.
            return new List<object>
            {
                new DataColumnParm("approve_flag", "审核状态", 100,ColumnControl.Combox,GPubClass.GetComboTableData("system","approve_flag")),
                new DataColumnParm("order_status", "单据状态", 100,ColumnControl.Combox, GPubClass.GetComboTableData("t_im_sheet_master","order_status")),       
                new DataColumnParm("sheet_no", "单号", 130,AlignmentMethod.Left),
                new DataColumnParm("d_branch_name", "申请分店", 150),
                new DataColumnParm("branch_name", "发货分店", 150),
                new DataColumnParm("oper_id", "操作员"),
                new DataColumnParm("oper_name", "操作员名称"),
                new DataColumnParm("oper_date", "操作日期", 120,AlignmentMethod.Left),
                                 
                new DataColumnParm("sheet_amt", "单据金额", 100,AlignmentMethod.Right,GlobalFormatType.Amt,PriceGrantType.InPutdeveloper),               
                new DataColumnParm("memo", "备注", 200)
            };
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControl()
        {
            // The lookback length comes from system parameter Query_Day under "000", with "30"
            // passed as the default; a value of 30 puts the start date 30 days before today and
            // the end date at today.
            int days = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            this.ucdtStart.DateValue = DateTime.Today.AddDays(-days);
            this.ucdtEnd.DateValue = System.DateTime.Today;
        }

        /// <summary>
        /// 获取单据列表查询条件构建条件实体
        /// </summary>
        /// <returns>查询条件实体</returns>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            string appveStr = string.Empty;
            // Maps the radio choice to the approval filter: 已审核 gives "1", 未审核 gives "0", and 全部
            // leaves it empty. 未审核 is checked by default in the designer, so an untouched form
            // asks for "0".
            if (this.rdoEn.Checked)
            {
                appveStr = "1";
            }
            else if (this.rdoUn.Checked)
            {
                appveStr = "0";
            }
            else
            {
                appveStr = string.Empty;
            }
            // 构建查询参数实体对象
            SheetQueryParamsEntity queryParams = new SheetQueryParamsEntity();
            // DateValue.ToString() without a format follows the current culture, so the date text
            // sent here depends on the machine's regional settings.
            queryParams.BeginDate = this.ucdtStart.DateValue.ToString();    //开始时间            
            queryParams.EndDate = this.ucdtEnd.DateValue.ToString();        //结束时间
            queryParams.ApproveFlag = appveStr;                             //审核状态
            // Branch, sheet number and operator values are trimmed, and an empty field passes an
            // empty string.
            queryParams.BranchNo = this.ucscBranch.Value.Trim();            //分店编码
            queryParams.SheetNo = this.txtSheetNo.Text.Trim();              //单号
            queryParams.OperID = this.ucscOperNo.Value.Trim();              //操作员编码
            queryParams.TransNo = this._transNo.ToString();                 //单据类型
            return queryParams;
        }
        #endregion



    }
}
