/*
 * Serializable header of a count sheet whose lines are PdDetailModel items in Details, carrying
 * branch, department, count person, audit and replace data, and a print count. The constructor
 * sets State, Replace and Upflag to "N", blanks the names and memo, creates an empty Details list
 * and sets Operdate to now. StatusText reads State to produce a label.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Stm
{
    [Serializable]
    public class PdMasterModel : BaseViewModel
    {
        public PdMasterModel()
        {
            State = "N";
            Replace = "N";
            Upflag = "N";
            Details = new List<PdDetailModel>();
            CheckmanName = string.Empty;
            Memo = string.Empty;
            Auditing = string.Empty;
            // Operdate is non-nullable and holds the local time of construction unless it is
            // overwritten.
            Operdate = DateTime.Now;
        }
        /// <summary>
        /// 显示打印所有、上一张单、下一张单（1表示显示打印所有，2表示显示上一张单，3表示显示下一张单）
        /// </summary>
        public string IsShowPDNum { get; set; }
        
        public virtual string Branchno { get; set; }
        public virtual string BranchName { get; set; }
        public virtual string Checkno { get; set; }
        public virtual string Deptno { get; set; }
        public virtual string Checkman { get; set; }
        public virtual string Memo { get; set; }
        public virtual string State { get; set; }
        public virtual string Auditing { get; set; }
        public virtual DateTime? Audit { get; set; }
        public virtual string Replace { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime Operdate { get; set; }
        public virtual string Replaceman { get; set; }
        public virtual DateTime? dateReplace { get; set; }
        public virtual string Upflag { get; set; }
        public virtual DateTime? Month { get; set; }

        public virtual IList<PdDetailModel> Details { get; set; }

        public string DeptName { get; set; }

        public string StatusText
        {
            get
            {
                // State is lower-cased first, so "Y" or "y" gives 已审核 (audited), "N" or "n" gives
                // 未审核 (not audited), "O" or "o" gives 已作废 (voided), and anything else gives an
                // empty string. State must be non-null; the constructor ensures this until null is
                // assigned.
                switch (this.State.ToLower())
                {
                    case "y":
                        return "已审核";
                    case "n":
                        return "未审核";
                    case "o":
                        return "已作废";
                    default:
                        return string.Empty;
                }
            }
            // Assignments are discarded, and the label always follows State.
            set
            {
            }
        }
        public virtual string CheckmanName { get; set; }
        public virtual string OperName { get; set; }
        public virtual string CheckerName { get; set; }

        public virtual int? PrintNum { get; set; }
    }
}
