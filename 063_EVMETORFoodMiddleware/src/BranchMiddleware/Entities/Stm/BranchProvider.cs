using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>
    /// Represents a store provider.
    /// </summary>
    [Serializable]
    public class BranchProvider : Branch.Core.Data.BaseEntity
    {
        #region 属性
        /// <summary>
        /// 获取或设置 商家编码
        /// </summary>
        public virtual string ProviderNo { get; set; }

        /// <summary>
        /// 获取或设置 门店编号
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 获取或设置 缩写(必须唯一)
        /// </summary>
        public virtual string ShortName { get; set; }

        /// <summary>
        /// 获取或设置 供应商名称(必须唯一)
        /// </summary>
        public virtual string ProviderName { get; set; }

        /// <summary>
        /// 获取或设置 联系人
        /// </summary>
        public virtual string LinkMan { get; set; }

        /// <summary>
        /// 获取或设置 电话
        /// </summary>
        public virtual string Tel { get; set; }

        /// <summary>
        /// 获取或设置 传真
        /// </summary>
        public virtual string Fax { get; set; }

        /// <summary>
        /// 获取或设置 地址
        /// </summary>
        public virtual string Address { get; set; }

        /// <summary>
        /// 获取或设置 邮政编码
        /// </summary>
        public virtual string PostCode { get; set; }

        /// <summary>
        /// 获取或设置 登记日期
        /// </summary>
        public virtual DateTime? RecordDate { get; set; }

        /// <summary>
        /// 获取或设置 备注
        /// </summary>
        public virtual string Memo { get; set; }
        #endregion


        /// <summary>
        /// Ctor
        /// </summary>
        public BranchProvider()
        {
        }
    }
}
