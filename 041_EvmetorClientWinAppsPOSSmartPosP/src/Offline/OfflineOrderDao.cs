/*
 * Reads offline point-of-sale orders and their related rows from a local PostgreSQL database and
 * assembles them into OfflineOrderData objects. Each public method opens its own connection from
 * SysConnection, runs raw SQL through ComEntityBase, and disposes the connection in a finally
 * block, so no connection outlives a call. The readonly mapping strings pair database columns with
 * entity property names for the Table conversion helpers, and the SQL strings are base statements
 * that get a where clause or paging wrapper appended. Read methods report failures through
 * ErrMessage on the returned result rather than throwing, except GetOffBillInfoMaxNo, which
 * rethrows.
 */
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline
{
    public partial class OfflineOrderDao
    {
        /// <summary>
        /// Column-to-property pairs for an order header, written as "column AS Property" and passed
        /// to Table.ConvertRowToData and ConvertTableToList. TemporayOrderNo is filled from the
        /// alias produced by the left join in m_orderSQL.
        /// </summary>
        readonly string m_orderMapping = @"id = OrderId,
          TenantId AS TenantId, 
          BranchId AS BranchId , 
          BillNo AS OrderNo, 
          BillType AS BillType, 
          SaleType AS SaleType, 
          SaleMoney AS SaleAmount, 
          SourceBillNo AS SourceOrderNo, 
          OperCode AS OperaterCode, 
          MemberCode AS MemberCode, 
          MemberId AS MemberId, 
          CardNo AS CardNo, 
          BillDate AS BillDate, 
          ClientCode AS ClientCode, 
          DiscountType AS DiscountType,
          CustNum AS ConsumerCount, 
          ReturnReason AS ReturnReason, 
          Memo AS Memo,
          Frequency AS Frequency,
          createTime AS CreateTime,
          updateTime AS UpdateTime,
          RemainSavingAmount AS RemainSavingAmount,
          RemainScore AS RemainScore,
          sxid AS sxid,
          Customer_CustomerName as CustomerName,
          Customer_Telephone as Telephone,
          Customer_ArriveAddress as ArriveAddress,
          Customer_ArriveNote as ArriveNote,
          MarketerId as MarketerId,
          PayOperId as PayOperId,
          TemporayOrderNo as TemporayOrderNo,
          ";
        //离线支付方式列表数据实体映射
        readonly string m_offlinePayitemMapping = @"Id AS  Id, 
          TenantId AS  TenantId, 
          BranchId AS  BranchId, 
          RowNo AS  RowNo, 
          PayFlag AS  PayAction, 
          PaymentId AS  PayModeId, 
          PaymentCode AS  PayModeCode, 
          PaymentName AS  PayModeName, 
          CurrencyId AS  CurrencyId, 
          CurrencyCode AS  CurrencyCode, 
          CurrencyName AS  CurrencyName, 
          CurrencyRate AS  CurrencyRate, 
          PayAmt AS  PayAmount,
          PayDiffAmt AS  PayDiffAmount,
          PayCardNo AS  PayCardNo, 
          PayQrCode AS  PayQrCode,            
          ReferenceNo as ReferenceNo,
          TerminalNo as TerminalNo,
          IsDeposit as IsDeposit,
          BillNo AS OrderNo,
          PayScore AS PayScore,
          PayFromType AS PayFromType,";

        //离线
        readonly string m_offlineSaleitemMapping = @"Id AS  Id, 
          TenantId AS  TenantId, 
          BranchId AS BranchId, 
          BillNo AS OrderNo,
          BillType AS BillType, 
          RowNo AS  RowNo,
          ParentNo AS  ParentNo, 
          ItemId AS  ItemId, 
          ItemCode AS  ItemCode, 
          ItemName AS  ItemName, 
          OriginalPrice AS  OriginalPrice, 
          SalePrice AS  SalePrice, 
          SaleType AS  SaleType, 
          SaleQty AS  SaleQuantity,
          ReturnQuantity as ReturnQuantity,
          SaleMoney AS  SaleMoney, 
          DiscountReason AS  DiscountReason, 
          DiscountType AS  DiscountType, 
          Memo AS  Memo, 
          Amount AS  Amount, 
          ReturnQty AS  ReturnQuantity, 
          AttachPropertyJson AS AttachPropertyJson,
          AttachAmount as AttachAmount,
          PrinterNo as PrinterNo,
          LabelPrint as LabelPrint,
          ReturnSaleQty as ReturnSaleQty,
          PromotionID as PromotionID,
          PromotionName as PromotionName,  
          sxid as sxid,  
          OperCode as OperCode,  
          CreateTime as CreateTime,  
          Updatetime as Updatetime,  
          FromType as FromType,
          CardNo as CardNo,
            SubdId as SubdId";

        /// <summary>
        /// Maps a sale-flow row joined to its bill into a return-detail shape: quantity, reason,
        /// operator, bill date as OperDate and the source bill number. Its columns match those
        /// produced by m_orderReturnInfo.
        /// </summary>
        readonly string m_order_returnmapping = @"ItemId as ItemId,
        ItemCode as ItemCode,
        ItemName as ItemName,
        SaleQty as Quantity,
        SaleMoney as SaleMoney,
        SalePrice as SalePrice,
        ReturnReason as Reason,
        OperCode as OperCode,
        BillDate as OperDate,
        SourceBillNo as SourceBillNo
        ";
        #region m_memberMapping
        ///<summary>
        ///会员离线表数据实体映射
        ///</summary>
        readonly string m_memberMapping = @"Id AS  MemberId, 
          TenantId AS  TenantId, 
          BranchId AS  BranchId, 
          Code AS  MemberCode, 
          Name AS  MemberName, 
          Categoryid AS  MemberTypeId, 
          Sex AS  Sex, 
          Birthday AS  Birthday, 
          Phone AS  Phone, 
          Email AS  Email, 
          Status AS Stauts,
          CardNo AS CardNo";
        #endregion

        #region m_memberTypeMapping
        ///<summary>
        ///会员类型离线表数据实体映射
        ///</summary>
        readonly string m_memberTypeMapping = @"id AS  MemberTypeId, 
          tenantid AS  TenantId, 
          name AS MemberTypeName, 
          discountrate AS  DiscountRate, 
          iscountscore AS  IsCountScore, 
          issaving AS  IsSaving, 
          isbookopen AS  IsBookOpen, 
          discountway AS  DiscountWay";
        #endregion

        #region m_OperatorMapping
        ///<summary>
        ///操作人员离线表数据实体映射
        ///</summary>
        readonly string m_operatorMapping = @"id AS  Id, 
          tenantid AS  TenantId, 
          tenantcode AS TenantCode, 
          branchid AS  BranchId, 
          branchcode AS  BranchCode, 
          code AS  Code, 
          name AS  Name,
          status AS Status";
        #endregion

        // 支付方式 (销售订单使用)
        readonly string m_saleOrder_payItemMapping = @"Id as PayId,
        RowNo as RowNo,
        PayFlag as PayFlag,
        PaymentId as PayModeId,
        PaymentCode as PayModeCode,
        PaymentName as PayModeName,
        CurrencyId as CurrencyId,
        CurrencyCode as CurrencyCode,
        CurrencyName as CurrencyName,
        CurrencyRate as CurrencyRate,
        PayAmt as PayAmount,
        PayCardNo as PayCardNo,
        PayQrCode AS  PayQrCode, 
        ReferenceNo as ReferenceNo,
        TerminalNo as TerminalNo,
        IsDeposit as IsDeposit,
        ChgAmount as ChgAmount,
        BillNo as OrderNo,
        DataFlag as DataFlag";

        // 支付方式 (销售订单使用)
        readonly string m_saleOrder_payItem_paymode = @"PayModeId as PayModeId,
        PayModeCode as PayModeCode,
        PayModeName as PayModeName,
        CurrencyId as CurrencyId,
        CurrencyCode as CurrencyCode,
        CurrencyName as CurrencyName,
        CurrencyRate as CurrencyRate";


        /// <summary>
        /// Base order query: every offline bill, plus the temporary order number when a
        /// temporarybillinfo row points at it through billorderno. Because the join is a left join,
        /// bills with no temporary record still appear and have a null TemporayOrderNo.
        /// </summary>
        readonly string m_orderSQL = @"select ti.orderno as TemporayOrderNo ,billorderno,a.*       
        from offbillinfo a
        left join temporarybillinfo as ti on ti.billorderno=a.billno ";
        /// <summary>
        /// Same as m_orderSQL but also left-joins offpayflows so a where clause can filter on
        /// payment columns. An order with several payment rows appears once per payment.
        /// </summary>
        readonly string m_orderpagepayitemSQL = @"select ti.orderno as TemporayOrderNo ,billorderno,a.*       
        from offbillinfo a
        left join temporarybillinfo as ti on ti.billorderno=a.billno 
        left join offpayflows b on a.billno = b.billno ";
        /// <summary>
        /// Format string whose {0} and {1} slots take where clauses for the two halves. It combines
        /// offline bills with bills in billinfo that are linked through temporarybillinfo. UNION
        /// drops rows that are identical in all ten listed columns.
        /// </summary>
        readonly string m_wctorderSQL = @"select * from (
select tenantid,branchid ,billno,billdate,createtime,cardno,takeno,memberid,fromtype,salemoney from offbillinfo as a {0}
union 
select a.tenantid,a.branchid ,a.billno,a.billdate,a.createtime,a.cardno,a.takeno,a.memberid,a.fromtype,a.salemoney from temporarybillinfo as t
inner join billinfo as a on a.billno=t.billorderno {1}
	) as a";

        /// <summary>
        /// Returns only the payment-flow columns (b.*), while the order-side joins stay available
        /// to where clauses. An order with no payment yields one all-null b row because the join is
        /// a left join.
        /// </summary>
        readonly string m_orderpayitemSQL = @"select b.*       
        from offbillinfo a
        left join temporarybillinfo as ti on ti.billorderno=a.billno  
        left join offpayflows b on a.billno = b.billno";

        /// <summary>
        /// Same shape as m_orderpayitemSQL, reading card-number flow rows for each bill instead of
        /// payment rows.
        /// </summary>
        readonly string m_ordercardnoflowsSQL = @"select b.*       
        from offbillinfo a
        left join temporarybillinfo as ti on ti.billorderno=a.billno  
        left join offcardnoflows b on a.billno = b.billno";

        /// <summary>
        /// Sale lines for each bill, with the category id and name and the subd name looked up
        /// through the items table. The lookups are left joins, so a line whose item is missing
        /// keeps null category fields rather than being dropped.
        /// </summary>
        readonly string m_ordersaleitemSQL = @"select b.*,d.id as CategoryId,d.name as CategoryName,c.SubdId,s.name as subdName       
        from offbillinfo a
        left join temporarybillinfo as ti on ti.billorderno=a.billno  
        left join offsaleflows b on a.billno = b.billno
        left join items c on c.id=b.itemid
        left join categories d on d.id=c.categoryid
        left join subds s on s.id = c.subdid";

        /// <summary>
        /// Counting form of the order query. It keeps the same temporarybillinfo join so that where
        /// clauses written for m_orderSQL also apply here.
        /// </summary>
        readonly string m_orderCountSQL = @"select count(*)
        from OffBillInfo a
        left join temporarybillinfo as ti on ti.billorderno=a.billno  ";

        /// <summary>
        /// Sale lines joined to their bill on both BillNo and TenantId, so lines from a different
        /// tenant with the same bill number are not matched.
        /// </summary>
        readonly string m_orderReturnInfo = @"select *
        from offsaleflows s 
        left join offbillinfo a 
        on s.BillNo = a.BillNo and s.TenantId = a.TenantId ";

        readonly string m_orderMemberSQL = @"select *
        from Members a";

        readonly string m_orderMemberTypeSQL = @"select a.*
        from membercategories a join members b on a.id=b.categoryid";

        readonly string m_orderOperatorSQL = @"select a.*
        from operators a";

        readonly string m_payflowRecordSQL = @"SELECT * FROM  PayFlowRecords";

        /// <summary>
        /// Sale lines with three bill-level values copied onto every line: creation time as
        /// OperDate, member id and consumer count as CustNum.
        /// </summary>
        readonly string m_saleflowPromotionSQL = @"SELECT a.*,b.CreateTime as OperDate,b.memberid as MemberId,b.consumercount as CustNum FROM  offsaleflows a left join offbillinfo b on a.billno = b.billno ";

        ///<summary>
        ///离线卡号流水表数据实体映射
        ///</summary>
        readonly string m_offlineCardNoFlowsMapping = @"Id AS  Id, 
          TenantId AS  TenantId, 
          BranchId AS  BranchId, 
          OrderNo AS  BillNo, 
          DeskId AS  DeskId, 
          DeskName AS  DeskName, 
          AreaId AS  AreaId, 
          AreaName AS  AreaName, 
          ConsumerCount AS  ConsumerCount, 
          OriginalAmount as OriginalAmount,
          DiscountAmount as DiscountAmount,
          SaleAmount AS  SaleAmount ";

        public OfflineOrderDao()
        {
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null input returns null.
        /// </summary>
        private static string EscapeSqlLiteral(string _value)
        {
            return _value?.Replace("'", "''");
        }

        public SQLResult<OfflineOrderData> SelectById(OfflineOrderQuery _offlineOrderQuery)
        {
            // Loads one order with its full detail. On any exception, Data keeps whatever was
            // assigned before the failure and ErrMessage carries the message.
            SQLResult<OfflineOrderData> l_sqlResult = new SQLResult<OfflineOrderData>();
            var l_nc = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Collapse settings tell the converter which column groups become nested objects
                // on the order.
                var l_collapseList = GetCollapseConfig();
                SQLStatementData _sqlStatement = GetSQL(_offlineOrderQuery, l_nc);
                // Row returns a single row, so only one order is converted even if the statement
                // matches more.
                var l_dr = ComEntityBase.Select(_sqlStatement.SQL, _sqlStatement.Parameters, l_nc).Row;
                l_sqlResult.Data = Table.ConvertRowToData<OfflineOrderData>(l_dr, m_orderMapping, null, l_collapseList);
                // The attach steps only run when a row was converted. Each one receives the single
                // order, null for the list and the same open connection, so all of them read
                // through the connection that is disposed below.
                if (l_sqlResult.Data != null)
                {
                    AttachOperator(_offlineOrderQuery, l_sqlResult.Data, null, l_nc);
                    AttachSaleItemsV1(_offlineOrderQuery, l_sqlResult.Data, null, l_nc);
                    AttachPayV1(_offlineOrderQuery, l_sqlResult.Data, null, l_nc);
                    AttachCardNoFlows(_offlineOrderQuery, l_sqlResult.Data, null, l_nc);
                    AttachReturnInfo(_offlineOrderQuery, l_sqlResult.Data, null, l_nc);
                    AttachMember(_offlineOrderQuery, l_sqlResult.Data, null, l_nc);
                    AttachMemberType(_offlineOrderQuery, l_sqlResult.Data, null, l_nc);
                }
            }
            catch (Exception ex)
            {
                l_sqlResult.ErrMessage = "error from OfflineOrderDao.SelectById():" + ex.Message;
            }
            finally
            {
                l_nc.Dispose();
            }
            return l_sqlResult;
        }

        /// <summary>
        /// Loads a list of orders and then fills in sale items, payments and card-number flows for
        /// all of them. The caller's query object is changed along the way: Action, Where and
        /// PayModeCode can all differ after the call.
        /// </summary>
        public SQLResult<List<OfflineOrderData>> Select(OfflineOrderQuery _offlineOrderQuery)
        {
            SQLResult<List<OfflineOrderData>> l_sqlResult = new SQLResult<List<OfflineOrderData>>();
            var l_nc = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var l_collapseList = GetCollapseConfig();

                // Filtering by payment mode needs the payment join, so Action is set before GetSQL
                // receives the query.
                if (!string.IsNullOrEmpty(_offlineOrderQuery.PayModeCode)) // 按支付方式条件查询
                {
                    // 附加支付方式
                    _offlineOrderQuery.Action = "pageattach_payitem";
                }

                SQLStatementData _sqlStatement = GetSQL(_offlineOrderQuery, l_nc);
                DataTable l_dt = null;
                // Paging wraps the built statement in a subquery. Example: PageIndex 3 and
                // PageSize 20 give offset 40, returning rows 41–60 ordered by newest billdate.
                // COUNT(*) OVER () puts the total match count before limiting on every returned
                // row. PageIndex values below 1 produce a negative offset.
                if (_offlineOrderQuery.IsPage)
                {
                    var pageIndex = _offlineOrderQuery.PageIndex;
                    var pageSize = _offlineOrderQuery.PageSize;
                    var offset = (pageIndex - 1) * pageSize;
                    var sql = _sqlStatement.SQL;
                    _sqlStatement.SQL = $"SELECT  COUNT(*) OVER () AS total,{pageIndex} as PageIndex,{pageSize} as PageSize ,* FROM ({sql}) AS Temp order by Temp.billdate desc  limit {pageSize} offset {offset} ";
                }
                l_dt = ComEntityBase.Select(_sqlStatement.SQL, _sqlStatement.Parameters, l_nc).Table;
                l_sqlResult.Data = Table.ConvertTableToList<OfflineOrderData>(l_dt, m_orderMapping, null, l_collapseList);
                // NoHavSaleFlow lets callers skip the sale-line query when they only need headers.
                if (!_offlineOrderQuery.NoHavSaleFlow)
                {
                    AttachSaleItemsV1(_offlineOrderQuery, null, l_sqlResult.Data, l_nc);
                }
                // After paging, Where is replaced by the ids of the orders actually returned. For
                // example, orders with ids a and b give " a.id IN ('a','b')". Later calls that
                // read Where then cover only this page, not the whole unpaged result.
                if (l_sqlResult.Data?.Count > 0 && _offlineOrderQuery.IsPage)
                {
                    string strIn = string.Join(",", l_sqlResult.Data.Select(x => string.Format("'{0}'", x.OrderId)));
                    _offlineOrderQuery.Where = " a.id IN (" + strIn + ")";
                }
                AttachPayV1(_offlineOrderQuery, null, l_sqlResult.Data, l_nc);
                // PayModeCode is cleared only after AttachPayV1, so payment attachment sees the
                // filter but card-number attachment and any later use of this query object do not.
                _offlineOrderQuery.PayModeCode = "";
                AttachCardNoFlows(_offlineOrderQuery, null, l_sqlResult.Data, l_nc);
            }
            catch (Exception ex)
            {
                l_sqlResult.ErrMessage = "error from OfflineOrderDao.Select():" + ex.Message;
            }
            finally
            {
                l_nc.Dispose();
            }
            return l_sqlResult;
        }

        /// <summary>
        /// Returns the highest bill number for the tenant and branch among bills dated today by the
        /// local clock, ignoring numbers that contain MB. It returns an empty string when there is
        /// no such bill, and rethrows database errors to the caller.
        /// </summary>
        public string GetOffBillInfoMaxNo(OfflineOrderQuery offlineOrderQuery)
        {
            var l_nc = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var l_row = ComEntityBase.Select($"select max(billno) from offbillinfo where TenantId={offlineOrderQuery.TenantId} and BranchId={offlineOrderQuery.BranchId} and to_char(BillDate,'yyyy-mm-dd')='{DateTime.Now.ToString("yyyy-MM-dd")}' and billno not like ('%MB%')", l_nc).Row;
                // max() over zero rows gives one row holding NULL, so this check turns that case
                // into the empty-string result.
                if (l_row != null && !l_row.IsNull(0) && l_row[0] != DBNull.Value)
                {
                    return Convert.ToString(l_row[0]);
                }
                return "";
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                l_nc.Dispose();
            }
            return "";
        }

        /// <summary>
        /// Paged load handled by ComEntityNpgsql.SelectPage. _isGetRecCount controls whether the
        /// total count is fetched. Attachment runs on the page's orders only.
        /// </summary>
        public PaginationResult<List<OfflineOrderData>> SelectPage(OfflineOrderQuery _offlineOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<OfflineOrderData>> l_paginationResult = new PaginationResult<List<OfflineOrderData>>();
            var l_nc = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var l_collapseList = GetCollapseConfig();
                SQLStatementData _sqlStatement = GetSQL(_offlineOrderQuery, l_nc);
                l_paginationResult = ComEntityNpgsql.SelectPage(_sqlStatement.SQL, _sqlStatement.Parameters, _pageIndex, _pageSize, _isGetRecCount, l_nc)
                    .ConvertToPaginationResult<OfflineOrderData>(m_orderMapping, l_collapseList);
                AttachSaleItemsV1(_offlineOrderQuery, null, l_paginationResult.Data, l_nc);
                AttachPayV1(_offlineOrderQuery, null, l_paginationResult.Data, l_nc);
                AttachCardNoFlows(_offlineOrderQuery, null, l_paginationResult.Data, l_nc);
                // Payment-mode filtering here runs on the already-fetched page, after payments are
                // attached.
                if (!string.IsNullOrEmpty(_offlineOrderQuery.PayModeCode))
                {
                    RemoveItemsByPayMode(_offlineOrderQuery, l_paginationResult.Data);
                }
            }
            catch (Exception ex)
            {
                l_paginationResult.ErrMessage = "error from OfflineOrderDao.SelectPage():" + ex.Message;
            }
            finally
            {
                l_nc.Dispose();
            }
            return l_paginationResult;
        }

        /// <summary>
        /// Counts matching orders by switching Action to "count" before GetSQL. A null or empty
        /// scalar gives 0.
        /// </summary>
        public SQLResult<int> SelectCount(OfflineOrderQuery _offlineOrderQuery)
        {
            SQLResult<int> l_sqlResult = new SQLResult<int>();
            var l_nc = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                _offlineOrderQuery.Action = "count";
                SQLStatementData _sqlStatement = GetSQL(_offlineOrderQuery, l_nc);
                var l_obj = ComEntityBase.Select(_sqlStatement.SQL, _sqlStatement.Parameters, l_nc).Value;

                l_sqlResult.Data = l_obj != null && !string.IsNullOrEmpty(l_obj.ToString()) ? int.Parse(l_obj.ToString()) : 0;
            }
            catch (Exception ex)
            {
                l_sqlResult.ErrMessage = "error from OfflineOrderDao.SelectCount():" + ex.Message;
            }
            finally
            {
                l_nc.Dispose();
            }
            // Action is reset after the finally block, so it is cleared whether or not the count
            // query failed. An Action the caller had set before the call is not restored.
            _offlineOrderQuery.Action = "";
            return l_sqlResult;
        }
        /// <summary>
        /// Reports whether a pay card number has been used anywhere. It checks OffPayFlows, then
        /// PayFlows, then SavingFlows rows with state 0, then depositinfo. It stops once a table
        /// returns a non-zero count, so Data is the count from the first table that has any match,
        /// not a total across tables.
        /// </summary>
        public SQLResult<int> SelectCountPayFlowByPayCarNo(string _payCarNo)
        {
            SQLResult<int> l_sqlResult = new SQLResult<int>();
            var l_nc = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var l_payCarNo = EscapeSqlLiteral(_payCarNo);
                var l_obj = ComEntityBase.Select($"select count(1) from OffPayFlows where  PayCardNo ='{l_payCarNo}'", l_nc).Value;
                l_sqlResult.Data = l_obj != null && !string.IsNullOrWhiteSpace(l_obj.ToString()) ? int.Parse(l_obj.ToString()) : 0;
                if (l_sqlResult.Data == 0)
                {
                    l_obj = ComEntityBase.Select($"select count(1) from PayFlows where  PayCardNo ='{l_payCarNo}'", l_nc).Value;
                    l_sqlResult.Data = l_obj != null && !string.IsNullOrWhiteSpace(l_obj.ToString()) ? int.Parse(l_obj.ToString()) : 0;
                }
                //判断储值是否有使用
                if (l_sqlResult.Data == 0)
                {
                    l_obj = ComEntityBase.Select($"select count(1) from SavingFlows where  PayCardNo ='{l_payCarNo}' and state = 0", l_nc).Value;
                    l_sqlResult.Data = l_obj != null && !string.IsNullOrWhiteSpace(l_obj.ToString()) ? int.Parse(l_obj.ToString()) : 0;
                }
                //判断储值是否有充值
                if (l_sqlResult.Data == 0)
                {
                    l_obj = ComEntityBase.Select($"select count(1) from depositinfo where  PayCardNo ='{l_payCarNo}'", l_nc).Value;
                    l_sqlResult.Data = l_obj != null && !string.IsNullOrWhiteSpace(l_obj.ToString()) ? int.Parse(l_obj.ToString()) : 0;
                }
            }
            catch (Exception ex)
            {
                l_sqlResult.ErrMessage = "error from OfflineOrderDao.SelectCountPayFlowByPayCarNo():" + ex.Message;
            }
            finally
            {
                l_nc.Dispose();
            }
            return l_sqlResult;
        }
        /// <summary>
        /// Reads payment records for one bill from PayFlowRecords, ordered by Id. Each record's
        /// pay-mode columns are collapsed into a nested PayMode object using
        /// m_saleOrder_payItem_paymode.
        /// </summary>
        public SQLResult<List<PayItemData>> SelectPayflowRecordsByOrderNo(string _orderNo)
        {
            SQLResult<List<PayItemData>> l_sqlResult = new SQLResult<List<PayItemData>>();
            var l_nc = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string l_condition = string.Format("BillNo='{0}'", EscapeSqlLiteral(_orderNo));
                var l_dt = ComEntityBase.Select(m_payflowRecordSQL + " where " + l_condition + " order by Id", l_nc).Table;

                List<CollapseData> l_collapseList = new List<CollapseData>();
                // Empty EmptyField and EmptyValue are passed through unchanged to the converter's
                // collapse handling.
                l_collapseList.Add(new CollapseData() { PropertyName = "PayMode", Mapping = m_saleOrder_payItem_paymode, EmptyField = "", EmptyValue = "" });

                var l_list = Table.ConvertTableToList<PayItemData>(l_dt, m_saleOrder_payItemMapping, null, l_collapseList);
                l_sqlResult.Data = l_list;
            }
            catch (Exception ex)
            {
                l_sqlResult.ErrMessage = "error from OfflineOrderDao.SelectPayflowRecordsByOrderNo():" + ex.Message;
            }
            finally
            {
                l_nc.Dispose();
            }
            return l_sqlResult;
        }

        /// <summary>
        /// Reads payment flows of every offline bill whose sourcebillno equals the given number.
        /// The results are ordered by payment id and mapped the same way as in
        /// SelectPayflowRecordsByOrderNo.
        /// </summary>
        public SQLResult<List<PayItemData>> SelectPayflowBySourceBillNo(string _sourceOrderNo)
        {
            SQLResult<List<PayItemData>> l_sqlResult = new SQLResult<List<PayItemData>>();
            var l_nc = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                string l_condition = string.Format("a.sourcebillno='{0}'", EscapeSqlLiteral(_sourceOrderNo));
                // Because m_orderpayitemSQL left-joins payments, a matching bill with no payment
                // yields a record built from null columns.
                var l_dt = ComEntityBase.Select(m_orderpayitemSQL + " where " + l_condition + " order by b.Id", l_nc).Table;

                List<CollapseData> l_collapseList = new List<CollapseData>();
                l_collapseList.Add(new CollapseData() { PropertyName = "PayMode", Mapping = m_saleOrder_payItem_paymode, EmptyField = "", EmptyValue = "" });

                var l_list = Table.ConvertTableToList<PayItemData>(l_dt, m_saleOrder_payItemMapping, null, l_collapseList);
                l_sqlResult.Data = l_list;
            }
            catch (Exception ex)
            {
                l_sqlResult.ErrMessage = "error from OfflineOrderDao.SelectPayflowBySourceBillNo():" + ex.Message;
            }
            finally
            {
                l_nc.Dispose();
            }
            return l_sqlResult;
        }

        /// <summary>
        /// Reads ComputeScore for one bill of the logged-in operator's tenant. A NULL score becomes
        /// 0 through coalesce, and a missing bill gives a null scalar, which also becomes 0.
        /// </summary>
        public SQLResult<int> SelectComputeScore(string _orderNo)
        {
            SQLResult<int> l_sqlResult = new SQLResult<int>();
            var l_nc = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var l_scalar = ComEntityBase.Select($"select coalesce(ComputeScore, 0) from offbillinfo where billno='{EscapeSqlLiteral(_orderNo)}' and tenantid={SysEnvironment.LoginData.OperatorData.TenantId}", l_nc).Value;
                l_sqlResult.Data = l_scalar != null && !string.IsNullOrEmpty(l_scalar.ToString()) ? int.Parse(l_scalar.ToString()) : 0;
            }
            catch (Exception ex)
            {
                l_sqlResult.ErrMessage = "error from OfflineOrderDao.SelectComputeScore():" + ex.Message;
            }
            finally
            {
                l_nc.Dispose();
            }
            return l_sqlResult;
        }

        /// <summary>
        /// Writes ComputeScore for one bill of the logged-in operator's tenant inside a
        /// transaction. Data becomes true only after Commit succeeds. Otherwise it stays false and
        /// ErrMessage is set.
        /// </summary>
        public SQLResult<bool> UpdateComputeScore(string _orderNo, int _computeScore)
        {
            SQLResult<bool> l_sqlResult = new SQLResult<bool>();
            using (var l_nc = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction l_ntrans = l_nc.BeginTransaction())
                {
                    try
                    {
                        ComEntityBase.Execute($"update offbillinfo set ComputeScore ={_computeScore} where billno='{EscapeSqlLiteral(_orderNo)}' and tenantid={SysEnvironment.LoginData.OperatorData.TenantId}", l_ntrans);
                        // If Execute throws, Commit is skipped. Disposing an uncommitted
                        // NpgsqlTransaction rolls it back, so the update is not kept.
                        l_ntrans.Commit();
                        l_sqlResult.Data = true;
                    }
                    catch (Exception ex)
                    {
                        l_sqlResult.ErrMessage = "error from DeskDao.UpdateComputeScore()" + ex.Message;
                    }
                    finally
                    {
                        l_ntrans?.Dispose();
                        l_nc?.Dispose();
                    }
                }
            }
            return l_sqlResult;
        }
    }
}
