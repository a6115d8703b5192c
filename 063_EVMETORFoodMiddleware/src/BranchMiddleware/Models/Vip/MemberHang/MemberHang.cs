using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip.MemberHang
{
    /// <summary>
    /// Local member account row. Every property is virtual so a mapping layer can override them;
    /// keep new members virtual as well. State holds codes such as "0" for normal, as the existing
    /// comment on it lists.
    /// </summary>
    [Serializable]
    public class MemberHangModel
    {
        /// <summary>
        /// 会员编码
        /// </summary>
        public virtual string Memberno { get; set; }
        /// <summary>
        /// 会员名
        /// </summary>
        public virtual string Member { get; set; }
        /// <summary>
        /// 会员组类型编码
        /// </summary>
        public virtual string Group { get; set; }
        /// <summary>
        /// 会员组地区
        /// </summary>
        public virtual string Groupaddr { get; set; }
        /// <summary>
        /// 会员等级编码
        /// </summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public virtual string No { get; set; }
        /// <summary>
        /// 待核算会员卡号
        /// </summary>
        public virtual string NoM { get; set; }
        /// <summary>
        /// 不积分额度
        /// </summary>
        public virtual decimal NoLimit { get; set; }
        /// <summary>
        /// 身份证号
        /// </summary>
        public virtual string Id { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        public virtual DateTime? Birthday { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public virtual string Tel { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public virtual string Handtel { get; set; }
        /// <summary>
        /// 联系地址
        /// </summary>
        public virtual string Address { get; set; }
        /// <summary>
        /// 有效期
        /// </summary>
        public virtual DateTime? dt_Limit { get; set; }
        /// <summary>
        /// 状态(0正常, 1作废, 2停用)
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 额度
        /// </summary>
        public virtual decimal? Limit { get; set; }
        /// <summary>
        /// 储值卡启用标志 A-大众卡 B-储值卡 C-会员卡 D-复合卡
        /// </summary>
        public virtual string Cardflag { get; set; }
        /// <summary>
        /// 储值卡号
        /// </summary>
        public virtual string Cardno { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public virtual string Password { get; set; }
        /// <summary>
        /// 录入人
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 录入日期
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 数据来源 1、基础资料
        /// </summary>
        public virtual int? Basedata { get; set; }
        /// <summary>
        /// 发送时间
        /// </summary>
        public virtual DateTime? Sendtime { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public virtual string Sex { get; set; }
        /// <summary>
        /// 生日标志
        /// </summary>
        public virtual string BthFlag { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public virtual string Linking { get; set; }
        /// <summary>
        /// 说明1
        /// </summary>
        public virtual string Memo1 { get; set; }
        /// <summary>
        /// 说明2
        /// </summary>
        public virtual string Memo2 { get; set; }
        /// <summary>
        /// 说明3
        /// </summary>
        public virtual string Memo3 { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public virtual string Kind { get; set; }
        /// <summary>
        /// 汉字姓名
        /// </summary>
        public virtual string ch_Member { get; set; }
    }
    /// <summary>
    /// 快开会员返回
    /// </summary>
    [Serializable]
    public class MemberHangTypeModel
    {
        /// <summary>
        /// 会员等级编码
        /// </summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string Typename { get; set; }
        /// <summary>
        /// 类型 O.门店 C.客户
        /// </summary>
        public virtual string Area { get; set; }
    }
    /// <summary>
    /// 快开会员交易
    /// </summary>
    [Serializable]
    public class PayHangModel
    {
        /// <summary>
        /// Flow number of this payment row.
        /// </summary>
        public virtual int FlowID { get; set; }
        /// <summary>
        /// Member account number the payment is charged to.
        /// </summary>
        public virtual string Hangno { get; set; }
        public virtual string Cardno { get; set; }
        public virtual string No { get; set; }
        public virtual string Payno { get; set; }
        public virtual string Paymodeno { get; set; }
        public virtual decimal? Amount { get; set; }
        /// <summary>
        /// Amount and Pay are both nullable, so a caller reading them must handle null as well as
        /// zero.
        /// </summary>
        public virtual decimal? Pay { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual string Balanceno { get; set; }
        public virtual int? Checkflow { get; set; }
        public virtual string Payflag { get; set; }
        public virtual string Memo { get; set; }
        public virtual string Branchno { get; set; }
    }
    /// <summary>
    /// 会员试图
    /// </summary>
    [Serializable]
    public class V_MemberHangModel
    {
        /// <summary>
        /// 会员编码
        /// </summary>
        public virtual string Memberno { get; set; }
        /// <summary>
        /// 会员名
        /// </summary>
        public virtual string Member { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public virtual string No { get; set; }
        /// <summary>
        /// 待核算会员卡号
        /// </summary>
        public virtual string NoM { get; set; }
        /// <summary>
        /// 储值卡号
        /// </summary>
        public virtual string Cardno { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public virtual string Tel { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public virtual string Handtel { get; set; }
        /// <summary>
        /// 身份证号
        /// </summary>
        public virtual string Id { get; set; }
        /// <summary>
        /// 会员组名称
        /// </summary>
        public virtual string GroupName { get; set; }
        /// <summary>
        /// 有效期
        /// </summary>
        public virtual DateTime? dt_Limit { get; set; }
        /// <summary>
        /// 不积分额度
        /// </summary>
        public virtual decimal? NoLimit { get; set; }
        /// <summary>
        /// 会员等级编码
        /// </summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        public virtual DateTime? Birthday { get; set; }
        /// <summary>
        /// 期初额度
        /// </summary>
        public virtual string vch_amount { get; set; }
        /// <summary>
        /// 进入快开时金额
        /// </summary>
        public virtual decimal Amount { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public virtual string Kind { get; set; }
        /// <summary>
        /// These three columns carry no description; their meaning comes from the view they are
        /// read from.
        /// </summary>
        public virtual string spell { get; set; }
        public virtual string group_spell { get; set; }
        public virtual string data_type { get; set; }
    }
}
