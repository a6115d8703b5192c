using System;

using Newtonsoft.Json;
using EVMETOR.Food.Branch.Core;
using System.Data.Common;
using System.Data.SqlClient;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm
{
    /// <summary>
    /// A supplier linked to a branch. It is keyed by ProviderNo together with BranchNo.
    /// </summary>
    [Serializable]
    public class BranchProviderModel : BaseViewModel
    {
        #region public property

        /// <summary>
        /// 供应商编号
        /// </summary>
        public virtual string ProviderNo { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 供应商简称
        /// </summary>
        public virtual string ShortName { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public virtual string ProviderName { get; set; }

        /// <summary>
        /// 送货联系人
        /// </summary>
        public virtual string LinkMan { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public virtual string Tel { get; set; }

        /// <summary>
        /// 传真
        /// </summary>
        public virtual string Fax { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public virtual string Address { get; set; }

        /// <summary>
        /// 邮编
        /// </summary>
        public virtual string PostCode { get; set; }

        /// <summary>
        /// 建档日期
        /// </summary>
        public virtual DateTime? RecordDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public virtual string BranchName { get; set; }
        #endregion

    }
}
