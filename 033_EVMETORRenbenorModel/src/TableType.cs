/*
 * Upload tables saleflow = 1 through posAcount = 5, counted on implicitly; aliases map other names
 * on, and Ordinary = 0 means none.
 */
namespace EVMETOR.Renbenor.Model 
{
     /// <summary>
     /// TableType
     /// </summary>
    public enum TableType
    {
        saleflow = 1,
        payflow,
        acclist,
        operatorLog,
        posAcount,

        // 029 前台上传（UploadBll/FrmTransfer）的写法：同一张表；FFlow/PFlow 按 SaveSaleData(销售, 付款, 会员账) 的位置
        Flow = saleflow,
        Trade = saleflow,
        /// <summary>
        /// FFlow is payflow (2) and PFlow is acclist (3).
        /// </summary>
        FFlow = payflow,
        PFlow = acclist,
        OperLog = operatorLog,
        Log = operatorLog,
        ClassAccount = posAcount,
        Cashier = posAcount,
        /// <summary>未指定表（UploadParm 的初值）</summary>
        Ordinary = 0
    }

}
