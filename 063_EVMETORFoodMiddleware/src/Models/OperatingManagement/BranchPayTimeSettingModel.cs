using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    /// <summary>
    /// 分店支付配置
    /// </summary>
    [Serializable]
    public class BranchPayTimeSettingModel : Setting
    {

        /// <summary>
        /// Both times default to midnight, so a new row has zero length until edited.
        /// </summary>
        public BranchPayTimeSettingModel()
        {
            dt_begin = "00:00:00";
            dt_end = "00:00:00";

        }

        /// <summary>
        /// Branch code; branch_name is for display only.
        /// </summary>
        public string branchno { get; set; }
        public string branch_name { get; set; }

        /// <summary>
        /// 银联商务系统中分配的门店代码。
        /// </summary>
        public string zalreno_id { get; set; }

        /// <summary>
        /// 该分店与pos机的绑定代码
        /// </summary>
        public string cloud_unionpay_shopid { get; set; }
        
        /// <summary>
        /// 开始时间
        /// </summary>
        public string dt_begin { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string dt_end { get; set; }

        /// <summary>
        /// 添加日期
        /// </summary>
        public DateTime dt_operdate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }

        /// <summary>
        ///   是否启用  1启用  0不启用
        /// </summary>
        public int memo1 { get; set; }

        /// <summary>
        /// 开台是否启用  1启用  0不启用
        /// </summary>
        public string memo2 { get; set; }


    }
}
