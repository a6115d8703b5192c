using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// A distribution centre. The fields after the Model region are extra descriptive fields.
    /// </summary>
    [Serializable]
    public class DistributionCenterModel : BaseViewModel
    {
        #region Model
        /// <summary>
        /// 配送中心编码
        /// </summary>
        public virtual string DcNo { get; set; }
        /// <summary>
        /// 配送中心名称
        /// </summary>
        public virtual string DcName { get; set; }
        /// <summary>
        /// 负责人
        /// </summary>
        public virtual string Principal { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public virtual string Tel { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public virtual string HandTel { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public virtual string Address { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 打印头
        /// </summary>
        public virtual string PrintTitle { get; set; }


        #endregion

        public string DcType { get; set; }

        public string DcTypeNo { get; set; }
        public string IsDcNo { get; set; }
        public string IsDcName { get; set; }
        public string IsStock { get; set; }
        /// <summary>
        ///自动入库标识 0是 1否
        /// </summary>
        public string Stockflag { get; set; }
    }
}
