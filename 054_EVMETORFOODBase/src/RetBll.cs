namespace EVMETOR.FOOD.Base
{
    public class RetBll
    {
        /// <summary>
        /// 检查单据是否存在
        /// </summary>
        /// <param name="flowNo">单据号</param>
        /// <returns></returns>
        public bool CheckSaleBill(string storeNo,string flowNo)
        {
            // Asks the server database, so it needs a live connection; any count above zero means
            // the bill exists in that store.
            return GConn.ServerDal.CheckSaleBill(storeNo, flowNo) > 0;
        }

        /// <summary>
        /// 检查销售单是否已经退货
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public bool CheckSaleBillHadRet(string flowNo)
        {
            // Looks up by flow number alone, without the store number that the other checks take.
            return GConn.ServerDal.CheckSaleBillHadRet(flowNo) > 0;
        }

        /// <summary>
        /// 检查订单是否存在
        /// </summary>
        /// <param name="storeNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public bool CheckSaleOrderBill(string storeNo, string flowNo)
        {
            return GConn.ServerDal.CheckSaleOrderBill(storeNo, flowNo) > 0;
        }

        /// <summary>
        /// 检查本地数据库中是否存在该单号的销售的单据
        /// </summary>
        /// <returns></returns>
        public bool CheckSaleOrderByLocal(string flowNo)
        {
            // Reads only the local database, so it works offline but sees only bills held on this
            // till.
            return GConn.LocalDal.IsExistSaleBill(flowNo);
        }
    }
}
