using System;

namespace EVMETOR.Middleware.Models.BaseData {
    /// <summary>
    /// 客人资料
    /// </summary>
    [Serializable]
    public class GuestModel {
        /// <summary>
        /// Strings start empty so new guests show blanks and compare without null checks; Origin
        /// "0" means a guest entered at the front desk.
        /// </summary>
        public GuestModel() {
            // "0" marks a non-member; IsMenber relies on this field never being null.
            member = "0";
            GuestName = string.Empty;
            Tel = string.Empty;
            Handtel = string.Empty;
            Address = string.Empty;
            MemberNo = string.Empty;
            BranchNo = string.Empty;
            Origin = "0";
        }
        /// <summary>
        /// 编号
        /// </summary>
        public virtual string Guestid { get; set; }
        /// <summary>
        /// 客人姓名
        /// </summary>
        public virtual string GuestName { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public virtual string Sex { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public virtual string Tel { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public virtual string Handtel { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        public virtual DateTime? Birthday { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public virtual string Address { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo1 { get; set; }
        /// <summary>
        /// 拒绝来往
        /// </summary>
        public virtual string Memo2 { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo3 { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 爱好
        /// </summary>
        public virtual string Liking { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public virtual string MemberNo { get; set; }
        /// <summary>
        /// 店
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 客人来源0.前台输入客人 1.会员 2.团队 3.散客
        /// </summary>
        public virtual string Origin { get; set; }
        /// <summary>
        /// 会员
        /// </summary>
        public virtual string member { get; set; }
        /// <summary>
        /// 是否是会员
        /// </summary>
        public virtual bool IsMenber {
            get {
                // Calls Equals on member itself, so setting member to null makes this getter
                // throw; only "1" counts as a member.
                return this.member.Equals("1");
            }
            set { }
        }
        /// <summary>
        /// 客户类型：1-个人客户、2-公司客户
        /// </summary>
        public virtual string CustomerType { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public virtual DateTime CreateTime { get; set; }
    }
}
