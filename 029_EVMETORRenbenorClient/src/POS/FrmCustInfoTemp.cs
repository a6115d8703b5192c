using System.Data;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// 顾客查询 (the delivery slip's look-up): retail customers of t_rm_salecust_info_temp by
    /// number, name, phone or address; the chosen one is RetCustInfo (null when none was chosen).
    /// </summary>
    public class FrmCustInfoTemp : FrmLookup
    {
        private readonly DshBll _dshBll = new DshBll();

        public t_rm_salecust_info_temp RetCustInfo { get; private set; }

        public FrmCustInfoTemp() : base("顾客查询") { }

        protected override DataTable Query(string text)
        {
            return _dshBll.GetSaleCustInfoWS(text);
        }

        protected override bool Pick(DataRow row)
        {
            RetCustInfo = _dshBll.GetSaleCustInfoTempById(SIString.TryStr(row["temp_cust_no"]));
            return RetCustInfo != null;
        }
    }
}
