/*
 * Describes one MemberMinorModel entry under a hang customer: the owning member number, its own
 * number, name, phone, credit limit, ID, card number, birthday, address, kind and spelling fields.
 * MemberHangModel lists these in MemberHangMinor.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Vip.MemberHang
{
    [Serializable]
    public class MemberMinorModel : BaseViewModel
    {
        #region 属性描述
        
        public virtual string MemberNo { get; set; }

        public virtual string No { get; set; }

        public virtual string Name { get; set; }

        public virtual string Tel { get; set; }

        /// <summary>
        /// 授信控制
        /// </summary>
        public virtual decimal? Limit { get; set; }

        public virtual string OperId { get; set; }

        public virtual DateTime? OperDate { get; set; }

        public virtual string Nom { get; set; }

        /// <summary>
        /// 持卡人身份证
        /// </summary>
        public virtual string Id { get; set; }

        /// <summary>
        /// 持卡人卡号
        /// </summary>
        public virtual string CardNo { get; set; }

        public virtual DateTime? Birthday { get; set; }

        public virtual string Address { get; set; }

        public virtual string Kind { get; set; }

        public virtual string spell { get; set; }

        public virtual string group_spell { get; set; }

        #endregion

            /// <summary>
            /// MerberName sits outside the region and, unlike the other properties, is not virtual,
            /// so a subclass cannot override it. It is a separate value from Name.
            /// </summary>
            public string MerberName { get; set; }

    }
}
