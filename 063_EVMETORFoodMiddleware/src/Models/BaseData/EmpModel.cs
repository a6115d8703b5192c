using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// Staff member with role flags, permission settings and related logs.
    /// </summary>
    public class EmpModel : BaseViewModel
    {
        /// <summary>
        /// Role flags all start as "N", so a new employee has no roles until they are ticked. State
        /// starts at "Y", meaning in post.
        /// </summary>
        public EmpModel()
        {
            // An empty rather than null DeptNo lets string compares and saves skip null checks.
            DeptNo = string.Empty;
            // A new employee starts as in post.
            State = "Y";
            // Waiter role off by default.
            WaiterFlag = "N";
            // Sales role off by default.
            SaleFlag = "N";
            // Delivery role off by default.
            OutFlag = "N";
            // E.D ordering role off by default.
            MarkFlag = "N";
            // Operator role off by default.
            OperFlag = "N";
            // Store keeper role off by default.
            StoreFlag = "N";
            // Stock counter role off by default.
            StockFlag = "N";
            // An empty string here keeps saves from writing null.
            RedProductNo = "";
            // Cashier role off by default.
            SettlerFlag = "N";
        }
        /// <summary>
        /// 工号
        /// </summary>
        public virtual string EmpNo { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public virtual string EmpName { get; set; }
        /// <summary>
        /// 分店编号
        /// </summary>
        public virtual string DeptNo { get; set; }
        /// <summary>
        /// 职务
        /// </summary>
        public virtual string Duty { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public virtual string Tel { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public virtual string Sex { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        public virtual DateTime? Birthday { get; set; }
        /// <summary>
        /// 身份证
        /// </summary>
        public virtual string Id { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public virtual string Address { get; set; }
        /// <summary>
        /// 籍贯
        /// </summary>
        public virtual string IdAddress { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public virtual string Email { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 操作工
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime? OperDate { get; set; }
        /// <summary>
        /// 服务员员
        /// </summary>
        public virtual string WaiterFlag { get; set; }
        /// <summary>
        /// 营业员
        /// </summary>
        public virtual string SaleFlag { get; set; }
        /// <summary>
        /// 送餐员
        /// </summary>
        public virtual string OutFlag { get; set; }
        /// <summary>
        /// E.D点菜
        /// </summary>
        public virtual string MarkFlag { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperFlag { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public virtual string HandTel { get; set; }
        /// <summary>
        /// 物料员
        /// </summary>
        public virtual string StoreFlag { get; set; }
        /// <summary>
        /// 盘点员
        /// </summary>
        public virtual string StockFlag { get; set; }
        /// <summary>
        /// 点菜提成
        /// </summary>
        public virtual int? TogoRate { get; set; }
        /// <summary>
        /// 会员卡
        /// </summary>
        public virtual string Card { get; set; }

        /// <summary>
        /// 红主料编号
        /// </summary>
        public virtual string RedProductNo { get; set; }

        /// <summary>
        /// 结账员
        /// </summary>
        public virtual string SettlerFlag { get; set; }

        /// <summary>
        /// 服务员员文本
        /// </summary>
        public string WaiterFlagText
        {
            // Only exact "Y" shows "是". The empty setter lets model binding and JSON write the
            // property without error; the value is dropped.
            get { return "Y".Equals(WaiterFlag) ? "是" : "否"; }
            // Writes are ignored, so the text always follows WaiterFlag.
            set { }
        }
        /// <summary>
        /// 营业员文本
        /// </summary>
        public string SaleFlagText
        {
            // This one goes through IsTrue instead of comparing to "Y", so it may accept more
            // values than the other flag texts do.
            get { return EVMETOR.Core.Extensions.IsTrue(SaleFlag) ? "是" : "否"; }
            // Writes are ignored, so the text always follows SaleFlag.
            set { }
        }
        /// <summary>
        /// 送餐员文本
        /// </summary>
        public string OutFlagText
        {
            // Read-only. Anything other than exact "Y" shows "否".
            get { return "Y".Equals(OutFlag) ? "是" : "否"; }
        }
        /// <summary>
        /// E.D点菜文本
        /// </summary>
        public string MarkFlagText
        {
            // Read-only. Anything other than exact "Y" shows "否".
            get { return "Y".Equals(MarkFlag) ? "是" : "否"; }
        }
        /// <summary>
        /// 操作员文本
        /// </summary>
        public string OperFlagText
        {
            // Read-only. Anything other than exact "Y" shows "否".
            get { return "Y".Equals(OperFlag) ? "是" : "否"; }
        }
        /// <summary>
        /// 物料员文本
        /// </summary>
        public string StoreFlagText
        {
            // Read-only. Anything other than exact "Y" shows "否".
            get { return "Y".Equals(StoreFlag) ? "是" : "否"; }
        }
        /// <summary>
        /// 盘点员文本
        /// </summary>
        public string StockFlagText
        {
            // Read-only. Anything other than exact "Y" shows "否".
            get { return "Y".Equals(StockFlag) ? "是" : "否"; }
        }
        /// <summary>
        /// 员工所属分店名称
        /// </summary>
        public string DeptName
        {
            // A missing DeptModel gives an empty name rather than null.
            get
            {
                // Empty string when no department is attached.
                if (DeptModel == null) return "";
                else return DeptModel.DeptName;
            }
            // Setting the name creates DeptModel when it is missing, so binding a name alone also
            // brings a department object into being.
            set
            {
                // The object is created only once; an existing DeptModel keeps its other fields.
                if (DeptModel == null)
                {
                    // An object with no other fields set; only the name is filled in.
                    DeptModel = new AdministrativeDeptModel();
                }
                // Stored on the shared DeptModel, not on this employee.
                DeptModel.DeptName = value;
            }
        }
        /// <summary>
        /// 员工状态文本
        /// </summary>
        public string StateText
        {
            // Only "Y" is in post. Null and any other value read as left.
            get
            {
                // Exact compare, so a lowercase "y" counts as left.
                if ("Y".Equals(State))
                {
                    // In post.
                    return "在职";
                }
                else
                {
                    // Left.
                    return "离职";
                }
            }
            // Writes are ignored, so the text always follows State.
            set { }
        }

        /// <summary>
        /// 结账员文本
        /// </summary>
        public string SettlerFlagText
        {
            // Read-only. Anything other than exact "Y" shows "否".
            get { return "Y".Equals(SettlerFlag) ? "是" : "否"; }
        }


        /// <summary>
        /// 员工所属分店
        /// </summary>
        public AdministrativeDeptModel DeptModel { get; set; }
        /// <summary>
        /// 员工扩展
        /// </summary>
        public IList<EmpOtherModel> OtherModel { get; set; }
        /// <summary>
        /// 操作记录
        /// </summary>
        public IList<EmpLogModel> LogModel { get; set; }

        /// <summary>
        /// 涉及门店列表
        /// </summary>
        public IList<Sys.EmpAffiliateBranchModel> AffiliatedBranch { get; set; }

        /// <summary>
        /// 查询到的门店列表, 客户端/Json验证需要
        /// </summary>
        public string BranchNoListStr { get; set; }

        /// <summary>
        /// 查询到的门店列表, 客户端/Json验证需要
        /// </summary>
        public string BranchNameListStr { get; set; }

        /// <summary>
        /// 数据库查询到的加密后密码
        /// </summary>
        public virtual string EncryptPassword { get; set; }
        /// <summary>
        /// 传递的明文密码
        /// </summary>
        public virtual string Password { get; set; }
        /// <summary>
        /// 对应操作员角色编号
        /// </summary>
        public virtual string OperRoleNo { get; set; }

        /// <summary>
        /// 配送中心编号
        /// </summary>
        public virtual string DCenterNo { get; set; }

        /// <summary>
        /// 根配送中心编号
        /// </summary>
        public virtual string DCenterNoRoot { get; set; }

        /// <summary>
        /// 退菜退款方式
        /// </summary>
        public virtual string RefundMode { get; set; }

        /// <summary>
        /// 退菜退款金额
        /// </summary>
        public virtual decimal? RefundAmt { get; set; }

        /// <summary>
        /// 打折方式
        /// </summary>
        public virtual string FreeMode { get; set; }

        /// <summary>
        /// 打折
        /// </summary>
        public virtual decimal? Free { get; set; }

        /// <summary>
        /// 赠送方式
        /// </summary>
        public virtual string PresentMode { get; set; }

        /// <summary>
        /// 赠送
        /// </summary>
        public virtual decimal? Present { get; set; }

        /// <summary>
        /// 优惠金额免单
        /// </summary>
        public virtual int? DiscountFree { get; set; }

        /// <summary>
        /// 整单折扣率
        /// </summary>
        public virtual int? Discount { get; set; }
        /// <summary>
        /// 修改盘点单单据价格
        /// </summary>
        public virtual string ModifyStockPrice { get; set; }
        /// <summary>
        /// 可登入总部标志
        /// </summary>
        public virtual string HomeDataAuth { get; set; }
        /// <summary>
        /// 修改配送部价格权限
        /// </summary>
        public virtual string ModifyTransPrice { get; set; }
        /// <summary>
        /// 查看配送价格权限标志
        /// </summary>
        public virtual string DisplayTransPrice { get; set; }
        /// <summary>
        /// 主料价格查看权限
        /// </summary>
        public virtual string MaterialPriceFlag { get; set; }
        /// <summary>
        /// 主料成本价权限
        /// </summary>
        public virtual string DisplayInpriceFlag { get; set; }

        /// <summary>
        /// 导出权限
        /// </summary>
        public virtual string Export { get; set; }

        /// <summary>
        /// 本部,全部门店权限
        /// </summary>
        public virtual string AllBranchData { get; set; }
        /// <summary>
        /// 角色名称
        /// </summary>
        public virtual string RoleName { get; set; }

        /// <summary>
        /// 非总部店
        /// </summary>
        public string private_wx_mini_program_recharge_url { get; set; }
        /// <summary>
        /// 总部
        /// </summary>
        public string public_wx_mini_program_recharge_url { get; set; }
    }
}
