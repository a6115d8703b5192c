namespace EVMETOR.Food.Middleware.Entities.Pur
{
    using System;
    using EVMETOR.Core.Data;

    /// <summary>
    /// 批量引入主站供应商
    /// </summary>
    [Serializable]
    public class BranchProvider : BaseEntity
    {
        /// <summary>
        /// 供应商编号
        /// </summary>
        public virtual string ProviderNo { get; set; }
        /// <summary>
        /// 院区
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 拼音缩写
        /// </summary>
        public virtual string ShortName { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string ProviderName { get; set; }
        /// <summary>
        /// 联系人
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
        /// 录入日期
        /// </summary>
        public virtual DateTime? RecordDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
    }
}
