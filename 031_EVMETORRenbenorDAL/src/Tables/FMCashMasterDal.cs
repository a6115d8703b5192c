using System.Data;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:FMCashMasterDal (sheet master t_fm_cash_master, detail t_fm_cash_detail)
    /// </summary>
    public class FMCashMasterDal : TableSheetDal
    {
        public FMCashMasterDal() : base(typeof(t_fm_cash_master), "t_fm_cash_detail") { }

        /// <summary>
        /// 费用明细：费用代码 fee_code 在单据表格中为 pay_way 列
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            return DBHelper.GetData("select d.*, d.fee_code as pay_way from t_fm_cash_detail d where d.sheet_no = @sheet_no", GetSheetParamete(strSheetNo));
        }
    }
}
