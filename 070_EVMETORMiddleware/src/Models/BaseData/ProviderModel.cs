using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// 供应商 
    /// </summary>
    [Serializable]
    public class ProviderModel
    {
        /// <summary>
        /// 供应商编号
        /// </summary>
        public virtual string Providerno { get; set; }
        /// <summary>
        /// 供应商简称
        /// </summary>
        public virtual string Shortname { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public virtual string Providername { get; set; }
        /// <summary>
        /// 所属类别
        /// </summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public virtual string Linkman { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public virtual string Linktel { get; set; }
        /// <summary>
        /// 传真
        /// </summary>
        public virtual string Fax { get; set; }
        /// <summary>
        /// 联系地址
        /// </summary>
        public virtual string Address { get; set; }
        /// <summary>
        /// 邮政编码
        /// </summary>
        public virtual string Postcode { get; set; }
        /// <summary>
        /// 开户行
        /// </summary>
        public virtual string Bank { get; set; }
        /// <summary>
        /// 账户
        /// </summary>
        public virtual string Account { get; set; }
        /// <summary>
        /// 企业性质
        /// </summary>
        public virtual string Attribute { get; set; }
        /// <summary>
        /// 质量等级
        /// </summary>
        public virtual string Grade { get; set; }
        /// <summary>
        /// 签约时间
        /// </summary>
        public virtual DateTime? Date { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 备注1
        /// </summary>
        public virtual string Memo1 { get; set; }
    }
}
