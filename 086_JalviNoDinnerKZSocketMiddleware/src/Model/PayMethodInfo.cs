namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    /// <summary>
    /// Fee is the only number here. PayTime and PayState are text and are not parsed.
    /// </summary>
    public class PayMethodInfo
    {
        public string PayNum { get; set; }
        public string PaySubNum { get; set; }
        public decimal Fee { get; set; }
        public string PayType { get; set; }
        public string PayState { get; set; }
        public string PayTime { get; set; }
        public string CardCode { get; set; }
        public string DarkCode { get; set; }
        public string fRemark { get; set; }
    }
    /// <summary>
    /// vip_discount is a decimal here but an int on MemberInfo. dt_limit is text here but a
    /// nullable DateTime there, so copying across needs a conversion.
    /// </summary>
    public class Privilege
    {
        /// <summary>
        /// 会员号
        /// </summary>
        public string memberno { get; set; }
        /// <summary>
        /// 会员类型编号
        /// </summary>
        public string typeno_cur { get; set; }
        /// <summary>
        /// 类型名称
        /// </summary>
        public string typename { get; set; }
         /// <summary>
        /// 折扣价
        /// </summary>
        public decimal vip_discount { get; set; }
        /// <summary>
        /// 会员价方案名称
        /// </summary>
        public string vip_name { get; set; }
        /// <summary>
        /// 会员发生也变更后的类型编号
        /// </summary>
        public string typeno_new { get; set; }
        /// <summary>
        /// 会员发生变更后的类型名称
        /// </summary>
        public string typename_new { get; set; }
        /// <summary>
        /// 会员等级折扣
        /// </summary>
        public string m_level_project { get; set; }
         /// <summary>
        /// 生日折扣 
        /// </summary>
        public decimal num_level_value { get; set; }
        /// <summary>
        /// 过期时间
        /// </summary>
        public string dt_limit { get; set; }
    }

    
   
}
