using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.Distribution
{
    /// <summary>
    /// 加盟店适配模型
    /// </summary>
    [Serializable]
    public class ChainMasterModel : BaseViewModel
    {
        #region 申请单

        /// <summary>
        /// 单号
        /// </summary>
        public virtual string SheetNo { get; set; }
        /// <summary>
        /// 加盟店编码
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 去向
        /// </summary>
        public virtual string Target { get; set; }
        /// <summary>
        /// 去向类型
        /// </summary>
        public virtual string TargetValue { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// 仓库编号(配送中心编号)
        /// </summary>
        public virtual string StockNo { get; set; }
        /// <summary>
        /// 有效期
        /// </summary>
        public virtual DateTime ValidDate { get; set; }
        /// <summary>
        /// 负责人
        /// </summary>
        public virtual string Principal { get; set; }
        /// <summary>
        /// 负责人1
        /// </summary>
        public virtual string Principal1 { get; set; }
        /// <summary>
        /// 负责人2
        /// </summary>
        public virtual string Principal2 { get; set; }
        /// <summary>
        /// 标记是否改变
        /// </summary>
        public bool PrincipalHasChange { get; set; }
        /// <summary>
        /// 制单人
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 制单日期
        /// </summary>
        public virtual DateTime OperDate { get; set; }

        /// <summary>
        /// 操作日期,差额退款有效
        /// </summary>
        public virtual DateTime? OperDateBack { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string AuditorId { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime? AuditDate { get; set; }
        /// <summary>
        /// 附注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 单据序号
        /// </summary>
        public virtual string VoucherNo { get; set; }
        /// <summary>
        /// 结算单号
        /// </summary>
        public virtual string BalanceNo { get; set; }
        /// <summary>
        /// 发货单号
        /// </summary>
        public virtual string Send { get; set; }
        /// <summary>
        /// 成本分摊
        /// </summary>
        public virtual decimal CostPlan { get; set; }

        /// <summary>
        /// 月份
        /// </summary>
        public virtual DateTime? Month { get; set; }

        /// <summary>
        /// 负责人1
        /// </summary>
        public virtual string Auditing1 { get; set; }
        /// <summary>
        /// 负责人2
        /// </summary>
        public virtual string Auditing2 { get; set; }
        /// <summary>
        /// 审核日期1
        /// </summary>
        public virtual DateTime? Audit1 { get; set; }
        /// <summary>
        /// 审核日期2
        /// </summary>
        public virtual DateTime? Audit2 { get; set; }
        /// <summary>
        /// 附注1
        /// </summary>
        public virtual string Memo1 { get; set; }
        /// <summary>
        /// 附注2
        /// </summary>
        public virtual string Memo2 { get; set; }

        /// <summary>
        /// 月份1
        /// </summary>
        public virtual DateTime? Month1 { get; set; }
        /// <summary>
        /// 月份2
        /// </summary>
        public virtual DateTime? Month2 { get; set; }
        /// <summary>
        /// 月份3
        /// </summary>
        public virtual DateTime? Month3 { get; set; }

        /// <summary>
        /// 审核流程步骤
        /// </summary>
        public virtual string Process { get; set; }

        /// <summary>
        /// 付款标志
        /// </summary>
        public virtual string PayFlag { get; set; }

        /// <summary>
        /// 退单处理
        /// </summary>
        public virtual string RetDeal { get; set; }

        /// <summary>
        /// 配送单出库审核人
        /// </summary>
        public virtual string Auditout { get; set; }

        /// <summary>
        /// 配送单出库审核日期
        /// </summary>
        public virtual DateTime? AuditoutDate { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public virtual int RowId { get; set; }

        /// <summary>
        /// Both print counters are nullable, so a sheet that was never printed reads null, not 0;
        /// treat null as zero when counting.
        /// </summary>
        public virtual int? PrintNum { get; set; }

        public virtual int? PrintNum1 { get; set; }

        /// <summary>
        /// Details carries the requisition lines; SheetAmt and SheetQty are plain settable totals
        /// and are not recomputed from this list, so whoever fills Details must set them too.
        /// </summary>
        public IList<ChainDetailModel> Details { get; set; }

        /// <summary>
        /// Approval opinions reuse the detail line model rather than a type of their own, and like
        /// Details this list is left null until a caller assigns it.
        /// </summary>
        public IList<ChainDetailModel> approvalOpinions { get; set; }
        /// <summary>
        /// 小计金额
        /// </summary>
        public decimal SheetAmt { get; set; }
        /// <summary>
        /// 小计数量
        /// </summary>
        public decimal SheetQty { get; set; }

        /// <summary>
        /// 咨询分店
        /// </summary>
        public String EnquiryBranch { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public String Tel { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public String HandTel { get; set; }

        /// <summary>
        /// 联系地址
        /// </summary>
        public String Address { get; set; }

        /// <summary>
        /// Display name of the operator in OperId, filled alongside the code for screens; it is not
        /// kept in step with OperId when either changes.
        /// </summary>
        public string OperName { get; set; }

        /// <summary>
        /// 加盟负责人
        /// </summary>
        public String BranchPrincipal { get; set; }
        /// <summary>
        /// 审核人名称
        /// </summary>
        public String AuditorName { get; set; }
        /// <summary>
        /// 审核人名称2
        /// </summary>
        public String AuditorName2 { get; set; }

        /// <summary>
        /// 加盟店负责人名称
        /// </summary>
        public String PrincipalName { get; set; }
        /// <summary>
        /// 加盟店负责人名称2
        /// </summary>
        public String PrincipalName2 { get; set; }
        /// <summary>
        /// 分店名称
        /// </summary>
        public String TargetBranch { get; set; }

        /// <summary>
        /// 配送中心编号
        /// </summary>
        public virtual string DcenterNo { get; set; }

        /// <summary>
        /// 配送中心名称
        /// </summary>
        public virtual string DcenterName { get; set; }

        /// <summary>
        /// 原始定单供应范围店
        /// </summary>
        public string OldBillBranchNo { get; set; }

        /// <summary>
        /// 分店
        /// </summary>
        public IList<CommonDataModel> BrancheList { get; set; }
        /// <summary>
        /// 仓库
        /// </summary>
        public IList<CommonDataModel> StockList { get; set; }
        /// <summary>
        /// 仓库管理员
        /// </summary>
        public IList<CommonDataModel> StockOperList { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public virtual string StockName { get; set; }

        /// <summary>
        /// 绑定分店
        /// </summary>
        public virtual object BranchData { get; set; }
        /// <summary>
        /// 绑定下拉数据
        /// </summary>
        public virtual object EmpData { get; set; }
        /// <summary>
        /// 绑定仓库
        /// </summary>
        public virtual object StockData { get; set; }
        /// <summary>
        /// 绑定仓库管理员
        /// </summary>
        public virtual object StockEmp { get; set; }

        /// <summary>
        /// 配送中心
        /// </summary>
        public virtual object DcenterData { get; set; }

        #endregion
    }
}
