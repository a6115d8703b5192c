using System.Data;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 客户信息 (the till's customer key): the customer of the sale, found by number, name, phone or
    /// address among the order customers (DshBll.GetSaleCustInfoTemp); RetSaleflow carries the
    /// chosen one's name, contact, phone, address and notes for the sale (FrmMain.SetCust).
    /// </summary>
    public class FrmCustPos : FrmLookup
    {
        private readonly DshBll _dshBll = new DshBll();

        public t_rm_salespe_info RetSaleflow { get; private set; }

        public FrmCustPos() : base("客户信息") { }

        protected override DataTable Query(string text)
        {
            return _dshBll.GetSaleCustInfoTemp(text);
        }

        protected override bool Pick(DataRow row)
        {
            t_rm_salecust_info_temp cust = _dshBll.GetSaleCustInfoTempById(SIString.TryStr(row["temp_cust_no"]));
            if (cust == null)
            {
                return false;
            }
            RetSaleflow = new t_rm_salespe_info();
            RetSaleflow.cust_name = cust.cust_name;
            RetSaleflow.cust_man = cust.cust_man;
            RetSaleflow.cust_tel = cust.cust_tel;
            RetSaleflow.cust_addr = cust.cust_addr;
            RetSaleflow.cust_other1 = cust.cust_other1;
            RetSaleflow.cust_other2 = cust.cust_other2;
            return true;
        }
    }
}
