using System;


namespace EVMETOR.FOOD.Base.Model
{
    /// <summary>
    /// 科智会员验证登录返回值 
    /// </summary>
    [Serializable]
    public class LoginResult
    {
        /// <summary>
        /// 验证会员返回值
        /// </summary>
        public MemberKeZhi result { get; set; }
        
        /// <summary>
        /// 验证状态
        /// 1 - 获取积分值成功 0 - 无此会员信息 4 - Parameter passing failure  5 Secret key error  
        /// </summary>
        public int retCode { get; set; }

        /// <summary>
        /// 如果有错误时明细
        /// </summary>
        public string msg { get; set; }
    }
}
