/*
 * Checks used in returns processing. Each is asked of GConn.ServerDal with no local fallback, so
 * all of them need a server connection. Count results become bool through > 0, while
 * CheckWSongBillPaid passes the raw int back.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    /// <summary>
    /// 退货数据处理
    /// </summary>
    public class RetBll
    {
        public bool CheckSaleBill(string storeNo, string flowNo)
        {
            return GConn.ServerDal.CheckSaleBill(storeNo, flowNo) > 0;
        }

        public bool CheckSaleBill_T(string storeNo, ref string flowNo)
        {
            DataTable dtb = GConn.ServerDal.CheckSaleBill_T(storeNo, flowNo);

            if (dtb != null && dtb.Rows.Count > 0)
            {
                // On a match flowNo is overwritten with the first row's trimmed flow_no, so the
                // caller gets the number the server found; with no rows it is left as passed in
                // and false is returned.
                flowNo = dtb.Rows[0]["flow_no"].ToString().Trim();
                return true;
            }
            return false;

        }

        public bool CheckSaleBillHadRet(string flowNo)
        {
            return GConn.ServerDal.CheckSaleBillHadRet(flowNo) > 0;
        }

        public bool CheckSaleOrderBill(string storeNo, string flowNo)
        {
            return GConn.ServerDal.CheckSaleOrderBill(storeNo, flowNo) > 0;
        }

        public int CheckWSongBillPaid(string flowNo)
        {
            return GConn.ServerDal.CheckWSongBillPaid(flowNo);
        }
    }
}
