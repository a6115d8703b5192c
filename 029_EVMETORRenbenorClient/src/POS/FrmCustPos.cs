using System.Data;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Model.Pos;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// 客户信息 (the till's cus key): the special-sale customers of this branch
    /// (t_rm_salespe_info) by name, phone, address or number; the chosen one is RetSaleflow,
    /// which the sale screen keeps as its customer.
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
            RetSaleflow = new SaleSpeInfoBll().DataRowToIEntity(row);
            return true;
        }
    }
}
