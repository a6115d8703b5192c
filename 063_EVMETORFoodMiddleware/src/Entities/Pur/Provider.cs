using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    /// <summary>
    /// 供应商档案
    /// </summary>
    [Serializable]
    public class Provider : BaseEntity
    {
        /// <summary>
        /// 供应商编号
        /// </summary>
        public virtual string ProviderNo { get; set; }

        /// <summary>
        /// 供应商简称
        /// </summary>
        public virtual string ShortName { get; set; }

        /// <summary>
        /// 供应商全称
        /// </summary>
        public virtual string ProviderName { get; set; }

        /// <summary>
        /// 供应商类型
        /// </summary>
        public virtual string TypeNo { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public virtual string LinkMan { get; set; }

        /// <summary>
        /// 联系人电话
        /// </summary>
        public virtual string LinkTel { get; set; }

        /// <summary>
        /// 传真
        /// </summary>
        public virtual string Fax { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public virtual string Address { get; set; }

        /// <summary>
        /// 邮政编码
        /// </summary>
        public virtual string PostCode { get; set; }

        /// <summary>
        /// 供应商开户银行
        /// </summary>
        public virtual string Bank { get; set; }

        /// <summary>
        /// 供应商银行账号
        /// </summary>
        public virtual string Account { get; set; }

        /// <summary>
        /// 供应商的核定主管部门
        /// </summary>
        public virtual string Attribute { get; set; }

        /// <summary>
        /// 企业评审等级
        /// </summary>
        public virtual string Grade { get; set; }

        /// <summary>
        /// 记录建立日期
        /// </summary>
        public virtual DateTime? Date { get; set; }

        /// <summary>
        /// Memo and Memo1 are free text of up to 255 characters each, as mapped in ProviderMap.
        /// </summary>
        public virtual string Memo { get; set; }

        public virtual string Memo1 { get; set; }

        /// <summary>
        /// 配送中心启用自己的预算 0或null不启用 1启用 缺省=0 
        /// </summary>
        public virtual string EnableBudget { get; set; }
        /// <summary>
        /// 配送中心启用自己的预算时，配送中心经过预算的供应商的入库金额
        /// </summary>
        public virtual decimal? BudgetAmount { get; set; }
    }
}
