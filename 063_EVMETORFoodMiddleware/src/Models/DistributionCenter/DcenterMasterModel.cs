using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.DistributionCenter
{
    /// <summary>
    /// 配送主表模型
    /// </summary>
    [Serializable]
    public class DcenterMasterModel : BaseViewModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DcenterMasterModel()
        {
            // Details starts as an empty list, unlike the balance master, so adding lines works
            // without a null check.
            Amount = 0;
            Details = new List<DcenterDetailModel>();
            ComboxData = new ComboxData();
        }
        #region 属性

        /// <summary>
        /// 单号
        /// </summary>
        public virtual string VoucherNo { get; set; }

        /// <summary>
        /// 配送中心编号
        /// </summary>
        public virtual string DcenterNo { get; set; }
        /// <summary>
        /// 配送中心名称
        /// </summary>
        public virtual string DcenterNo2 { get; set; }
        /// <summary>
        /// 仓库编号
        /// </summary>
        public virtual string StorageNo { get; set; }
        /// <summary>
        /// 库存仓库
        /// </summary>
        public virtual string StorageNo2 { get; set; }
        /// <summary>
        /// 负责人
        /// </summary>
        public virtual string Principal { get; set; }

        /// <summary>
        /// 关联单号
        /// </summary>
        public virtual string RelVoucherNo { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// Maps the numeric state to a letter code: "0"→"N", "1"→"Y", "2"→"O". Null or any other
        /// value falls back to "N", the unaudited code.
        /// </summary>
        public virtual string StateFlag
        {
            get
            {
                switch (State)
                {
                    case "0":
                        return "N";
                    case "1":
                        return "Y";
                    case "2":
                        return "O";
                    default:
                        return "N";
                }
            }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 月份
        /// </summary>
        public virtual DateTime? Month { get; set; }

        /// <summary>
        /// 名 Amount_state
        /// </summary>
        public virtual string AmountState { get; set; }

        /// <summary>
        /// 名 amount
        /// </summary>
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? OperDate { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string AuditId { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime? AuditDate { get; set; }

        /// <summary>
        /// 名 memo
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 名 isauto
        /// </summary>
        public virtual string IsAuto { get; set; }
        /// <summary>
        /// 名 IS_ApplySheet
        /// </summary>
        public virtual string Is_ApplySheet { get; set; }

        /// <summary>
        /// 名 Applyflg
        /// </summary>
        public virtual string ApplyFlg { get; set; }

        /// <summary>
        /// 打印次数
        /// </summary>
        public virtual int? PrintNum { get; set; }

        /// <summary>
        /// 其它
        /// </summary>
        public ComboxData ComboxData { get; set; }

        /// <summary>
        /// Display names for the matching code fields, filled by the caller and not derived here.
        /// </summary>
        public virtual string DcenterName { get; set; }
        public virtual string DcenterName2 { get; set; }

        public virtual string StorageName { get; set; }
        public virtual string StorageName2 { get; set; }
        public virtual string OperName { get; set; }
        public virtual string AuditName { get; set; }
        public virtual string PrincipalName { get; set; }

        /// <summary>
        /// 收货时间
        /// </summary>
        public DateTime? GetGoodsTime { get; set; }
        /// <summary>
        /// 明细行
        /// </summary>
        public IList<DcenterDetailModel> Details { get; set; }
        #endregion
    }



    /// <summary>
    /// Dropdown data sources for the dispatch screens, held as untyped objects.
    /// </summary>
    public class ComboxData
    {
        /// <summary>
        /// 职员List
        /// </summary>
        public object EmpListData { get; set; }

        /// <summary>
        /// Employee list for storage staff, kept apart from EmpListData.
        /// </summary>
        public object StockEmpListData { get; set; }

        /// <summary>
        /// 配送中心
        /// </summary>
        public object DcListData { get; set; }

        /// <summary>
        /// 配送中心_加盟店
        /// </summary>
        public object DcBranchListData { get; set; }

        /// <summary>
        /// 配送中心_仓库 查询使用
        /// </summary>
        public object DcStorageListData { get; set; }

        /// <summary>
        /// 配送中心_仓库 查询使用
        /// </summary>
        public object DcStorage1ListData { get; set; }

        /// <summary>
        /// 处理标记List
        /// </summary>
        public object DealFlagLstData { get; set; }
    }

    /// <summary>
    ///     配送月份配置Model
    /// </summary>
    public class DcenterMonthConfig
    {
        /// <summary>
        ///     配送中心编号
        /// </summary>
        public string DcenterNo { get; set; }

        /// <summary>
        ///     上个月份
        /// </summary>
        public string PreMonth { get; set; }

        /// <summary>
        ///     当前月份
        /// </summary>
        public string NextMonth { get; set; }

        /// <summary>
        /// 上个月份Date
        /// </summary>
        public DateTime? PreMonthDate
        {
            get
            {
                // A null or empty month string gives null rather than a parse error.
                if (string.IsNullOrEmpty(PreMonth)) return null;
                // Parsed with Convert.ToDateTime under the current culture, so a non-empty text
                // that is not a date throws FormatException.
                return Convert.ToDateTime(PreMonth);
            }
        }
        /// <summary>
        /// 当前月份Date
        /// </summary>
        public DateTime? NextMonthDate
        {
            get
            {
                // Same rules as PreMonthDate: empty gives null, and bad text throws.
                if (string.IsNullOrEmpty(NextMonth)) return null;
                return Convert.ToDateTime(NextMonth);
            }
        }
        /// <summary>
        /// Untyped value; its shape is set by whatever screen fills it.
        /// </summary>
        public object SearchDateSpan { get; set; }

        /// <summary>
        /// 需要重新结算月份
        /// </summary>
        public string NeedSettlementMonth { get; set; }
    }
}
