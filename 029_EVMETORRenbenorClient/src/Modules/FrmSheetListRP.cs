/*
 * Lists customer settlement sheets of the RP sheet type, filtered by date range, sheet number,
 * customer, operator and approval state. The constructor supplies the sheet type, business object
 * and entity to the FrmSheetList base. The class overrides the InitControl, SetMasterSheetColumns
 * and GetSqlWhereCondtions hooks. Any approval radio change calls QueryData again.
 */
using System.Collections.Generic;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSheetListRP : Client.FormBase.FrmSheetList
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public FrmSheetListRP()
        {
            //系统表单类别
            _transNo = SheetTransNo.RP;
            //单据信息表处理类
            _BaseSheetBll = new FMRecpayMasterBll();
            //单据实体
            _domainModel = new t_fm_recpay_master();
            InitializeComponent();
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        protected override void InitControl()
        {
            // Reads the query span in days from system parameter Query_Day under "000", passing
            // "30" as the default. With 30 days, the start date is today minus 30 days and the end
            // date is today.
            int _iInterval = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_Day", "30"));
            //使用参数中的时间段
            ucdtStart.DateValue = System.DateTime.Today.AddDays(-_iInterval);
            ucdtEnd.DateValue = System.DateTime.Today;
        }

        /// <summary>
        /// 设置列表列
        /// </summary>
        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            // Each entry maps a result field to a grid column with a caption and an optional
            // width, alignment or format. approve_flag becomes a drop-down filled from the system
            // approve_flag code table.
            return new List<DataColumnParm>()
            {
                new DataColumnParm("approve_flag","审核状态",100,ColumnType.DropDownList, GPubClass.GetComboTableData("system","approve_flag")),
                new DataColumnParm("sheet_no","单号",130, AlignmentMethod.AlignmentLeft),
                new DataColumnParm("supcust_no","客户编码"),
                new DataColumnParm("sup_name","客户名称",150),
                new DataColumnParm("oper_id","操作员"),
                new DataColumnParm("oper_name","操作员名称"),
                new DataColumnParm("oper_date","操作日期",120, AlignmentMethod.AlignmentLeft),
                new DataColumnParm("sheet_amt","单据金额",100, AlignmentMethod.AlignmentRight,GlobalFormatType.DecimalFormat),
                new DataColumnParm("memo","备注",200),
            };
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            // An empty flag applies no approval filter, which happens only when rdoAll is checked.
            // rdoEn gives "1" and rdoUn gives "0".
            string sApproveFlag = "";
            if (rdoEn.Checked)
            {
                sApproveFlag = "1";
            }
            else if (rdoUn.Checked)
            {
                sApproveFlag = "0";
            }

            SheetQueryParamsEntity _queryParam = new SheetQueryParamsEntity();
            // Dates are passed as DateTime.ToString text, so their format follows the current
            // culture.
            _queryParam.BeginDate = ucdtStart.DateValue.ToString();
            _queryParam.EndDate = ucdtEnd.DateValue.ToString();
            _queryParam.ApproveFlag = sApproveFlag;
            // Customer, sheet number and operator are trimmed, and an empty value is passed on as
            // is.
            _queryParam.SupcustNo = ucCustom.Value.Trim();
            _queryParam.SheetNo = txtSheetNo.Text.Trim();
            _queryParam.OperID = ucscOperNo.Value.Trim();
            _queryParam.TransNo = _transNo.ToString();
            return _queryParam;
        }

        /// <summary>
        /// rdoAll_CheckedChanged
        /// </summary>
        private void rdoAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // The designer checks rdoUn before attaching its handler, so setup runs no query.
            // Later changes re-query.
            QueryData();
        }

        /// <summary>
        /// rdoUn_CheckedChanged
        /// </summary>
        private void rdoUn_CheckedChanged(object sender, System.EventArgs e)
        {
            QueryData();
        }

        /// <summary>
        /// rdoEn_CheckedChanged
        /// </summary>
        private void rdoEn_CheckedChanged(object sender, System.EventArgs e)
        {
            QueryData();
        }
    }
}
