/*
 * Holds one voucher row for selection and redemption: its status, ticket and flow identifiers, the
 * amounts, and the code and token used to redeem it.
 */
using System;

namespace EVMETOR.Middleware
{
    [Serializable]
    public class TikTokDjqDataModel
    {
        /// <summary>
        /// 选择
        /// </summary>
        public bool Selected { get; set; }
        /// <summary>
        /// 核销状态[success]
        /// </summary>
        public string VerifyStatus { get; set; }
        /// <summary>
        /// 返回值
        /// </summary>
        public string TicketNo { get; set; }
        public string FlowID { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Amount fields are plain decimals with no range checks; each is 0 until set.
        /// </summary>
        public decimal original_amount { get; set; }
        public decimal TicketFaceAmt { get; set; }
        public decimal TicketPayAmt { get; set; }
        public decimal pay_amount { get; set; }
        public decimal TicketAmt { get; set; }
        /// <summary>
        /// 抖音商家补贴
        /// </summary>
        public decimal MerchantTicketAmount { get; set; }
        
        //以下数据通过Verify_pre_check 获取
        /// <summary>
        /// 三方默认加密码（享三方渠道 不支持验券的码）
        /// </summary>
        public string EncryptedCode { get; set; }
        /// <summary>
        /// 用于核销
        /// </summary>
        public string VerifyToken { get; set; }
        /// <summary>
        /// A plain text field; nothing in this type checks or fills it.
        /// </summary>
        public string DishName { get; set; }
        
    }
}
