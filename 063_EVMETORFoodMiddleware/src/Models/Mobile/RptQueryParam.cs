using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.Mobile
{
    /// <summary>
    /// Report query filter whose dates are passed as strings, so their format is up to the caller
    /// and the query that reads them.
    /// </summary>
    public class RptQueryParam
    {
        //门店编号
        public string branchno { get; set; }
        //开始日期
        public string begin { get; set; }
        //结束日期
        public string end { get; set; }
    }
       
    /// <summary>
    /// One day's summary row for the mobile report; all totals, even the order count, are doubles.
    /// </summary>
    public class DaySumModel
    { 
        
        /// <summary>
        /// 日期
        /// </summary>
        public string dt_date { get; set; }
        /// <summary>
        /// 服务费
        /// </summary>
        public double FWF { get; set; }
        /// <summary>
        /// 消费总金额
        /// </summary>
        public double MZSF { get; set; }

        /// <summary>
        /// 总订单数量
        /// </summary>
        public double ZDS { get; set; }
    }

    //门店信息
    public class BranchInfo{
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }
    }

    //员工信息
    public class EmpInfo{
        /// <summary>
        /// 员工号
        /// </summary>
        public string EmpNo { get; set; }

        /// <summary>
        /// 员工名称
        /// </summary>
        public string EmpName { get; set; }

        /// <summary>
        /// 职务编号
        /// </summary>
        public string DutyNo { get; set; }

        /// <summary>
        /// 职务名称
        /// </summary>
        public string Duty { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord { get; set; } 
    }

    //物料信息
    public class MaterialInfo{

        /// <summary>
        /// 物料编码
        /// </summary>
        public string id {get;set;}

        /// <summary>
        /// 物料名称
        /// </summary>
        public string name {get;set;}

        /// <summary>
        /// 价格
        /// </summary>
        public decimal price {get;set;}

        /// <summary>
        /// 单位
        /// </summary>
        public string unit {get;set;}


        /// <summary>
        /// 库存数
        /// </summary>
        public string count { get; set; }


        /// <summary>
        /// 物料类别编码
        /// </summary>
        public string typeNo { get; set; }


        /// <summary>
        /// 物料类别名称
        /// </summary>
        public string typeName { get; set; }

        /// <summary>
        /// 物料库存
        /// </summary>
        public decimal num_num { get; set; }
    }

    /// <summary>
    /// 物料信息
    /// </summary>
    public class MaterialInfoDto {
        /// <summary>
        /// 物料总数
        /// </summary>
        public int Total { get; set; }
        /// <summary>
        /// 物料信息集合
        /// </summary>
        public IList<MaterialInfo> MaterialInfoList { get;set; }
    }

    /// <summary>
    /// One material category together with its materials, used for grouped lists.
    /// </summary>
    public class MaterialInfoList {
        /// <summary>
        /// 物料类别编码
        /// </summary>
        public string typeNo { get; set; }


        /// <summary>
        /// 物料类别名称
        /// </summary>
        public string typeName { get; set; }

        /// <summary>
        /// 物料库存
        /// </summary>
        public string count { get; set; }
        /// <summary>
        /// 物料信息
        /// </summary>
        public List<MaterialInfo> materialInfos { get; set; }
    }

    //物料信息
    public class APIMaterialInfo
    {
        /// <summary>
        /// 物料总数
        /// </summary>
        public int total { get; set; }
        /// <summary>
        /// 物料信息
        /// </summary>
        public List<MaterialInfoList> materialInfoLists { get; set; }
    }

    //物料系列
    public class MaterialSeries{
        /// <summary>
        /// 系列编号
        /// </summary>
        public string SeriesNo { get; set; }

        /// <summary>
        /// 系列名称
        /// </summary>
        public string SeriesName { get; set; }
    }

    //物料报货单
    public class MaterialsStock{

        /// <summary>
        /// 物料编号
        /// </summary>
        public string MaterialNo { get; set; }

        /// <summary>
        /// 物料名称
        /// </summary>
        public string MaterialName { get; set; }

        /// <summary>
        /// 库存单位
        /// </summary>
        public string StockUnit { get; set; }

        /// <summary>
        /// 物料库存
        /// </summary>
        public decimal TimerQty { get; set; }
    }

    //物料报货单集合
    public class MaterialsStockDto {
        /// <summary>
        /// 物料集合
        /// </summary>
        public IList<MaterialsStock> List { get; set; }

        /// <summary>
        /// 物料总数量
        /// </summary>
        public int Count { get; set; }
    }

    /// <summary>
    /// 物料类别
    /// </summary>
    public class MaterialType
    {
        ///<summary>
        ///类别编码
        ///</summary>
        public string TypeNo { get; set; }

        ///<summary>
        ///类别名称
        ///</summary>
        public string TypeName { get; set; }
    }

    /// <summary>
    /// One line of a stock order as shown on mobile; the total for a line is StockPrice times
    /// NumStock, for example 12.5 × 4 = 50.
    /// </summary>
    public class OrderDetails { 

        /// <summary>
        /// 单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 物料名称
        /// </summary>
        public string MaterialName { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal StockPrice { get; set; }
        /// <summary>
        /// 物料数量
        /// </summary>
        public decimal NumStock { get; set; }
    }


    /// <summary>
    /// Summary header of a stock order; despite its doc comment, Company holds the company or
    /// branch name, not a material name.
    /// </summary>
    public class OrderDetails2
    {
        /// <summary>
        /// 物料名称
        /// </summary>
        public string Company { get; set; }
        /// <summary>
        /// 物料明细
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 单据开始时间
        /// </summary>
        public string StarTime { get; set; } 
 
        /// <summary>
        /// 状态
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 物料总数量
        /// </summary>
        public decimal OrderAmount { get; set; }

        /// <summary>
        /// /门店备注
        /// </summary>
        public string Memo { get; set; }

    }
    /// <summary>
    /// Stock order submitted from mobile; BranchNo must be given.
    /// </summary>
    public class OrderInfo {
        /// <summary>
        /// 报货单编号
        /// </summary>
        public string OrderNo {get;set;}
        /// <summary>
        /// 操作人
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 门店必填
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 物料列表
        /// </summary>
        public List<OrderMaterial> Materials { get; set; }
    }

    /// <summary>
    /// One material line inside an OrderInfo.
    /// </summary>
    public class OrderMaterial
    {
        /// <summary>
        /// 物料编码
        /// </summary>
        public string MaterialNo { get; set; }
        /// <summary>
        /// 进货价
        /// </summary>
        public decimal StockPrice { get; set; }
        /// <summary>
        /// 物料数量
        /// </summary>
        public decimal NumStock { get; set; }
    }

    /// <summary>
    /// 报货单信息
    /// </summary>
    public class Orders {

        /// <summary>
        /// 单据单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 单据开始时间
        /// </summary>
        public string StarTime { get; set;  }

        /// <summary>
        /// 单据结束时间
        /// </summary>
        public string EndTime { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 物料数量
        /// </summary>
        public decimal MaterialCount { get; set; }

        /// <summary>
        /// 合计金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }
    }

    /// <summary>
    /// 收货单数据
    /// </summary>
    public class ReceivingGoods {
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 报货单编号
        /// </summary>
        public string OrderNo { get; set; } 
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 物料列表
        /// </summary>
        public List<Goods> Goods { get; set; }

    }

    /// <summary>
    /// Quantity received so far for one material, used when goods are received against an order.
    /// </summary>
    public class Goods { 
        /// <summary>
        /// 物料编码
        /// </summary>
        public string MaterialNo { get; set; }

        /// <summary>
        /// 已收货数量
        /// </summary>
        public decimal NumAlready { get; set; }
    }


    /// <summary>
    /// Stored detail line of a stock order, holding both Num and NumStock as separate quantities.
    /// </summary>
    public class StockDetail
    {
        /// <summary>
        /// 门店
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 报货单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 物料编号
        /// </summary>
        public string MaterialNo { get; set; }

        /// <summary>
        /// 进货价
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 物料数量
        /// </summary>
        public decimal Num { get; set; }

        /// <summary>
        /// Separate from Num; the two quantities are not derived from each other here.
        /// </summary>
        public decimal NumStock { get; set; }
    }

    /// <summary>
    /// Member balance record whose amount fields are strings, with decimal fields beside them for
    /// the decrypted values.
    /// </summary>
    public class VipMemberCuramount
    {
        /// <summary>
        /// Member number that keys this balance record.
        /// </summary>
        public string vch_memberno { get; set; }
        /// <summary>
        /// 存储余额/存储积分
        /// </summary>
        public string vch_amount { get; set; }
        /// <summary>
        /// Kept as a string like vch_amount.
        /// </summary>
        public string vch_hangamount { get; set; }
        /// <summary>
        /// Point balance as a plain decimal.
        /// </summary>
        public decimal num_point { get; set; }
        /// <summary>
        /// Operator of the last change.
        /// </summary>
        public string vch_operID { get; set; }
        /// <summary>
        /// Time of the last change.
        /// </summary>
        public DateTime dt_operdate { get; set; }
        /// <summary>
        /// Branch that made the last change.
        /// </summary>
        public string ch_branchno { get; set; }
        /// <summary>
        /// Count value kept as a decimal.
        /// </summary>
        public decimal num_mcount { get; set; }
        /// <summary>
        /// 真实金,真实积分
        /// </summary>
        public string vch_realamount { get; set; }
        /// <summary>
        /// Decimal form of vch_amount, filled by the caller, not computed here.
        /// </summary>
        public decimal DecryptAmount { get; set; }
        /// <summary>
        /// Decimal form of vch_realamount, filled by the caller.
        /// </summary>
        public decimal DecryptRealAmount { get; set; }
    }
}
