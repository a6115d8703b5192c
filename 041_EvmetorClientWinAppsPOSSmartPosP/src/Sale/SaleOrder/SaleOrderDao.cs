/*
 * Reads sale orders from a PostgreSQL database through Npgsql and maps them into SaleOrderData
 * objects. SelectById and Select each open a connection, have GetSQL build the statement and its
 * parameters, run it with ComEntityBase.Select, and convert the rows using m_saleOrderMapping
 * together with the collapse configuration. They then attach member info, sale items, pay items,
 * desks and chronography data, each only when the matching query flag is "1". Any exception is
 * caught and reported in the result's ErrMessage instead of being thrown. The string fields hold
 * column-alias maps and SQL templates whose {0} placeholder is compared with tenantId columns.
 */
using EasyConfig;
using EasyConfig.Model;
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder
{
    /// <summary>
    /// 销售订单数据访问对象
    /// </summary>
    public partial class SaleOrderDao
    {

        #region 字段定义

        /// <summary>
        /// Comma-separated "column as property" pairs handed to the row/table converters: the left
        /// side is the result column and the right side the target name. For example Id is read as
        /// OrderId, BillNo as OrderNo, SaleMoney as SaleAmount and CustomerName_ArriveAddress as
        /// CustomerName_Address. Any other pair whose two sides match keeps its name unchanged.
        /// </summary>
        private readonly string m_saleOrderMapping = @"Id as OrderId,
        TenantId as  TenantId,
        BranchId as BranchId,
        SaleType as SaleType,
        FlowNo as FlowNo,
        ThirdFlowNo as ThirdFlowNo,
        BillNo as OrderNo,
        BillType as BillType,
        BillDate as BillDate,
        TimeSegment as TimeSegment,

        FromType as FromType,
        State as State,
        PayState as PayState,

        SaleMoney as SaleAmount,
        
        DiscountScheme as DiscountScheme,
        DiscountType as DiscountType,
        DiscountRate as DiscountRate,
        hands as hands,
        mlje as mlje,    
        ConsumerCount as ConsumerCount,

        MemberId as MemberId,
        CardNo as CardNo,
        TakeNo as TakeNo,

        CustomerName_CustomerName as CustomerName_CustomerName,
        CustomerName_CustomerPhone as CustomerPhone,
        CustomerName_ArriveAddress as CustomerName_Address,
        CustomerName_ArriveNote as CustomerName_ArriveNote,

        Memo as Memo,
        CreateTime as CreateTime,
        UpdateTime as UpdateTime,

        DeskId as DeskId,
        IsMaster as IsMaster,

        Locked_State as Locked_State,
        Locked_LockedTime as Locked_LockedTime,
        Locked_OperCode as Locked_OperCode,
        sxid as sxid,
        ItemSaleQty as ItemSaleQty";


        /// <summary>
        /// Reads the customer_-prefixed BillInfo columns (also selected by m_desk_saleOrderSQL)
        /// under the shorter names CustomerName, Telephone, ArriveAddress and ArriveNote.
        /// </summary>
        private readonly string m_saleOrder_customerMapping = @"customer_customerName as CustomerName,
        customer_Telephone as Telephone,
        customer_arriveAddress as ArriveAddress,
        customer_arriveNote as ArriveNote";


        /// <summary>
        /// Uses the same three Locked_ columns as the end of m_saleOrderMapping, but drops the
        /// Locked_ prefix in the target names.
        /// </summary>
        private readonly string m_saleOrder_lockedMapping = @"Locked_State as State,
        Locked_LockedTime as LockedTime,
        Locked_OperCode as OperCode";
        
    

        /// <summary>
        /// Reads the operator_ aliases that the order SQL templates produce from their join on
        /// operators by operId (or by opercode in the OffBillInfo branches).
        /// </summary>
        private readonly string m_saleOrder_operatorMapping = @"operator_operatorId as UserId,
        operator_operatorCode as UserCode,
        operator_operatorName as UserName";


        /// <summary>
        /// Reads the marketing_ aliases that the order SQL templates produce from their second
        /// operators join, the one on marketerid.
        /// </summary>
        private readonly string m_saleOrder_marketingMapping = @"marketing_operatorId as Id,
        marketing_operatorCode as Code,
        marketing_operatorName as Name";


        /// <summary>
        /// 单品字段
        /// </summary>
        private readonly string m_saleOrder_saleItemMapping = @"Id as SaleItemId,
        BillNo as OrderNo,
        RowNo as RowNo,
        ParentNo as ParentNo,        
        ItemId as ItemId,
        ItemCode as ItemCode,
        ItemName as ItemName,

        OriginalPrice as OriginalPrice,
        SalePrice as SalePrice,

        SaleQty as SaleQuantity, 
        SaleMoney as SaleAmount,
        DiscountReason as DiscountReason,
        DiscountType as DiscountType,
        Memo as Memo,
        IsPremium as IsPremium,
              
        IsPrintedAccountBill as IsPrintedAccountBill,
        ProgressState as ProgressState,
        ProgressTime as ProgressTime,
        AttachPropertyJson as AttachPropertyJson,
        ServerRowNo as ServerRowNo,
        DiscountRate as DiscountRate,
        PrinterNo as PrinterNo,
        LabelPrint as LabelPrint,
        WeightState as WeightState,
        ItemDetailId as ItemDetailId,
        PackageAddPrice as PackageAddPrice,
        ReturnSaleQty as ReturnSaleQty,
        PromotionID as PromotionID,
        PromotionName as PromotionName,
        sxid as sxid,
        FromType as FromType,
        OperId as OperId,
        CreateTime as CreateTime,
        UpdateTime as UpdateTime";

        /// <summary>
        /// 单品的字段
        /// </summary>
        private readonly string m_NewsaleOrder_saleItemMapping = @"Id as SaleItemId,
        BillNo as OrderNo,
        RowNo as RowNo,
        ParentNo as ParentNo,        
        ItemId as ItemId,
        ItemCode as ItemCode,
        ItemName as ItemName,

        OriginalPrice as OriginalPrice,
        SalePrice as SalePrice,

        SaleQty as SaleQuantity, 
        SaleMoney as SaleAmount,
        DiscountReason as DiscountReason,
        DiscountType as DiscountType,
        Memo as Memo,
        IsPremium as IsPremium,
              
        IsPrintedAccountBill as IsPrintedAccountBill,
        ProgressState as ProgressState,
        ProgressTime as ProgressTime,
        AttachPropertyJson as AttachPropertyJson,
        ServerRowNo as ServerRowNo,
        DiscountRate as DiscountRate,
        PrinterNo as PrinterNo,
        LabelPrint as LabelPrint,
        WeightState as WeightState,
        ItemDetailId as ItemDetailId,
        PackageAddPrice as PackageAddPrice,
        IsItemDiscount as IsDiscount,
        IsItemWeight as IsWeight,
        IsAllowCouponPay as IsAllowCouponPay,
        IsAllowMemberPay as IsAllowMemberPay,
        ItemVipPrice as ItemVipPrice,
        LabelPrintOpened as LabelPrintOpened,
        ReturnSaleQty as ReturnSaleQty,
        ItemNewCategoryId as ItemNewCategoryId,
        ItemNewCategoryName as ItemNewCategoryName,
        ItemNewSubdId as ItemNewSubdId,
	   ItemNewSubName as ItemNewSubName,
        PictureData_FileName as PictureData_FileName,
        PromotionID as PromotionID,
        PromotionName as PromotionName,
        sxid as sxid,
        FromType as FromType,
        OperId as OperId,
        CreateTime as CreateTime,
        UpdateTime as UpdateTime";


        /// <summary>
        /// Pay-row aliases: PayFlag becomes PayAction, PaymentId/Code/Name become
        /// PayModeId/Code/Name, and PayAmt becomes PayAmount. BillNo is exposed as OrderNo so that
        /// each pay row can be tied to its order.
        /// </summary>
        private readonly string m_saleOrder_payItemMapping = @"Id as PayId,
        RowNo as RowNo,
        PayFlag as PayAction,
        PaymentId as PayModeId,
        PaymentCode as PayModeCode,
        PaymentName as PayModeName,
        CurrencyId as CurrencyId,
        CurrencyCode as CurrencyCode,
        CurrencyName as CurrencyName,
        CurrencyRate as CurrencyRate,
        PayAmt as PayAmount,
        PayCardNo as PayCardNo,
        PayQrCode as PayQrCode,
        ReferenceNo as ReferenceNo,
        TerminalNo as TerminalNo,
        IsDeposit as IsDeposit,
        ChgAmount as ChgAmount,
        BillNo as OrderNo,
        DataFlag as DataFlag,
        CreateTime as CreateTime,
        UpdateTime as UpdateTime";

        // 会员支付项目表中存在了储值规则包，为方便获取列进行输出，重新定义一个变量赋值
        private readonly string m_saleOrder_memberpayItemMapping = @"Id as PayId,
        BillNo as OrderNo,
        PayFlag as PayAction,
        PaymentId as PayModeId,
        PaymentCode as PayModeCode,
        PaymentName as PayModeName,
        MemberId as MemberId,
        CurrencyId as CurrencyId,
        CurrencyCode as CurrencyCode,
        CurrencyName as CurrencyName,
        CurrencyRate as CurrencyRate,
        PayAmt as PayAmount,
        PayCardNo as PayCardNo,
        Memo as Memo,
        MemberRemainAmount as MemberRemainAmount,
        state as RowNo";

        /// <summary>
        /// An identity mapping. The columns already carry the PayMode/Currency names, so this pulls
        /// out only the payment-mode and currency part of a row.
        /// </summary>
        private readonly string saleOrder_payItem_paymode = @"PayModeId as PayModeId,
        PayModeCode as PayModeCode,
        PayModeName as PayModeName,
        CurrencyId as CurrencyId,
        CurrencyCode as CurrencyCode,
        CurrencyName as CurrencyName,
        CurrencyRate as CurrencyRate";


        /// <summary>
        /// Picks the four item-identifying columns (id, code, name, category) out of a stored-value
        /// row.
        /// </summary>
        private readonly string m_saleOrder_storeValueItemMapping = @"ItemId as ItemId,
        ItemCode as ItemCode,
        ItemName as ItemName,
        CategoryId as CategoryId";

        /// <summary>
        /// Base order query. BillInfo is aliased a and joined twice to operators, once by operId
        /// and once by marketerid, each limited to tenant {0}. Because both joins are left joins,
        /// an order with no matching operator is still returned, with null operator_/marketing_
        /// columns. The string ends without a WHERE clause.
        /// </summary>
        private readonly string m_saleOrderSQL = @"select a.*,
        b.id as operator_operatorId,
        b.code as operator_operatorCode,
        b.name as operator_operatorName,
        m.id as marketing_operatorId,
        m.code as marketing_operatorCode,
        m.name as marketing_operatorName
        from BillInfo a
        left join operators b on b.tenantId={0} and a.operId = b.id
        left join operators m on m.tenantId= {0} and a.marketerid = m.id";

        /// <summary>
        /// Desk order query built as a UNION of three branches and wrapped as derived table a, so
        /// that conditions can target a single alias. Branch one takes TableBill rows joined to
        /// BillInfo by orderId. Branch two takes TableBill rows joined by orderno to OffBillInfo
        /// bills that have a temporarybillinfo row with state 0. Branch three does the same from
        /// offcardnoflows for saletype 1 and forces isMaster to '1'. The two OffBillInfo branches
        /// use billno as id, constant state 9 and paystate 1, zero counts, and match the operator
        /// by opercode. DepAmount is the DepositInfo amount summed per billno, and it is null when
        /// a bill has no deposits. UNION also removes rows that are identical across branches.
        /// </summary>
        private readonly string m_desk_saleOrderSQL = @"select * from (
select a.id,a.tenantid,a.branchid,a.saletype	,a.billno,a.flowno,a.thirdflowno,a.billdate,a.timesegment,a.fromtype,a.salemoney,a.discounttype,a.discountrate	,a.memberid,
a.cardno,a.takeno,a.consumercount,a.ispackage,a.customer_customername,a.customer_telephone,a.customer_arriveaddress,a.customer_arrivenote,a.memo,a.state,a.paystate,a.operid
,a.createtime,a.areaname,a.orderdelivertype,a.memberstatus,a.sxid,a.itemsaleqty,a.waiterid,a.marketerid,a.deskmode,a.seatnum,a.istemporary,a.payoperid,
        m.deskId,
        m.isMaster,
        b.id as operator_operatorId,
        b.code as operator_operatorCode,
        b.name as operator_operatorName,
        mo.id as marketing_operatorId,
        mo.code as marketing_operatorCode,
        mo.name as marketing_operatorName,
        d.DepAmount
        from TableBill m
        inner join BillInfo a on a.tenantId={0} and m.orderId = a.id
        left join operators b on b.tenantId={0} and a.operId = b.id
        left join operators mo on mo.tenantId= {0} and a.marketerid = mo.id
        left join (select tenantid,billno,sum(amount) as DepAmount	
         from DepositInfo where tenantId = {0} 
         group by tenantid,billno) as d on d.tenantId={0} and m.orderno =d.billno 
         union
         select a.billno as id,a.tenantid	,a.branchid	,a.saletype	,a.billno,a.flowno,a.thirdflowno,a.billdate,a.timesegment,a.fromtype,a.salemoney,a.discounttype,a.discountrate	,a.memberid,
a.cardno,a.takeno,a.consumercount,a.ispackage,a.customer_customername,a.customer_telephone,a.customer_arriveaddress,a.customer_arrivenote,a.memo,9 as state,1 as paystate,b.id as operid
,a.createtime,a.areaname,a.orderdelivertype,a.memberstatus,a.sxid,0 as itemsaleqty,0 as waiterid,a.marketerid,0 as deskmode,0 as seatnum,a.istemporary,a.payoperid,
        m.deskId,
        m.isMaster,
        b.id as operator_operatorId,
        b.code as operator_operatorCode,
        b.name as operator_operatorName,
        mo.id as marketing_operatorId,
        mo.code as marketing_operatorCode,
        mo.name as marketing_operatorName,
        d.DepAmount
        from TableBill m
        inner join (   select a.* from OffBillInfo as a
         inner join temporarybillinfo as ti on ti.state=0 and  a.billno=ti.billorderno
         where a.tenantid={0}  ) a on a.tenantId={0} and m.orderno = a.billno
        left join operators b on b.tenantId={0} and a.opercode = b.code
        left join operators mo on mo.tenantId= {0} and a.marketerid = mo.id
        left join (select tenantid,billno,sum(amount) as DepAmount	
         from DepositInfo where tenantId = {0} 
         group by tenantid,billno) as d on d.tenantId={0} and m.orderno =d.billno  
         union--退单数据在offcardflows
          select a.billno as id,a.tenantid	,a.branchid	,a.saletype	,a.billno,a.flowno,a.thirdflowno,a.billdate,a.timesegment,a.fromtype,a.salemoney,a.discounttype,a.discountrate	,a.memberid,
a.cardno,a.takeno,a.consumercount,a.ispackage,a.customer_customername,a.customer_telephone,a.customer_arriveaddress,a.customer_arrivenote,a.memo,9 as state,1 as paystate,b.id as operid
,a.createtime,a.areaname,a.orderdelivertype,a.memberstatus,a.sxid,0 as itemsaleqty,0 as waiterid,a.marketerid,0 as deskmode,0 as seatnum,a.istemporary,a.payoperid,
        m.deskId,
        '1' as isMaster,
        b.id as operator_operatorId,
        b.code as operator_operatorCode,
        b.name as operator_operatorName,
        mo.id as marketing_operatorId,
        mo.code as marketing_operatorCode,
        mo.name as marketing_operatorName,
        d.DepAmount
        from offcardnoflows m
        inner join (  
        select a.* from OffBillInfo as a
         inner join temporarybillinfo as ti on ti.state=0 and  a.billno=ti.billorderno
         where a.tenantid={0} and a.saletype=1 ) a on a.tenantId={0} and m.billno = a.billno
        left join operators b on b.tenantId={0} and a.opercode = b.code
        left join operators mo on mo.tenantId={0} and a.marketerid = mo.id
        left join (select tenantid,billno,sum(amount) as DepAmount	
         from DepositInfo where tenantId ={0}  
         group by tenantid,billno
         ) as d on d.tenantId={0} and m.billno =d.billno
     )as a ";

        /// <summary>
        /// Has the same shape as the third branch of m_desk_saleOrderSQL, with two differences: it
        /// selects temporary bills whose temporarybillinfo state is 1 instead of 0, and it does not
        /// filter on saletype. It also returns that temporary row's orderno as an extra leading
        /// column named TemporayOrderNo.
        /// </summary>
        private readonly string m_desk_saleOffOrderSQL = @" 
select * from (
select a.TemporayOrderNo,a.billno as id,a.tenantid	,a.branchid	,a.saletype	,a.billno,a.flowno,a.thirdflowno,a.billdate,a.timesegment,a.fromtype,a.salemoney,a.discounttype,a.discountrate	,a.memberid,
a.cardno,a.takeno,a.consumercount,a.ispackage,a.customer_customername,a.customer_telephone,a.customer_arriveaddress,a.customer_arrivenote,a.memo,9 as state,1 as paystate,b.id as operid
,a.createtime,a.areaname,a.orderdelivertype,a.memberstatus,a.sxid,0 as itemsaleqty,0 as waiterid,a.marketerid,0 as deskmode,0 as seatnum,a.istemporary,a.payoperid,
        m.deskId,
        '1' as isMaster,
        b.id as operator_operatorId,
        b.code as operator_operatorCode,
        b.name as operator_operatorName,
        mo.id as marketing_operatorId,
        mo.code as marketing_operatorCode,
        mo.name as marketing_operatorName,
        d.DepAmount
        from offcardnoflows m
        inner join (   select ti.orderno as TemporayOrderNo,a.* from OffBillInfo as a
         inner join temporarybillinfo as ti on ti.state=1 and  a.billno=ti.billorderno
         where a.tenantid={0}  ) a on a.tenantId={0} and m.billno = a.billno
        left join operators b on b.tenantId={0} and a.opercode = b.code
        left join operators mo on mo.tenantId= {0} and a.marketerid = mo.id
        left join (select tenantid,billno,sum(amount) as DepAmount	
         from DepositInfo where tenantId = {0} 
         group by tenantid,billno) as d on d.tenantId={0} and m.billno =d.billno  
)as a ";

        /// <summary>
        /// Same as m_saleOrderSQL, but it also returns t.deskid from a left join on tablebill by
        /// orderid. That join has no tenant condition, and a bill linked to several tablebill rows
        /// comes back once per row.
        /// </summary>
        private readonly string m_desk_firstorderSQL = @"select t.deskid, a.*,
        b.id as operator_operatorId,
        b.code as operator_operatorCode,
        b.name as operator_operatorName,
        m.id as marketing_operatorId,
        m.code as marketing_operatorCode,
        m.name as marketing_operatorName
        from BillInfo a
        left join tablebill as t on t.orderid= a.id
        left join operators b on b.tenantId= {0} and a.operId = b.id
        left join operators m on m.tenantId= {0} and a.marketerid = m.id";


        /// <summary>
        /// Sale-item query over saleFlows with item attributes. ActualPrice copies salePrice.
        /// IsPremium is '1' only when Memo is exactly 'Premium'. IsPresented falls back to the
        /// flow's own IsProduct when the item is missing or its flag is null. WarnOne and WarnTwo
        /// default to '0'.
        /// </summary>
        private readonly string m_saleItemSQL = @"SELECT a.*, 
        a.salePrice as ActualPrice,
        (case when a.Memo='Premium' then '1' else '0' end) as IsPremium,
         b.IsCurrentPrice as IsCurrentPrice,
         COALESCE(b.IsPresented,a.IsProduct) as IsPresented,
         COALESCE(b.WarnOne,'0') as WarnOne,
         COALESCE(b.WarnTwo,'0') as WarnTwo
       FROM  saleFlows a LEFT JOIN items b ON a.itemid=b.id and  a.tenantid = b.tenantid and a.branchid = b.branchid ";

        /// <summary>
        /// The offsaleFlows counterpart of m_saleItemSQL. IsPresented has no IsProduct fallback
        /// here, so it is null whenever the item join finds nothing.
        /// </summary>
        private readonly string m_offsaleItemSQL = @"SELECT a.*, 
        a.salePrice as ActualPrice,
        (case when a.Memo='Premium' then '1' else '0' end) as IsPremium,
         b.IsCurrentPrice as IsCurrentPrice,
         b.IsPresented as IsPresented,
         COALESCE(b.WarnOne,'0') as WarnOne,
         COALESCE(b.WarnTwo,'0') as WarnTwo
       FROM  offsaleFlows a LEFT JOIN items b ON a.itemid=b.id and  a.tenantid = b.tenantid and a.branchid = b.branchid ";

        /// <summary>
        /// Extended item query that supplies the source columns m_NewsaleOrder_saleItemMapping
        /// expects (IsItemDiscount, IsItemWeight, ItemVipPrice and so on). The category comes from
        /// the flow's categoryid and the sub-group from the item's subdid.
        /// COALESCE(NULLIF(name,'其他'),'其他') returns the name unchanged, except that a null name
        /// (including one caused by a failed join) is replaced by the literal '其他'.
        /// </summary>
        private readonly string m_saleNewItemSQL = @"     SELECT a.*,
        a.salePrice as ActualPrice,
        (case when a.Memo= 'Premium' then '1' else '0' end) as IsPremium,
        b.defaultoption_isallowdiscount as IsItemDiscount,
        b.defaultoption_isweight as IsItemWeight,
        s.IsCoupon as IsAllowCouponPay,
        s.IsMember as IsAllowMemberPay,
        b.VipPrice as ItemVipPrice,
        b.IsCurrentPrice as IsCurrentPrice,
        b.printoption_labelprintopened as LabelPrintOpened,
        a.categoryid as ItemNewCategoryId,
        COALESCE(NULLIF(c.name,'其他'),'其他') as  ItemNewCategoryName,
	   b.subdid as ItemNewSubdId,
	   COALESCE(NULLIF(s.name,'其他'),'其他') as ItemNewSubName,
        b.imagepath as PictureData_FileName,
        COALESCE(b.IsPresented,a.IsProduct) as IsPresented,
        COALESCE(b.WarnOne,'0') as WarnOne,
        COALESCE(b.WarnTwo,'0') as WarnTwo
        FROM  saleFlows a LEFT JOIN items b ON a.itemid=b.id and  a.tenantid = b.tenantid and a.branchid = b.branchid 
        LEFT JOIN categories c ON  a.categoryid = c.id and a.tenantid = c.tenantid 
        LEFT JOIN subds s ON b.subdid = s.id and b.tenantid = s.tenantid ";

        /// <summary>
        /// The offsaleFlows counterpart of m_saleNewItemSQL. Here the category id and the
        /// categories join come from the item (b.categoryid) instead of the flow, so an unmatched
        /// item leaves ItemNewCategoryId null. IsPresented has no IsProduct fallback.
        /// </summary>
        private readonly string m_offsaleNewItemSQL = @"       SELECT a.*,
        a.salePrice as ActualPrice,
        (case when a.Memo= 'Premium' then '1' else '0' end) as IsPremium,
        b.defaultoption_isallowdiscount as IsItemDiscount,
        b.defaultoption_isweight as IsItemWeight,
        s.IsCoupon as IsAllowCouponPay,
        s.IsMember as IsAllowMemberPay,
        b.VipPrice as ItemVipPrice,
        b.IsCurrentPrice as IsCurrentPrice,
        b.printoption_labelprintopened as LabelPrintOpened,
        b.categoryid as ItemNewCategoryId,
        COALESCE(NULLIF(c.name,'其他'),'其他') as  ItemNewCategoryName,
	   b.subdid as ItemNewSubdId,
	   COALESCE(NULLIF(s.name,'其他'),'其他') as ItemNewSubName,
        b.imagepath as PictureData_FileName,
        b.IsPresented as IsPresented,
        COALESCE(b.WarnOne,'0') as WarnOne,
        COALESCE(b.WarnTwo,'0') as WarnTwo
        FROM  offsaleFlows a LEFT JOIN items b ON a.itemid=b.id and  a.tenantid = b.tenantid and a.branchid = b.branchid 
        LEFT JOIN categories c ON  b.categoryid = c.id and a.tenantid = c.tenantid 
        LEFT JOIN subds s ON b.subdid = s.id and b.tenantid = s.tenantid  ";

        /// <summary>
        /// Whole-table select of pay rows, with no filter in the string itself.
        /// </summary>
        private readonly string m_payItemSQL = @"SELECT * FROM  PayFlows";

        /// <summary>
        /// The OffPayFlows counterpart of m_payItemSQL.
        /// </summary>
        private readonly string m_offpayItemSQL = @"SELECT * FROM  OffPayFlows";

        /// <summary>
        /// Whole-table select of stored-value rows, read with m_saleOrder_storeValueItemMapping.
        /// </summary>
        private readonly string m_storeValueItemSQL = @"SELECT * FROM SavingFlows";


        /// <summary>
        /// Counts BillInfo rows under the alias a, the same alias that m_saleOrderSQL uses for
        /// BillInfo.
        /// </summary>
        private readonly string m_saleOrderCountSQL = @"select count(*)
        from BillInfo a";

        /// <summary>
        /// Captured once, when the DAO is constructed.
        /// </summary>
        private readonly Config m_config = EasyConfigCy.Instance.Config;
        /// <summary>
        /// The null-conditional chain falls back to "1" when the instance, its Config,
        /// environmentConfig or the setting itself is null.
        /// </summary>
        private string m_checkUpdateTimeBeforeUpdatet =
          EasyConfigCy.Instance?.Config?.environmentConfig?.CheckUpdateTimeBeforeUpdate ?? "1";
    
        #endregion

        #region 构造与析构

        /// <summary>
        /// Does nothing itself; all state comes from the field initializers above.
        /// </summary>
        public SaleOrderDao()
        {

        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 通过主标识查询数据
        /// </summary> 
        public SQLResult<SaleOrderData> SelectById(SaleOrderQuery _saleOrderQuery)
        {
            // Logs the whole query object, serialized to JSON, before any database work so the
            // request is recorded even if it fails.
            GLog.Instance.WriteLog(string.Format("查询订单数据ById:{0}", Newtonsoft.Json.JsonConvert.SerializeObject(_saleOrderQuery)), GLogEnum.功能按钮运行日志);

            // Created outside the using block, so a result is always returned; on failure it
            // carries ErrMessage and no Data.
            SQLResult<SaleOrderData> _result = new SQLResult<SaleOrderData>();
            // The using block disposes the connection when the method leaves it, whether it
            // finishes normally or after an exception.
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // The collapse configuration is read again on every call and passed to the
                    // converter together with the alias map.
                    List<CollapseData> _collapseList = GetCollapseConfig();
                    // GetSQL receives the open connection as well as the query and returns both
                    // the SQL text and its parameters.
                    SQLStatementData stmtData = GetSQL(_saleOrderQuery, _conn);
                    // Only the single Row of the select result is used, so this method maps at
                    // most one order.
                    DataRow row = ComEntityBase.Select(stmtData.SQL, stmtData.Parameters, _conn, false).Row;

                    // The second alias map is null, so only m_saleOrderMapping applies. When no
                    // row is mapped, Data stays null and every attach step below is skipped.
                    _result.Data = Table.ConvertRowToData<SaleOrderData>(row, m_saleOrderMapping, null,_collapseList);

                    if (_result.Data != null && _saleOrderQuery.IsAttachMemberInfo == "1")
                    {
                        // The attach helpers take either one order (third argument) or a list
                        // (fourth argument) and leave the other null; this method always passes
                        // the single order.
                        AttachMemberInfo(_saleOrderQuery, _result.Data, null,  _conn);
                    }
                    if (_result.Data != null && _saleOrderQuery.IsAttachItems == "1")
                    {
                        // Always passes false as the last argument, whereas Select forwards its ib
                        // parameter in the same position.
                        AttachSaleItems(_saleOrderQuery, _result.Data, null, _conn,false);
                    }
                      
                    if (_result.Data != null && _saleOrderQuery.IsAttachPayItems == "1")
                    {
                        // Passes false as the last argument, the position where Select forwards
                        // realTimeMemberData.
                        AttachPayItems(_saleOrderQuery, _result.Data, null,  _conn, false);
                    }
                     
                    if (_result.Data != null && _saleOrderQuery.IsAttachDesks == "1")
                    {
                        AttachDesks(_saleOrderQuery, _result.Data, null, _conn);
                    }
                    if (_saleOrderQuery.IsChronography == "1" && _result.Data != null)
                    {
                        // AttachChronographys accepts only a list, so the single order is wrapped
                        // in a one-element list.
                        AttachChronographys(_saleOrderQuery, new List<SaleOrderData> { _result.Data}, _conn);
                    }
                }
                catch (Exception exp)
                {
                    // Only the exception message is kept. Unlike Select, this method does not
                    // write the error to the database log.
                    _result.ErrMessage = $"error from SaleOrderDao.SelectById():{exp.Message}";
                }
            }
            // Callers must check ErrMessage, because failures never surface as exceptions.
            return _result;
        }

        /// <summary>
        /// 根据查询条件查询订单数据集合
        /// </summary> 
        public SQLResult<List<SaleOrderData>> Select(SaleOrderQuery _saleOrderQuery, bool ib = false, bool realTimeMemberData = false)
        {
            SQLResult<List<SaleOrderData>> _result = new SQLResult<List<SaleOrderData>>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    List<CollapseData> _collapseList = GetCollapseConfig();
                    SQLStatementData stmtData = GetSQL(_saleOrderQuery, _conn);
                    // The same GetSQL statement as in SelectById, but here the whole Table is used
                    // so that every matching order is mapped.
                    DataTable dt = ComEntityBase.Select(stmtData.SQL, stmtData.Parameters, _conn, false).Table;
                    _result.Data = Table.ConvertTableToList<SaleOrderData>(dt, m_saleOrderMapping, null, _collapseList);

                    // The attach steps run only for a non-empty list. A null Data is skipped
                    // through the ?. operator.
                    if (_result.Data?.Count > 0)
                    {
                        if (_saleOrderQuery.IsAttachMemberInfo == "1")
                        {
                            AttachMemberInfo(_saleOrderQuery, null, _result.Data, _conn);
                        }

                        // IsAttachOffItems takes precedence. When it is "1", off-sale items are
                        // attached to every order and IsAttachItems is ignored.
                        if (_saleOrderQuery.IsAttachOffItems == "1")
                        {
                            AttachOffSaleItems(_saleOrderQuery, null, _result.Data, _conn, ib);
                        }
                        else if (_saleOrderQuery.IsAttachItems == "1")
                        {
                            // Otherwise orders are split by SaleType. With three orders of which
                            // one is 存退货, the other two go to AttachSaleItems and that one goes to
                            // AttachOffSaleItems. AttachSaleItems is called even if the filtered
                            // list is empty.
                            AttachSaleItems(_saleOrderQuery, null, _result.Data.FindAll(c => c.SaleType != Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderType.存退货), _conn, ib);

                            if (_result.Data.Any(c => c.SaleType == Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderType.存退货))
                            {
                                AttachOffSaleItems(_saleOrderQuery, null, _result.Data.FindAll(c => c.SaleType == Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderType.存退货), _conn, ib);
                            }
                        }

                        // IsAttachOffPayItems likewise takes precedence over IsAttachPayItems, and
                        // realTimeMemberData is forwarded to whichever of the two runs.
                        if (_saleOrderQuery.IsAttachOffPayItems == "1")
                        {
                            AttachOffPayItems(_saleOrderQuery, null, _result.Data, _conn, realTimeMemberData);
                        }
                        else if (_saleOrderQuery.IsAttachPayItems == "1")
                        {
                            AttachPayItems(_saleOrderQuery, null, _result.Data, _conn, realTimeMemberData);
                        }
                         

                        if (_saleOrderQuery.IsAttachDesks == "1")
                        {
                            AttachDesks(_saleOrderQuery, null, _result.Data, _conn);
                        }
                        // Chronography data is attached to the whole list, after items, pay items
                        // and desks.
                        if (_saleOrderQuery.IsChronography == "1" && _result != null)
                        {
                            if (_result.Data?.Count > 0)
                            {
                                AttachChronographys(_saleOrderQuery, _result.Data, _conn);
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    // The error is stored in ErrMessage and also written to the database operation
                    // log, under the method label SaleDao.Select.
                    _result.ErrMessage = $"error from SaleOrderDao.Select():{exp.Message}";
                    GLog.Instance.WriteLog($@"error from SaleDao.Select(){exp.Message}", GLogEnum.数据库操作日志);
                }
            }
            return _result;
        }

        #endregion


    }
}
