using System.Data;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 现金收支单（主表 t_fm_cash_master，明细 t_fm_cash_detail）
    /// </summary>
    public class FMCashMasterDal : SheetMasterDal<t_fm_cash_master, t_fm_cash_detail>
    {
        /// <summary>
        /// 费用明细，费用代码（fee_code）也作为单据表格的费用列（pay_way）
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            return DBHelper.GetData("select d.*, d.fee_code as pay_way from t_fm_cash_detail d where d.sheet_no = @sheet_no", GetSheetParamete(strSheetNo));
        }
    }
}
