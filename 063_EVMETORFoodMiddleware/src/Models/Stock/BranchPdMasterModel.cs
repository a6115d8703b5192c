using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVMETOR.Food.Middleware.Models.Stock
{
    /// <summary>
    /// BranchPdMaster -
    /// </summary>
    [Serializable]
    public class BranchPdMaster
    {
        /// <summary>
        /// 店號
        /// </summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 盤點單號
        /// </summary>
        public virtual string Checkno { get; set; }
        /// <summary>
        /// 部門編號
        /// </summary>
        public virtual string Deptno { get; set; }
        /// <summary>
        /// 盤點人
        /// </summary>
        public virtual string Checkman { get; set; }
        /// <summary>
        /// 備注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 單據狀態
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 審核人
        /// </summary>
        public virtual string Auditing { get; set; }
        /// <summary>
        /// 審核時間
        /// </summary>
        public virtual DateTime? Audit { get; set; }
        /// <summary>
        /// 生成進貨單
        /// </summary>
        public virtual string Replace { get; set; }
        /// <summary>
        /// 制單人
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 單據時間
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 進貨單號
        /// </summary>
        public virtual string Replaceman { get; set; }
        /// <summary>
        /// 進貨單時間
        /// </summary>
        public virtual DateTime? dateReplace { get; set; }
        /// <summary>
        /// 上傳標誌
        /// </summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        /// 月份
        /// </summary>
        public virtual DateTime? Month { get; set; }
    }

    /// <summary>
    /// BranchPdMasterModel -
    /// </summary>
    [Serializable]
    public class BranchPdMasterModel : BaseViewModel
    {
        /// <summary>
        /// A new sheet starts unaudited ("N"), not replaced and not uploaded, with an empty detail
        /// list and the current time as Operdate.
        /// </summary>
        public BranchPdMasterModel()
        {
            this.State = "N";
            this.Replace = "N";
            this.Upflag = "N";
            this.Details = new List<BranchPdDetailModel>();
            this.CheckmanName = string.Empty;
            this.Memo = string.Empty;
            this.Auditing = string.Empty;
            this.Operdate = DateTime.Now;
        }
        /// <summary>
        /// 店號
        /// </summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 盤點單號
        /// </summary>
        public virtual string Checkno { get; set; }
        /// <summary>
        /// 部門編號
        /// </summary>
        public virtual string Deptno { get; set; }
        /// <summary>
        /// 盤點人
        /// </summary>
        public virtual string Checkman { get; set; }
        /// <summary>
        /// 備注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 單據狀態
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 審核人
        /// </summary>
        public virtual string Auditing { get; set; }
        /// <summary>
        /// 審核人名称
        /// </summary>
        public virtual string AuditingName { get; set; }
        /// <summary>
        /// 審核時間
        /// </summary>
        public virtual DateTime? Audit { get; set; }
        /// <summary>
        /// 生成進貨單
        /// </summary>
        public virtual string Replace { get; set; }
        /// <summary>
        /// 制單人
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 單據時間
        /// </summary>
        public virtual DateTime Operdate { get; set; }
        /// <summary>
        /// 進貨單號
        /// </summary>
        public virtual string Replaceman { get; set; }
        /// <summary>
        /// 進貨單時間
        /// </summary>
        public virtual DateTime? dateReplace { get; set; }
        /// <summary>
        /// 上傳標誌
        /// </summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        /// 月份
        /// </summary>
        public virtual DateTime? Month { get; set; }
        /// <summary>
        /// 明细
        /// </summary>
        public virtual List<BranchPdDetailModel> Details { get; set; }
        /// <summary>
        /// 部门
        /// </summary>
        public string DeptName { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string StatusText
        {
            get
            {
                // State must not be null, or ToLower throws. Comparison ignores case, and unknown
                // codes give an empty string.
                switch (this.State.ToLower())
                {
                    case "y":
                        return "已审核";
                    case "n":
                        return "待审核";
                    case "o":
                        return "已作废";
                    default:
                        return string.Empty;
                }
            }
            // The setter discards its value, so deserializing input never changes the text derived
            // from State.
            set
            {
            }
        }
        /// <summary>
        /// 盘点人名称
        /// </summary>
        public virtual string CheckmanName { get; set; }
        /// <summary>
        /// 制单人名称
        /// </summary>
        public virtual string OperName { get; set; }
        /// <summary>
        /// 审核人名称
        /// </summary>
        public virtual string CheckerName { get; set; }
    }
}
