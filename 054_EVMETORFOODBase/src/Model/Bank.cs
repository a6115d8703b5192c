using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using System;

namespace EVMETOR.FOOD.Base.Model
{
    public class Bank
    {
        /// <summary>
        /// 银行接口是否启用.
        /// 1:启用, 0:未启用
        /// </summary>
        public int IsEnable { set; get; }

        /// <summary>
        /// 支付方式编码
        /// </summary>
        public string PayNo { set; get; }

        /// <summary>
        /// 银联结算是否打印小票
        /// </summary>
        public int PrintVoucher { set; get; }

        /// <summary>
        /// 银联小票打印分数
        /// </summary>
        public int PrintNum { set; get; }

        /// <summary>
        /// POSid
        /// </summary>
        public string PosId { set; get; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string OperId { set; get; }

        /// <summary>
        /// 交易金额
        /// </summary>
        public decimal Amount { set; get; }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string TransType { set; get; }

        /// <summary>
        /// 原交易日期(yyyyMMddHHmmss)
        /// </summary>
        public DateTime RefTransDate { set; get; }

        /// <summary>
        /// 原交易流水
        /// </summary>
        public string RefTransNo { set; get; }

        /// <summary>
        /// 原交易凭证
        /// </summary>
        public string RefVoucherNo { set; get; }

        public Bank()
        {
            // Strings start empty rather than null, and the interface starts disabled.
            // PrintVoucher, PrintNum and Amount are left at 0.
            this.IsEnable = 0;
            this.PayNo = string.Empty;
            this.PosId = string.Empty;
            this.OperId = string.Empty;
            this.TransType = string.Empty;
            // Defaults to the time of construction, so an unset original date reads as now. The
            // yyyyMMddHHmmss format applies only once the value is turned into text.
            this.RefTransDate = DateTime.Now;
            this.RefTransNo = string.Empty;
            this.RefVoucherNo = string.Empty;
        }
    }
}
