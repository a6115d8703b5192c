using System.Collections.Generic;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Client.Common.Business
{
    /// <summary>
    /// 电子发票
    /// </summary>
    public static class EVMETOREinvoiceManage
    {
        /// <summary>
        /// 结账单的开票金额: 每张结账单结账时记下的开票金额(Invoice, 结账时取应收)之和;
        /// ServiceFeeAmt 为其中的服务费之和
        /// </summary>
        public static decimal GetEinviceAmtForLS(List<CheckoutMasterModel> list, out decimal ServiceFeeAmt)
        {
            decimal invoiceAmt = 0M;
            ServiceFeeAmt = 0M;
            foreach (CheckoutMasterModel model in list)
            {
                invoiceAmt += model.Invoice;
                ServiceFeeAmt += model.ServiceAmt;
            }
            return invoiceAmt;
        }
    }
}
