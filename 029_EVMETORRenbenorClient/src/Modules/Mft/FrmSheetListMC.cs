/*
 * Lists sheets of the MC transaction type in a master grid and defines that grid's columns. The
 * constructor stamps the transaction number. SetMasterSheetColumns returns the field-to-column
 * layout that the inherited list form uses.
 */
using System.Collections.Generic;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules.Mft
{
    public partial class FrmSheetListMC : FrmSheetList
    {
        public FrmSheetListMC()
        {
            // The transaction number is set before InitializeComponent, so it is already in place
            // when any later setup runs.
            this._transNo = SheetTransNo.MC;
            InitializeComponent();
        }

        protected override List<DataColumnParm> SetMasterSheetColumns()
        {
            // Approve_flag is shown as a combo filled from the system lookup table. Sheet_amt is
            // right-aligned and formatted with the Bargain format under the Default price grant.
            return new List<DataColumnParm>()
            {
                new DataColumnParm("approve_flag","审核状态",100,ColumnType.Combo, GPubClass.GetComboTableData("system","approve_flag")),
                new DataColumnParm("sheet_no","单号",130,AlignmentMethod.Center),

                 new DataColumnParm("branch_no","仓库编码"),
                new DataColumnParm("branch_name","仓库名称",150),

                new DataColumnParm("oper_id","操作员"),
                new DataColumnParm("oper_date","操作日期",120,AlignmentMethod.Center),

                new DataColumnParm("sheet_amt","单据金额",100,AlignmentMethod.Right,GlobalFormatType.Bargain,PriceGrantType.Default),
                new DataColumnParm("memo","备注",200),
            };
        }
    }
}
