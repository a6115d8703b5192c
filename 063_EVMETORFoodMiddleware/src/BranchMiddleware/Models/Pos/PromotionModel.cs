/*
 * Describes one promotion: its number, name and remark, four DateTime bounds, string flags for
 * each weekday from Sun to Sat, and member, birthday and stop conditions. It also holds operator
 * and audit fields and two child lists. Details holds PromotionProModel rows and ExcludeTypes
 * holds PromotionTypeModel rows, and each child type carries its own Promotionno field. The class
 * only stores these values and evaluates none of them.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    [Serializable]
    public class PromotionModel
    {
        public virtual string Promotionno { get; set; }
        public virtual string Salename { get; set; }
        public virtual string Remark { get; set; }
        public virtual string Type { get; set; }
        public virtual string Mflag { get; set; }
        public virtual DateTime DBegin { get; set; }
        public virtual DateTime DEnd { get; set; }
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
        /// Auditdate is the only nullable date here. The other DateTime fields read
        /// DateTime.MinValue until they are set.
        /// </summary>
        public virtual DateTime? Auditdate { get; set; }

        /// <summary>
        /// No constructor initializes Details or ExcludeTypes, so both are null until assigned.
        /// </summary>
        public IList<PromotionProModel> Details { get; set; }

        public string BranchNo { get; set; }
        public IList<PromotionTypeModel> ExcludeTypes { get; set; }

        //用作界面显示
        public string MemberTypeName { get; set; }
    }
}
