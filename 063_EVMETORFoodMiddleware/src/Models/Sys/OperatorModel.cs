using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.Sys
{
    /// <summary>
    /// Operator session model. It is Serializable, so it can be stored in session state. The
    /// constructor only initialises DCenterNos, so DCenterNosData and the scope lists start as
    /// null.
    /// </summary>
    [Serializable]
    public class OperatorModel : BaseViewModel
    {
        public OperatorModel()
        {
            // Starts as an empty list so that callers can add items without a null check.
            // DCenterNosData gets no such start value.
            DCenterNos = new List<string>();
        }
        /// <summary>
        /// 操作员编号
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作员名
        /// </summary>
        public virtual string OperatorName { get; set; }


        //订单上显示截取的操作员名称
        public virtual string subOperatorName { get { if (OperatorName != null && OperatorName.Length > 8) { return OperatorName.Substring(0, 8); } else { return OperatorName; } } }
        /// <summary>
        /// 加密后的密码
        /// </summary>
        public virtual string EncryptPassword { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public virtual string Password { get; set; }

        /// <summary>
        /// 当单头折扣率优先顺序是人员折扣率>促销折扣率>品牌折扣率，0表示可用此权限，1 表示不可用
        /// </summary>
        public virtual int? Discount { get; set; }

        /// <summary>
        /// 退款方式
        /// </summary>
        public virtual string RefundMode { get; set; }

        /// <summary>
        /// 退款限额
        /// </summary>
        public virtual decimal? RefundAmt { get; set; }

        /// <summary>
        /// 赠送方式
        /// </summary>
        public virtual string FreeMode { get; set; }

        /// <summary>
        /// 赠送限额
        /// </summary>
        public virtual decimal? Free { get; set; }

        /// <summary>
        /// 赠送方式
        /// </summary>
        public virtual string PresentMode { get; set; }

        /// <summary>
        /// 赠送限额
        /// </summary>
        public virtual decimal? Present { get; set; }

        /// <summary>
        /// 报表限制
        /// </summary>
        public virtual int? ReportRate { get; set; }

        /// <summary>
        /// 当前禁售价是否可见?0-可见 1-不可见
        /// </summary>
        public virtual string MaterialPriceFlag { get; set; }

        /// <summary>
        /// 是否可以导出报表 0 可以
        /// </summary>
        public virtual string Export { get; set; }
        /// <summary>
        /// 未找零删除
        /// </summary>
        public virtual int? DiscountFree { get; set; }

        /// <summary>
        /// 是否允许半菜
        /// </summary>
        public virtual string HalfNum { get; set; }

        /// <summary>
        /// IC卡号
        /// </summary>
        public virtual string Cardid { get; set; }

        /// <summary>
        /// 废弃金额最大值
        /// </summary>
        public virtual decimal? Dcbac { get; set; }

        /// <summary>
        /// 操作员权限
        /// </summary>
        public virtual string OperRoleNo { get; set; }

        /// <summary>
        /// 手机对应操作员编号
        /// </summary>
        public virtual string operNO { get; set; }

        /// <summary>
        /// 用于权限判定的处理字段
        /// </summary>
        public virtual string auditType { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string oper { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        public virtual DateTime? cdt { get; set; }

        /// <summary>
        /// 操作员角色
        /// </summary>
        public virtual string role { get; set; }

        /// <summary>
        /// 登录时间
        /// </summary>
        public virtual DateTime? datetime { get; set; }

        /// <summary>
        /// 上次修改时间
        /// </summary>
        public virtual string lastDatetime { get; set; }


        /// <summary>
        /// 修改采购价
        /// </summary>
        public virtual string ModifyStockPrice { get; set; }

        /// <summary>
        /// 修改调拨价
        /// </summary>
        public virtual string ModifyTransPrice { get; set; }

        /// <summary>
        ///首页数据查看权限
        /// </summary> 
        public virtual string HomeDataAuth { get; set; }

        /// <summary>
        /// 物料调拨显示调拨价
        /// </summary>
        public virtual string DisplayTransPrice { get; set; }

        /// <summary>
        /// No summary is given; it is a flag string, like the other display flags.
        /// </summary>
        public virtual string DisplayInpriceFlag { get; set; }

        /// <summary>
        /// This and the following scope lists are not initialised and may be null.
        /// </summary>
        public virtual System.Collections.Generic.IList<string> BranchScope { get; set; }

        public virtual System.Collections.Generic.IList<string> AllBranchScope { get; set; }
        public virtual System.Collections.Generic.IList<string> DCenterScope { get; set; }
        public virtual System.Collections.Generic.IList<string> MemberBrandScope { get; set; }
        public virtual string DCenterNo { get; set; }

        public virtual string DCenterNoRoot { get; set; }
        public virtual string DCenterName { get; set; }
        public virtual string DcenterPrintTitle { get; set; }

        /// <summary>
        /// 多选
        /// </summary>
        public virtual List<string> DCenterNos { get; set; }
        /// <summary>
        /// 多选，辅助植入数据部分
        /// </summary>
        public virtual List<string> DCenterNosData { get; set; }
        /// <summary>
        /// Affiliated branches; not initialised by the constructor.
        /// </summary>
        public System.Collections.Generic.IList<EmpAffiliateBranchModel> AffiliatedBranch { get; set; }
        public string IsAndroid { get; set; }
        public string BranchNo { get; set; }
        public string SystemType { get; set; }
        public string SystemNo { get; set; }
        public string SystemName { get; set; }
        /// <summary>
        /// 双屏显示推荐二维码，菜品代码
        /// </summary>
        public virtual string Sxid { get; set; }
        /// <summary>
        /// 是否全部收货门店权限
        /// </summary>
        public virtual string AllBranchData { get; set; }

        /// <summary>
        /// 员工登录后， 进入系统的首页
        /// </summary>
        public virtual int? HomePage { get; set; }

        /// <summary>
        /// 当前门店离线单据数
        /// </summary>
        /// <returns></returns>
        public virtual int OfflineCnt { get; set; }
        /// <summary>
        /// 操作员角色名
        /// </summary>
        /// <returns></returns>
        public virtual string RoleName { get; set; }

        //----临时存储变量开始-----
        //2019-11-20 操作员登录时初始化MDHT参数
        public virtual string directMDHT { get; set; }
        /// <summary>
        /// Temporary value filled in at login, alongside directMDHT.
        /// </summary>
        public virtual string directToMDHTWeb { get; set; }
        //----临时存储变量结束-----

        /// <summary>
        /// 直营配送加盟总部客户化临时获取门店变量
        /// </summary>
        public virtual string EmpNos { get; set; }
        /// <summary>
        /// 登陆修改密码专用
        /// </summary>
        public virtual string OriginalPwd { get; set; }
        /// <summary>
        /// Used together with OriginalPwd when the password is changed at login.
        /// </summary>
        public virtual string OriginalEncryptPwd { get; set; }

        /// <summary>
        /// 加盟商
        /// </summary>
        public virtual string FranchiseesNo { get; set; }

        /// <summary>
        /// 加盟商名称
        /// </summary>
        public virtual string FranchiseesName { get; set; }
        /// <summary>
        /// 仅门店角色
        /// </summary>
        public virtual string StoreFlag { get; set; }
        /// <summary>
        /// 门店为仓库权限
        /// </summary>
        public virtual string StockFlag { get; set; }
    }
}
