/*
 * Data carrier for a ticket batch definition: face and business amounts, validity dates, numbering
 * fields, a set of flag strings, audit data, and extension members for display names and related
 * rows. No constructor runs, so BranchList, Details and every flag string start null rather than
 * at a default. Most numeric and date fields are nullable so a row can leave them unset, while
 * MaxId and PrefixcodeNum are plain ints that start at 0.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class GenTicketModel : BaseViewModel
    {
        #region Model

        public virtual string Genticketno { get; set; }
        public virtual string Ticketno { get; set; }
        public virtual Nullable<decimal> Faceamt { get; set; }
        public virtual Nullable<DateTime> Beginvalid { get; set; }
        public virtual Nullable<DateTime> Endvalid { get; set; }
        public virtual Nullable<DateTime> Operdate { get; set; }
        public virtual string Operid { get; set; }
        public virtual string Prefixcode { get; set; }
        public virtual string Snum { get; set; }
        public virtual string Enum { get; set; }
        public virtual string Jumplist { get; set; }
        public virtual Nullable<int> Putcount { get; set; }
        public virtual Nullable<int> Quantity { get; set; }
        public virtual Nullable<decimal> Busamt { get; set; }
        public virtual string CAudit { get; set; }
        public virtual Nullable<DateTime> DAudit { get; set; }
        /// <summary>
        ///状态： N:未审核,Y:已审核 
        /// </summary>
        public virtual string State { get; set; }
        public virtual string Ticketname { get; set; }
        public virtual string Spell { get; set; }
        /// <summary>
        /// 控制标识  0 定额发放,1 批量发放
        /// </summary>
        public virtual string Controlflag { get; set; }
        /// <summary>
        /// 有效标识 0 固定时间有效,1 指定日期内有效
        /// </summary>
        public virtual string Validflag { get; set; }

        /// <summary>
        ///  随机标识 0 按顺序,1 按随机
        /// </summary> 
        public virtual string Randomflag { get; set; }

        /// <summary>
        /// 发放控制选择标识 0 不能重复选择,1 可以重复选择
        /// </summary>
        public virtual string Overflag { get; set; }
       
        /// <summary>
        ///  使用时间段1
        /// </summary>
        public virtual string UseBeginTime { get; set; }

        /// <summary>
        /// 使用时间段1
        /// </summary>
        public virtual string UseEndTime { get; set; }
        /// <summary>
        /// 规则长度
        /// </summary>
        public virtual string NumLength { get; set; }
        public virtual string Branchno { get; set; }
        #endregion

        #region 扩展

        public virtual string OperName { get; set; }
        public virtual string AuditName { get; set; }

        /// <summary>
        /// Holds branch rows as GenTicketUseModel and stays null until assigned, so callers must
        /// check it before iterating.
        /// </summary>
        public virtual IList<GenTicketUseModel> BranchList { get; set; }

        /// <summary>
        /// Holds addition rows as GenTicketAddtionModel, each with its own Genticketno; nothing
        /// here keeps those in step with this object's Genticketno.
        /// </summary>
        public virtual IList<GenTicketAddtionModel> Details { get; set; }
        public virtual int MaxId { get; set; }
        public virtual string BeginTime { get; set; }
        public virtual string EndTime { get; set; }

        public string AutoTicketType { get; set; }

        /// <summary>
        /// Starts at 0 and is not computed from Prefixcode in this class.
        /// </summary>
        public int PrefixcodeNum { get; set; }

        /// <summary>
        /// use_week and use_ticket_amt are independent of UseBeginTime and UseEndTime;
        /// use_ticket_amt is nullable, so an absent value stays null rather than 0.
        /// </summary>
        public string use_week { get; set; }

        public decimal? use_ticket_amt { get; set; }
        
        #endregion

    }
}
