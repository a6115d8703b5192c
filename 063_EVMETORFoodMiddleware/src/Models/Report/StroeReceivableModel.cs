/*
 * Holds one store's receivables for a business date, broken down by channel: deposit receipts,
 * union, Alipay and WeChat trading amounts, and withdrawals. Each deposit and trading figure is
 * paired with a _bank value and a _diff value. No difference is computed here, so every _diff must
 * be filled by the caller.
 */
namespace EVMETOR.Food.Middleware.Models.Report
{
   public class StroeReceivableModel
    {
        public string business_date { get; set; }

        public string branch_no { get; set; }

        public string branch_name { get; set; }

        public decimal deposit_receipt_amount { get; set; }

        public decimal trading_amount_union { get; set; }


        public decimal trading_amount_alipay { get; set; }


        public decimal trading_amount_wechat { get; set; }


        public decimal withdrawals_amount { get; set; }


        public decimal deposit_receipt_amount_bank { get; set; }

        public decimal deposit_receipt_amount_diff { get; set; }

        public decimal trading_amount_union_bank { get; set; }


        public decimal trading_amount_union_diff { get; set; }

        public decimal trading_amount_alipay_bank { get; set; }


        public decimal trading_amount_alipay_diff { get; set; }


        public decimal trading_amount_wechat_bank { get; set; }


        public decimal trading_amount_wechat_diff { get; set; }

    }
}
