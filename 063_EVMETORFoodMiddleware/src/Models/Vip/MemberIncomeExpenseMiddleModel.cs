using System;

namespace EVMETOR.Food.Middleware.Models.Vip
{
    /// <summary>
    /// 会员收支明细查询中间件模型
    /// </summary>
    [System.Serializable]
    public class MemberIncomeExpenseMiddleModel
    {
        /// <summary> flow_id </summary>		
        public int flow_id { get; set; }

        /// <summary> 消费门店编号 </summary>		
        public string branch_no { get; set; }

        /// <summary> 消费门店名称 </summary>		
        public string branch_name { get; set; }

        /// <summary>   品牌名称  </summary>		
        public string brand_name { get; set; }

        /// <summary> 交易日期</summary>		
        public string business_date { get; set; }

        /// <summary> 前日期初余额</summary>		
        public decimal init_amt { get; set; }

        /// <summary> 期初赠送可划余额</summary>		
        public decimal init_realamt { get; set; }

        /// <summary> 期初赠送不可划余额</summary>		
        public decimal init_present
        {
            // Gift balance that cannot be transferred, derived as total minus the transferable
            // part: init_amt 100, init_realamt 30 gives 70.
            get { return init_amt - init_realamt; }
        }
        /// <summary> 收入金额 </summary>		
        public decimal income_amt { get; set; }

        /// <summary> 赠送可划金额 </summary>		
        public decimal income_realamt { get; set; }

        /// <summary> 赠送不可划金额 </summary>		
        public decimal income_present
        {
            // Same split for income: income_amt 50, income_realamt 20 gives 30.
            get { return income_amt - income_realamt; }
        }
        /// <summary> 支出金额 </summary>		
        public decimal expense_amt { get; set; }

        /// <summary> 赠送可划金额 </summary>		
        public decimal expense_realamt { get; set; }

        /// <summary> 赠送不可划金额 </summary>		
        public decimal expense_present
        {
            // Same split for expense; the result is negative if expense_realamt exceeds
            // expense_amt.
            get { return expense_amt - expense_realamt; }
        }
        /// <summary> 期末余额 </summary>		
        public decimal end_amt { get; set; }

        /// <summary> 期末赠送可划金额 </summary>		
        public decimal end_realamt { get; set; }

        /// <summary> 期末赠送不可划金额 </summary>		
        public decimal end_present
        {
            // Closing figure: end_amt 80, end_realamt 25 gives 55.
            get { return end_amt - end_realamt; }
        }

        /// <summary> 交易日期 </summary>		
        public DateTime oper_date { get; set; }

        /// <summary> 交易标记 
        /// '00'; 期初余额，'01'; 消费记录 '02'充值记录 
        ///  '03'; 充值赠送，'04'; 消费抵扣，'05'; 消费赠送
        ///  '06'; 会员卡售卡，'07'; 消费退现，'08'充值退现
        ///  '09';会员积分赠送,'10'; 会员积分抵扣
        ///  '13'外卖;'11';微信支付,'12';微信赠送
        ///  '14';退回微信,'15';减去微信赠送'19'; 期末余额
        /// </summary>		
        public string data_type { get; set; }

        /// <summary> 备注 </summary>		
        public string memo { get; set; }
    }
}
