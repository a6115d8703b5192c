-- Tables of the takeaway host that every product's database gets (run by DatabaseUpdateTask).
-- Meituan dish bindings saved by the configuration tool (047): online dish code and spec of an
-- online restaurant against the local dish.
if object_id('selrofen_bt_dish_online_relation') is null
create table selrofen_bt_dish_online_relation(
    online_branchno varchar(50) not null,
    online_dishEcode varchar(50) not null,
    online_spec nvarchar(50) not null default '',
    dishno varchar(20) not null,
    dishspec nvarchar(50) null,
    vch_dishname nvarchar(100) null
)
go
-- Eleme restaurants bound to local stores (read by the host's order handling, saved by 047),
-- with the order mode of each, and the Eleme dish bindings saved by 047.
if object_id('selrofen_bt_branch_elm_relation') is null
create table selrofen_bt_branch_elm_relation(
    branchno varchar(20) not null,
    elm_branchno varchar(50) not null,
    ordermode varchar(10) null,
    elm_ordermode varchar(10) null
)
go
if object_id('selrofen_bt_dish_elm_relation') is null
create table selrofen_bt_dish_elm_relation(
    elm_branchno varchar(50) not null,
    elm_dishid varchar(50) not null,
    elm_dishname nvarchar(100) null,
    elm_spec nvarchar(50) null,
    dishno varchar(20) not null,
    dishspec nvarchar(50) null,
    vch_dishname nvarchar(100) null
)
go
-- Meituan orders as the till reads them (070's UTmpOrderdishQu mapping), one row per dish, with
-- the columns the takeaway host's callbacks and jobs set (confirm, receive, cancel, retries).
if object_id('selrofen_u_tmp_orderdish_qu') is null
create table selrofen_u_tmp_orderdish_qu(
    int_flowID int identity(1, 1) primary key, ch_billno varchar(15), ch_tableno varchar(4),
    int_id int, ch_dishno varchar(20), vch_spec varchar(50), num_num decimal(18, 2),
    num_back decimal(18, 2), num_price decimal(18, 2), num_price_org decimal(18, 2),
    num_price_add decimal(18, 2), int_discount int, vch_memberno varchar(20), ch_consult varchar(1),
    ch_suitflag varchar(1), ch_suitno varchar(7), ch_specialflag varchar(1),
    ch_faviurable varchar(1), ch_presentflag varchar(1), ch_hungflag varchar(1),
    vch_operID varchar(6), dt_operdate datetime, vch_computer varchar(30), ch_payno varchar(15),
    wirless_no varchar(500), vch_orspe varchar(20), ch_ordishno varchar(7), ch_saveflag varchar(1),
    ch_alreadypay varchar(1), parent_flowid int, ch_upflag varchar(1), int_suititem int,
    num_price_add_suit decimal(18, 2), ch_dishflag varchar(1), vch_table_print varchar(1),
    ch_hand varchar(1), ch_orderstate varchar(1), dt_orderdate datetime, vch_chktext nvarchar(200),
    num_amount decimal(18, 2), ch_specialflag_m varchar(1), int_oldid int,
    num_changamt decimal(18, 2), ch_mcountflag varchar(1), num_mcount decimal(18, 2),
    ch_allowanceflag varchar(1), ch_allowanceno varchar(10), num_allowance decimal(18, 2),
    ch_bookno varchar(15), orderid varchar(50), status int, mobile varchar(50),
    vch_dish_memo nvarchar(400), note nvarchar(400), vch_memo nvarchar(500),
    tablenumber varchar(50), people int, ch_sendflag varchar(1), ch_billno_old varchar(20),
    ch_print varchar(1), ch_deal varchar(1), contact nvarchar(50), diningtime datetime,
    vch_address nvarchar(200), ch_payflag varchar(1), ch_wxpayno varchar(100),
    ch_paymode varchar(1), ch_state varchar(1), orderno varchar(50), ch_isread varchar(1),
    ch_memberno varchar(20), num_card_remain decimal(18, 2), num_card_point decimal(18, 2),
    num_point decimal(18, 2), back_reason nvarchar(100), DaySeq varchar(50), isTakeout varchar(50),
    num_disamt decimal(18, 2), ch_branchno varchar(20), isConfirm varchar(1), isReceived varchar(1),
    isCancel varchar(1), isUserCancel varchar(1), int_tsCount int
)
go
-- The same order table under the name the host's platform statements use without the DbType switch.
if object_id('cyhq_u_tmp_orderdish_qu') is null
select * into cyhq_u_tmp_orderdish_qu from selrofen_u_tmp_orderdish_qu where 1 = 0
go
-- Settlement of each order (state 8 taken, 9 closed) and its discount lines.
if object_id('cyhq_u_tmp_orderdish_qu_Settlement') is null
create table cyhq_u_tmp_orderdish_qu_Settlement(
    orderId varchar(50) not null, orderIdView varchar(50) null, ch_branchNo varchar(20) null,
    operDate datetime null, orderState int not null, businessType varchar(10) not null,
    foodShareFeeChargeByPoi decimal(18, 2) null, logisticsFee decimal(18, 2) null,
    originalPrice decimal(18, 2) null, wmPoiReceiveCent decimal(18, 2) null,
    platChargeFee decimal(18, 2) null, merchantChargeFee decimal(18, 2) null,
    logisticsCode varchar(20) null, mobile varchar(50) null, contact nvarchar(50) null,
    dayseq varchar(50) null, canhefee decimal(18, 2) null, deliverTime varchar(50) null
)
go
if object_id('cyhq_u_tmp_orderdish_qu_SettlementAct') is null
create table cyhq_u_tmp_orderdish_qu_SettlementAct(
    orderId varchar(50) not null, orderIdView varchar(50) null, ch_branchNo varchar(20) null,
    OperDate datetime null, orderState int not null, businessType varchar(10) not null,
    activeSide varchar(20) null, feeTypeId varchar(20) null, feeTypeDesc nvarchar(100) null,
    moneyCent decimal(18, 2) null, comment nvarchar(200) null
)
go
-- Refund requests of the platforms and each step taken on them; order status changes.
if object_id('waimai_order_refund') is null
create table waimai_order_refund(
    OrderId varchar(50) not null, ch_branchNo varchar(20) null, BusinessType varchar(10) not null,
    ApplyType varchar(10) null, RefundApplyUser nvarchar(50) null, RefundApplyUserPhone varchar(50) null,
    RefundApplyTime datetime null, RefundAgreeTime datetime null, RegectRefundTime datetime null,
    UserCancelRefundTime datetime null, RefundStatus int null, RefundAmt decimal(18, 2) null,
    RefundReson nvarchar(200) null
)
go
if object_id('waimai_order_refund_log') is null
create table waimai_order_refund_log(
    OrderId varchar(50) not null, ch_branchNo varchar(20) null, BusinessType varchar(10) not null,
    OperCode varchar(20) null, OperDate datetime null, Remark nvarchar(200) null
)
go
if object_id('TakeOutOrder_log') is null
create table TakeOutOrder_log(
    OrderId varchar(50) not null, BusinessType varchar(10) not null, Status varchar(10) null,
    Remark nvarchar(200) null
)
go
if object_id('cyhq_u_tmp_takeaway_invoice') is null
create table cyhq_u_tmp_takeaway_invoice(
    orderId varchar(50) not null, ch_brahcnno varchar(20) null, businessType varchar(10) null,
    invoiceType varchar(1) null, invoiceTitle nvarchar(100) null, invoiceEin varchar(50) null,
    is_makeInvoice varchar(1) null, dt_operdate datetime null
)
go
-- A pushed Meituan order (MeiTuanServices.OrderPushCallback): one row per dish of @itemDetail
-- ("code,price,quantity,spec,property,name" rows joined by '|') on a new bill MT + date + number,
-- in the local store bound to the restaurant @ch_branchno, each dish as bound to the local one;
-- new and unprinted (ch_state '0', ch_print 'N'), pay mode M; the discount on the first row.
if object_id('pr_mtorder_input') is not null
drop procedure pr_mtorder_input
go
create procedure pr_mtorder_input
    @ch_branchno varchar(50), @orderno varchar(50), @ch_memberno varchar(20), @shipping_fee decimal(18, 2),
    @totalmoney decimal(18, 2), @name nvarchar(50), @phone varchar(50), @address nvarchar(200),
    @memo nvarchar(400), @noteMemo nvarchar(400), @orderTime datetime, @diningtime datetime,
    @pay_type int, @itemDetail nvarchar(max), @decCH decimal(18, 2), @decYH decimal(18, 2),
    @descript nvarchar(500), @daySeq varchar(50), @orderType int
as
declare @branchno varchar(20), @billno varchar(15), @id int, @row nvarchar(max), @code varchar(50),
    @price decimal(18, 2), @num decimal(18, 2), @spec nvarchar(50), @property nvarchar(400),
    @dishno varchar(20), @dishspec nvarchar(50)
select @branchno = branchno from selrofen_bt_branch_online_relation where online_branchno = @ch_branchno
set @billno = 'MT' + convert(varchar(8), getdate(), 112)
select @id = count(distinct ch_billno) + 1 from selrofen_u_tmp_orderdish_qu where ch_billno like @billno + '%'
set @billno = @billno + right('0000' + cast(@id as varchar(4)), 4)
set @id = 0
set @itemDetail = @itemDetail + '|'
while charindex('|', @itemDetail) > 0
begin
    set @row = left(@itemDetail, charindex('|', @itemDetail) - 1)
    set @itemDetail = substring(@itemDetail, charindex('|', @itemDetail) + 1, len(@itemDetail))
    set @code = left(@row, charindex(',', @row) - 1)
    set @row = substring(@row, charindex(',', @row) + 1, len(@row))
    set @price = cast(left(@row, charindex(',', @row) - 1) as decimal(18, 2))
    set @row = substring(@row, charindex(',', @row) + 1, len(@row))
    set @num = cast(left(@row, charindex(',', @row) - 1) as decimal(18, 2))
    set @row = substring(@row, charindex(',', @row) + 1, len(@row))
    set @spec = left(@row, charindex(',', @row) - 1)
    set @row = substring(@row, charindex(',', @row) + 1, len(@row))
    set @property = left(@row, charindex(',', @row) - 1)
    set @id = @id + 1
    set @dishno = null
    set @dishspec = null
    select @dishno = dishno, @dishspec = dishspec from selrofen_bt_dish_online_relation
        where online_branchno = @ch_branchno and online_dishEcode = @code and online_spec = @spec
    insert into selrofen_u_tmp_orderdish_qu(ch_billno, ch_tableno, int_id, ch_dishno, vch_spec, num_num,
        num_back, num_price, num_price_org, num_price_add, int_discount, num_amount, vch_dish_memo,
        ch_memberno, dt_operdate, dt_orderdate, diningtime, orderno, status, ch_sendflag, ch_print,
        ch_deal, ch_state, ch_paymode, ch_payflag, contact, mobile, vch_address, note, vch_memo,
        num_disamt, DaySeq, ch_branchno, ch_billno_old)
    values(@billno, '', @id, isnull(@dishno, @code), isnull(@dishspec, @spec), @num,
        0, @price, @price, 0, 100, @price * @num, @property,
        @ch_memberno, getdate(), @orderTime, @diningtime, @orderno, 0, 'N', 'N',
        'N', '0', 'M', case when @pay_type = 2 then 'Y' else 'N' end, @name, @phone, @address, @memo, @descript,
        case when @id = 1 then @decYH else 0 end, @daySeq, isnull(@branchno, @ch_branchno), '')
end
select @billno as ch_billno
go
