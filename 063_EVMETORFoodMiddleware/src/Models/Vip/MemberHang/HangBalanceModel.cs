/*
 * Holds the header of a hang-account balance record: branch, balance number, member, date,
 * remaining, pay mode, pay and amount, operator and audit fields, state, memo and type. It also
 * carries display names for the pay mode, operator and auditor. Its lines sit in Details as
 * HangBalanceDetailModel items. Nothing here creates that list, so it is null until assigned.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.Vip.MemberHang
{
    public class HangBalanceModel: BaseViewModel
    {
        #region 属性描述
        
        public virtual string BranchNo { get; set; }

        public virtual string BalanceNo { get; set; }

        public virtual string MemberNo { get; set; }

        public virtual DateTime? Date { get; set; }

        public virtual decimal? Remain { get; set; }

        public virtual string PayModeNo { get; set; }

        /// <summary>
        /// Pay, Amount and Remain are nullable, so a record can carry no value rather than zero,
        /// and sums over them need a null check.
        /// </summary>
        public virtual decimal? Pay { get; set; }

        public virtual decimal? Amount { get; set; }

        public virtual string Balance { get; set; }

        public virtual string OperId { get; set; }

        public virtual DateTime? OperDate { get; set; }

        public virtual string Auditing { get; set; }

        public virtual DateTime? Audit { get; set; }

        public virtual string State { get; set; }

        public virtual string Memo { get; set; }

        public virtual string Type { get; set; }

        /// <summary>
        /// PayMemberNo, PayCardNo, PayModeName, OperName, AuditorName, Details and PayCode are not
        /// virtual, unlike the other fields, so a subclass cannot override them.
        /// </summary>
        public string PayMemberNo { get; set; }

        public string PayCardNo { get; set; }

        public virtual string PayMemo { get; set; }

        /// <summary>
        /// 结账方式名称
        /// </summary>
        public string PayModeName { get; set; }

        public string OperName { get; set; }

        public string AuditorName { get; set; }

        /// <summary>
        /// 明细
        /// </summary>
        public IList<HangBalanceDetailModel> Details { get; set; }

        public string PayCode { get; set; }
        #endregion
    }
}
