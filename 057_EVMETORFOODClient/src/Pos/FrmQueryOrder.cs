using System.Data;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 订货取货: the branch's saved orders (OrderBll.GetOrderCustData) under the search text; the
    /// chosen order's flow number is RetFlowNo.
    /// </summary>
    public class FrmQueryOrder : FrmLookup
    {
        private readonly OrderBll _orderBll = new OrderBll();

        public string RetFlowNo { get; private set; }

        public FrmQueryOrder() : base("订货查询") { }

        protected override DataTable Query(string text)
        {
            return _orderBll.GetOrderCustData(text, GSale.StoreNo);
        }

        protected override bool Pick(DataRow row)
        {
            RetFlowNo = SIString.TryStr(row["flow_no"]);
            return RetFlowNo.Length > 0;
        }
    }
}
