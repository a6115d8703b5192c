/*
 * Describes a spend-threshold promotion: type, date and time ranges, weekday flags, member
 * settings, state and audit fields, PromotionProModel lines, and branch and exclusion strings.
 * TypeTxt derives a label from Type. PromotionModel2 carries only the two exclusion fields.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class PromotionModel
    {
        public virtual string Promotionno { get; set; }
        public virtual string Salename { get; set; }
        public virtual string Remark { get; set; }
        public virtual string Type { get; set; }
        /// <summary>
        /// Only the exact string 1 yields the spend-threshold discount label. Null, empty or any
        /// other value falls to the spend-threshold amount-off label, so a type 2 and a mistyped
        /// value show the same text.
        /// </summary>
        public virtual string TypeTxt
        {
            get
            {
                if (Type != null && Type.Equals("1"))
                {
                    return "买满折扣";
                }
                else
                {
                    return "买满减额";
                }
            }
        }
        public virtual string Mflag { get; set; }
        public virtual DateTime Begin { get; set; }
        public virtual DateTime End { get; set; }
        public virtual DateTime Sbegin { get; set; }
        public virtual DateTime Send { get; set; }
        public virtual string Sun { get; set; }
        public virtual string Mon { get; set; }
        public virtual string Tue { get; set; }
        public virtual string Wed { get; set; }
        public virtual string Thu { get; set; }
        public virtual string Fri { get; set; }
        public virtual string Sat { get; set; }
        public virtual string Member { get; set; }
        public virtual string Day { get; set; }
        public virtual string MemberDay { get; set; }
        public virtual string Birthday { get; set; }
        public virtual string Stopflag { get; set; }
        public virtual string Membertypeno { get; set; }
        public virtual string Fav { get; set; }
        public virtual string More { get; set; }
        public virtual string State { get; set; }
        public virtual string Operatorid { get; set; }
        public virtual DateTime Operatedate { get; set; }
        public virtual string Auditor { get; set; }
        /// <summary>
        /// Nullable while Operatedate is not, so Auditdate can stay empty while the other dates
        /// always hold a value.
        /// </summary>
        public virtual DateTime? Auditdate { get; set; }
        /// <summary>
        /// Not initialized anywhere here, so Details is null until a caller assigns a list.
        /// </summary>
        public IList<PromotionProModel> Details { get; set; }
        public string BranchNo { get; set; }
        public string BranchNosE { get; set; }

        public string branchNO_value { get; set; }
        public string branchNOs_value { get; set; }
        public string ExcludeType { get; set; }
        public string ExcludeTypeValue { get; set; }
        /// <summary>
        /// 添加：会员类型名称
        /// </summary>
        public string MemberTypeName { get; set; }
        /// <summary>
        ///添加加盟商编号 
        /// </summary>
        public string FranchiseesNo { get; set; }
    }
    public class PromotionModel2
    {
        public string ExcludeType { get; set; }
        public string ExcludeTypeValue { get; set; }
    }
}
