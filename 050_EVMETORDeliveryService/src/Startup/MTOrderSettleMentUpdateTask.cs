/*
 * Startup task that, when the MT/OrderSettleUpdate setting reads "1" (the default if the key is
 * absent), empties the two temporary settlement tables, then writes "0" under the same section and
 * key. Any exception is logged under "MT" and not rethrown.
 */
using System;
using EVMETOR.Core;
using EVMETOR.Core.Data;

namespace EVMETOR.DeliveryService.Startup
{
    public class MTOrderSettleMentUpdateTask : IStartupTask
    {
        public int Order
        {
            get { return 6; }
        }

        public string Description
        {
            get { return "美团订单结算更新任务"; }
        }

        public void Execute()
        {
            try
            {
                string OrderSettleUpdate = CommonFunction.GetIniFileValue("MT", "OrderSettleUpdate", "1");
                if (OrderSettleUpdate.Equals("1"))
                {
                    MsSqlHelper ms = new MsSqlHelper(AppSetting.ConnectionString);
                    DeliveryService deliveryService = new DeliveryService();
                    ms.ExecuteNonQuery("delete cyhq_u_tmp_orderdish_qu_Settlement;  delete cyhq_u_tmp_orderdish_qu_SettlementAct", System.Data.CommandType.Text, null);
                }
                // Reached only when the read and the delete succeed; an exception skips this write
                // and leaves the flag unchanged.
                CommonFunction.SetApiIniFileValue("MT", "OrderSettleUpdate", "0"); ;
               
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "MT");
            }
        }

    }
}
