using System.Data;
using System.Web;
using EVMETOR.Food.Middleware.Models.MemberTool;

namespace EVMETOR.Food.Middleware.Models.MemberTool
{
    /// <summary>
    /// MemberRechargeViewModel is the screen state for a top-up. RealAmount can be edited and so
    /// may differ from RechargeAmount.
    /// </summary>
    public class MemberRechargeViewModel : MemberToolBaseViewModel
    {

        /// <summary>
        /// Member is the member being topped up.
        /// </summary>
        public MemberInfo Member { get; set; }

        /// <summary>
        /// 此会员的上次充值记录
        /// </summary>
        public DepositRecord LastDeposit { get; set; }

        /// <summary>
        /// 充值的实付金额，可以修改此金额
        /// </summary>
        public decimal RealAmount { get; set; }

        /// <summary>
        /// 充值的金额
        /// </summary>
        public decimal RechargeAmount { get; set; }


        /// <summary>
        /// 赠送的金额
        /// </summary>
        public decimal PresentAmount { get; set; }

        /// <summary>
        /// 充值后的余额
        /// </summary>
        public decimal AfterAmount { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayMode { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 支付方式Table
        /// </summary>
        public DataTable PaymentModes { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public string OperDate { get; set; }
    }
}
