/*
 * Describes a hang (on-account) customer: identity and contact fields, type, credit limits, card,
 * state and sex. It also holds child lists of log entries, other items and minor cardholders, plus
 * the current account record. Four computed properties derive from these: RestLimit, AlreadyLimit,
 * StateText and SexText. Their setters do nothing, so values written by a serializer or binder are
 * dropped and the getters always recompute.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Utils;

namespace EVMETOR.Food.Middleware.Models.Vip.MemberHang
{
    [Serializable]
    public class MemberHangModel : BaseViewModel
    {
        #region 属性描述
        
        public virtual string MemberNo { get; set; }

        public virtual string MemberName { get; set; }
        public virtual String MemberNameOri { get; set; }
        public virtual String MemberNamePlain { get; set; }
        public virtual string GroupName { get; set; }

        public virtual string GroupAddress { get; set; }

        public virtual string TypeNo { get; set; }

        public virtual string No { get; set; }

        public virtual string Nom { get; set; }
        
        public virtual decimal NoLimit { get; set; }

        public virtual string Id { get; set; }

        public virtual DateTime? Birthday { get; set; }

        public virtual string Tel { get; set; }

        public virtual string HandTel { get; set; }
        public virtual string HandTelOri { get; set; }
        public virtual string HandTelPlain { get; set; }

        public virtual string Address { get; set; }

        public virtual DateTime? DateLimit { get; set; }

        public virtual string State { get; set; }

        public virtual decimal? NumLimit { get; set; }

        /// <summary>
        /// Remaining credit comes from one of two sources. With no CuramountHang, it is NumLimit
        /// rounded to two places, or 0.00 when NumLimit is null. Otherwise it is the decrypted
        /// CuramountHang.Amount rounded the same way, and NumLimit is ignored.
        /// </summary>
        public decimal RestLimit
        {
            get
            {
                if (this.CuramountHang == null)
                {
                    // Math.Round with two digits uses banker's rounding, so 1000.005 becomes
                    // 1000.00 and 1000.015 becomes 1000.02.
                    return this.NumLimit.HasValue ? Math.Round(this.NumLimit.Value, 2) : Convert.ToDecimal("0.00");
                }
                else
                {
                    decimal amt = SIEncrypt.DecryptAmount(this.CuramountHang.Amount);
                    return Math.Round(amt, 2);
                }
            }
            set
            {
            }
        }
        /// <summary>
        /// 已取现授信(控制取现)
        /// </summary>
        public decimal AlreadyLimit
        {
            get
            {
                // Credit already used is the limit minus what remains: a NumLimit of 500 and a
                // decrypted balance of 120.40 give 379.60. A null NumLimit with an account record
                // gives a negative value.
                return Math.Round((this.NumLimit.HasValue ? this.NumLimit.Value : 0) - this.RestLimit, 2); 
            }
            set
            {
            }
        }

        public string StateText
        {
            get
            {
                // State codes "1" to "4" map to the labels for normal, payment stopped, reported
                // lost and voided. Any other value, including null, gives an empty string.
                switch (this.State)
                {
                    case "1":
                        return "正常";
                    case "2":
                        return "止付";
                    case "3":
                        return "挂失";
                    case "4":
                        return "作废";
                    default:
                        return string.Empty;
                }
            }
            set
            {
            }
        }

        public virtual string CardFlag { get; set; }

        public virtual string CardNo { get; set; }

        public virtual string Password { get; set; }

        public virtual string OperId { get; set; }

        public virtual DateTime? OperDate { get; set; }

        public virtual int? BaseData { get; set; }

        public virtual DateTime? SendTime { get; set; }

        public virtual string Sex { get; set; }
        
        public string SexText
        {
            get
            {
                // Only "1" maps to the male label; any other value, null included, shows as
                // female.
                return "1".Equals(this.Sex) ? "男" : "女";
            }
            set
            { 
            }
        }
        
        public virtual string Flag { get; set; }

        public virtual string Linking { get; set; }

        public virtual string Memo1 { get; set; }

        public virtual string Memo2 { get; set; }

        public virtual string Memo3 { get; set; }

        public virtual string Kind { get; set; }

        public virtual string IsMember { get; set; }

        public virtual string spell { get; set; }

        public virtual string group_spell { get; set; }

        public virtual string data_type { get; set; }

        public string TypeName { get; set; }

        /// <summary>
        /// The three child lists and CuramountHang are not created here, so each is null until
        /// assigned.
        /// </summary>
        public IList<MemberHangLogModel> MemberHangLogList { get; set; }

        public IList<MemberHangOtherModel> MemberHangOtherList { get; set; }

        public IList<MemberMinorModel> MemberHangMinor { get; set; }

        public CuramountHangModel CuramountHang { get; set; }
        
        #endregion
    }
}
