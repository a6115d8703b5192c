using System.Collections.Generic;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PCDataSync
{
    /// <summary>
    /// 同步单据实体
    /// </summary>
    public class SynBillData
    {

        /// <summary>
        /// 单据Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Bill sent between terminals, carrying its sale lines and offline payment lines.
        /// </summary>
        public long TenantId { get; set; }

        public long BranchId { get; set; }

        /// <summary>
        /// 销售类型
        /// </summary>
        public int SaleType { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 销售流水号
        /// </summary>
        public string FlowNo { get; set; }

        /// <summary>
        /// 三方系统单号
        /// </summary>
        public string ThirdFlowNo { get; set; }

        /// <summary>
        /// 单据日期
        /// </summary>
        public string BillDate { get; set; }

        /// <summary>
        /// 时间段
        /// </summary>
        public string TimeSegment { get; set; }

        /// <summary>
        /// 来源类型
        /// </summary>
        public int FromType { get; set; }

        /// <summary>
        /// 实销金额
        /// </summary>
        public decimal SaleMoney { get; set; }

        /// <summary>
        /// 优惠分类
        /// </summary>
        public string DiscountScheme { get; set; }

        /// <summary>
        /// 折扣类型
        /// </summary>
        public int DiscountType { get; set; }

        /// <summary>
        /// 折扣比例
        /// </summary>
        public int DiscountRate { get; set; }

        /// <summary>
        /// 会员卡ID
        /// </summary>
        public long MemberId { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 人数
        /// </summary>
        public int ConsumerCount { get; set; }

        /// <summary>
        /// 是否套餐
        /// </summary>
        public int IsPackage { get; set; }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string Customer_CustomerName { get; set; }
        /// <summary>
        /// 客户电话
        /// </summary>
        public string Customer_Telephone { get; set; }
        /// <summary>
        /// 客户地址
        /// </summary>
        public string Customer_ArriveAddress { get; set; }
        /// <summary>
        /// 备注（注意：不是销售Memo字段）
        /// </summary>
        public string Customer_ArriveNote { get; set; }

         /// <summary>
        /// 单据备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// 支付状态
        /// </summary>
        public int PayState { get; set; }

        /// <summary>
        /// 操作人Id
        /// </summary>
        public long OperId { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string UpdateTime { get; set; }

        /// <summary>
        /// 操作人编码
        /// </summary>
        public string OperCode { get; set; }

        /// <summary>
        /// 会员编码
        /// </summary>
        public string MembeCode { get; set; }

        /// <summary>
        /// 客户端编码
        /// </summary>
        public string ClientCode { get; set; }

        /// <summary>
        /// 退菜原因
        /// </summary>
        public string ReturnReason { get; set; }

        /// <summary>
        /// 数据上传状态
        /// </summary>
        public int UploadStatus { get; set; }

        /// <summary>
        /// 主副桌切换次数
        /// </summary>
        public int Frequency { get; set; }

        /// <summary>
        /// 原单据单号
        /// </summary>
        public string SourceBillNo { get; set; }


        /// <summary>
        /// 销售明细流水
        /// </summary>
        public List<SynSaleFlowData> SaleFlowList { get; set; }

        /// <summary>
        /// 线下支付流水
        /// </summary>
        public List<SynOffPayFlows> PayFlowList { get; set; }

        /// <summary>
        /// Both lists stay null until they are assigned, so readers must check them before
        /// enumerating.
        /// </summary>
        public SynBillData()
        { }
    }

    /// <summary>
    /// 实体类协议
    /// </summary>
    public class SynCommandData
    {

        /// <summary>
        /// 客户端IP
        /// </summary>
        public string ClientIP { get; set; }

        /// <summary>
        /// 客户端端口
        /// </summary>
        public int ClientPort { get; set; }

        /// <summary>
        ///  操作类型 0-转单，1-转入，2-挂单同步
        /// </summary>
        public int OperType { get; set; }

        /// <summary>
        /// 单据数据
        /// </summary>
        public SynBillData BillData { get; set; }

        /// <summary>
        /// 餐台数据
        /// </summary>
        public SynTableData TableData { get; set; }

        /// <summary>
        /// Message passed between terminals. OperType picks the action, and BillData or TableData
        /// carries the payload.
        /// </summary>
        public SynCommandData() { }
    }

    /// <summary>
    /// 查询条件
    /// </summary>
    public class SynQuery : BaseQuery
    {

        /// <summary>
        /// Lookup by sale bill number or desk id.
        /// </summary>
        private string _billNo;

        /// <summary>
        /// 销售单号
        /// </summary>
        public string BillNo
        {
            get { return _billNo; }
            set { _billNo = value; }
        }


        /// <summary>
        /// 餐台Id
        /// </summary>
        public long DeskId { get; set; }

    }

    /// <summary>
    /// 同步线下的结算流水
    /// </summary>
    public class SynOffPayFlows
    {
        /// <summary>
        /// ID--对应 SaleBill.BillNo
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 租户ID
        /// </summary>
        public long TenantId { get; set; }

        /// <summary>
        /// 部门ID
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 收支号
        /// </summary>
        public string RowNo { get; set; }

        /// <summary>
        /// 收付标志 0:收款 正数 1:退款 负数
        /// </summary>
        public int PayFlag { get; set; }

        /// <summary>
        /// 付款方式ID--
        /// </summary>
        public long PaymentId { get; set; }

        /// <summary>
        /// 付款方式编码
        /// </summary>
        public string PaymentCode { get; set; }

        /// <summary>
        /// 付款方式名称
        /// </summary>
        public string PaymentName { get; set; }

        /// <summary>
        /// 币别ID
        /// </summary>
        public long CurrencyId { get; set; }

        /// <summary>
        /// 币别编码
        /// </summary>
        public string CurrencyCode { get; set; }

        /// <summary>
        /// 币别名称
        /// </summary>
        public string CurrencyName { get; set; }

        /// <summary>
        /// 对本币别汇率
        /// </summary>
        public decimal CurrencyRate { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal PayAmt { get; set; }

        /// <summary>
        /// 找零金额
        /// </summary>
        public decimal PayDiffAmt { get; set; }


        /// <summary>
        /// 支付账号
        /// </summary>
        public string PayCardNo { get; set; }

        /// <summary>
        /// 支付二维码
        /// </summary>
        public string PayQrCode { get; set; }
        /// <summary>
        /// 支付参考号
        /// </summary>
        public string ReferenceNo { get; set; }
        /// <summary>
        /// 终端号
        /// </summary>
        public string TerminalNo { get; set; }

        /// <summary>
        /// 是否押金
        /// </summary>
        public bool IsDeposit { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string BillNo { set; get; }
    }


    /// <summary>
    /// 销售流水
    /// </summary>
    public class SynSaleFlowData
    {
        /// <summary>
        /// 主键流水Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 租户Id
        /// </summary>
        public long TenantId { get; set; }

        /// <summary>
        /// 部门Id
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 交易行号
        /// </summary>
        public int RowNo { get; set; }

        /// <summary>
        /// 父交易行号
        /// </summary>
        public long ParentNo { get; set; }

        /// <summary>
        /// 项目大类ID
        /// </summary>
        public long CategoryId { get; set; }

        /// <summary>
        /// 项目ID
        /// </summary>
        public long ItemId { get; set; }

        /// <summary>
        /// 项目编码
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal OriginalPrice { get; set; }

        /// <summary>
        /// 实销价
        /// </summary>
        public decimal SalePrice { get; set; }

        /// <summary>
        /// 实销量
        /// </summary>
        public decimal SaleQty { get; set; }

        /// <summary>
        /// 实销金额
        /// </summary>
        public decimal SaleMoney { get; set; }

        /// <summary>
        /// 折扣类型
        /// </summary>
        public int DiscountType { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 处理状态
        /// </summary>
        public int ProgressState { get; set; }

        /// <summary>
        /// 促销员ID
        /// </summary>
        public long SalesmanId { get; set; }

        /// <summary>
        /// 促销提成
        /// </summary>
        public decimal SalesmanAmt { get; set; }

        /// <summary>
        /// 附属属性
        /// </summary>
        public string AttachPropertyJson { get; set; }

        /// <summary>
        /// 服务端行号
        /// </summary>
        public int ServerRowNo { get; set; }

        /// <summary>
        /// 厨打打印状态
        /// </summary>
        public string PrinterNo { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 退量
        /// </summary>
        public decimal ReturnQty { get; set; }
        /// <summary>
        /// 赠品标识 0.销售 1.赠品
        /// </summary>
        public string SaleFlag { set; get; }
        /// <summary>
        /// 附加属性 做法金额
        /// </summary>
        public decimal AttachAmount { set; get; }

        /// <summary>
        /// Amount actually paid for this line.
        /// </summary>
        public decimal RealPayAmt { set; get; }
    }

    /// <summary>
    /// 服务器数据映射的桌态数据格式
    /// </summary>
    public class SynTableData
    {

        /// <summary>
        /// 租户ID
        /// </summary>
        public long TenantId { get; set; }

        /// <summary>
        /// 部门ID
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 第一餐位ID
        /// </summary>
        public long DeskId { get; set; }

        /// <summary>
        /// 是否主餐位
        /// </summary>
        public string IsMaster { get; set; }

        /// <summary>
        /// 是否独立订单
        /// </summary>
        public string IsAloneOrder { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string UpdateTime { get; set; }

        /// <summary>
        /// 桌态状态
        /// </summary>
        public int UseState
        {
            // Defaults to -1 rather than 0 so that a table whose state was never set can be told
            // apart from state 0.
            get { return _useState; }
            set { _useState = value; }
        }
        private int _useState = -1;
    }

}
