/*
 * Extends the collection header with a branch, the list of sheet numbers merged into it, the order
 * lines to generate and the merged arrival date. The constructor creates empty Sheets and Details
 * lists, so callers can add to them at once; they only become null if a caller assigns null.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.Distribution;
namespace EVMETOR.Food.Middleware.Models.Distribution
{
    /// <summary>
    /// 总部合并门店单据模型
    /// </summary>
    public class MergeBranchSheetModel : ChainCollectMasterModel
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string BranchNo { set; get; }
        /// <summary>
        /// 合单单据
        /// </summary>
        public IList<string> Sheets { set; get; }

        /// <summary>
        /// 订货生成
        /// </summary>
        public IList<ChainDetailModel> Details { set; get; }

        /// <summary>
        /// 合并后订单的到货时间
        /// </summary>
        public DateTime ValidDate { set; get; }
        public MergeBranchSheetModel()
            : base()
        {
            this.Sheets = new List<string>();
            this.Details = new List<ChainDetailModel>();
        }
    }
}
