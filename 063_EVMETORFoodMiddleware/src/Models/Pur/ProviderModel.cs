using System;
using System.Data;
using EVMETOR.Core;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// TempCheckItem is not serializable, unlike the models around it. flagType decides which of No
    /// and Name the user may enter.
    /// </summary>
    public class TempCheckItem
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string No { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 0 可输入编号与名称  1仅输入编号 2仅输入名称
        /// </summary>
        public int flagType { get; set; }
    }
    /// <summary>
    ///  供应商信息。
    /// </summary>
    [Serializable]
    public class ProviderModel : BaseViewModel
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
        /// 供应商名称
        /// </summary>
        public virtual string ProviderName { get; set; }

        /// <summary>
        /// 供应商类型编号
        /// </summary>
        public virtual string TypeNo { get; set; }

        /// <summary>
        /// TypeName is a display name looked up for TypeNo and is not stored with the supplier.
        /// </summary>
        public virtual string TypeName { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public virtual string LinkMan { get; set; }

        /// <summary>
        /// 电话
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
        /// 邮编
        /// </summary>
        public virtual string PostCode { get; set; }

        /// <summary>
        /// 开户银行
        /// </summary>
        public virtual string Bank { get; set; }

        /// <summary>
        /// 账号
        /// </summary>
        public virtual string Account { get; set; }

        /// <summary>
        /// 供应商属性（服务方： service、生产者：producer、生产者并供货：both、供货者：supplier）
        /// </summary>
        public virtual string Attribute { get; set; }

        /// <summary>
        /// 供应商等级（优质甲级：a、优质乙级：b、合格：c、不合格：d）
        /// </summary>
        public virtual string Grade { get; set; }

        /// <summary>
        /// 考核日期
        /// </summary>
        public virtual DateTime? Date { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// Memo1 is a second free-text field kept separate from Memo.
        /// </summary>
        public virtual string Memo1 { get; set; }


        /// <summary>
        /// EnableBudget is a string flag and not a bool, so callers compare it against the stored
        /// flag text.
        /// </summary>
        public virtual string EnableBudget { get; set; }

        /// <summary>
        /// BudgetAmount is nullable, so a supplier can have no budget set at all.
        /// </summary>
        public virtual decimal? BudgetAmount { get; set; }

        /// <summary>
        /// ComboxText is the text shown for this supplier in a combo box.
        /// </summary>
        public virtual string ComboxText { get; set; }



        /// <summary>
        /// 登录名(仅在运行时使用)
        /// </summary>
        public virtual string LoginName { get; set; }


        /// <summary>
        /// 具体在运行时使用，保证查询的时候返回的账户信息
        /// </summary>
        public virtual  ProviderAccountModel AccountModel { get; set; }


        /// <summary>
        /// 具体在运行时使用，保证查询的时候返回的物资信息
        /// </summary>
        public virtual DataTable MaterialTable { get; set; }

    }


    /// <summary>
    /// ProviderTypeModel does not derive from BaseViewModel. ParentNo links types into a tree, and
    /// a root type has no parent.
    /// </summary>
    [Serializable]
    public class ProviderTypeModel
    {
        /// <summary>
        /// 供应商类型编号
        /// </summary>
        public virtual string Typeno { get; set; }

        /// <summary>
        /// 供应商类型名称
        /// </summary>
        public virtual string Typename { get; set; }

        /// <summary>
        /// 父级节点
        /// </summary>
        public virtual string ParentNo { get; set; }
    }
}
