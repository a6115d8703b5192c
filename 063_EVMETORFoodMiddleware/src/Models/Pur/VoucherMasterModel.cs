/*
 * Master of an acceptance voucher for received goods. It holds storage, provider, principal, the
 * linked stock number, state, audit, type, balance number, discount, sheet amount and quantity,
 * and print count. It also holds names looked up for display, detail rows, approval rows and a
 * ScopData holder of lookup lists. The constructor initialises Details and Scopedata and sets
 * State to "N". TypeName and ShowName are derived from Type on every read and ignore assignment.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Core;

// 涉及数据表：VoucherMaster VoucherDetail读写
// 验收单主表model
namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 验收单
    /// </summary>
    [Serializable]
    public class VoucherMasterModel : BaseViewModel
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string VoucherNo { get; set; }

        /// <summary>
        /// 仓库号
        /// </summary>
        public virtual string StorageNo { get; set; }

        /// <summary>
        /// 调拨仓库编号
        /// </summary>
        public virtual string StorageNo2 { get; set; }

        /// <summary>
        /// 供应商编号
        /// </summary>
        public virtual string ProviderNo { get; set; }

        /// <summary>
        /// 负责人
        /// </summary>
        public virtual string Principal { get; set; }

        /// <summary>
        /// 请领号
        /// </summary>
        public virtual string StockNo { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 单据状态中文字符串
        /// </summary>
        public virtual string StateText { get; set; }

        /// <summary>
        /// 记账人
        /// </summary>
        public virtual string Audit { get; set; }

        /// <summary>
        /// 记账日期
        /// </summary>
        public virtual DateTime? AuditDate { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 月结单号
        /// </summary>
        public virtual string BalanceNo { get; set; }

        /// <summary>
        /// 折让金额
        /// </summary>
        public virtual decimal? LessAmt { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? OperDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        public virtual string FetchFlag { get; set; }

        /// <summary>
        /// 上传标志
        /// </summary>
        public virtual string UpFlag { get; set; }

        public virtual string PayFlag { get; set; }

        /// <summary>
        /// 单据月份
        /// </summary>
        public virtual DateTime? Month { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 单据金额
        /// </summary>
        public virtual decimal? SheetAmt { get; set; }

        /// <summary>
        /// 单据数量
        /// </summary>
        public virtual decimal? SheetQty { get; set; }

        /// <summary>
        /// 验收人
        /// </summary>
        public virtual string Stocker { get; set; }

        /// <summary>
        /// 打印次数
        /// </summary>
        public virtual int? PrintNum { get; set; }

        /// <summary>
        /// BranchWarehouse列用于门店调拨单时保既存门店编号，又能用相同的数据结构保存供应商编号
        /// </summary>
        public virtual string BranchWarehouse { get; set; }

        /// <summary>
        /// 门店或供应商名称
        /// </summary>
        public virtual string BranchWarehouseName { get; set; }

        /// <summary>
        /// 索要的操作人名
        /// </summary>
        public virtual string OperName { get; set; }

        /// <summary>
        /// 作废原因
        /// </summary> 
        public virtual string reason { get; set; }

        /// <summary>
        /// 索要的审核人名
        /// </summary>
        public virtual string AuditName { get; set; }

        /// <summary>
        /// 索要的负责人名
        /// </summary>
        public virtual string PrincipalName { get; set; }

        /// <summary>
        /// 索要仓库名
        /// </summary>
        public virtual string StorageName { get; set; }

        /// <summary>
        /// 索要仓库名2
        /// </summary>
        public virtual string StorageName2 { get; set; }

        public virtual string SheetFlag { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public virtual string BranchName { get; set; }

        /// <summary>
        /// 验收人员名称
        /// </summary>
        public virtual string StockerName { get; set; }

        /// <summary>
        /// 验收单（供应商与验收单）[本来是退库单与验收单的对照]
        /// </summary>
        public virtual string VoucherNoB { get; set; }

        public virtual string StateB { get; set; }

        /// <summary>
        /// 单据类型名称
        /// </summary>
        public virtual string TypeName
        {
            get
            {
                switch (Type)
                {
                    case "M":
                        return "配送收货";
                    case "E":
                        return "采购收货(仓库)";
                    case "I":
                        return "采购收货(门店)";
                    default:
                        return String.Empty;
                }
            }
            // The setter discards its value, so assigning TypeName raises no error but the getter
            // still derives the label from Type.
            set
            {

            }
        }
        /// <summary>
        /// 仓库或门店名称
        /// </summary>
        public virtual string ShowName
        {
            get
            {
                switch (Type)
                {
                    case "E":
                        return StorageName;
                    case "I":
                        return BranchName;
                    default:
                        return String.Empty;
                }
            }
            // Assignments are discarded here too, and ShowName is always recomputed from Type and
            // the stored names.
            set
            {

            }
        }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public virtual string ProviderName { get; set; }

        public virtual string printTitleDC { get; set; }

        /// <summary>
        /// 验收单明细
        /// </summary>
        public virtual IList<VoucherDetailModel> Details { get; set; }

        /// <summary>
        /// 验收单审核人意见  【通过明细】
        /// </summary>
        public virtual IList<VoucherDetailModel> approvalOpinions { get; set; }

        /// <summary>
        /// 为验收单主表增加一列namedata数据集用于名称显示和汉化
        /// </summary>
        public virtual ScopData Scopedata { get; set; }

        /// <summary>
        /// 配送中心编号
        /// </summary>
        public virtual string DcenterNo { get; set; }

        /// <summary>
        /// 配送中心名称
        /// </summary>
        public virtual string DcenterName { get; set; }


        /// <summary>
        /// Details and Scopedata start non-null, so rows and lookup lists can be set at once.
        /// approvalOpinions stays null until assigned.
        /// </summary>
        public VoucherMasterModel()
        {
            Details = new List<VoucherDetailModel>();
            Scopedata = new ScopData();

            // Every new instance starts with State "N", and this stays unless later code
            // overwrites State.
            State = "N";
        }

        /// <summary>
        /// ScopData members are typed object and readers must cast them. Unlike the outer class,
        /// ScopData has no Serializable attribute. ProviderLst and ProviderList are separate
        /// members, as are ReasonListLL and ReasonListTL.
        /// </summary>
        public class ScopData
        {
            public virtual object BranchLst { get; set; }
            public virtual object StockLst { get; set; }
            public virtual object ProviderLst { get; set; }

            public virtual object OperLst { get; set; }

            public virtual object DeptLst { get; set; }

            public virtual object UnitLst { get; set; }

            public virtual object PurOperLst { get; set; }

            public virtual object StockOperLst { get; set; }

            public virtual object SendOperLst { get; set; }

            public virtual object EmpList { get; set; }

            public virtual object DcenterList { get; set; }
            /// <summary>
            /// 物资List--用于往新增明细时候进行验证--【在新增物资明细时候通过物资编号索要请领单编号和请领量】
            /// </summary>
            public virtual object MaterialList { get; set; }



            //为入库单增加供应商的获取--用于给html界面响应选择物资的供应商初始化
            public virtual object ProviderList { get; set; }

            //为入库单增加入库理由和出库理由的初始化显示设置
            public virtual object ReasonListLL { get; set; }
            public virtual object ReasonListTL { get; set; }

        }

    }
}
