using System;
using System.Collections.Generic;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Models.Processing
{
    /// <summary>
    /// ProcessSheetMaster - 加工单主表
    /// </summary>
    [Serializable]
    public class ProcessSheetMasterModel : BaseViewModel
    {
        /// <summary>
        /// 加工单号
        /// </summary>
        public virtual string SheetNo { get; set; }

        #region 自定义 领料和加工对应当加工时留意
        /// <summary>
        /// 加工单号
        /// </summary>
        public virtual string SheetNoLL { get; set; }

        #endregion

        /// <summary>
        /// 部门编码
        /// </summary>
        public virtual string DeptNo { get; set; }
        /// <summary>
        /// 负责人
        /// </summary>
        public virtual string Principal { get; set; }
        /// <summary>
        /// 制单人
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 制单时间
        /// </summary>
        public virtual DateTime OperDate { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string AuditorId { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public virtual DateTime? AuditDate { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// 单据状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 凭证号
        /// </summary>
        public virtual string VoucherNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 上传标志
        /// </summary>
        public virtual string UpFlag { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 月份
        /// </summary>
        public virtual DateTime? Month { get; set; }
        /// <summary>
        /// 打印次数
        /// </summary>
        public virtual int? PrintNum { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        public virtual string DeptName { get; set; }
        /// <summary>
        /// 库管负责人名称
        /// </summary>
        public virtual string PrincipalName { get; set; }
        /// <summary>
        /// 制单人名称
        /// </summary>
        public virtual string OperName { get; set; }
        /// <summary>
        /// 审核人名称
        /// </summary>
        public virtual string AuditorName { get; set; }

        /// <summary>
        /// 专用，返回昵称
        /// </summary>
        public object EmpData { get; set; }

        /// <summary>
        /// 月份
        /// </summary>
        public virtual string StrMonth
        {
            // Formats Month as "yyyy-MM", for example "2020-01". Without a month it gives an empty
            // string.
            get
            {
                if (Month.HasValue)
                    return Month.Value.ToString("yyyy-MM");
                else
                    return "";
            }
        }

        /// <summary>
        /// 配货中心编号
        /// </summary>
        public virtual string DcenterNo { get; set; }

        /// <summary>
        /// 配货中心名称
        /// </summary>
        public virtual string DcenterName { get; set; }

        /// <summary>
        /// 从表
        /// </summary>
        public IList<ProcessSheetDetailModel> Details { get; set; }

        #region 自定义 领料和加工对应当加工时留意
        /// <summary>
        /// 领料从表
        /// </summary>
        public IList<ProcessSheetDetailModel> DetailsLL { get; set; }

        #endregion
    }
}
