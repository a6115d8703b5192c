using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.BaseData;


namespace EVMETOR.Food.Middleware.Models.Distribution
{
    /// <summary>
    /// 物价异动单适配模型
    /// </summary>
    [Serializable]
    public class MaterialPriceflowMasteModel : BaseViewModel
    {
        /// <summary>
        /// 名 sheet_no
        /// </summary>
        public virtual string SheetNo { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? OperDate { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 审核员
        /// </summary>
        public virtual string Audit { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime? AuditDate { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 生效日期
        /// </summary>
        public virtual DateTime? Effect { get; set; }
        /// <summary>
        /// 审核员名称
        /// </summary>
        public virtual string AuditName { get; set; }
        /// <summary>
        /// 操作员名称
        /// </summary>
        public virtual string OperatorName { get; set; }
        /// <summary>
        /// 分店列表
        /// </summary>
        public IList<BranchInfoModel> BrancheList { get; set; }
        /// <summary>
        /// 分店编码
        /// </summary>
        public string BranchNos { get; set; }
        /// <summary>
        /// 分店名称
        /// </summary>
        public string BranchNames { get; set; }
        /// <summary>
        /// 明细表内容
        /// </summary>
        public IList<MaterialPriceflowDetailModel> Details { get; set; }
        /// <summary>
        /// 部门编号
        /// </summary>
        public string DeptNo { get; set; }

        /// <summary>
        /// 新增初始化页面模型
        /// </summary>
        /// <returns></returns>
        public MaterialPriceflowMasteModel EditInitModel()
        {
            // Resets the sheet for a new entry: no auditor, no audit date, and state "N" so it
            // starts out unaudited.
            AuditName = string.Empty;
            AuditDate = null;
            // Effect and OperDate both take the local clock at the moment of the call, so calling
            // this again moves both dates forward.
            Effect = DateTime.Now;
            OperDate = DateTime.Now;
            State = "N";
            // Returns this same instance rather than a copy, so the call can be chained while it
            // changes the model in place.
            return this;
        }
    }
}
