using System;

namespace EVMETOR.Middleware.Models.Vip.Xiaoxiang
{
    /// <summary>
    /// 小象会员数据信息
    /// </summary>
    [Serializable]
    public class XiaoxiangMemberModel
    {
        /// <summary>
        /// 来源的会员卡ID
        /// </summary>
        public string card_id { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string card_no { get; set; }
        /// <summary>
        /// 密码（加密）
        /// </summary>
        public string card_pass { get; set; }
        /// <summary>
        /// 会员卡状态,0:正常,1停用
        /// </summary>
        public string card_status { get; set; }
        /// <summary>
        /// 会员卡状态中文
        /// </summary>
        public string card_status_txt
        {
            get
            {
                // Only "0" is shown as normal. Every other value, null included, is shown as
                // abnormal.
                if (card_status == "0")
                {
                    return "正常";
                }
                else
                {
                    return "异常";
                }
            }
        }
        /// <summary>
        /// 会员卡类别编号
        /// </summary>
        public string card_type { get; set; }
        /// <summary>
        /// 会员卡类别名称
        /// </summary>
        public string type_name { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vip_name { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string vip_tel { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// 会员所在分店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 会员所在分店名称
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// OPENID
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 累积金额
        /// </summary>
        public decimal ralvibex_num { get; set; }
        /// <summary>
        /// 已消费金额
        /// </summary>
        public decimal dec_num { get; set; }
        /// <summary>
        /// 当前可用积分
        /// </summary>
        public decimal now_ralvibex_num { get; set; }
        /// <summary>
        /// 已消费去次数
        /// </summary>
        public int use_num { get; set; }
        /// <summary>
        /// 余额
        /// </summary>
        public decimal residual_amt { get; set; }
    }
}
