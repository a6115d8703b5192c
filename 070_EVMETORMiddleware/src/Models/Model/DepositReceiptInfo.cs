using System;

namespace EVMETOR.Middleware.Models.Model
{
    /// <summary>
    /// 投款单头部实体类
    /// </summary>
    public class DepositReceiptInfo
    {
        /// <summary>
        /// 业务日期
        /// </summary>
        public DateTime BusinessDate { get; set; }

        /// <summary>
        /// 投款单金额
        /// </summary>
        public decimal DepositReceiptAmount { get; set; }


        /// <summary>
        /// 经手人 财务审核的投款金额
        /// </summary>
        public decimal HandAmt { get; set; }
        
        /// <summary>
        /// 系统金额 
        /// </summary>
        public decimal SystemAmount { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
