using System;

namespace EVMETOR.Food.Middleware.Models.SMS
{
    /// <summary>
    /// 【分组成员其它属性档】 Sms_member
    /// </summary>
    [Serializable]
    public class SmsMemberModel
    {
        /// <summary>
        /// 分组编号
        /// </summary>
        public string group_no { get; set; }

        /// <summary>
        /// 分组名称
        /// </summary>
        public string group_name { get; set; }

        /// <summary>
        /// 客户编号
        /// </summary>
        public string cust_no { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string cust_name { get; set; }

        /// <summary>
        /// 会员类型
        /// </summary>
        public string cust_type { get; set; }

        /// <summary>
        /// 身份证
        /// </summary>
        public string id_card { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        public string mobile { get; set; }

        /// <summary>
        ///  性别
        /// </summary>
        public string sex { get; set; }

        /// <summary>
        /// 称呼
        /// </summary>
        public string sex_name
        {
            // Computed from sex on every read; it has no setter, so assigning a salutation
            // directly is not possible.
            get
            {
                // Both the numeric code and the Chinese word are accepted, so rows stored either
                // way give the same salutation; for example "1" and "男" both yield "先生".
                if (sex == "1" || sex == "男")
                {
                    return "先生";
                }
                else if(sex == "2" || sex == "女")
                {
                    // "2" and "女" both map here; the comparison is exact and case sensitive, so
                    // stray spaces or other spellings are not matched.
                    return "女士";
                }
                else return "";
            }
        }

        /// <summary>
        /// 地址
        /// </summary>
        public string addr { get; set; }

        /// <summary>
        /// 邮编
        /// </summary>
        public string zip { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string phone { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string e_mail { get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        public DateTime birthday { get; set; }

        /// <summary>
        /// 公司
        /// </summary>
        public string company { get; set; }

        /// <summary>
        /// 职务
        /// </summary>
        public string duty { get; set; }

        /// <summary>
        /// 区域
        /// </summary>
        public string region { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime begin_date { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime end_date { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
    }
}
