using System.Data;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 顾客查询 (the order form's customer look-up): the order customers found by number, name,
    /// phone or address (DshBll.GetSaleCustInfoTemp); the chosen one is RetCustInfo (null when none
    /// was chosen).
    /// </summary>
    public class FrmCustInfoTemp : FrmLookup
    {
        private readonly DshBll _dshBll = new DshBll();

        public t_rm_salecust_info_temp RetCustInfo { get; private set; }

        public FrmCustInfoTemp() : base("顾客查询") { }

        protected override DataTable Query(string text)
        {
            return _dshBll.GetSaleCustInfoTemp(text);
        }

        protected override bool Pick(DataRow row)
        {
            RetCustInfo = _dshBll.GetSaleCustInfoTempById(SIString.TryStr(row["temp_cust_no"]));
            return RetCustInfo != null;
        }
    }
}
