using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// 顾客
    /// </summary>
    [Serializable]
    public class GuestModel
    {
        /// <summary>
        /// Text fields start empty so they can be bound and saved without null checks. member and
        /// Origin default to "0", which means not a member.
        /// </summary>
        public GuestModel()
        {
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
        /// 顾客编号（收银系统随机生成20位）
        /// </summary> 
        public virtual string Guestid { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public virtual string GuestName { get; set; }

        /// <summary>
        /// 1男/0女
        /// </summary>
        public virtual string Sex { get; set; }

        /// <summary>
        /// 座机号码
        /// </summary>
        public virtual string Tel { get; set; }

        /// <summary>
        /// 手机号码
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
        /// 备注1
        /// </summary>
        public virtual string Memo1 { get; set; }

        /// <summary>
        /// 备注2
        /// </summary>
        public virtual string Memo2 { get; set; }

        /// <summary>
        /// 备注3
        /// </summary>
        public virtual string Memo3 { get; set; }

        /// <summary>
        /// 特殊要求
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 菜式偏好
        /// </summary>
        public virtual string Liking { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public virtual string MemberNo { get; set; }

        /// <summary>
        /// 所属门店
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 客户来源
        /// </summary>
        public virtual string Origin { get; set; }

        /// <summary>
        /// 是否是会员
        /// </summary>
        public virtual string member { get; set; }

        /// <summary>
        /// 是否是会员
        /// </summary>
        public virtual bool IsMenber
        {
            get
            {
                // Throws if member is set to null. Only "1" counts as a member, and assigning
                // IsMenber does nothing.
                return this.member.Equals("1");
            }
            set { }
        }

        /// <summary>
        /// 客户类型 (无字段，暂时不用)
        /// </summary>
        public virtual string CustomerType { get; set; }
        /// <summary>
        /// 操作员编号
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime CreateTime { get; set; }  
    }
}
