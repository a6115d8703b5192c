using System;


namespace EVMETOR.Food.Middleware.Models.Vip
{
    /// <summary>
    /// 解密后的会员金额实体类
    /// </summary>
    [Serializable]
    public class MemberJiemiModel
    {
        /// <summary> 会员编号 </summary>		
        public string memberno { get; set; }
      
        /// <summary> 账户余额 </summary>		
        public string vch_amount { get; set; }
      
        /// <summary> 可用赠送余额 </summary>		
        public string vch_realamount { get; set; }
        /// <summary> 解密后的账户余额 </summary>			
        public decimal amt { set; get; }
        /// <summary> 解密后的可用赠送余额 </summary>		
        public decimal real_amt { get; set; }
    }
}
