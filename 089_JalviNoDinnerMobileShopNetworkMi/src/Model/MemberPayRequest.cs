namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 会员消费模型
    /// </summary>
    public class MemberPayRequest
    {
        /// <summary>
        /// 唯一标识 (设备id)
        /// </summary>
        public string sxid { get; set; }

        /// <summary>
        /// 会员卡编码
        /// </summary>
        public string phoneno { get; set; }

        /// <summary>
        /// 先消费后输密码
        /// </summary>
        public string afterpay { get; set; }

        /// <summary>
        /// 消费金额 
        /// </summary>
        public decimal amount { get; set; }

        /// <summary>
        /// 优惠券编码，多个用|隔开
        /// </summary>
        public string ticketno { get; set; }

        /// <summary>
        /// 优惠券金额
        /// </summary>
        public decimal ticketamt { get; set; }

        /// <summary>
        /// 优惠券总价，多个用|隔开
        /// </summary>
        public decimal num_buyprice { get; set; }

        /// <summary>
        /// 优惠券加密码，多个用|隔开
        /// </summary>
        public string sk { get; set; }

        /// <summary>
        /// 优惠编码
        /// </summary>
        public string intducid { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal intducamt { get; set; }

        /// <summary>
        /// 优惠类型
        /// </summary>
        public int intductype { get; set; }

        /// <summary>
        /// 优惠次数
        /// </summary>
        public int intducnum { get; set; }
      

        /// <summary>
        /// 操作员编码
        /// </summary>
        public string memberno { get; set; }

        /// <summary>
        /// 操作员编码
        /// </summary>
        public string operId { get; set; }


        /// <summary>
        /// 免单金额
        /// </summary>
        public decimal miandanAmount { get; set; }

        /// <summary>
        /// 免单理由
        /// </summary>
        public string miandanReason { get; set; }

        /// <summary>
        /// 代金券优惠金额
        /// </summary>
        public decimal voucherTicketAmount { get; set; }

        /// <summary>
        /// 代金券编码，多个用|隔开
        /// </summary>
        public string voucherTicketNo { get; set; }
        
        /// <summary>
        /// Payment result carried with the request; it is null unless set.
        /// </summary>
        public ReturnPayOrder Data { get; set; }

        /// <summary>
        /// 预消费标记
        /// </summary>
        public bool isPrePay { get; set; }
    }
}
