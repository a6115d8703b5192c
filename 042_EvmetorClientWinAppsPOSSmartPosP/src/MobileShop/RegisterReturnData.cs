/*
 * Groups five holders. IpadRegisterInfoQuery and IpadRegisterInfoData describe a registered device
 * (id, name, type, registering operator, date, access right and remark) as criteria and as a row,
 * and each adds a bool view over its "Y"/"N" right text. MemberSavingDetail is a serializable row
 * of a member's stored-value movement, with balances before and after. MobileShopData holds a
 * named system variable with its value, description and date, and MobileShopQuery finds one by a
 * name or a names string. Besides the two bool views there is no logic.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop
{
    /// <summary>
    /// 出登记表 查询类
    /// </summary>
    public class IpadRegisterInfoQuery : BaseQuery
    {
        /// <summary>
        /// 手机IPAD号
        /// </summary>
        private string m_iPadUid;
        /// <summary>
        /// IPAD号
        /// </summary>
        private string m_iPadUids;
        /// <summary>
        /// 手机名称
        /// </summary>
        private string m_iPadName;
        /// <summary>
        /// 设备类型
        /// </summary>
        private string m_devType;
        /// <summary>
        /// 登记人
        /// </summary>
        private string m_operId;
        /// <summary>
        /// 登记日
        /// </summary>
        private DateTime? m_lastDate;
        /// <summary>
        /// 是否有使用权限
        /// </summary>
        private string m_hasRight;
        /// <summary>
        /// 备注
        /// </summary>
        private string m_Remark;
        /// <summary>
        /// Empty constructor: every criterion starts null, including lastDate, which is nullable
        /// here but plain text in IpadRegisterInfoData.
        /// </summary>
        public IpadRegisterInfoQuery()
        {
        }

        /// <summary>
        /// 手机IPAD号 
        /// </summary>
        public string iPadUid
        {
            get { return this.m_iPadUid; }
            set { this.m_iPadUid = value; }
        }
        public string iPadUids
        {
            get { return this.m_iPadUids; }
            set { this.m_iPadUids = value; }
        }

        /// <summary>
        /// 手机名称 
        /// </summary>
        public string iPadName
        {
            get { return this.m_iPadName; }
            set { this.m_iPadName = value; }
        }

        /// <summary>
        /// 设备类型 
        /// </summary>
        public string devType
        {
            get { return this.m_devType; }
            set { this.m_devType = value; }
        }

        /// <summary>
        /// 登记人 
        /// </summary>
        public string operId
        {
            get { return this.m_operId; }
            set { this.m_operId = value; }
        }

        /// <summary>
        /// 登记日 
        /// </summary>
        public DateTime? lastDate
        {
            // Nullable, so "no date" stays null rather than reading DateTime.MinValue as the
            // non-nullable dates elsewhere do.
            get { return this.m_lastDate; }
            set { this.m_lastDate = value; }
        }

        /// <summary>
        /// 是否有使用权限 
        /// </summary>
        public string hasRight
        {
            get { return this.m_hasRight; }
            set { this.m_hasRight = value; }
        }
        /// <summary>
        /// 是否有使用权限 
        /// </summary>
        public bool HasRight
        {
            // True only when hasRight is exactly "Y"; the match is case-sensitive, so "y", "Yes",
            // an empty string or null all read false.
            get { return "Y".Equals(hasRight); }
            // Writes through hasRight, so setting true stores "Y" and setting false stores "N";
            // after either, hasRight is no longer null.
            set { this.hasRight = value ? "Y" : "N"; }
        }

        /// <summary>
        /// 备注 
        /// </summary>
        public string Remark
        {
            get { return this.m_Remark; }
            set { this.m_Remark = value; }
        }
    }

    /// <summary>
    /// 会员储值明细报表数据实体类
    /// </summary>
    [Serializable]
    public class MemberSavingDetail
    {
        /// <summary>
        /// Report row with no constructor: ids and amounts start at 0, OperDate at
        /// DateTime.MinValue and strings at null. No property computes or checks another, so the
        /// before, after and movement amounts are only as consistent as the code that fills them.
        /// </summary>
        public long BranchId { get; set; }
        public long MemberId { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public string MemberCode { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string MemberCardNo { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string MemberPhone { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MemberName { get; set; }
        /// <summary>
        /// 会员类别
        /// </summary>
        public string MemberCategoryName { get; set; }
        /// <summary>
        /// 发生日期
        /// </summary>
        public DateTime OperDate { get; set; }
        /// <summary>
        /// 操作类型名称
        /// </summary>
        public string TransType { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public string TransTypeStr { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string PaymentName { get; set; }
        /// <summary>
        /// 储值金额
        /// </summary>
        public decimal SavingAmount { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal RealAmount { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal GiftAmount { get; set; }
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal PayableAmount { get; set; }
        /// <summary>
        /// 消费前余额
        /// </summary>
        public decimal BeforeSavingAmount { get; set; }
        /// <summary>
        /// 消费后余额
        /// </summary>
        public decimal RemainSavingAmount { get; set; }
    }

    /// <summary>
    /// Name/value/description row plus a date. The private fields share the property names in lower
    /// case, so inside the class the two spellings refer to different members.
    /// </summary>
    public class MobileShopData : BaseData
    {
        #region Model
        private string sys_var_name;
        /// <summary>
        /// The value is text whatever the variable holds, so a number or flag must be parsed by
        /// whoever reads it.
        /// </summary>
        private string sys_var_value;
        private string sys_var_desc;
        /// <summary>
        /// Not nullable; an unset date reads DateTime.MinValue.
        /// </summary>
        private DateTime dt_date;
        #endregion Model
        public MobileShopData()
        {
        }

        public string Sys_var_name
        {
            set { sys_var_name = value; }
            get { return sys_var_name; }
        }
        public string Sys_var_value
        {
            set { sys_var_value = value; }
            get { return sys_var_value; }
        }
        public string Sys_var_desc
        {
            set { sys_var_desc = value; }
            get { return sys_var_desc; }
        }
        public DateTime Dt_date
        {
            set { dt_date = value; }
            get { return dt_date; }
        }
    }
    /// <summary>
    /// Finds variables by a single name or by the separate Sys_var_names string; both start null.
    /// </summary>
    public class MobileShopQuery : BaseQuery
    {
        private string sys_var_name;
        private string sys_var_names;
        public MobileShopQuery()
        {
        }
        public string Sys_var_name
        {
            get { return sys_var_name; }
            set { sys_var_name = value; }
        }
        /// <summary>
        /// A single string despite the plural name; no splitting is done here.
        /// </summary>
        public string Sys_var_names
        {
            get { return sys_var_names; }
            set { sys_var_names = value; }
        }
    }

    /// <summary>
    /// 出登记表 数据实体类
    /// </summary>
    public class IpadRegisterInfoData : BaseData
    {
        /// <summary>
        /// 手机IPAD号
        /// </summary>
        private string m_iPadUid;
        /// <summary>
        /// 手机名称
        /// </summary>
        private string m_iPadName;
        /// <summary>
        /// 设备类型
        /// </summary>
        private string m_devType;
        /// <summary>
        /// 登记人
        /// </summary>
        private string m_operId;
        /// <summary>
        /// 登记日
        /// </summary>
        private string m_lastDate;
        /// <summary>
        /// 是否有使用权限
        /// </summary>
        private string m_hasRight;
        /// <summary>
        /// 备注
        /// </summary>
        private string m_Remark;
        /// <summary>
        /// Empty constructor; every field here is a string, lastDate included, so all members start
        /// null.
        /// </summary>
        public IpadRegisterInfoData()
        {
        }

        public string iPadUid
        {
            get { return this.m_iPadUid; }
            set { this.m_iPadUid = value; }
        }
        public string iPadName
        {
            get { return this.m_iPadName; }
            set { this.m_iPadName = value; }
        }
        public string devType
        {
            get { return this.m_devType; }
            set { this.m_devType = value; }
        }
        public string operId
        {
            get { return this.m_operId; }
            set { this.m_operId = value; }
        }
        /// <summary>
        /// A text date, so any text is accepted and no format is checked.
        /// </summary>
        public string lastDate
        {
            get { return this.m_lastDate; }
            set { this.m_lastDate = value; }
        }
        public string hasRight
        {
            get { return this.m_hasRight; }
            set { this.m_hasRight = value; }
        }
        /// <summary>
        /// The same "Y"/"N" view as IpadRegisterInfoQuery.HasRight under the name mHasRight: only
        /// an exact "Y" reads true, and assigning writes "Y" or "N" into hasRight.
        /// </summary>
        public bool mHasRight
        {
            get { return "Y".Equals(hasRight); }
            set { this.hasRight = value ? "Y" : "N"; }
        }
        public string Remark
        {
            get { return this.m_Remark; }
            set { this.m_Remark = value; }
        }
    }
}
