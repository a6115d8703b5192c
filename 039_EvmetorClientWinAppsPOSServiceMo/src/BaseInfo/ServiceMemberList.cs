using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// Wrapper for a list of member lookup results. Each entry bundles a member with its category
    /// and coupons.
    /// </summary>
    public class ServiceMemberList
    {
        public List<MemberGetList> MemberInfoList { get; set; }
    }
    /// <summary>
    /// Any of the three parts may be null when the server leaves it out.
    /// </summary>
    public class MemberGetList
    {
        public MemberCategory MemberCategory { get; set; }
        public ServiveMember Member { get; set; }
        /// <summary>
        /// CouponList comes from the local-mode coupon model, so a change to that type changes this
        /// contract too.
        /// </summary>
        public List<MemberCoupon> CouponList { get; set; }
    }

    /// <summary>
    /// Member record as the server returns it. The balances are strings, not decimals, so they must
    /// be parsed before any arithmetic.
    /// </summary>
    public class ServiveMember
    {
        /// <summary>
        ///  会员ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        ///  会员编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        ///  卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        ///  姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///  会员类型Id
        /// </summary>
        public long MemberCategoryId { get; set; }

        /// <summary>
        /// CategoryId is an alias of MemberCategoryId. Setting either one changes both, so a
        /// payload that carries both keys ends with whichever value the serializer reads last.
        /// </summary>
        public long CategoryId
        {
            get { return MemberCategoryId; }
            set { MemberCategoryId = value; }
        }

        /// <summary>
        ///  性别
        /// </summary>
        public string Sex { get; set; }

        /// <summary>
        ///  生日
        /// </summary>
        public string Birthday { get; set; }

        /// <summary>
        ///  手机
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        ///  电子邮箱
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        ///  剩余积分
        /// </summary>
        public int? AccountScore { get; set; }

        /// <summary>
        ///  本月剩余积分
        /// </summary>
        public int? RemainScore { get; set; }

        /// <summary>
        ///  会员状态
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        ///  储值余额
        /// </summary>
        public string SavingRemainAmt { get; set; }

        /// <summary>
        ///  密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        ///  备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        ///  是否删除
        /// </summary>
        public string IsDelete { get; set; }

        /// <summary>
        ///  预约额度
        /// </summary>
        public string BookUpAmount { get; set; }

        /// <summary>
        ///  营销员Id
        /// </summary>
        public long MarketerId { get; set; }

        /// <summary>
        ///  是否第一次充值
        /// </summary>
        public bool IsFirstRecharge { get; set; }

        /// <summary>
        ///  到期时间
        /// </summary>
        public string ExpireDate { get; set; }

        /// <summary>
        ///  会员押金余额
        /// </summary>
        public string DepositAmt { get; set; }

        /// <summary>
        ///  会员补贴余额
        /// </summary>
        public string AllowanceAmt { get; set; }

        /// <summary>
        ///  会员储值本金
        /// </summary>
        public string Principal { get; set; }

        /// <summary>
        ///  操作日期
        /// </summary>
        public string OperDate { get; set; }

        /// <summary>
        /// 操作员 Id
        /// </summary>
        public long OperId { get; set; }
    }

    /// <summary>
    /// Fields for a templated message. Lowercase names such as thing1, character_string1, time2 and
    /// amount1 are template keys, so they have to keep their exact spelling.
    /// </summary>
    public class WeChatMessage
    {
        /// <summary>
        ///  会员Id
        /// </summary>
        public string MemberId { get; set; }

        /// <summary>
        /// 标题定义模式
        /// </summary>
        public int TemplateType { get; set; }

        /// <summary>
        ///  标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        ///  标题
        /// </summary>
        public string thing1 { get; set; }


        /// <summary>
        ///  内容
        /// </summary>
        public string thing2 { get; set; }

        /// <summary>
        ///  标题
        /// </summary>
        public string thing3 { get; set; }

        /// <summary>
        ///  标题
        /// </summary>
        public string thing4 { get; set; }

        /// <summary>
        ///  备注
        /// </summary>
        public string thing5 { get; set; }

        /// <summary>
        ///  编号
        /// </summary>
        public string character_string1 { get; set; }

        /// <summary>
        ///  消费编号
        /// </summary>
        public string character_string2 { get; set; }

        /// <summary>
        ///  券号
        /// </summary>
        public string character_string5 { get; set; }

        /// <summary>
        ///  卡号
        /// </summary>
        public string character_string6 { get; set; }

        /// <summary>
        ///  食品实物码
        /// </summary>
        public string character_string12 { get; set; }

        /// <summary>
        ///  发送时间
        /// </summary>
        public string time2 { get; set; }

        /// <summary>
        ///  过期时间
        /// </summary>
        public string time5 { get; set; }

        /// <summary>
        ///  赠送时间
        /// </summary>
        public string time6 { get; set; }

        /// <summary>
        ///  金额
        /// </summary>
        public string amount1 { get; set; }

        /// <summary>
        ///  金额
        /// </summary>
        public string amount3 { get; set; }

        /// <summary>
        ///  金额
        /// </summary>
        public string amount3a { get; set; }

        /// <summary>
        ///  金额
        /// </summary>
        public string amount2 { get; set; }

        /// <summary>
        ///  金额
        /// </summary>
        public string amount4 { get; set; }

        /// <summary>
        ///  金额
        /// </summary>
        public string amount5 { get; set; }

        /// <summary>
        ///  积分
        /// </summary>
        public string short_thing3 { get; set; }

        /// <summary>
        ///  备注
        /// </summary>
        public string short_thing5 { get; set; }

        /// <summary>
        ///  店铺
        /// </summary>
        public string phrase11 { get; set; }

        /// <summary>
        /// 头部
        /// </summary>
        public string First { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 到期日
        /// </summary>
        public string ExpDate { get; set; }

        /// <summary>
        /// 当前类别
        /// </summary>
        public string tName { get; set; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string StoreName { get; set; }

        /// <summary>
        /// 发送时间
        /// </summary>
        public string gTime { get; set; }

        /// <summary>
        /// 关键词1
        /// </summary>
        public string Keyword1 { get; set; }
        /// <summary>
        /// 关键词2
        /// </summary>
        public string Keyword2 { get; set; }

        /// <summary>
        /// 关键词3
        /// </summary>
        public string Keyword3 { get; set; }

        /// <summary>
        /// 关键词4
        /// </summary>
        public string Keyword4 { get; set; }

        /// <summary>
        /// 关键词5
        /// </summary>
        public string Keyword5 { get; set; }

        /// <summary>
        /// 关键词6
        /// </summary>
        public string Keyword6 { get; set; }

        /// <summary>
        /// 关键词7
        /// </summary>
        public string Keyword7 { get; set; }


        /// <summary>
        /// 关键词8
        /// </summary>
        public string Keyword8 { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Keyword9 { get; set; }

        /// <summary>
        ///  url地址
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        ///  备注
        /// </summary>
        public string Remark { get; set; }

    }

    /// <summary>
    /// Plain text message: the content has already been composed, and SendTitle is used as the
    /// signature.
    /// </summary>
    public class SmsMessage
    {
        /// <summary>
        ///  租户Id
        /// </summary>
        public long TenantId { get; set; }

        /// <summary>
        ///  店铺Id
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        ///  手机号
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        ///  内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        ///  签名
        /// </summary>
        public string SendTitle { get; set; }

        /// <summary>
        ///  备注
        /// </summary>
        public string Remark { get; set; }
    }

    /// <summary>
    /// Template message: SMSCode picks the template and Data fills in its keys.
    /// </summary>
    public class SmsMsgSend
    {
        /// <summary>
        ///  租户Id
        /// </summary>
        public long TenantId { get; set; }

        /// <summary>
        ///  店铺Id
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        ///  手机号
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 会员Id
        /// </summary>
        public long MemberId { get; set; }

        /// <summary>
        /// 短信模板编码
        /// </summary>
        public string SMSCode { get; set; }

        /// <summary>
        /// 短信模板键内容
        /// </summary>
        public SmsKey Data { get; set; }


    }

    /// <summary>
    /// Key values for message templates. Every value starts as an empty string rather than null, so
    /// keys that are not set still serialize as "".
    /// </summary>
    public class SmsKey
    {
        /// <summary>
        /// The mixed casing of these names is kept on purpose, because each name has to match the
        /// placeholder in the template.
        /// </summary>
        public string code { get; set; } = "";
        public string sex { get; set; } = "";
        public string name { get; set; } = "";
        public string level { get; set; } = "";
        public string PosAmount { get; set; } = "";
        public string GetIntegral { get; set; } = "";
        public string SurplusIntegral { get; set; } = "";
        public string CardPaymentAmount { get; set; } = "";
        public string CardAmount { get; set; } = "";
        public string RechargeAmount { get; set; } = "";
        public string GiveAmount { get; set; } = "";
        public string TransactionDate { get; set; } = "";
        public string PosIntegral { get; set; } = "";
        public string couponNo { get; set; } = "";
        public string couponName { get; set; } = "";
        public string couponNum { get; set; } = "";

        //wechatkey
        public string cardNo { get; set; } = "";
        public string phone { get; set; } = "";
        public string content { get; set; } = "";
        public string BranchName { get; set; } = "";
        public string DeskName { get; set; } = "";
        public string SubDate { get; set; } = "";
        public string OrderNo { get; set; } = "";
        public string PeopleNumber { get; set; } = "";
    }

    /// <summary>
    /// Mini-program subscription message. WkbTemplateType picks which template the fields fill.
    /// </summary>
    public class WkbSubMessage
    {
        public long MemberId { get; set; }
        public string BillNo { get; set; }
        /// <summary>
        /// The enum is named with its full path because a property of the same name is declared
        /// here.
        /// </summary>
        public BaseInfo.WkbTemplateType WkbTemplateType { get; set; }
        /// <summary>
        ///  内容
        /// </summary>
        public string thing2 { get; set; }
        /// <summary>
        ///  时间
        /// </summary>
        public string time7 { get; set; }

        /// <summary>
        ///  金额
        /// </summary>
        public string amount4 { get; set; }

        /// <summary>
        ///  备注
        /// </summary>
        public string thing5 { get; set; }

        /// <summary>
        ///  会员号
        /// </summary>
        public string character_string4 { get; set; }

        /// <summary>
        ///  标题
        /// </summary>
        public string thing11 { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string thing1 { get; set; }

        /// <summary>
        /// 订单号码
        /// </summary>
        public string character_string6 { get; set; }
    }
}
