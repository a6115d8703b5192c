/*
 * Builds the ordered list of T-SQL batches that link online orders to offline bills and recreate
 * the stored procedures used to handle those orders. The procedures cover placing dish and memo
 * lines, numbering bills and payments, finishing an order, paying, settling, returning dishes,
 * reporting an open bill back online, and reversing a settled bill. Each procedure is dropped in
 * one string and created in the next, because SQL Server requires CREATE PROCEDURE to start its
 * own batch. The procedures share state only through tables. selrofen_u_tmp_orderdish holds a
 * bill's working lines, ch_payno marks the lines a payment covers, and selrofen_kz_order_bill maps
 * online order numbers to bills. Settlement needs pr_wct_checkout_kz, then
 * pr_wct_checkout_detail_kz once per payment, and only then pr_wct_checkout_balance_kz.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalviNo.Dinner.WCT3.KZClientService.SqlUpgrade
{
    public partial class SqlUpgrade_1_0_0_1 : SqlUpgradeBase, IDatabaseUpgrade
    {
        /// <summary>
        /// Appends every upgrade batch to sqlStrings in the order it must run. Nothing is removed
        /// or cleared, so entries already in the list stay ahead of these. Each table and column
        /// step is guarded by an existence check, and each procedure is dropped only if it exists
        /// before it is recreated, so running the whole list again leaves the same schema. A null
        /// list throws at the first Add.
        /// </summary>
        private void AddSqlString(List<string> sqlStrings)
        {
            // Creates selrofen_kz_order_bill, which maps an online order number to an offline bill
            // number. It adds a nullable kz_flowid to the four order-line tables so each line can
            // carry its online line id, registers pay mode 'ZK' (which pr_wct_backbill_kz later
            // requires), and creates kz_orderlist for settlement records waiting to be uploaded.
            // iskz is added by its own guard after the table step, so databases where the table
            // already existed get the column too. Because the column is nullable, SQL Server
            // applies the default '1' only to rows inserted later. The trailing ch_state block is
            // entirely commented out and runs nothing.
            sqlStrings.Add(@"--客至线上订单号与线下订单关联的表
if not exists(select 1 from sysobjects where id = OBJECT_ID('selrofen_kz_order_bill'))
BEGIN
    create table selrofen_kz_order_bill
    (
    int_flowid int identity not null,
	kzorderno varchar(50)  not null, --客至订单号

    ch_billno varchar(15) not null,--线下开单号

    dt_operdate datetime null,--时间

     CONSTRAINT[PK_selrofen_kz_order_bill] PRIMARY KEY CLUSTERED
       (
           int_flowid asc
       )
	 )
END

--增加客至点餐流水号
if not exists(select 1 from syscolumns a, sysobjects b where a.id = b.id and a.name = 'kz_flowid' and b.name = 'selrofen_u_tmp_orderdish')
begin
    alter table selrofen_u_tmp_orderdish add kz_flowid varchar(50) null
end

if not exists(select 1 from syscolumns a, sysobjects b where a.id = b.id and a.name = 'kz_flowid' and b.name = 'selrofen_u_orderdish')
begin
    alter table selrofen_u_orderdish add kz_flowid varchar(50) null
end

if not exists(select 1 from syscolumns a, sysobjects b where a.id = b.id and a.name = 'kz_flowid' and b.name = 'cyhq_u_orderdish')
begin
    alter table cyhq_u_orderdish add kz_flowid varchar(50) null
end

if not exists(select 1 from syscolumns a, sysobjects b where a.id = b.id and a.name = 'kz_flowid' and b.name = 'selrofen_u_tmp_orderdish_chk')
begin
    alter table selrofen_u_tmp_orderdish_chk add kz_flowid varchar(50) null
end


-----付款方式ZK指定表示客至付款
if not exists(select 1 from selrofen_bt_paymode where ch_paymodeno = 'ZK')
begin
    insert into selrofen_bt_paymode(ch_paymodeno, vch_paymode, ch_type, num_rate, ch_shortcut, num_maxface, ch_pointflag, ch_check, ch_ticketno, ch_validflag, ch_receivedflag)

    values('ZK', '客至付款', '3', 1.00, NULL, 0, 'N', 'N', null, 'N', 'N');
            end

            ---- - 线下结账结算后将对应的结算信息保存到一个中间表
if not exists(select 1 from sysobjects where id = OBJECT_ID('kz_orderlist'))
BEGIN
    CREATE TABLE[dbo].[kz_orderlist](

    [int_flowID][int] IDENTITY(1, 1) NOT NULL, --流水号
    [vch_fOrderNum][varchar](100) NULL, --客至订单号
   [vch_fTableCode][varchar](20) NULL, --桌台号
  [vch_fOrderState][varchar](2) NULL, --订单状态：1 已结算; 2 已取消（线下取消订单） 

    [vch_billno] [varchar] (15) NULL, --线下订单号（备查） 
	[vch_state] [varchar] (2) NULL,	--0 未上传；1 已上传
     [date_createdate] DATETIME NULL, --记录时间
     [date_operdate] DATETIME NULL, --处理时间/上传时间
     [vch_payno] varchar(15) null,--线下付款单号
     CONSTRAINT[PK_kz_orderlist] PRIMARY KEY CLUSTERED
    (
    [int_flowID] ASC

    )
	) ON[PRIMARY]
end

--是否客至结账,主要是生成kz_orderlist这个表时用到。线下结账的时候才生成这个表的数据
if not exists(select 1 from syscolumns a, sysobjects b where a.id = b.id and a.name = 'iskz' and b.name = 'selrofen_kz_order_bill')
begin
    alter table selrofen_kz_order_bill add iskz varchar(2) null default '1' -----是否客至结账：0是，1否线下结账
end

----是否取消、或者退菜
--if not exists(select 1 from syscolumns a, sysobjects b where a.id = b.id and a.name = 'ch_state' and b.name = 'selrofen_kz_order_bill')
--begin
--	alter table selrofen_kz_order_bill drop column ch_state varchar(2) null 
--end
--go");


            // Drops pr_wct_orderdish_kz when present; the create that follows must run as a
            // separate batch. In that procedure a negative @num becomes a return: -2 stores
            // num_num 0 and num_back 2, while 3 stores num_num 3 and num_back 0. @amt_add goes to
            // num_price_add and @amt_change to num_price_add_tmp. Each line is written unprinted
            // (ch_print 'N'), unpaid (ch_payno null), with order state '1', operator '0000' and
            // computer 'WCT3'. The finish and settle procedures later pick lines by these print
            // and pay values.
            sqlStrings.Add(@"---------------------------------------------------------------------------------
-- 新扫码点餐3.0使用 食通天8
-- 下单生成数据库cybr_u_tmp_orderdish表的数据
-- exec pr_wct_orderdish '101','1'
---------------------------------------------------------------------------------
if exists(select 1 from sysobjects where name ='pr_wct_orderdish_kz' and type='P')
	drop proc pr_wct_orderdish_kz");
            // Writes one ordered line into selrofen_u_tmp_orderdish and returns a one-row result with
            // retcode 'Y' or 'N'. Callers read that row rather than a return value.
            sqlStrings.Add(@"
CREATE proc pr_wct_orderdish_kz
(	
	@billno			varchar(20),--单号
	@tableno		varchar(4), --台号
	@id				int, --点菜顺序
	@dishno	 		nvarchar(10), --菜品编号
	@spec  	 		nvarchar(100),--规格
	@num     		numeric(18,4),--点菜数量
	@price     		numeric(18,2),--消费价格
	@price_org		numeric(18,2),--原始价格
	@amt_change		numeric(18,2),--换菜加价金额
	@amt_add		numeric(18,2),--加价金额 = 做法加价金额 + 换菜加价金额
	@change_dish	varchar(10), --换前菜品 --套菜明细换菜
	@suitflag		char(1),   --是否套菜  P--主套菜  Y--套菜明细 N--普通菜品
	@suitno			nvarchar(10),--主套菜编码
	@presentflag	char(1),  --Y-赠送 N--
	@consult		char(1), --0默认 1--定折 2--定价 3--特价菜 4--优惠券 5--会员折   6--方案折 7--菜品折  8--全单折 9--会员特价 A--加价促销  B--手工赠送 0--正常    D--会员特价单E--券赠 F--券升 G--券惠
    @seatflag		char(1), --N默认　E--一品多吃主 S--一品多吃子菜 A--拼菜主  B--拼菜明细   
    @dishflag		char(1), --积分换菜 是否有 
    @weigh			char(1),  --Y称重 N (预留）无用    
	@operdate		datetime, --点菜时间
	@chektext		nvarchar(200), --加密窜
	@discount		int,  --折扣比率
	@kind			char(1),    --0先结模式 1--后结模式
	@kz_flowid		varchar(50)	--客致流水号
)	
as
BEGIN 
	DECLARE @int_exists INT,@ls_errtext VARCHAR(200),@ls_orderstate CHAR(1)
	declare @num_back numeric(18,2)

	SET @ls_errtext = '失败!'
	SET @ls_orderstate = '1'
	
	if @num < 0
	begin
		set @num_back = ABS(@num)
		set @num = 0
	end
	else
	begin
		set @num_back = 0
	end
	
	INSERT INTO selrofen_u_tmp_orderdish  
		(ch_billno,ch_tableno,int_id,ch_dishno,vch_spec,num_num,num_back, num_price, num_price_org,
		 num_price_add,num_price_add_tmp,int_discount,ch_consult,ch_orderstate,
		 int_suititem,ch_suitflag,ch_suitno,ch_presentflag,ch_hungflag,   
		 vch_operID,dt_operdate,vch_computer,ch_payno,ch_print,ch_seat,ch_seatdishno,vch_waiter,vch_chktext,kz_flowid)  
		VALUES( @billno,@tableno,@id,@dishno,@spec,@num,@num_back,@price,@price_org,
				@amt_add,@amt_change,@discount,@consult,@ls_orderstate,
				0,@suitflag,@suitno,@presentflag,'N',
				'0000',@operdate,'WCT3',null,'N',@seatflag,NULL,NULL,@chektext,@kz_flowid)
		if @@error <> 0
		begin
			set @ls_errtext = '开台失败，生成点菜数据失败 ！'	
			goto deal_fail
		end 
	
	select 'retcode' = 'Y','retmess' = '成功'
	RETURN
	
	
	deal_fail:
	SELECT 'retcode' = 'N','retmess' = @ls_errtext
END
");
            // Drops pr_wct_orderdish_memo_kz when present. In the procedure created next, @id 0
            // marks a bill note. Every existing note row for the same bill and table is deleted
            // before the insert, so each call replaces the note instead of adding another. @hand
            // is overwritten with 'Y' whatever the caller passes, and num_back starts at 0.
            // pr_wct_order_dish_kz_back later raises num_back on these rows, and for a partial
            // return it touches only type '1' rows with ch_qtyflag 'B'.
            sqlStrings.Add(@"---------------------------------------------------------------------------------
-- 新扫码点餐3.0使用 食通天8
-- 下单生成数据库cybr_u_orderdish_memo表的数据：做法表一个做法一条
-- exec pr_wct_orderdish_memo_kz '101','1'
---------------------------------------------------------------------------------
if exists(select 1 from sysobjects where name ='pr_wct_orderdish_memo_kz' and type='P')
	drop proc pr_wct_orderdish_memo_kz
");
            // Writes one cooking method, add-on or bill note row into selrofen_u_orderdish_memo for an
            // ordered line. A null or zero @num is stored as 1, and a null @qtyflag as 'N'.
            sqlStrings.Add(@"
CREATE proc pr_wct_orderdish_memo_kz
(	
	  @billno       varchar(20), --单号
	  @tableno		varchar(10), --台号
      @id           int,		--点菜顺序  0--表示单注 
      @int_pm_id    INT,		---做法流水
      @type         char(1),    --1--做法 2--加料 3--单注
      @no           nvarchar(10), --编码
      @print_memo   nvarchar(200),--做法，加料
      @num         numeric(18,2),--数量 默认数量为1
      @price         numeric(18,2),---做法价格
      @qtyflag        char(1), --是否按数量 
      @hand         char(1),  ----Y--手写 N
      @weigh        char(1)  ----Y--称重 N (预留）无用 
)	
as
BEGIN 
	DECLARE @int_exists INT,@ls_errtext VARCHAR(200),@ls_orderstate CHAR(1)
	
	SET @ls_errtext = '失败!'
	
	IF (@num is NULL OR @num = 0) SET @num = 1
	IF (@qtyflag is NULL) SET @qtyflag = 'N'
	SET @hand = 'Y'
	
	----如果是单注，先删除旧的一条
	IF @id = 0
	BEGIN
		DELETE selrofen_u_orderdish_memo WHERE ch_billno = @billno AND ch_tableno = @tableno AND int_id = 0
	end
	
	insert into selrofen_u_orderdish_memo
	(ch_billno,ch_tableno,int_id,int_pm_id,ch_type,ch_no,vch_print_memo,
		num_num,num_back,num_price_add,ch_hand,ch_qtyflag)
	VALUES( @billno,@tableno,@id,@int_pm_id,@type,@no,@print_memo,
			@num,0,@price,@hand,@qtyflag)
		if @@error <> 0
		begin
			set @ls_errtext = '失败，生成做法明细数据失败！'	
			goto deal_fail
		end 
	
	select 'retcode' = 'Y','retmess' = '成功'
	RETURN
	
	deal_fail:
	SELECT 'retcode' = 'N','retmess' = @ls_errtext
END
");
            // Drops pr_wct_checkout_balance_kz when present. The procedure created next computes
            // the amount owed over unpaid, non-gift lines as round(sum(((num_num - num_back) *
            // num_price + num_price_add) * int_discount * 0.01), 2). For example, 2 at 15.00 plus
            // a 3.00 add-on at 90 gives 29.70, and the procedure fails unless the payment rows for
            // @payno sum to exactly that. Pay-first (@kind '0') also opens the master and table
            // rows, logs kitchen and serving prints, builds weigh and serve records, and updates
            // sold-out counts. Pay-later computes commissions per line instead. Both modes then
            // move the paid lines into selrofen_u_orderdish and keep, copy or remove the table row
            // according to shop mode, wait_clear and clear_savetable.
            sqlStrings.Add(@"---------------------------------------------------------------------------------
-- 新扫码点餐3.0使用 食通天8
-- 结账过程 
-- exec pr_wct_checkout_balance_kz '123','1',1
---------------------------------------------------------------------------------
if exists(select 1 from sysobjects where name ='pr_wct_checkout_balance_kz' and type='P')
	drop proc pr_wct_checkout_balance_kz
");
            // Settles a bill whose payment rows were already written under @payno. The bill and
            // table are looked up from selrofen_u_checkout_master, so pr_wct_checkout_kz and
            // pr_wct_checkout_detail_kz must run first. Otherwise it fails with no master row.
            sqlStrings.Add(@"
CREATE proc pr_wct_checkout_balance_kz
(	
	@payno	 varchar(20), ----线下付款单号
	@kind    char(1),	  ----0先结模式 1--后结模式
	@int_people INT,      ----人数
	@kzorderno varchar(50) --客至订单号
)	
as
BEGIN 
	DECLARE @int_exists INT,@billno VARCHAR(15),@ls_pricekind	char(1)
	DECLARE @ls_errtext VARCHAR(500),@ldt_now DATETIME,@reuslt_point VARCHAR(200)
	DECLARE @ls_bustype	char(2),@tableno VARCHAR(4),@ll_int_id	int
	DECLARE @cp_weight	char(1),@ls_int_id varchar(255),
			@ls_state_cp	char(1),
			@ls_state_out	char(1)
	declare @ls_dishno_gq char(7),@ls_spec_qg varchar(20),@ldec_num numeric(10,2)
	declare @ldec_warn numeric(10,2),@int_flowID_gq INT	
	DECLARE @ldec_cost	numeric(18,2),@log		varchar(100)
	declare @operid_fix varchar(6)	
	DECLARE @ls_foodno VARCHAR(20),@foodno_prefix CHAR(1),@ls_getfoodno VARCHAR(20)----取餐号
	DECLARE @wct_fastmode VARCHAR(2),@wct_shopmode VARCHAR(2)
	DECLARE @memberno VARCHAR(20),@ldec_cost_detail NUMERIC(18,2)
	declare @wait_clear varchar(1)----是否启用待清
	declare @clear_savetable varchar(1)----是否保留台况
	declare @ldec_cost_2 numeric(18,2)
	declare @posno varchar(20)----机号
	declare @ls_can CHAR(1),@branchno varchar(10)

	SET @ls_errtext  = '成功!'
	set @int_exists = 0
	SET @ll_int_id	= 0
	set @ls_state_cp = '1' --厨打单
	set @ls_state_out = '2' --出品单
	
	if @int_people = 0 OR @int_people IS NULL SET @int_people = 1
	
	select top 1 @ldt_now = dt_date from  v_getdate
	
	select @ls_bustype = dbo.f_get_bustype(@ldt_now)
	
	SELECT TOP 1 @billno = ch_billno,@tableno = ch_tableno,@memberno = vch_memberno
	 FROM dbo.selrofen_u_checkout_master WHERE ch_payno = @payno
	
	IF @@ROWCOUNT = 0 
	BEGIN
		set @ls_errtext = '未找到营业主表数据！'
		GOTO deal_fail;
	end
	
	select @operid_fix = vch_value from selrofen_sys_parameter where vch_parameter = 'weixincode_operidfix'
	if isnull(@operid_fix,'') = '' or not exists(select 1 from selrofen_sys_operator where vch_operID = @operid_fix)
	begin
		set @operid_fix = '0000'
	end	
	
	--快餐模式详细 0 取餐号取餐（叫号取餐）1 服务员送餐
	Select @wct_fastmode = vch_value from selrofen_wx_parameter 
	where vch_parameter = 'wct_fastmode'
	
	if @wct_fastmode is null set @wct_fastmode = '1'	
	
	 --店铺营业模式：
	 --1 正餐模式（桌台模式） 这个情况就是桌台模式，保留台况用
	 --0 快餐模式（Q000的取餐模式　有桌号的服务员送餐模式）
	Select @wct_shopmode = vch_value from selrofen_wx_parameter 
	where vch_parameter = 'wct_shopmode'
	
	select top 1 @branchno = ch_branchno from selrofen_sys_company
	
	if @wct_shopmode is null set @wct_shopmode = '0'
	
	select @ls_pricekind = b.ch_pricekind from  selrofen_bt_table a,selrofen_bt_table_type b
	where a.ch_tableno = @tableno and a.ch_typeno = b.ch_typeno
	
	if @ls_pricekind is null set @ls_pricekind = '1'
	
	if @ls_pricekind <> '2' and @ls_pricekind <> '3'
	begin
		set @ls_pricekind = '1'
	end	
	
	----是否启用待清
	select @wait_clear = vch_value from selrofen_sys_parameter 
	where vch_parameter = 'wait_clear'
	if @wait_clear is null set @wait_clear = '0'
	
	----是否保留台况
	select @clear_savetable = vch_value from selrofen_sys_parameter 
	where vch_parameter = 'clear_savetable'
	if @clear_savetable is null set @clear_savetable = '0'
	

	set @ldec_cost = 0
	select @ldec_cost = round(sum(((num_num - num_back) * num_price + num_price_add ) * int_discount * 0.01),2)
	from v_u_orderdish
	where ch_billno = @billno and ch_tableno = @tableno and ch_presentflag <> 'Y' AND ISNULL(ch_payno,'') = ''
	
	if @ldec_cost is null set @ldec_cost = 0.00
	
	SELECT @ldec_cost_detail = SUM(num_payamount)  FROM dbo.selrofen_u_checkout_detail WHERE ch_payno = @payno
	
	if @ldec_cost_detail is null set @ldec_cost_detail = 0.00
	
	IF @ldec_cost <> @ldec_cost_detail
	BEGIN
		set @ls_errtext = '付款金额与应收金额不相等！'+'应收：'+CONVERT(VARCHAR(20),@ldec_cost) + '收到的付款:'+CONVERT(VARCHAR(20),@ldec_cost_detail)
		GOTO deal_fail;
	end
	
	-----生成取餐号
	if  @wct_shopmode = '0' 
	begin
	   IF @wct_fastmode = '0'
	   begin
		   SELECT TOP 1 @ls_foodno =dbo.f_get_foodno()
		   if len(@ls_foodno)>0
		   begin
			  update selrofen_sys_parameter set vch_value = convert(bigint,@ls_foodno) where vch_parameter='get_food_no'
			  select @foodno_prefix =isnull(vch_value,'1') from selrofen_sys_parameter where vch_parameter='foodno_prefix'
			  if @foodno_prefix is null or @foodno_prefix ='1'
				 set @ls_getfoodno ='A'+substring(@ls_foodno ,9,len(@ls_foodno))
			  else
				 set @ls_getfoodno =substring(@ls_foodno ,9,len(@ls_foodno))
		   end

			IF NOT EXISTS (SELECT 1 FROM selrofen_u_get_self WHERE ch_payno = @payno)
			begin
				INSERT INTO selrofen_u_get_self(ch_billno,ch_payno,ch_selfno,orderno,Ch_payflag,ch_origin,ch_state,Dt_operdate,Dt_selfdate,ch_print
				,contact,memberno,Vch_tel,Num_cost,vch_operid)
				VALUES(@billno,@payno,@ls_getfoodno,'','Y','WO','N',@ldt_now,NULL,'N'
				,'',@memberno,'',@ldec_cost,@operid_fix)
			END
		END
		ELSE
		BEGIN
			SET @ls_getfoodno = ''----送餐模式用餐桌号这个不用生成了
		end
	END
	
	
	if (@wct_shopmode = '1' and @kind = '1')
	begin
		select @posno = vch_value from selrofen_sys_parameter where vch_parameter = 'sle_wct3_hint'
		if @posno is null set @posno = ''
		if @posno <> ''
		begin
			insert into selrofen_u_wct3_hint(ch_billno,ch_payno,ch_tableno,dt_operdate,ch_state,vch_memo,ch_type,posno,ch_read,dt_update)
			values(@billno,@payno,@tableno,@ldt_now,'0','','1',@posno,'N',null)
		end
	end
	
	----将记录加入桌台营业主表	-----------kind = 0先结模式 @wct_shopmode = 0快餐模式
	IF @kind = '0' 
	begin
		if not exists(select top 1 1 from selrofen_u_master where ch_billno = @billno)
		begin
			insert into selrofen_u_master (ch_billno,ch_state,vch_operID,dt_operdate,ch_bustype,ch_origin)
			values (@billno,'1',@operid_fix,@ldt_now,@ls_bustype,'WO');
			if @@error <> 0
			begin
				set @ls_errtext = '加入桌台营业主表失败！'
				goto deal_fail
			end
	    end 
		
		if not exists(select top 1 1 from selrofen_u_tmp_table where ch_billno = @billno and ch_tableno = @tableno)
		begin
			insert selrofen_u_tmp_table
				(ch_billno,ch_tableno,ch_state,int_person,ch_price,vch_operID,dt_operdate,
				 int_print,num_cost,num_deposit,vch_waiter,vch_memo,ch_status, ch_remove,ch_kind,dt_status,dt_service_begin,vch_wbillno,ch_getfoodno,ch_payno,ch_savepay)
			values 
				(@billno,@tableno,'1',@int_people,@ls_pricekind,@operid_fix,@ldt_now,
				 0,@ldec_cost,0,null,'','2','0','1',@ldt_now,@ldt_now,'',@ls_getfoodno,@payno,'Y')
			if @@error <> 0
			begin
				set @ls_errtext = '生成开台表失败！'
				goto deal_fail
			end
		end
	
		If @cp_weight <> '1'
		begin
			EXECUTE  pr_cp_print_log  @billNo ,@tableNo,@ls_state_cp ,'0000' ,0,'1','1'
			if Not (@@error = 0 ) 
			begin
				set @ls_errtext = '厨打更新信息失败！'
				goto deal_fail				
			end 
		end
		else
		begin
			EXECUTE  pr_cp_print_log  @billNo ,@tableNo,@ls_state_cp ,'0000' ,0,'2','1'
			if Not (@@error = 0 ) 
			begin
				set @ls_errtext = '厨打更新信息失败！'
				goto deal_fail		
			end 

			--称重菜品首次落单打通知单
			if exists(select 1 from selrofen_sys_parameter where vch_parameter = 'cp_weight_print_info' and vch_value = '1')
			begin
				EXECUTE  pr_cp_print_log  @billNo ,@tableNo,'W','0000',0,'3','1'
				if Not (@@error = 0 ) 
				begin
				set @ls_errtext = '厨打更新信息失败！'
				goto deal_fail		
				end
			end
		end  
		
		EXECUTE pr_cp_print_outlog @billNo ,@tableNo,@ls_state_out ,'0000',0,'1','1'			
		if Not (@@error = 0 ) 
		begin
			set @ls_errtext = '出品更新信息失败！'
			goto deal_fail					
		END
		
		---给付款单据号
		Update selrofen_u_tmp_orderdish set ch_payno = @payno 
		where ch_billno = @billno and ch_tableno = @tableno and ch_payno is null  and isnull(ch_print,'N' ) <> 'Y' 		
		
		if exists(select 1 from selrofen_sys_parameter where vch_parameter = 'cbx_weixin_zdprint' and vch_value = '1')
		begin
			set @ls_int_id = ''
			select @ls_int_id = @ls_int_id + ',' + convert(varchar(10),int_id) 
			from selrofen_u_tmp_orderdish 
			where ch_billno = @billno and ch_tableno = @tableno and ch_payno = @payno
			if @@ROWCOUNT > 0
			begin
				select @ls_int_id = @ls_int_id + ','
				EXECUTE pr_wxsf_zdprint_bill @billNo,@tableno,'','3','0000',@ls_int_id,@reuslt_point OUTPUT
			end
		end
		
		--生成待称重确认记录
		Insert into selrofen_u_seafood_out
		(ch_billno,ch_tableno,int_id,vch_spec,num_num,num_real,ch_state ,vch_operID,dt_operdate)
		Select a.ch_billno,a.ch_tableno,a.int_id,a.vch_spec,a.num_num,a.num_num,'1','0000',@ldt_now
		from selrofen_u_tmp_orderdish a,selrofen_bt_dish b
		where a.ch_tableno = @tableNo and a.ch_billno = @billNo and ch_payno = @payno
		and a.ch_dishno = b.ch_dishno and b.ch_editnumflag = 'Y' and a.ch_suitflag <> 'P'
		and not exists ( select 1 from selrofen_u_seafood_out where a.ch_billno = ch_billno and a.ch_tableno = ch_tableno and a.int_id = int_id)
		if @@rowcount > 0
		begin
			update selrofen_u_tmp_orderdish set ch_preflag = '1' 
			from selrofen_u_seafood_out
			where selrofen_u_seafood_out.ch_tableno = selrofen_u_tmp_orderdish.ch_tableno 
				and selrofen_u_seafood_out.ch_billno = selrofen_u_tmp_orderdish.ch_billno 
		      		and selrofen_u_seafood_out.int_id = selrofen_u_tmp_orderdish.int_id 
				and selrofen_u_seafood_out.ch_state = '0'
				and selrofen_u_tmp_orderdish.ch_billno = @billNo 
				and selrofen_u_tmp_orderdish.ch_tableno = @tableNo
		end

		if @@error <> 0  
		begin
			set @ls_errtext = '生成待称重确认记录失败！'
			goto deal_fail	
		end

		--生成待出品日志 
		Insert into selrofen_u_out
		(ch_billno,ch_tableno,int_id,ch_dishno,vch_spec,num_num,num_out,num_price,
		dt_operdate,dt_warn,dt_warn2,int_barcode)  
		Select a.ch_billno,a.ch_tableno,a.int_id,a.ch_dishno,a.vch_spec,a.num_num,0,a.num_price,
		a.dt_operdate,dateadd(mi,IsNull(b.int_outminute,60),@ldt_now), 
		dateadd(mi,IsNull(b.int_outminute2,60),@ldt_now),a.int_flowID_tmp
		from selrofen_u_tmp_orderdish a,selrofen_cp_dish_print b
		where	a.ch_dishno = b.ch_dishno and a.ch_billno = @billNo
			and a.ch_tableno = @tableNo and ch_payno = @payno
			and a.ch_suitflag <> 'P' and b.ch_outflag = '1'
			and b.ch_kind = '1' and a.ch_dishno not in ('77777','zzc99')
			and isnull(a.ch_orderstate,'1') <> '3'
			and a.num_num - a.num_back <> 0
			and ( not exists (select 1 from selrofen_u_out c where c.ch_billno = a.ch_billno and c.ch_tableno = a.ch_tableno and c.int_id = a.int_id) )
			and ( not exists (select 1 from selrofen_u_out_log d where d.ch_billno = a.ch_billno and d.ch_tableno = a.ch_tableno and d.int_id = a.int_id))
		if @@error <> 0 
		begin
			set @ls_errtext = '生成出品记录失败！'
			goto deal_fail					
		end   
   
    
		update selrofen_u_tmp_orderdish set ch_print = 'Y' 
		where int_flowid in (select int_flowid from selrofen_u_tmp_orderdish
							where ch_billno = @billNo and ch_tableno = @tableNo and isnull( ch_print,'N' ) = 'N')
	
		if Not (@@error = 0 ) 
		begin
			set @ls_errtext = '更新厨打标志失败！'
			goto deal_fail					
		END
		
		------沽清处理begin
		declare cursor_gq cursor for 
			select ch_dishno,isnull(vch_spec,''),isnull((num_num - num_back),0)
			 from selrofen_u_tmp_orderdish
			where ch_billno = @billno and ch_tableno = @tableno
		open cursor_gq
		fetch cursor_gq into @ls_dishno_gq,@ls_spec_qg,@ldec_num
		while (@@fetch_status = 0)
		begin
			if exists (select 1 from selrofen_u_dish_warn where ch_dishno = @ls_dishno_gq and isnull(vch_spec,'') = @ls_spec_qg
				and dt_operdate <= GetDate() and dt_end >= Getdate() and ch_state = '1')
			begin
				select @ldec_warn = IsNull(num_warn - num_sale,0), @int_flowID_gq = int_flowID
				  from selrofen_u_dish_warn where ch_dishno = @ls_dishno_gq and isnull(vch_spec,'') = @ls_spec_qg
					and dt_operdate <= GetDate() and dt_end >= Getdate() and ch_state = '1'

				if @ldec_warn >= @ldec_num 
				begin
					Update selrofen_u_dish_warn Set num_sale = num_sale + @ldec_num	where int_flowID = @int_flowID_gq
				end
				else
				begin
					Update selrofen_u_dish_warn Set num_sale = num_warn	where int_flowID = @int_flowID_gq
				end
			end		
			fetch cursor_gq into @ls_dishno_gq,@ls_spec_qg,@ldec_num
		end
		close cursor_gq
		DEALLOCATE cursor_gq
		------沽清处理end

	END-----------kind = 0先结模式
	ELSE
	BEGIN
		---给付款单据号
		Update selrofen_u_tmp_orderdish set ch_payno = @payno 
		where ch_billno = @billno and ch_tableno = @tableno and ch_payno is null 
	end

	IF @kind = '1'
	begin
		--提成处理套菜分配问题
		EXECUTE pr_deal_suitprice @payno
		if Not (@@error = 0 )
		begin
			set @ls_errtext = '处理套菜价格失败！'
			goto deal_fail						
		end
		
		--提成需要循环
		DECLARE @flowid INT,				@id  INT,				@num		DECIMAL(18,2), @add DECIMAL(18,2)
		DECLARE @dis DECIMAL(18,2),		@waiter		VARCHAR(10),  @suitflag  CHAR(1),	@presentflag CHAR(1)
		DECLARE @price_suit DECIMAL(18,2),  @vch_operid VARCHAR(10),@deductflag CHAR(1),	  @deducttype CHAR(1),	@int_deduct		INT,@num_deduct DECIMAL(18,2)
		DECLARE @dishflag   CHAR(1),		@dishtype CHAR(1),		@dish_deduct INT,		  @num_dish_deduct DECIMAL(18,2)
		DECLARE @saleflag   CHAR(1),		@saletype CHAR(1),		@sale_deduct INT,		  @num_sale  DECIMAL(18,2), @editnumflag CHAR(1)
		DECLARE @weigh_deduct CHAR(1),		@back  DECIMAL(18,2),	@service_dedu	 DECIMAL(18,2),  @flowid6 INT, @flowid7 INT
		DECLARE @price NUMERIC(18,2),@dishno VARCHAR(10)
		
			
		SELECT @weigh_deduct = vch_value FROM dbo.selrofen_sys_parameter WHERE vch_parameter = 'weigh_deduct' ;
		
		IF @weigh_deduct IS NULL OR RTRIM(LTRIM(@weigh_deduct)) = ''
			SET @weigh_deduct = '0'	
		
		DECLARE cur_waitsale CURSOR FOR
		  SELECT int_flowID,   int_id,		num_num,   num_back,  num_price,	num_price_add,  'ch_dishno' = selrofen_u_tmp_orderdish.ch_dishno,
			int_discount,     'vch_waiter' = ISNULL(vch_waiter,''), 'ch_suitflag' = selrofen_u_tmp_orderdish.ch_suitflag,	 ch_presentflag, 
			 num_price_suit,   vch_operID,	 ch_deductflag,	 ch_deducttype, 'int_deduct'= ISNULL(int_deduct,0),	 'num_deduct' = ISNULL(num_deduct,0.00),
				 'ch_dishflag' = ISNULL(selrofen_bt_dish.ch_dishflag,'N'), ch_dishtype, 'int_dish_deduct' = ISNULL(int_dish_deduct,0), 'num_dish_deduct' = ISNULL(num_dish_deduct,0.00) ,
				 ch_saleflag, ch_saletype,	 'int_sale_deduct' = ISNULL(int_sale_deduct,0), 'num_sale' = ISNULL(num_sale,0.00),
				 ch_editnumflag   	FROM selrofen_u_tmp_orderdish,
			 selrofen_bt_dish
	   WHERE ( selrofen_u_tmp_orderdish.ch_dishno = selrofen_bt_dish.ch_dishno )
		and ( selrofen_u_tmp_orderdish.ch_billno = @billno )
		 AND ch_payno = @payno;
	         
		 OPEN cur_waitsale;
		 FETCH cur_waitsale into @flowid, @id,@num,@back,@price,@add,@dishno,
				@dis,@waiter,@suitflag,@presentflag,
				@price_suit,@vch_operid,@deductflag,@deducttype,@int_deduct,@num_deduct,
					@dishflag,@dishtype,@dish_deduct,@num_dish_deduct,
					@saleflag,@saletype,@sale_deduct,@num_sale,
					@editnumflag;
					 
		WHILE @@FETCH_STATUS = 0
		BEGIN		
			--服务员提成 
			if @deductflag = 'Y' and @presentflag <> 'Y' 
			BEGIN
				SET @service_dedu = 0
				
				if @deducttype = '2' --定额提成
					BEGIN
						--如果是称重菜品，同时称重菜品提成不计算数量
						if @editnumflag = 'Y' and @weigh_deduct = '1' 
							BEGIN  
								If @num - @back > 0 
									SET @service_dedu = @num_deduct
								Else
									SET @service_dedu = 0
							End
						else
							SET @service_dedu = @num_deduct * (@num - @back)
						
					End
				ELSE IF @deducttype = '3' --折前比例提成
					BEGIN
						if @suitflag = 'Y' 
							SET @service_dedu = (@price_suit + @add) * @int_deduct * 0.01
						else
							SET @service_dedu = ((@num - @back) * @price + @add) * @int_deduct * 0.01
					End
				else        --折后比例提成
					BEGIN
						if @suitflag = 'Y' 
							SET @service_dedu = (@price_suit + @add) * @int_deduct * 0.01 --* @dis * 0.01
						else
							SET @service_dedu = ((@num - @back) * @price + @add) * @int_deduct * 0.01 * @dis * 0.01
					End
				
				 
				if @waiter <> '' and @service_dedu <> 0 --如果不存在服务员，则不插入记录
					BEGIN
						--先删后插,防止反结账导致多算提成
						SET @flowid6 = 0
						select TOP 1 @flowid6 = int_flowid  from selrofen_u_orderdish_log
						where ch_billno = @billno and ch_tableno = @tableno and int_id = @id and ch_type = '6';
						
						if @@ROWCOUNT > 0 
							Begin
								DELETE from selrofen_u_orderdish_log where int_flowid = @flowid6;
							END
							
						Insert into selrofen_u_orderdish_log(ch_type,vch_impower,vch_operID,dt_operdate,int_id, ch_billno,ch_tableno,vch_reason,num_service)
						values('6',@waiter,'0000',@ldt_now,@id,@billno,@tableno,'服务员提成',@service_dedu);
					
					End
			End
			----服务员提成完成 ------------------------------------
			
			--点菜员提成
			if @dishflag = 'Y' and @presentflag <> 'Y' 
			BEGIN
				SET @service_dedu = 0
				if @dishtype = '2' --定额提成
					--如果是称重菜品，同时称重菜品提成不计算数量
					Begin
						if @editnumflag = 'Y' AND @weigh_deduct = '1' 
							BEGIN  
								If @num - @back > 0 
									SET @service_dedu = @num_dish_deduct
								Else
									SET @service_dedu = 0
							End 
						else
							SET @service_dedu = @num_dish_deduct * (@num - @back)
					End
				ELSE if @dishtype = '3' --折前比例提成
					BEGIN
						if @suitflag = 'Y' 
							SET @service_dedu = (@price_suit + @add) * @dish_deduct * 0.01
						else
							SET @service_dedu = ((@num - @back) * @price + @add) * @dish_deduct * 0.01
					end 
				else                       --折后比例提成
					BEGIN
						if @suitflag = 'Y' 
							SET @service_dedu = (@price_suit + @add) * @dish_deduct * 0.01 --* @dis * 0.01
						else
							SET @service_dedu = ((@num - @back) * @price + @add) * @dish_deduct * 0.01 * @dis * 0.01
					End
				
				
				if @vch_operid <> '' and @service_dedu <> 0 
					--先删后插,防止反结账导致多算提成 SP_HELP selrofen_u_orderdish_log
					BEGIN
						SET @flowid7 = 0
						
						select TOP 1 @flowid7 = int_flowid  from selrofen_u_orderdish_log
						where ch_billno = @billno and ch_tableno = @tableno and int_id = @id and ch_type = '7';
						if @@ROWCOUNT > 0 
							BEGIN
								DELETE from selrofen_u_orderdish_log where int_flowid = @flowid7;
							END 
							
						Insert into selrofen_u_orderdish_log(ch_type,vch_impower,vch_operID,dt_operdate,int_id, ch_billno,ch_tableno,vch_reason,num_service)
						values ('7',@vch_operid,'0000',@ldt_now,@id,@billno,@tableno,'点菜员提成',@service_dedu);
					end 
			End
			----点菜员提成完成 ------------------------------------
			
			---推销员提成-------------------------
			if @saleflag = 'Y' 
			BEGIN
				if @presentflag = 'Y' 
					SET @service_dedu = 0
				ELSE
					BEGIN
					SET @service_dedu = 0
					
					if @Saletype = '2' --定额提成
						BEGIN
							--如果是称重菜品，同时称重菜品提成不计算数量
							if @editnumflag = 'Y' and @weigh_deduct = '1'   
								BEGIN
									If @num - @back > 0 
										SET @service_dedu = @num_sale
									Else
										SET @service_dedu = 0
								eND
							else
								SET @service_dedu = @num_sale * (@num - @back)
						end 
					ELSE IF @Saletype = '3'   --折前比例提
						BEGIN
							if @suitflag = 'Y' 
								SET @service_dedu = (@price_suit + @add) * @sale_deduct * 0.01
							else
								SET @service_dedu = ((@num - @back) * @price + @add) * @sale_deduct * 0.01
						end 
					eLSE                       --折后比例提成
						BEGIN
							if @suitflag = 'Y' 
								SET @service_dedu = (@price_suit + @add) * @sale_deduct * 0.01 --* @dis * 0.01
							else
								SET @service_dedu = ((@num - @back) * @price + @add) * @sale_deduct * 0.01 * @dis * 0.01
						eND					
					END
					
				update selrofen_u_orderdish_log set num_service = isnull(@service_dedu,0.00) ,vch_reason = '推销员提成'
				where int_id= @id and ch_billno = @billno and ch_tableno = @tableno  and ch_type = '5';	
			End
			---推销员提成完成-------------------------
						
			FETCH NEXT FROM cur_waitsale into @flowid, @id,@num,@back,@price,@add,@dishno,
				@dis,@waiter,@suitflag,@presentflag,
				@price_suit,@vch_operid,@deductflag,@deducttype,@int_deduct,@num_deduct,
					@dishflag,@dishtype,@dish_deduct,@num_dish_deduct,
					@saleflag,@saletype,@sale_deduct,@num_sale,
					@editnumflag;
		END
		CLOSE cur_waitsale;
		DEALLOCATE cur_waitsale;
		----------------提成完成----------------------------------------------------------------------------
	end


	---点菜表cybr_u_tmp_orderdish
	delete from selrofen_u_orderdish where ch_payno = @payno 
	IF Not (@@error = 0 )
	begin
		set @ls_errtext = '删除点菜明细失败！'
		goto deal_fail			
	end
	
	INSERT INTO selrofen_u_orderdish (ch_billno ,         ch_tableno ,          int_id ,          ch_dishno ,          vch_spec ,          int_suititem ,          num_num ,
		  num_back ,          num_price ,          num_price_org ,          num_price_add ,          num_price_add_tmp ,          num_price_suit ,          int_discount ,
		  ch_consult ,          ch_suitflag ,          ch_suitno ,          ch_presentflag ,          ch_hungflag ,          vch_operID ,          dt_operdate ,
		  vch_computer ,          ch_payno ,          vch_waiter ,          parent_flowid ,          vch_out_operid ,          dt_out_operdate ,          ch_orderstate ,
		  ch_print ,          ch_changedishno ,          dt_orderdate ,          vch_chktext ,          ch_seat ,          ch_seatdishno ,          wirless_time ,
		  int_flowid_tmp ,          ch_preflag )
	 SELECT ch_billno ,         ch_tableno ,          int_id ,          ch_dishno ,          vch_spec ,          int_suititem ,          num_num ,
			  num_back ,          num_price ,          num_price_org ,          num_price_add ,          num_price_add_tmp ,          num_price_suit ,          int_discount ,
			  ch_consult ,          ch_suitflag ,          ch_suitno ,          ch_presentflag ,          ch_hungflag ,          vch_operID ,          dt_operdate ,
			  vch_computer ,          ch_payno ,          vch_waiter ,          parent_flowid ,          vch_out_operid ,          dt_out_operdate ,          ch_orderstate ,
			  ch_print ,          ch_changedishno ,          dt_orderdate ,          vch_chktext ,          ch_seat ,          ch_seatdishno ,          wirless_time ,
			  int_flowid_tmp ,          ch_preflag
			  FROM  dbo.selrofen_u_tmp_orderdish
			  WHERE ch_payno = @payno

	IF Not (@@error = 0 )
	begin
		set @ls_errtext = '生成点菜明细失败！'
		goto deal_fail		
	end	
	
	delete from selrofen_u_tmp_orderdish where ch_payno = @payno
	
	set @ldec_cost_2 = 0
	select @ldec_cost_2 = round(sum(((num_num - num_back) * num_price + num_price_add ) * int_discount * 0.01),2)
	from v_u_orderdish
	where ch_billno = @billno and ch_tableno = @tableno and ch_presentflag <> 'Y'	
	
	if @ldec_cost_2 is null set @ldec_cost_2 = 0	
	
	update selrofen_u_tmp_table set ch_savepay = 'Y',ch_payno = @payno,ch_status = '2',dt_status = @ldt_now,ch_lockflag = 'N',num_cost = @ldec_cost_2,int_person = @int_people
	where ch_billno = @billno and ch_tableno = @tableno
	IF Not (@@error = 0 )
	begin
		set @ls_errtext = '修改桌台状状态失败！'
		goto deal_fail		
	END
	
	
	------微餐厅扫码点菜打印结账单
	IF EXISTS(SELECT 1 FROM selrofen_sys_parameter WHERE vch_parameter = 'cbx_weixin_billprint' AND vch_value = '1')
	begin
		EXECUTE pr_wxsf_zdprint_bill @billNo,@tableno,@payno,'1',@operid_fix,'',@reuslt_point OUTPUT	
	end	
	
	----临时表转正式表-----------------------------
	--开台表
	IF @wait_clear = '0' AND @wct_shopmode = '1' --启用了待清不需要转
	BEGIN
		delete from selrofen_u_table 
		WHERE ch_billno = @billno AND ch_tableno = @tableno AND exists(select 1 from selrofen_u_tmp_table where ch_billno = selrofen_u_tmp_table.ch_billno 
		AND ch_tableno = selrofen_u_tmp_table.ch_tableno  AND ch_payno = @payno)
		if Not (@@error = 0 )
		begin
			SELECT @ls_errtext='结账失败[1]！' 
			goto deal_fail		
		end		
		
		--插入数据
		insert into selrofen_u_table(ch_billno,ch_tableno,ch_state,ch_price,int_person,vch_memo,vch_operID,dt_operdate,vch_cancel,dt_cancel,int_print,num_cost,ch_payno,num_deposit,ch_continue,ch_upflag,vch_waiter,ch_wayno,vch_markid,vch_carid,num_trans_service,dt_service_begin,ch_status,dt_status,ch_remove,ch_lockflag,ch_lockman,ch_bookno,ch_kind,num_book,int_seat,ch_workno,vch_memberno,ch_hqflag,dt_selftimebegin,dt_selftimeout,dt_selfremindtime,ch_remindflag,ch_selfflag,ch_savepay,vch_weix,vch_old_billno,vch_wbillno)
		SELECT ch_billno,ch_tableno,ch_state,ch_price,int_person,vch_memo,vch_operID,dt_operdate,vch_cancel,dt_cancel,int_print,num_cost,ch_payno,num_deposit,ch_continue,ch_upflag,vch_waiter,ch_wayno,vch_markid,vch_carid,num_trans_service,dt_service_begin,ch_status,dt_status,ch_remove,ch_lockflag,ch_lockman,ch_bookno,ch_kind,num_book,int_seat,ch_workno,vch_memberno,ch_hqflag,dt_selftimebegin,dt_selftimeout,dt_selfremindtime,ch_remindflag,ch_selfflag,ch_savepay,vch_weix,vch_old_billno,vch_wbillno
		 from  selrofen_u_tmp_table 
		 where ch_billno = @billno AND ch_tableno = @tableno AND ch_payno = @payno
		  
		if Not (@@error = 0 )
		begin
			SELECT @ls_errtext='结账失败[2]' 
			goto deal_fail			
		end	
	END
	
	insert into selrofen_u_table (ch_billno, ch_tableno, ch_state, ch_price, int_person, vch_memo, vch_operID, dt_operdate, vch_cancel, dt_cancel, int_print, num_cost, ch_payno, num_deposit, ch_continue, ch_upflag, vch_waiter, ch_wayno, vch_markid, vch_carid, num_trans_service, dt_service_begin, ch_status, dt_status, ch_remove, ch_lockflag, ch_lockman, ch_bookno, ch_kind, num_book, int_seat, ch_workno, vch_memberno, ch_hqflag, dt_selftimebegin, dt_selftimeout, dt_selfremindtime, ch_remindflag, ch_selfflag, ch_savepay, vch_weix, vch_old_billno, vch_wbillno,ch_getfoodno )
	select ch_billno, ch_tableno, ch_state, ch_price, int_person, vch_memo, vch_operID, dt_operdate, vch_cancel, dt_cancel, int_print, num_cost, ch_payno, num_deposit, ch_continue, ch_upflag, vch_waiter, ch_wayno, vch_markid, vch_carid, num_trans_service, dt_service_begin, ch_status, dt_status, ch_remove, ch_lockflag, ch_lockman, ch_bookno, ch_kind, num_book, int_seat, ch_workno, vch_memberno, ch_hqflag, dt_selftimebegin, dt_selftimeout, dt_selfremindtime, ch_remindflag, ch_selfflag, ch_savepay, vch_weix, vch_old_billno, vch_wbillno ,ch_getfoodno 
	from selrofen_u_tmp_table
	where ch_billno = @billno and ch_tableno = @tableno and not exists(select 1 from 
	selrofen_u_table where ch_billno = @billno and ch_tableno = @tableno ) 
	
	if @@error <> 0
	begin
		SET @ls_errtext='结账失败[3]' 
		goto deal_fail	
	end

	------暂结状态
	IF @wct_shopmode = '1'  and @kind = '0'------先结正餐模式固定保留台况
	begin
		UPDATE selrofen_u_tmp_table SET ch_payno = '',ch_status = '2',ch_savepay = 'Y' WHERE ch_billno = @billno AND isnull(ch_payno,'') = @payno ; 
		if Not (@@error = 0 )
		begin
			SELECT @ls_errtext='结账失败[2.1]' 
			goto deal_fail		
		END
		
		UPDATE selrofen_u_table SET ch_payno = '' WHERE ch_billno = @billno AND ch_payno = @payno
		if Not (@@error = 0 )
		begin
			SELECT @ls_errtext='结账失败[2.2]' 
			goto deal_fail		
		end		
	end
	IF @clear_savetable = '1' AND @wct_shopmode = '1' and @kind <> '0'
	BEGIN
		UPDATE selrofen_u_tmp_table SET ch_payno = '',ch_status = '2',ch_savepay = 'Y' WHERE ch_billno = @billno AND isnull(ch_payno,'') = @payno ; 
		if Not (@@error = 0 )
		begin
			SELECT @ls_errtext='结账失败[2.1]' 
			goto deal_fail		
		END
		
		UPDATE selrofen_u_table SET ch_payno = '' WHERE ch_billno = @billno AND ch_payno = @payno
		if Not (@@error = 0 )
		begin
			SELECT @ls_errtext='结账失败[2.2]' 
			goto deal_fail		
		end		
	END
	ELSE
	BEGIN
		IF @wait_clear = '0'  AND @wct_shopmode = '1'--启用了待清不需要转
		begin
			delete from selrofen_u_tmp_table 
			WHERE ch_billno = @billno AND ch_payno = @payno AND ch_tableno = @tableno; -----------与原来的有差异
			if Not (@@error = 0 )
			begin
				SELECT @ls_errtext='结账失败[3]' 
				goto deal_fail	
			END
		end
	end
	---------------------------------111111
	
	if not(@wct_shopmode = '1'  and @kind = '0')
	begin
		IF (@wct_shopmode = '0' or @clear_savetable = '0') 
		BEGIN
			delete from selrofen_u_tmp_table 
			WHERE ch_billno = @billno AND ch_payno = @payno AND ch_tableno = @tableno ; -----------与原来的有差异
			if Not (@@error = 0 )
			begin
				SELECT @ls_errtext='结账失败[3]' 
				goto deal_fail	
			END
		end
	end

	--------客致关联表
	--if not exists(select 1 from selrofen_kz_order_bill where ch_billno = @billno )
	--begin
	--	insert into selrofen_kz_order_bill(kzorderno,ch_billno,dt_operdate,iskz)
	--		values(@kzorderno,@billno,@ldt_now,'1')
	--	if @@error <> 0 
	--	begin
	--		set @ls_errtext = '写落单关联日志失败！'
	--		goto deal_fail				
	--	end   			
	--end

	SET @log = '微餐厅3结账:' 
	InSert Into selrofen_sys_journal(vch_module, vch_function, vch_description, vch_billtype, vch_billno, vch_operid, vch_powerid, dt_operdate, vch_computer)
	Values ('前台营业日志', '结算', @log, '', @billno, '0000', '', @ldt_now, 'WCT3')
	if @@error <> 0 
	begin
		set @ls_errtext = '写落单日志失败！'
		goto deal_fail				
	end   
	

	SELECT 'retcode' = 'Y',
		   'retmess' = '成功',
			'billno' = RTRIM(@billno),
			'tableno' = RTRIM(@tableNo),
			'payno' = RTRIM(@payno),
			'getfoodno'	= RTRIM(@ls_getfoodno)
	RETURN
	
	deal_fail:
	
	SELECT 'retcode' = 'N',
		   'retmess' = '失败'+@ls_errtext,
	       	'billno' = '',
			'tableno' = '',
			'payno' = '',
			'getfoodno'	= ''
	return
	
END
");
            // Drops pr_wct_checkout_detail_kz when present. In the procedure created next,
            // @num_payrealamount is kept only for pay modes 'Z2' and '02' and is zeroed for every
            // other mode. Modes 'ZW' and 'ZA' also get a selrofen_sys_alipay_order row typed 'W'
            // or 'P' with state 'N', and for them vch_voucherno stores the trade number instead of
            // the member number. num_realamount always equals @payamount at rate 1, the change
            // columns are 0, and @voucherno is stored in vch_no. ch_offline_wxpayflag is 'N' only
            // for 'WP'. Each call adds one row, so a split payment needs one call per mode.
            sqlStrings.Add(@"--------------------食通天8 扫码点菜3.0使用　武汉那边手机端使用------------------------
--  结账生成结账明细表数据
--  执行例子: exec pr_wct_checkout_detail_kz  'B0118090400001', 'PWX18090400001', '014', '0', 10.00, 0, 0, 'Y', '13800000000'
--  'retcode' = 'N', 'msg' = @err_msg返回成功根据前面两列判断，请看下面明细
--------------------食通天8 扫码点菜3.0使用------------------------
if exists(select 1 from sysobjects where name = 'pr_wct_checkout_detail_kz' and type = 'P')
    drop proc pr_wct_checkout_detail_kz
");
            // Writes one payment row for @payno into selrofen_u_checkout_detail. It must run before
            // pr_wct_checkout_balance_kz, which compares these amounts to the amount owed.
            sqlStrings.Add(@"

create procedure pr_wct_checkout_detail_kz
( 
	@payno       varchar(20),--线下付款单号 
    @paymodeno  char(2), --付款方式
    @payamount   numeric(10,2),--付款金额,
    @change      numeric(10,2),--找零
    @voucherno   varchar(30), --券号，
    @cardno      varchar(30), --卡面号
    @card_remain  numeric(10,2),--消费前余额
    @card_point   numeric(10,2),--消费前余额积分
    @hqflag      char(1), --Y--连锁  N--本地
    @kind        char(1), --默认为0（预留) 
    @num_payrealamount NUMERIC(10,2),----付款实际金额会员卡支付的时候要调f_m_get_price得到，不加密的金额
    @memberno    VARCHAR(20),----会员号、银行卡号等
    @membername  VARCHAR(50),----会员名称 
    @ch_trade_no VARCHAR(30) ----微信支付交易号
 )
as
begin
	
	DECLARE @err_msg    VARCHAR(100)
    DECLARE @ldt_now DATETIME,@ls_bustype VARCHAR(2)
    DECLARE @dt_date	datetime	-- 最大日结时间

    IF @paymodeno <> 'Z2' AND @paymodeno <> '02'
    BEGIN
		SET @num_payrealamount = 0.00
    end

	select top 1 @ldt_now = dt_date from  v_getdate
	select @dt_date = convert(datetime,(convert(varchar(10),isnull(DATEADD(day, 1, max(dt_date)), getdate()),120 ) + ' 00:00:00'),120 )  from selrofen_u_day_sumup;
	
	select @ls_bustype = dbo.f_get_bustype(@ldt_now)
	
	IF @paymodeno = 'ZW'-----聚合支付-微信
	BEGIN
		INSERT INTO selrofen_sys_alipay_order(
			ch_type,ch_payno,ch_payno_pre,num_payamount,ch_bar_code,ch_trade_no,ch_state,vch_memo)
		VALUES ('W', @payno, '', @payamount, '', @ch_trade_no, 'N', CONVERT(VARCHAR(10),@ldt_now,120));
	END;
	ELSE IF @paymodeno = 'ZA'-----聚合支付-支付宝
	BEGIN
		INSERT INTO selrofen_sys_alipay_order(
			ch_type,ch_payno,ch_payno_pre,num_payamount,ch_bar_code,ch_trade_no,ch_state,vch_memo)
		VALUES ('P', @payno, '', @payamount, '', @ch_trade_no, 'N', CONVERT(VARCHAR(10),@ldt_now,120));
	END;	
	
	--付款明细
	Insert into selrofen_u_checkout_detail
		(ch_payno,ch_paymodeno,num_rate,num_payamount,num_change,num_change_rmb,num_amount_diff,num_realamount,num_face,
		 num_card_remain,num_card_point,num_point,vch_operID,
		 dt_operdate,vch_computer,vch_voucherno,
		 vch_memo,ch_offline_wxpayflag,vch_cardno,vch_vouchername,ch_hqflag,num_payrealamount,vch_no)		
	VALUES 
		(@payno,@paymodeno,1,@payamount,0,0,0,@payamount,0,@card_remain,@card_point ,0,'0000',
		@ldt_now,'WCT3',CASE WHEN (@paymodeno = 'ZW' OR @paymodeno = 'ZA') THEN @ch_trade_no ELSE @memberno end,
		'',CASE WHEN (@paymodeno = 'WP' )  THEN 'N' ELSE 'Y' end,@cardno,@membername,@hqflag,@num_payrealamount,@voucherno)
		
	if @@error <> 0 
	begin
		set @err_msg = '插入付款明细数据失败！'
		goto Lable_err				
	end   
	
	SELECT 'retcode' = 'Y',
		   'retmess' = '成功'
	
    ----正确返回
	RETURN
         
    Lable_err:
		SELECT 
		'retcode' = 'N',   ----是否成功
		'retmess' = '错误'+@err_msg----异常信息
	RETURN	
	
		
end
");
            // Drops pr_wct_checkout_kz when present. The procedure created next stamps the master
            // row with the operator named by parameter weixincode_operidfix. It falls back to
            // '0000' when that value is empty or names no existing operator. dt_date is set to
            // midnight of the day after the latest selrofen_u_day_sumup date, or to today's
            // midnight when that table has no rows. num_cost and num_invoice both take @cost, and
            // the service, low-spend, discount and gift amounts are written as 0.
            sqlStrings.Add(@"--------------------食通天8 扫码点菜3.0使用　武汉那边手机端使用------------------------
--	结账生成结账主表
--	执行例子 : exec pr_wct_checkout_kz  'B0118090400001','PWX18090400001','014','0',10.00,0,0,'Y','13800000000'
--	'retcode' = 'N', 'msg' = @err_msg　返回成功根据前面两列判断，请看下面明细
--------------------食通天8 扫码点菜3.0使用------------------------
if exists(select 1 from sysobjects where name ='pr_wct_checkout_kz' and type = 'P')
	drop proc pr_wct_checkout_kz");
            // Inserts the selrofen_u_checkout_master row for @payno with state 'Y'.
            // pr_wct_checkout_balance_kz finds the bill and table through this row, so it must
            // exist first.
            sqlStrings.Add(@"
create procedure pr_wct_checkout_kz
( 
	@billno	 	varchar(20),--线下单号 
    @payno      varchar(20),--线下付款单号
    @tableno    VARCHAR(6),---桌号 
    @kind		char(1),    --0--先结模式 1--后结模式
    @cost        numeric(10,2), --消费金额
    @present      numeric(10,2),--赠送金额
    @discount     numeric(10,2),--折扣金额
	@hqflag      char(1), --Y--连锁  N--本地
    @memberno  varchar(30)
 )
as
begin
	
	DECLARE @err_msg    VARCHAR(100),@service      numeric(10,2) --服务费
    DECLARE @low         numeric(10,2)--低消差
    DECLARE @ldt_now DATETIME,@ls_bustype VARCHAR(2)
    DECLARE @dt_date	datetime	-- 最大日结时间
    DECLARE @operid_fix VARCHAR(6)
	
	SET @service = 0
	SET @low = 0
	
	select top 1 @ldt_now = dt_date from  v_getdate
	
	select @dt_date = convert(datetime,(convert(varchar(10),isnull(DATEADD(day, 1, max(dt_date)), getdate()),120 ) + ' 00:00:00'),120 )  from selrofen_u_day_sumup;
	
	select @ls_bustype = dbo.f_get_bustype(@ldt_now)
	
	select @operid_fix = vch_value from selrofen_sys_parameter where vch_parameter = 'weixincode_operidfix'
	if isnull(@operid_fix,'') = '' or not exists(select 1 from selrofen_sys_operator where vch_operID = @operid_fix)
	begin
		set @operid_fix = '0000'
	end		
	
	--------客致关联表 iskz = 0是线上结账
	--if not exists(select 1 from selrofen_kz_order_bill where ch_billno = @billno )
	--begin
	--	insert into selrofen_kz_order_bill(kzorderno,ch_billno,dt_operdate,iskz)
	--		values(@kzorderno,@billno,@ldt_now,'0')
	--	if @@error <> 0 
	--	begin
	--		set @err_msg = '插入付款关联日志失败！'
	--		goto Lable_err				
	--	end   			
	--end
	--else
	--begin
	--	update selrofen_kz_order_bill set iskz = '0' where ch_billno = @billno
	--	if @@error <> 0 
	--	begin
	--		set @err_msg = '更新付款关联日志失败！'
	--		goto Lable_err				
	--	end   			
	--end
	
	
	--插入收银主表消费记录 
	INSERT INTO selrofen_u_checkout_master  
	( ch_payno,ch_billno,ch_tableno,num_service,num_low,num_cost,num_discount,num_present,ch_state,vch_operID,dt_operdate,vch_computer,num_gift,num_invoice,ch_giftflag,ch_bustype,ch_hq,vch_memberno,dt_date)
	VALUES 
	( @payno,@billno,@tableno,0,0,@cost,0,0,'Y',@operid_fix,@ldt_now,'WCT3',0,@cost,'N',@ls_bustype,@hqflag,@memberno,@dt_date)
	  
	if @@error <> 0 
	begin
		set @err_msg = '插入付款主单数据失败！'
		goto Lable_err				
	end   
	

	
	SELECT 'retcode' = 'Y',
		   'retmess' = '成功'
	
    ----正确返回
	RETURN
         
    Lable_err:
		SELECT 
		'retcode' = 'N',   ----是否成功
		'retmess' = '错误'+@err_msg----异常信息
	RETURN		
end
");
            // Drops pr_wct_finish_kz when present so the create in the next batch can replace it.
            sqlStrings.Add(@"---------------------------------------------------------------------------------
-- 新扫码点餐3.0使用 食通天8
-- 落单操作，后结模式用，先结模式不用调这个过程
-- exec pr_wct_finish_kz '123',1,'0201'
---------------------------------------------------------------------------------
if exists(select 1 from sysobjects where name ='pr_wct_finish_kz' and type='P')
	drop proc pr_wct_finish_kz
");
            // Places an order on a bill. It first adds the selrofen_u_master row if missing. If
            // the table row already exists, it updates the head count and prints as an add-on
            // (kitchen '3', serving '4'). Otherwise it opens the table with price kind '2' or '3'
            // (any other value becomes '1') and prints as a first order ('1', '2'). The sold-out
            // cursor reads only lines with ch_print 'N', so it must run before those lines are set
            // to 'Y'. Sold-out adds the ordered quantity while stock remains and otherwise caps at
            // the limit: limit 10, sold 8, ordered 3 gives num_sale 10. The online link row is
            // written, with iskz '1', only when the bill has none.
            sqlStrings.Add(@"
CREATE proc pr_wct_finish_kz
(	
	@billno VARCHAR(20),  ----开单号
	@int_people INT ,     ----人数
	@tableno VARCHAR(4),  ----桌号
	@kzorderno varchar(50) --客至订单号
)	
as
BEGIN 
	DECLARE @int_exists INT,@ls_pricekind	char(1)
	DECLARE @ls_errtext VARCHAR(500),@ldt_now DATETIME,@reuslt_point VARCHAR(200)
	DECLARE @ls_bustype	char(2),@ll_int_id	int
	DECLARE @cp_weight	char(1),@ls_int_id varchar(255),
			@ls_state_cp	char(1),
			@ls_state_out	char(1)
	declare @ls_dishno_gq char(7),@ls_spec_qg varchar(20),@ldec_num numeric(10,2)
	declare @ldec_warn numeric(10,2),@int_flowID_gq INT	
	DECLARE @ldec_cost	numeric(18,2),@log		varchar(100)
	declare @operid_fix varchar(6)	

	SET @ls_errtext  = '成功!'
	set @int_exists = 0
	SET @ll_int_id	= 0
	
	select top 1 @ldt_now = dt_date from  v_getdate
	
	select @ls_bustype = dbo.f_get_bustype(@ldt_now)
	
	
	select @operid_fix = vch_value from selrofen_sys_parameter where vch_parameter = 'weixincode_operidfix'
	if isnull(@operid_fix,'') = '' or not exists(select 1 from selrofen_sys_operator where vch_operID = @operid_fix)
	begin
		set @operid_fix = '0000'
	end	
	
	select @ls_pricekind = b.ch_pricekind from  selrofen_bt_table a,selrofen_bt_table_type b
	where a.ch_tableno = @tableno and a.ch_typeno = b.ch_typeno
	
	if @ls_pricekind is null set @ls_pricekind = '1'
	
	if @ls_pricekind <> '2' and @ls_pricekind <> '3'
	begin
		set @ls_pricekind = '1'
	end	
	
	----将记录加入桌台营业主表	
	IF NOT EXISTS(SELECT 1 FROM selrofen_u_master WHERE ch_billno = @billno)
	begin
		insert into selrofen_u_master (ch_billno,ch_state,vch_operID,dt_operdate,ch_bustype,ch_origin)
		values (@billno,'1',@operid_fix,@ldt_now,@ls_bustype,'WO');
		if @@error <> 0
		begin
			set @ls_errtext = '加入桌台营业主表失败！'
			goto deal_fail
		END
	end
    
	IF  EXISTS(SELECT 1 FROM selrofen_u_tmp_table WHERE ch_billno = @billno AND ch_tableno = @tableno)
	BEGIN
		set @ls_state_cp = '3' --加菜单
		set @ls_state_out = '4' --加菜出品单
		
		UPDATE selrofen_u_tmp_table SET int_person = @int_people WHERE  ch_billno = @billno AND ch_tableno = @tableno
	END
	else
	begin
		set @ls_state_cp = '1' --厨打单
		set @ls_state_out = '2' --出品单

		insert selrofen_u_tmp_table
			(ch_billno,ch_tableno,ch_state,int_person,ch_price,vch_operID,dt_operdate,
			 int_print,num_cost,num_deposit,vch_waiter,vch_memo,ch_status, ch_remove,ch_kind,dt_status,dt_service_begin,vch_wbillno)
		values 
			(@billno,@tableno,'1',@int_people,@ls_pricekind,@operid_fix,@ldt_now,
			 0,0,0,null,'','2','0','1',@ldt_now,@ldt_now,'')
		if @@error <> 0
		begin
			set @ls_errtext = '生成开台表失败！'
			goto deal_fail
		end
	END

	
	IF @cp_weight <> '1'
	BEGIN
		EXECUTE  pr_cp_print_log  @billNo ,@tableNo,@ls_state_cp ,'0000' ,0,'1','1'
		if Not (@@error = 0 ) 
		begin
			set @ls_errtext = '厨打更新信息失败！'
			goto deal_fail				
		end 
	end
	else
	begin
		EXECUTE  pr_cp_print_log  @billNo ,@tableNo,@ls_state_cp ,'0000' ,0,'2','1'
		if Not (@@error = 0 ) 
		begin
			set @ls_errtext = '厨打更新信息失败！'
			goto deal_fail		
		end 

		--称重菜品首次落单打通知单
		if exists(select 1 from selrofen_sys_parameter where vch_parameter = 'cp_weight_print_info' and vch_value = '1')
		begin
			EXECUTE  pr_cp_print_log  @billNo ,@tableNo,'W','0000',0,'3','1'
			if Not (@@error = 0 ) 
			begin
			set @ls_errtext = '厨打更新信息失败！'
			goto deal_fail		
			end
		end
	end  
	
	EXECUTE pr_cp_print_outlog @billNo ,@tableNo,@ls_state_out ,'0000',0,'1','1'			
	if Not (@@error = 0 ) 
	begin
		set @ls_errtext = '出品更新信息失败！'
		goto deal_fail					
	END
	
	-----总单
	if exists(select 1 from selrofen_sys_parameter where vch_parameter = 'cbx_weixin_zdprint' and vch_value = '1')
	begin
		set @ls_int_id = ''
		select @ls_int_id = @ls_int_id + ',' + convert(varchar(10),int_id) 
		from selrofen_u_tmp_orderdish 
		where ch_billno = @billno and ch_tableno = @tableno and ch_print = 'N'
		if @@ROWCOUNT > 0
		begin
			select @ls_int_id = @ls_int_id + ','
			EXECUTE pr_wxsf_zdprint_bill @billNo,@tableno,'','3','0000',@ls_int_id,@reuslt_point output
		end
	end
	
	--生成待称重确认记录
	Insert into selrofen_u_seafood_out
	(ch_billno,ch_tableno,int_id,vch_spec,num_num,num_real,ch_state ,vch_operID,dt_operdate)
	Select a.ch_billno,a.ch_tableno,a.int_id,a.vch_spec,a.num_num,a.num_num,'1','0000',@ldt_now
	from selrofen_u_tmp_orderdish a,selrofen_bt_dish b
	where a.ch_tableno = @tableNo and a.ch_billno = @billNo 
	and a.ch_dishno = b.ch_dishno and b.ch_editnumflag = 'Y' and a.ch_suitflag <> 'P'
	and not exists ( select 1 from selrofen_u_seafood_out where a.ch_billno = ch_billno and a.ch_tableno = ch_tableno and a.int_id = int_id)
	if @@rowcount > 0
	begin
		update selrofen_u_tmp_orderdish set ch_preflag = '1' 
		from selrofen_u_seafood_out
		where selrofen_u_seafood_out.ch_tableno = selrofen_u_tmp_orderdish.ch_tableno 
			and selrofen_u_seafood_out.ch_billno = selrofen_u_tmp_orderdish.ch_billno 
		      		and selrofen_u_seafood_out.int_id = selrofen_u_tmp_orderdish.int_id 
			and selrofen_u_seafood_out.ch_state = '0'
			and selrofen_u_tmp_orderdish.ch_billno = @billNo 
			and selrofen_u_tmp_orderdish.ch_tableno = @tableNo
	end

	if @@error <> 0  
	begin
		set @ls_errtext = '生成待称重确认记录失败！'
		goto deal_fail	
	end

	--生成待出品日志 
	Insert into selrofen_u_out
	(ch_billno,ch_tableno,int_id,ch_dishno,vch_spec,num_num,num_out,num_price,
	dt_operdate,dt_warn,dt_warn2,int_barcode)  
	Select a.ch_billno,a.ch_tableno,a.int_id,a.ch_dishno,a.vch_spec,a.num_num,0,a.num_price,
	a.dt_operdate,dateadd(mi,IsNull(b.int_outminute,60),@ldt_now), 
	dateadd(mi,IsNull(b.int_outminute2,60),@ldt_now),a.int_flowID_tmp
	from selrofen_u_tmp_orderdish a,selrofen_cp_dish_print b
	where	a.ch_dishno = b.ch_dishno and a.ch_billno = @billNo
		and a.ch_tableno = @tableNo
		and a.ch_suitflag <> 'P' and b.ch_outflag = '1'
		and b.ch_kind = '1' and a.ch_dishno not in ('77777','zzc99')
		and isnull(a.ch_orderstate,'1') <> '3'
		and a.num_num - a.num_back <> 0
		and ( not exists (select 1 from selrofen_u_out c where c.ch_billno = a.ch_billno and c.ch_tableno = a.ch_tableno and c.int_id = a.int_id) )
		and ( not exists (select 1 from selrofen_u_out_log d where d.ch_billno = a.ch_billno and d.ch_tableno = a.ch_tableno and d.int_id = a.int_id))
	if @@error <> 0 
	begin
		set @ls_errtext = '生成出品记录失败！'
		goto deal_fail					
	end   

	
	set @ldec_cost = 0
	select @ldec_cost = round(sum(((num_num - num_back) * num_price + num_price_add ) * int_discount * 0.01),2)
	from v_u_orderdish
	where ch_billno = @billno and ch_tableno = @tableno and ch_presentflag <> 'Y' 
	
	if @ldec_cost is null set @ldec_cost = 0.00

	update selrofen_u_tmp_table set num_cost  = @ldec_cost,ch_status = '2',dt_status = @ldt_now,ch_lockflag = 'N'
	where ch_billno = @billno and ch_tableno = @tableno 
	
	------沽清处理begin
	declare cursor_gq cursor for 
		select ch_dishno,isnull(vch_spec,''),isnull((num_num - num_back),0)
		 from selrofen_u_tmp_orderdish
		where ch_billno = @billno and ch_tableno = @tableno AND ch_print = 'N'
	open cursor_gq
	fetch cursor_gq into @ls_dishno_gq,@ls_spec_qg,@ldec_num
	while (@@fetch_status = 0)
	begin
		if exists (select 1 from selrofen_u_dish_warn where ch_dishno = @ls_dishno_gq and isnull(vch_spec,'') = @ls_spec_qg
			and dt_operdate <= GetDate() and dt_end >= Getdate() and ch_state = '1')
		begin
			select @ldec_warn = IsNull(num_warn - num_sale,0), @int_flowID_gq = int_flowID
			  from selrofen_u_dish_warn where ch_dishno = @ls_dishno_gq and isnull(vch_spec,'') = @ls_spec_qg
				and dt_operdate <= GetDate() and dt_end >= Getdate() and ch_state = '1'

			if @ldec_warn >= @ldec_num 
			begin
				Update selrofen_u_dish_warn Set num_sale = num_sale + @ldec_num	where int_flowID = @int_flowID_gq
			end
			else
			begin
				Update selrofen_u_dish_warn Set num_sale = num_warn	where int_flowID = @int_flowID_gq
			end
		end		
		fetch cursor_gq into @ls_dishno_gq,@ls_spec_qg,@ldec_num
	end
	close cursor_gq
	DEALLOCATE cursor_gq
		
	------沽清处理end
	

	update selrofen_u_tmp_orderdish set ch_print = 'Y' 
	where  ch_billno = @billNo and ch_tableno = @tableNo and isnull( ch_print,'N' ) = 'N'

	if Not (@@error = 0 ) 
	begin
		set @ls_errtext = '更新厨打标志失败！'
		goto deal_fail					
	END
		
	
	--update selrofen_u_tmp_table set ch_savepay = 'Y'
	--where ch_billno = @billno and ch_tableno = @tableno
	--IF Not (@@error = 0 )
	--begin
	--	set @ls_errtext = '修改桌台状状态失败！'
	--	goto deal_fail		
	--end	
	
	------客致关联表
	if not exists(select 1 from selrofen_kz_order_bill where ch_billno = @billno )
	begin
		insert into selrofen_kz_order_bill(kzorderno,ch_billno,dt_operdate,iskz)
			values(@kzorderno,@billno,@ldt_now,'1')
		if @@error <> 0 
		begin
			set @ls_errtext = '写落单关联日志失败！'
			goto deal_fail					
		end   			
	end
	
	SET @log = '微餐厅3落单:' 
	InSert Into selrofen_sys_journal(vch_module, vch_function, vch_description, vch_billtype, vch_billno, vch_operid, vch_powerid, dt_operdate, vch_computer)
	Values ('前台营业日志', '落单', @log, '', @billno, '0000', '', @ldt_now, 'WCT3')
	if @@error <> 0 
	begin
		set @ls_errtext = '写落单日志失败！'
		goto deal_fail					
	end   
			
	
	SELECT 'retcode' = 'Y',
		   'retmess' = '成功',
			'billno' = RTRIM(@billno),
			'tableno' = RTRIM(@tableNo)
	RETURN
	
	deal_fail:
	
	SELECT 'retcode' = 'N',
		   'retmess' = '失败'+@ls_errtext,
	       	'billno' = '',
			'tableno' = ''
	return
	
	
END
");
            // Drops pr_wct_get_billno_kz when present; pr_wct_backbill_kz calls the procedure
            // created next to number its reversal bill.
            sqlStrings.Add(@"---------------------------------------------------------------------------------
-- 新扫码点餐3.0使用 食通天8
-- 得到开单号，这个执行后要提交commit
-- exec pr_wct_get_billno_kz '101','1','','1'
---------------------------------------------------------------------------------
if exists(select 1 from sysobjects where name ='pr_wct_get_billno_kz' and type='P')
	drop proc pr_wct_get_billno_kz
");
            // Returns the table's open bill, taken as the highest bill number among seated,
            // unpaid, non-removed rows whose kind isn't 'A'. The exception is pay-first fast mode
            // (@kind '0' with wct_shopmode '0'), which always makes a new number. A new number is
            // 'BKZ' + yyMMdd + a five-digit counter. It is the larger of today's highest bill in
            // selrofen_u_master plus one and the stored max_billno plus one, compared on the last
            // eleven characters; this works because date and counter are fixed width. For example,
            // a master bill ending 00041 and a stored value ending 00045 yield 00046. max_billno
            // is only ever raised. With @query_type '0', only the output parameter is set and no
            // row is returned.
            sqlStrings.Add(@"

CREATE proc pr_wct_get_billno_kz
(	
	@tableno varchar(10), ----桌号
	@kind    char(1),	  ----0先结模式 1--后结模式
	@out_billno VARCHAR(15) OUTPUT,
	@query_type CHAR(1)
)	
as
BEGIN 
	DECLARE @int_exists INT,@billno_ret VARCHAR(15),@billno VARCHAR(15),@ls_max		varchar(15)
	DECLARE @billno_m	varchar(15),@billno_s	varchar(15),@ls_min		varchar(15),@bill_r		char(5)
	DECLARE @cbx_first_vou	CHAR(1)		--启用第一单单号随机生成
	DECLARE @ls_date	varchar(11),@em_s	INT,@em_e INT,@ll_rand	INT,@max_billno	varchar(20)
	DECLARE @ls_errtext VARCHAR(500),@ldt_now DATETIME,@wct_shopmode VARCHAR(1),@wct_paymode varchar(1)
	
	SET @ls_errtext  = '获取单号成功!'
	set @int_exists = 0
	
	select top 1 @ldt_now = dt_date from  v_getdate
	select @ls_date = convert(char(6), @ldt_now,12)	
	
	--店铺营业模式：
	 --1 正餐模式（桌台模式） 这个情况就是桌台模式，保留台况用
	 --0 快餐模式（Q000的取餐模式　有桌号的服务员送餐模式）
	Select @wct_shopmode = vch_value from selrofen_wx_parameter 
	where vch_parameter = 'wct_shopmode'
	
	if @wct_shopmode is null set @wct_shopmode = '0'
	
	------1餐前支付 2餐后支付 3线下支付
	--select @wct_paymode = vch_value	from selrofen_wx_parameter
	--where vch_parameter =  'wct_paymode'
	
	--if @wct_paymode is null set @wct_paymode = '1'
	
	IF @kind = '0' and @wct_shopmode = '0'
	BEGIN
		SET @int_exists = 0
	end
	else
	begin
		------判断此餐桌是否有人座
		Select @int_exists = count(1),@billno = max(ch_billno) 
		from selrofen_u_tmp_table
		where ch_tableno = @tableno and isnull(ch_kind,'0') <>'A' 
			and ch_remove = '0' and ch_state = '1' and  isnull( ch_payno,'') = ''
	end
	
	if @int_exists < 1 
	begin------未开台begin
		--1.最大单号
		Select @ls_max = Max(right(rtrim(ch_billno),5)) from selrofen_u_master
		where left(ch_billno,1) = 'B' and substring(ch_billno,4,6) = @ls_date    
		if @ls_max is null
		begin
			select @cbx_first_vou = ISNULL(vch_value,'0') from selrofen_sys_parameter where vch_parameter = 'cbx_first_vou'
			if @cbx_first_vou = '1'
			begin
				Select @ls_min = min(right(rtrim(ch_payno),5))
				from (select min(right(rtrim(ch_payno),5)) as ch_payno from selrofen_u_checkout_master where left(ch_payno,1) = 'P' and substring(ch_payno,4,6) = @ls_date
				      union
				      select min(right(rtrim(ch_payno),5)) as ch_payno from selrofen_u_checkout_detail where left(ch_payno,1) = 'P' and substring(ch_payno,4,6) = @ls_date
				      ) a
				if @ls_min is null
				begin
					select @em_s = convert(int,ISNULL(vch_value,'0')) from selrofen_sys_parameter where vch_parameter = 'em_s'
					select @em_e = convert(int,ISNULL(vch_value,'999')) from selrofen_sys_parameter where vch_parameter = 'em_e'
					select @ll_rand = cast(rand()*(@em_e + 1 - @em_s)+ @em_s as int)
					
					SET @billno_m = 'BKZ' + @ls_date + RIGHT( '00000' + CONVERT( VARCHAR(10),@ll_rand) ,5)
				end
				else
				begin
					select @bill_r = right('00000' + convert(varchar(6),(convert(int ,substring(@ls_min,len(@ls_min) - 4,5)))),5)       
					select @billno_m = 'BKZ' + @ls_date +  @bill_r
				end
			end
			else
			begin
				select @billno_m = 'BKZ' + @ls_date + '00001'
			end
		end 
		else
		begin 
			select @bill_r = right('00000' + convert(varchar(6),(convert(int ,substring(@ls_max,len(@ls_max) - 4,5)) + 1)),5)       
			select @billno_m = 'BKZ' + @ls_date +  @bill_r
		end
		
		--2.取数据库里面保存的最大单号=============================
		select @billno_s = vch_value from selrofen_sys_parameter where vch_parameter = 'max_billno'
		if isnull(@billno_s,'') = ''
		begin
			select @billno_s = @billno_m
		end
		else
		begin
			if substring(@billno_s,4,6) = @ls_date
			begin
				select @bill_r = right('00000' + convert(varchar(6),(convert(int ,substring(@billno_s,len(@billno_s) - 4,5)) + 1)),5)       
				select @billno_s = 'BKZ' + @ls_date + @bill_r
			end
			else
			begin
				select @billno_s = 'BKZ' + @ls_date + '00001'
			end
		end

		if right(@billno_s,11) < right(@billno_m,11)
		begin
			select @billno = @billno_m
		end
		else
		begin
			select @billno = @billno_s
		end

		
		
		--2.取数据库里面保存的最大单号end===========================
		
		set xact_abort on
		BEGIN TRANSACTION
	
		if exists(select 1 from selrofen_sys_parameter where vch_parameter = 'max_billno')
		begin
			select @max_billno = isnull(RIGHT(rtrim(vch_value),11),'00000000000') from selrofen_sys_parameter where vch_parameter = 'max_billno'
			if 	RIGHT(rtrim(@billno),11) > @max_billno 
			begin
				update selrofen_sys_parameter set vch_value = rtrim(@billno) where vch_parameter = 'max_billno'
			end
		end
		else
		begin
			insert into selrofen_sys_parameter(vch_parameter,vch_value,vch_explain)
			values('max_billno',rtrim(@billno),'当前最大开台单号')
		end
		if @@error <> 0
		begin
			set @ls_errtext = '保存最大单号失败！'
			SET @billno_ret = ''
		END
		
		COMMIT
	END

	SET @billno_ret = RTRIM(@billno)
	SET @out_billno = RTRIM(@billno)
	
	
	
	IF @query_type = '0' RETURN
	
	select 'billno' = @billno_ret,'retmess' = @ls_errtext
	
	
END
");
            // Drops pr_wct_get_payno_kz when present. In the procedure created next, if no pay
            // number exists yet today and cbx_first_vou is '1', the counter starts from today's
            // lowest bill counter across selrofen_u_master, v_u_table and v_u_orderdish. If there
            // is none, it uses a random value between em_s and em_e; when cbx_first_vou isn't '1',
            // it starts at 00001. Only today's entries count, because characters four to nine must
            // equal today's yyMMdd. max_payno is written only when the new number is higher,
            // inside its own committed transaction. @query_type '0' suppresses the result row, so
            // callers read only @payno_out.
            sqlStrings.Add(@"---------------------------------------------------------------------------------
-- 新扫码点餐3.0使用 食通天8
-- 得到开单号，这个执行后要提交commit
-- exec pr_wct_get_payno_kz '1', '', '1'
-------------------------------------------------------------------------------- -
if exists(select 1 from sysobjects where name = 'pr_wct_get_payno_kz' and type = 'P')

    drop proc pr_wct_get_payno_kz
");
            // Makes a pay number of the form 'PKZ' + yyMMdd + five-digit counter. It follows the
            // same rules as the bill number: the highest of today's pay numbers in
            // selrofen_u_checkout_master plus one, or the stored max_payno plus one, whichever is
            // larger.
            sqlStrings.Add(@"
CREATE proc pr_wct_get_payno_kz
(	
	@kind    char(1),	  ----0先结模式 1--后结模式
	@payno_out VARCHAR(20) OUTPUT,
	@query_type CHAR(1)   ----要不要select 返回默认为1
)	
as
BEGIN 
	DECLARE @int_exists INT,@billno_ret VARCHAR(15),@billno VARCHAR(15),@ls_max		varchar(15)
	DECLARE @billno_m	varchar(15),@billno_s	varchar(15),@ls_min		varchar(15),@bill_r		char(5)
	DECLARE @cbx_first_vou	CHAR(1)		--启用第一单单号随机生成
	DECLARE @em_s	INT,@em_e INT,@ll_rand	INT,@max_billno	varchar(20)
	DECLARE @ls_errtext VARCHAR(500),@ldt_now DATETIME
	DECLARE @payno		VARCHAR(20)	--结账单号
	DECLARE @date		VARCHAR(10),@max		VARCHAR(20)
	DECLARE @ls_data	varchar(20)
	
	
	SET @ls_errtext  = '获取单号成功!'
	set @int_exists = 0
	
	select top 1 @ldt_now = dt_date from  v_getdate
	
	SET @payno = ''	
	SELECT @date = 'PKZ' + RIGHT(CONVERT(VARCHAR(6) ,@ldt_now,12),6)
	Select @ls_data = RIGHT(@date,6)
		 

	SELECT @max = Max(right(rtrim(ch_payno),5)) from selrofen_u_checkout_master 
	where Left(ch_payno,1) = 'P' and SUBSTRING(ch_payno,4,6) = @ls_data
	
	IF @max IS NULL
	begin
		select @cbx_first_vou = ISNULL(vch_value,'0') from selrofen_sys_parameter where vch_parameter = 'cbx_first_vou'
		if @cbx_first_vou = '1'
			begin
				Select @ls_min = Min(right(rtrim(ch_billno),5)) 
				from (select Min(right(rtrim(ch_billno),5)) as ch_billno from selrofen_u_master where left(ch_billno,1) = 'B' and substring(ch_billno,4,6) = @ls_data
				union
				select Min(right(rtrim(ch_billno),5)) as ch_billno from v_u_table where left(ch_billno,1) = 'B' and substring(ch_billno,4,6) = @ls_data
				union
				select Min(right(rtrim(ch_billno),5)) as ch_billno from v_u_orderdish where left(ch_billno,1) = 'B' and substring(ch_billno,4,6) = @ls_data
				) a
				
				if @ls_min is null
					begin
						select @em_s = convert(int,ISNULL(vch_value,'0')) from selrofen_sys_parameter where vch_parameter = 'em_s'
						select @em_e = convert(int,ISNULL(vch_value,'999')) from selrofen_sys_parameter where vch_parameter = 'em_e'
						select @ll_rand = cast(rand()*(@em_e + 1 - @em_s)+ @em_s as int)
						
						SET @payno = @date + RIGHT( '00000' + CONVERT( VARCHAR(10),@ll_rand) ,5)
					end
				else
					SET @payno = @date + RIGHT( @ls_min ,5)
			end
		else
			SET @payno = @date + '00001'
	end
    ELSE
    begin
		SET @payno = @date +  RIGHT( '00000' + CONVERT( VARCHAR(10),CONVERT(INT,Right(@max,5)) + 1 ) ,5)
	end
		
		--2.取数据库里面保存的最大单号=============================
	select @max_billno = vch_value from selrofen_sys_parameter where vch_parameter = 'max_payno'
	if isnull(@max_billno,'') = ''
	begin
		select @max_billno = @payno
	end
	else
	begin
		if substring(@max_billno,4,6) = @ls_data
		begin
			select @bill_r = right('00000' + convert(varchar(6),(convert(int ,substring(@max_billno,len(@max_billno) - 4,5)) + 1)),5)       
			select @max_billno = 'PKZ' + @ls_data + @bill_r
		end
		else
		begin
			select @max_billno = 'PKZ' + @ls_data + '00001'
		end
	end

	if right(@max_billno,11) < right(@payno,11)
	begin
		select @payno = @payno
	end
	else
	begin
		select @payno = @max_billno
	end
		
	--2.取数据库里面保存的最大单号end===========================
	set xact_abort on
	BEGIN TRANSACTION
	
	if exists(select 1 from selrofen_sys_parameter where vch_parameter = 'max_payno')
	begin
		select @max_billno = isnull(RIGHT(rtrim(vch_value),11),'00000000000') from selrofen_sys_parameter where vch_parameter = 'max_payno'
		if 	RIGHT(rtrim(@payno),11) > @max_billno 
		begin
			update selrofen_sys_parameter set vch_value = rtrim(@payno) where vch_parameter = 'max_payno'
		end
	end
	else
	begin
		insert into selrofen_sys_parameter(vch_parameter,vch_value,vch_explain)
		values('max_payno',rtrim(@payno),'当前最大结账单号')
	end
	if @@error <> 0
	begin
		set @ls_errtext = '保存当前最大结账单号失败！'
		SET @payno = ''
	END		

	SET @payno_out = RTRIM(@payno)

	COMMIT

	IF @query_type = '0' RETURN
	
	select 'payno' = @payno,'retmess' = @ls_errtext
	
	
END
");
            // Drops pr_wct_kzorder_check when present so it can be recreated in the next batch.
            sqlStrings.Add(@"---------------------------------------------------------------------------------
-- 新扫码点餐3.0使用 食通天8
-- 下单前判断是否有未处理完的客至订单号，有则返回给线上
-- exec pr_wct_kzorder_check '123',1,'0201'
---------------------------------------------------------------------------------
if exists(select 1 from sysobjects where name ='pr_wct_kzorder_check' and type='P')
	drop proc pr_wct_kzorder_check
");
            // Table 'Q000' is exempt and always gets 'Y'. For other tables, the procedure counts
            // the bill's lines still in selrofen_u_tmp_orderdish whose bill is linked in
            // selrofen_kz_order_bill to an online order number other than @kzorderno.
            // pr_wct_finish_kz writes a link only when the bill has none, so the link keeps the
            // first online order placed on the bill. A different online order on that bill is
            // therefore answered with 'N' while the earlier order's lines remain.
            sqlStrings.Add(@"
CREATE proc pr_wct_kzorder_check
(	
	@billno VARCHAR(20),  ----开单号
	@tableno VARCHAR(4),  ----桌号
	@kzorderno varchar(50) --客至订单号
)	
as
BEGIN 
	DECLARE @int_exists INT,@ls_errtext varchar(200)
	
	----Q000桌不用判断
	if @tableno = 'Q000'
	begin
		SELECT 'retcode' = 'Y',
			   'retmess' = '成功，没有未处理的订单!'
		RETURN
	end
	
	select @int_exists = COUNT(1) from selrofen_u_tmp_orderdish a,selrofen_kz_order_bill b
	where a.ch_billno = @billno and a.ch_tableno = @tableno and a.ch_billno = b.ch_billno and b.kzorderno <> @kzorderno
	
	if @int_exists > 0
	begin
		SELECT 'retcode' = 'N',
			   'retmess' = '有未处理的订单，不能下单'
	end

	RETURN
END
");
            // Drops pr_wct_order_dish_kz_back when present before it is recreated in the next
            // batch.
            sqlStrings.Add(@"---------------------------------------------------------------------------------
-- 新扫码点餐3.0使用 食通天8
-- 对已经落单的点菜流水做退菜操作
-- exec pr_wct_backdish_kz '101','1'
---------------------------------------------------------------------------------
if exists(select 1 from sysobjects where name ='pr_wct_order_dish_kz_back' and type='P')
	drop proc pr_wct_order_dish_kz_back
");
            // Returns part or all of one placed line. @billno is overwritten with the bill of the
            // table's open row. The call fails on timed item '77777', a locked table, table status
            // '3', or a suit detail line. It also fails on a line that is already fully returned
            // or paid, a request for more than the remaining quantity, or a partial return of a
            // weighed line. A suit main returns its child lines pro rata: returning 1 of 2 mains
            // with a child of 4 returns round(1 * 4 / 2, 2) = 2 of the child. Multi-part and
            // shared mains return their child lines in full. Sold-out counts drop by the returned
            // amount, floored at 0. Gifts earned by quantity are reversed with a negative gift
            // line when the new total earns fewer.
            sqlStrings.Add(@"
CREATE proc pr_wct_order_dish_kz_back
(	
	@billno			varchar(20),--单号
	@tableno		varchar(4), --台号
	@int_id			int, --点菜顺序
	@dishno	 		nvarchar(10), --菜品编号
	@spec  	 		nvarchar(100),--规格
	@num_back		numeric(18,4),--退菜数量
	@vch_reason		varchar(100)----退菜原因
)	
as
BEGIN 
	declare @int_exists INT,@ls_errtext VARCHAR(200),@ls_orderstate CHAR(1)
	declare	@num_num numeric(18,2),@num_back_db numeric(18,2),@ls_presentflag varchar(1)
	declare	@lockflag varchar(1), 		@tablestate varchar(1), 
		@sum_Price numeric(12,2),	@ls_flag char(1),
		@ldec_num numeric(12,2), 	@ldec_back1 numeric(12,2), 	@addPrice numeric(12,2), 
		@suitFlag char(1), 		@suitNo varchar(8), 		@ls_waiter char(6),
		@presentFlag char(1), 		@suspendFlag char(1), 		@operDate  datetime, 
		@ls_order_state varchar(1),	@ls_log varchar(250),		@ldec_out numeric(12,2), 
		@ldec_num_detail numeric(12,2), @ldec_back_detail numeric(12,2),@ll_count int, 
		@ls_dishname varchar(30), 	@ldec_cost numeric(12,2),	@detail_ordernum numeric(12,2)
	
	declare @ll_exist int, 			@li_int_id int, 		@ldec_detail_price numeric(12,2),
		@ll_flowid_detail int ,		@ls_suitflag_detail char(1),	@max_suit_flowId int,
		@num_num_back numeric(12,2),	@qnty numeric(10,2), 		 
		@ls_sheetmemo char(1),		@ll_max_order_log_Id int, 	@num_num_memo numeric(12,2), 
		@num_back_memo numeric(12,2),	@ldec_bn numeric(12,2),		@cp_save_print  varchar(1), 
		@int_pm_id int, 		@print_memo char(50)	,	@ls_state char(1) ,
		@li_numxx int,			@alreadypay char(1),		@pricekind varchar(5),
		@hungflag char(1),		@ldec_backprice numeric(12,2),	@checktext varchar(255),
		@seat char(1),			@warnID		int	,	@num_sale numeric(12,2),
		@dishno_detail varchar(7),	@spec_detail varchar(30),
		@hungback_print CHAR(1),	@hungback_outprint CHAR(1),	@price_add numeric(12,2),
		@num_back_detail  numeric(12,2),@dt_curr datetime	
	
	SET @ls_errtext = '失败!'
	
	if @spec is null set @spec =''
	
	SELECT @dt_curr = dt_date FROM v_getdate
	
	if @dishno = '77777'
	begin
		set @ls_errtext = '计时项目不允许退菜!'
		goto deal_fail
	end
		
	set @billNo = null
	select top 1 @billNo = ch_billno, @lockflag = ch_lockflag,@tablestate = ch_status,@pricekind = ch_price
	from selrofen_u_tmp_table
	where ch_tableno = @tableNo and ch_state = '1' and isnull( ch_remove,'0') = '0' 
	and isnull( ch_payno,'') = '' and isnull(ch_kind,'0') <> 'A';

	if (@billNo Is Null) --待清
	begin	
		set @ls_errtext = @tableNo + '台未开台,退菜失败'
		goto deal_fail
	end  
	
	if @lockflag = 'Y'  
	begin
		set @ls_errtext = @tableNo + '台已经锁定，不能退菜!'
		goto deal_fail
	end   
	
	if @tablestate = '3'
	begin
		set @ls_errtext = @tableNo + '台待结，不能退菜!'
		goto deal_fail
	end   

	select @li_numxx = 0
	select top 1 @li_numxx = int_flowId ,  @suitFlag = ch_suitflag ,@hungflag = ch_hungflag,@seat = ch_seat,@spec = isnull( vch_spec,'')
	from selrofen_u_tmp_orderdish
	where	ch_billno = @billNo and ch_tableno = @tableNo and int_id = @int_id
		and ch_dishno = @dishNo and num_num > num_back and isnull(ch_payno,'') = '';
	if  @li_numxx is null or @li_numxx = 0 
	begin
		set @ls_errtext =  @tableNo + '台没点过此菜品或已退菜!' 
		goto deal_fail
	end
	else
	begin
		if @suitFlag = 'Y' 
		begin
			set @ls_errtext =  @tableNo + '套菜明细不允许退菜!'
			goto deal_fail
		end 
	end  
	
	select @ldec_num = num_num, @ldec_back1 = num_back,@ldec_backprice = num_price
	from selrofen_u_tmp_orderdish 
	where int_flowId = @li_numxx
	if @ldec_num < @ldec_back1 + @num_back  
	begin
		set @ls_errtext =  '菜品超出可退菜数量 '  
		goto deal_fail
	end
	
	SELECT @ll_exist = Count(a.int_flowID)
	FROM selrofen_u_seafood_out a,selrofen_u_tmp_orderdish b,selrofen_bt_dish c
	Where a.int_ID = b.int_ID 
	and a.ch_billno = b.ch_billno
	and a.ch_tableno = b.ch_tableno
	and b.ch_dishno = c.ch_dishno
	and b.ch_billno =  @billNo
	and b.ch_tableno = @tableNo and b.ch_payno is null 
	and b.int_flowid = @li_numxx ;
	
	If isnull( @ll_exist,0 ) = 0 select @ll_exist = 0 
	
	if @ll_exist <> 0 and @ldec_num - @ldec_back1 <> @num_back
	begin
		set @ls_errtext =  '称重确认菜品必须全退!' 
		goto deal_fail
	end
	
	Select @warnID = a.int_flowID,@num_sale = a.num_sale  
	from selrofen_u_dish_warn a,v_bt_dish b
	where a.ch_dishno = b.ch_dishno and isnull(a.vch_spec,'') = isnull(b.vch_spec,'')
			and a.ch_dishno = @dishno
			and isnull(a.vch_spec,'') = @spec
			and a.dt_operdate <= @dt_curr and a.dt_end >= @dt_curr and a.ch_state = '1';
	if @@rowcount <> 0 
	Begin
		if @num_sale - @num_back < 0
		begin
			set @num_sale = 0
		end
		else
		begin
			set @num_sale = @num_sale - @num_back		
		end
		
		Update selrofen_u_dish_warn 
		Set num_sale = @num_sale 
		where int_flowID = @warnID;
		if @@error <> 0 
		begin  
			set @ls_errtext =  '修改沽清数量失败!' 
			goto deal_fail
		end
	End 
	
	select @ll_max_order_log_Id = max(int_flowId)  from selrofen_u_orderdish_log 
	if @ll_max_order_log_Id  is null  select @ll_max_order_log_Id = 0

	if @suitFlag = 'P' or @seat = 'E' or @seat = 'A' --主套菜,一品多吃主菜,拼菜主菜
	begin
		if @suitFlag = 'P'
		begin
			select @max_suit_flowId = IsNull(Min(int_flowID),0) from v_u_orderdish
		        where	int_flowID > @li_numxx and ch_suitflag <> 'Y'  
	        		and ch_billno = @billNo and ch_tableno = @tableNo
		end
		else if @seat = 'E'
		begin
			select @max_suit_flowId = IsNull(Min(int_flowID),0) from v_u_orderdish
		        where	int_flowID > @li_numxx and ch_seat <> 'S'  
	        		and ch_billno = @billNo and ch_tableno = @tableNo
		end
		else if @seat = 'A'
		begin
			select @max_suit_flowId = IsNull(Min(int_flowID),0) from v_u_orderdish
		        where	int_flowID > @li_numxx and ch_seat <> 'B'  
	        		and ch_billno = @billNo and ch_tableno = @tableNo
		end

		declare cur_back_1 cursor for 
		select num_num, num_back,int_flowid,(case when @seat = 'E' then ch_seat when @seat = 'A' then ch_seat else ch_suitflag end), int_id ,ch_dishno, isnull( vch_spec,'')
		from selrofen_u_tmp_orderdish 
		where int_flowid >= @li_numxx and ( @max_suit_flowId > int_flowid or @max_suit_flowId = 0 )
		      and ch_billno = @billNo and ch_tableno = @tableNo
		open cur_back_1 
		fetch cur_back_1 into @ldec_num_detail ,@ldec_back_detail ,  @ll_flowid_detail,@ls_suitflag_detail   ,@li_int_id,@dishno_detail,@spec_detail
		while (@@fetch_status = 0)
		begin 
			if @ls_suitflag_detail is null or @ls_suitflag_detail = 'N' 
			begin 
				close cur_back_1;
	       		deallocate cur_back_1;
				goto intset
			end  

			if @seat = 'E' or @seat = 'A'
			begin
				set @num_back_detail = @num_back

				update selrofen_u_tmp_orderdish set num_back = num_num,num_price_add = 0,num_price_add_tmp = 0 
				where int_flowId = @ll_flowid_detail
			end
			else
			begin
				if @ls_suitflag_detail = 'Y'
				begin
					set @num_back_detail = round(@num_back * @ldec_num_detail / @ldec_num,2)

					if @ldec_num_detail - @ldec_back_detail < @num_back_detail
						set @num_back_detail = @ldec_num_detail - @ldec_back_detail

					update selrofen_u_tmp_orderdish 
					set num_back = num_back + @num_back_detail,
					    num_price_add = num_price_add - num_price_add_tmp + num_price_add_tmp /(@ldec_num - @ldec_back1) * (@ldec_num - @ldec_back1 - @num_back),
					    num_price_add_tmp = num_price_add_tmp /(@ldec_num - @ldec_back1) * (@ldec_num - @ldec_back1 - @num_back)
					where int_flowId = @ll_flowid_detail
				end
				else
				begin
					set @num_back_detail = round(@num_back * @ldec_num_detail / @ldec_num,2)

					update selrofen_u_tmp_orderdish 
					set num_back = num_back + round(@num_back * @ldec_num_detail / @ldec_num,2)
					where int_flowId = @ll_flowid_detail
				end
			end
			if @@error <> 0 
			begin  
				set @ls_errtext =  '退菜修改套菜明细记录失败' 
				goto deal_fail
			end  	

			Insert into selrofen_u_orderdish_log
			(ch_type,vch_impower,vch_operID,dt_operdate,ch_billno,ch_tableno,int_id,vch_reason,num_qty,num_amt)
			values 
			('1','0000','0000', @dt_curr, @billno,@tableno,@li_int_id,@vch_reason,@num_back_detail,@num_back_detail * @ldec_backprice);
			if @@error <> 0  
			begin
				set @ls_errtext =  '退菜失败日志记录失败' 
				goto deal_fail
			end 
							

			SELECT @ll_exist = Count(a.int_flowID)
			FROM selrofen_u_seafood_out a,selrofen_u_tmp_orderdish b,selrofen_bt_dish c
			Where a.int_ID = b.int_ID 
			and a.ch_billno = b.ch_billno
			and a.ch_tableno = b.ch_tableno
			and b.ch_dishno = c.ch_dishno
			and b.ch_billno =  @billNo
			and b.ch_tableno = @tableNo and b.ch_payno is null 
			and b.int_flowid = @ll_flowid_detail ;
			
			If isnull( @ll_exist,0 ) = 0 select @ll_exist = 0 
			
			if @ll_exist <> 0 and @ldec_num_detail - @ldec_back_detail <> @num_back * @ldec_num_detail / @ldec_num
			begin
				set @ls_errtext = '称重确认菜品必须全退!' 
				goto deal_fail
			end
							
			select @ldec_bn = num_num - num_back from selrofen_u_tmp_orderdish where  int_flowId = @ll_flowid_detail
			
			if @ldec_bn = 0
			begin  
				update selrofen_u_tmp_orderdish set num_price_add =0 where int_flowId = @ll_flowid_detail
				if @@error <> 0 
				begin
					set @ls_errtext = '退菜失败,更新做法加价失败！'
					goto deal_fail
				end 	
				
				declare cur_back_memo_1 cursor for 
				select int_pm_id, num_num, num_back, num_price_add , vch_print_memo from selrofen_u_orderdish_memo 
				where int_id = @li_int_id and ch_billno = @billNo and ch_tableno = @tableNo 
				open cur_back_memo_1 
				fetch cur_back_memo_1 into @int_pm_id ,@num_num_memo ,  @num_back_memo, @ldec_detail_price, @print_memo
				while (@@fetch_status = 0)
				begin 
					select @num_num_back = 0
					update selrofen_u_orderdish_memo set num_back = @num_num_memo  
					where ch_billno = @billNo and ch_tableno = @tableNo and int_id = @li_int_id  and int_pm_id = @int_pm_id
					if @@error <> 0  
					begin
						set @ls_errtext = '退菜取消做法失败' 
						goto deal_fail
					end 
					select @num_num_back = @num_num_memo - @num_back_memo
					Insert into selrofen_u_orderdish_log (ch_type,vch_impower,vch_operID,dt_operdate,ch_billno,ch_tableno,int_id,int_backflow,vch_reason,vch_memo,num_qty,num_amt)
					values ('9', '0000' , '0000' , @dt_curr, @billno,@tableno,@li_int_id, @int_pm_id , @vch_reason , @print_memo, @num_num_back , (@num_num_back * @ldec_detail_price )) 
					if  @@error <> 0 
					begin
						set @ls_errtext = '退菜插入做法日志失败' 
						goto deal_fail
					end 
					fetch cur_back_memo_1 into  @int_pm_id ,@num_num_memo ,  @num_back_memo, @ldec_detail_price,@print_memo
				end
				close cur_back_memo_1
				deallocate cur_back_memo_1
			end
			else
			begin
				set @price_add = 0
				declare cur_back_memo_3 cursor for 
				select int_pm_id, num_num, num_back, num_price_add , vch_print_memo
				from selrofen_u_orderdish_memo 
				where int_id = @li_int_id and ch_billno = @billNo and ch_tableno = @tableNo and ch_type = '1' and isnull(ch_qtyflag,'N') = 'B'
				open cur_back_memo_3 
				fetch cur_back_memo_3 into @int_pm_id ,@num_num_memo ,  @num_back_memo, @ldec_detail_price, @print_memo
				while (@@fetch_status = 0)
				begin
					set @num_back_detail = round(@num_back * @ldec_num_detail / @ldec_num,2)

					if @num_num_memo - @num_back_memo < round(@num_back * @ldec_num_detail / @ldec_num,2)
						set @num_back_detail = @num_num_memo - @num_back_memo
					update selrofen_u_orderdish_memo
					set num_back = num_back + @num_back_detail
					where ch_billno = @billNo and ch_tableno = @tableNo and int_id = @li_int_id  and int_pm_id = @int_pm_id
					if @@error <> 0  
					begin
						set @ls_errtext =  '退做法失败' 
						goto deal_fail
					end 

					Insert into selrofen_u_orderdish_log (ch_type,vch_impower,vch_operID,dt_operdate,ch_billno,ch_tableno,int_id,int_backflow,vch_reason,vch_memo,num_qty,num_amt)
					values ('9', '0000' , '0000' , @dt_curr, @billno,@tableno,@li_int_id, @int_pm_id , @vch_reason , @print_memo, @num_back_detail, (@num_back_detail * @ldec_detail_price )) 
					if  @@error <> 0 
					begin
						set @ls_errtext = '退菜插入做法日志失败' 
						goto deal_fail
					end

					set @price_add = @price_add + @num_back_detail * @ldec_detail_price
					fetch cur_back_memo_3 into  @int_pm_id ,@num_num_memo ,  @num_back_memo, @ldec_detail_price,@print_memo
				end

				update selrofen_u_tmp_orderdish set num_price_add = num_price_add - @price_add where int_flowId = @ll_flowid_detail
				if @@error <> 0 
				begin
					set @ls_errtext = '退菜失败,更新做法加价失败！' 
					goto deal_fail
				end

				close cur_back_memo_3
				deallocate cur_back_memo_3
			end

			if @ldec_bn=0 --@ldec_num <= @ldec_back1 + @num_back  
			begin
				delete from selrofen_u_seafood_out where ch_billno = @billNo and ch_tableno = @tableNo 
				and int_id = @li_int_id and ch_state = '0'
			end
			else
			begin
				Update selrofen_u_seafood_out Set num_num = @ldec_bn --@ldec_num - (@num_back +  @ldec_back1)
				where ch_billno = @billNo and ch_tableno = @tableNo and int_id = @li_int_id and ch_state = '0'
			end  
			if @@error <> 0  
			begin
				set @ls_errtext = '退菜失败，修改退菜记录失败'
				goto deal_fail
			end 
			
			if @ldec_bn=0--@ldec_num <= @ldec_back1 + @num_back  
			begin
				update selrofen_u_out set ch_dishflag = 'T' where int_barcode = (select top 1 int_flowid_tmp from selrofen_u_tmp_orderdish where int_flowid = @ll_flowid_detail)
				if @@error <> 0   
				begin
					set @ls_errtext = '退菜失败，修改改称重菜品记录失败'
					goto deal_fail
				end 
			end
			else
			begin
				Update selrofen_u_out Set num_num = @ldec_bn --@ldec_num - (@num_back + @ldec_back1)
				where int_barcode = (select top 1 int_flowid_tmp from selrofen_u_tmp_orderdish where int_flowid = @ll_flowid_detail)
				if @@error <> 0 
				begin
					set @ls_errtext = '退菜失败，修改套菜明细称重菜品记录失败'
					goto deal_fail
				end
			end

			set @num_sale = 0 
			if @ls_suitflag_detail = 'Y'  --主套菜已经在前面处理过了
			Begin
				Select @warnID = a.int_flowID,@num_sale = a.num_sale  
				from selrofen_u_dish_warn a,selrofen_bt_dish b
				where a.ch_dishno = b.ch_dishno and isnull(a.vch_spec,'') = isnull(b.vch_spec,'')
						and a.ch_dishno = @dishno_detail
						and isnull( a.vch_spec,'') = @spec_detail
						and a.dt_operdate <= @dt_curr and a.dt_end >= @dt_curr and a.ch_state = '1';
				if @@rowcount > 0
				Begin
					if @num_sale - round(@num_back * @ldec_num_detail / @ldec_num,2) < 0  
						set @num_sale = 0
					else
						set  @num_sale = @num_sale - round(@num_back * @ldec_num_detail / @ldec_num,2)
					
					Update selrofen_u_dish_warn Set num_sale = @num_sale where int_flowID = @warnID
					if @@error <> 0 
					begin  
						set @ls_errtext = '修改沽清数量失败!' 
						goto deal_fail
					end					
				End
			end		
			fetch cur_back_1 into  @ldec_num_detail , @ldec_back_detail ,  @ll_flowid_detail, @ls_suitflag_detail  ,@li_int_id,@dishno_detail,@spec_detail
		end
		close cur_back_1 	
	    deallocate cur_back_1  
	end
	else	--非主套菜,一品多吃主菜,拼菜主菜
	begin
		update selrofen_u_tmp_orderdish set num_back = num_back + @num_back where int_flowId = @li_numxx
		if @@error <> 0
		begin 
			set @ls_errtext = '修改退菜数量失败'
			goto deal_fail
		end 	

		Insert into selrofen_u_orderdish_log
		(ch_type,vch_impower,vch_operID,dt_operdate,ch_billno,ch_tableno,int_id,vch_reason,num_qty,num_amt)
		values 
		('1','0000','0000', @dt_curr, @billno,@tableno,@int_id,@vch_reason,@num_back,@num_back * @ldec_backprice);
		if @@error <> 0  
		begin
			set @ls_errtext = '写退菜日志失败'
			goto deal_fail
		end 
		
		select @ldec_bn = (num_back - num_num ) from selrofen_u_tmp_orderdish where  int_flowId = @li_numxx
		
		if @ldec_bn = 0 
		begin
			update selrofen_u_tmp_orderdish set num_price_add =0 where int_flowId = @li_numxx
			if @@error <> 0 
			begin
				set @ls_errtext = '写退菜菜品加价失败'
				goto deal_fail
			end 		

			declare cur_back_memo_2 cursor for 
			select int_pm_id, num_num, num_back, num_price_add , vch_print_memo from selrofen_u_orderdish_memo 
			where int_id = @int_id and ch_billno = @billNo and ch_tableno = @tableNo 
			open cur_back_memo_2 
			fetch cur_back_memo_2 into @int_pm_id ,@num_num_memo ,  @num_back_memo, @ldec_detail_price, @print_memo
			while (@@fetch_status = 0)
			begin 
				select @num_num_back = 0
				update selrofen_u_orderdish_memo set num_back = @num_num_memo  
				where ch_billno = @billNo and ch_tableno = @tableNo and int_id = @int_id  and int_pm_id = @int_pm_id
				if @@error <> 0  
				begin
					set @ls_errtext = '退菜取消做法失败'
					goto deal_fail
				end 
				select @num_num_back = @num_num_memo - @num_back_memo
				Insert into selrofen_u_orderdish_log 
				(ch_type,vch_impower,vch_operID,dt_operdate,ch_billno,ch_tableno,int_id,int_backflow,vch_reason,vch_memo,num_qty,num_amt)
				values 
				('9', '0000' , '0000' , @dt_curr, @billno,@tableno,@int_id, @int_pm_id , @vch_reason , @print_memo, @num_num_back , (@num_num_back * @ldec_detail_price )) 
				if  @@error <> 0 
				begin
					set @ls_errtext = '退菜插入做法日志失败' 
					goto deal_fail
				end 
				fetch cur_back_memo_2 into  @int_pm_id ,@num_num_memo ,  @num_back_memo, @ldec_detail_price,@print_memo
			end
			close cur_back_memo_2
			deallocate cur_back_memo_2
		end
		else
		begin
			set @price_add = 0
			declare cur_back_memo_4 cursor for 
			select int_pm_id, num_num, num_back, num_price_add , vch_print_memo
			from selrofen_u_orderdish_memo 
			where int_id = @int_id and ch_billno = @billNo and ch_tableno = @tableNo and ch_type = '1' and isnull(ch_qtyflag,'N') = 'B'
			open cur_back_memo_4 
			fetch cur_back_memo_4 into @int_pm_id ,@num_num_memo ,  @num_back_memo, @ldec_detail_price, @print_memo
			while (@@fetch_status = 0)
			begin 
				update selrofen_u_orderdish_memo set num_back = num_back + @num_back  
				where ch_billno = @billNo and ch_tableno = @tableNo and int_id = @int_id  and int_pm_id = @int_pm_id
				if @@error <> 0  
				begin
					set @ls_errtext = '退做法失败' 
					goto deal_fail
				end 

				Insert into selrofen_u_orderdish_log 
				(ch_type,vch_impower,vch_operID,dt_operdate,ch_billno,ch_tableno,int_id,int_backflow,vch_reason,vch_memo,num_qty,num_amt)
				values 
				('9', '0000' , '0000' , @dt_curr, @billno,@tableno,@int_id, @int_pm_id , @vch_reason , @print_memo, @num_back , (@num_back * @ldec_detail_price )) 
				if  @@error <> 0 
				begin
					set @ls_errtext = '退菜插入做法日志失败' 
					goto deal_fail
				end

				set @price_add = @price_add + @num_back * @ldec_detail_price

				fetch cur_back_memo_4 into  @int_pm_id ,@num_num_memo ,  @num_back_memo, @ldec_detail_price,@print_memo
			end

			update selrofen_u_tmp_orderdish set num_price_add = num_price_add - @price_add where int_flowId = @li_numxx
			if @@error <> 0 
			begin
				set @ls_errtext =  '退菜失败'  
				goto deal_fail
			end 	

			close cur_back_memo_4
			deallocate cur_back_memo_4
		end
			
		if @ldec_num <= @num_back + @ldec_back1  
		begin
			delete from selrofen_u_seafood_out where ch_billno = @billNo and ch_tableno = @tableNo and int_id = @int_id and ch_state = '0'
		end
		else
		begin
			Update selrofen_u_seafood_out Set num_num = @ldec_num - (@num_back+ @ldec_back1)
			where ch_billno = @billNo and ch_tableno = @tableNo and int_id = @int_id and ch_state = '0' 
		end 
		if @@error <> 0 
		begin
			set @ls_errtext =  '退菜失败2'  
			goto deal_fail
		end 	
		if @ldec_num <= @num_back + @ldec_back1   
		begin
			update selrofen_u_out set ch_dishflag = 'T' where int_barcode = (select top 1 int_flowid_tmp from selrofen_u_tmp_orderdish where int_flowid = @li_numxx)
			if @@error <> 0 
			begin
				set @ls_errtext =  '退菜失败3'  
				goto deal_fail
			end 	
		end
		else
		begin
			Select @ldec_out = num_num  from selrofen_u_out where int_barcode = (select top 1 int_flowid_tmp from selrofen_u_tmp_orderdish where int_flowid = @li_numxx)
			if @@rowcount <> 0 
			begin	
				if @ldec_out >= @ldec_num - (@num_back + @ldec_back1) 
				begin
					Update selrofen_u_out Set num_num = @ldec_num - (@num_back + @ldec_back1)
					where int_barcode = (select top 1 int_flowid_tmp from selrofen_u_tmp_orderdish where int_flowid = @li_numxx)
				end
				else
				begin
					update selrofen_u_out set ch_dishflag = 'T' where int_barcode = (select top 1 int_flowid_tmp from selrofen_u_tmp_orderdish where int_flowid = @li_numxx)
				end
				if @@error <> 0 
				begin
					set @ls_errtext =  '退菜失败4'  
					goto deal_fail
				end 
			end 
		end 	
	end
			
	Declare @ldec_present 		numeric(12,2)--已赠送菜品
	Declare @ldec_present_now	numeric(12,2)--可赠送菜品
	Declare @ldec_dish_num		numeric(12,2)--点菜数量
	Declare @ldec_bace		numeric(12,2)--赠送基数
	Declare @ldec_present_num	numeric(12,2)--赠送数量
	Declare @ldec_dish_present	varchar(7)   --赠送菜品
	Declare @ldec_dish_present_spc  varchar(20)  --赠送菜品规格
	Declare @ldec_dish_spc		varchar(20)  --退菜菜品规格
	Declare @li_int			int
	Declare @li_intflow_id		int
	Declare @salePrice		numeric(12,2)--价格
	Declare @salePrice_now		numeric(12,2)
	declare @hungflag_detail	char(1)
	select @ldec_dish_spc = isnull( vch_spec,'')
	From selrofen_u_tmp_orderdish
	where int_flowid = @li_numxx
	if ( @@rowcount = 0  )
	begin
		set @ls_errtext =  '查询退菜菜品失败！'
		goto deal_fail
	end 

	select	@ldec_present = isnull(num_num,0)  
	from	selrofen_u_orderdish_present
	where	ch_billno = @billno and ch_tableno = @tableno
		and ch_dishno = @dishno and isnull( vch_spec,'') = @ldec_dish_spc
		
	If @ldec_present is null set @ldec_present = 0
	Select	@ldec_dish_present = ch_presentno,
		@ldec_dish_present_spc = isnull(vch_pre_spec,''),
		@ldec_present_num      = num_num,
		@ldec_bace	       = num_base 
	from	selrofen_bt_dish_present 
	where	ch_dishno = @dishno and isnull(vch_spec,'') = @ldec_dish_spc 
		and convert(char(10),@dt_curr,120) >= Convert(char(10),dt_begin,120)
		and convert(char(10),@dt_curr,120) <= Convert(char(10),dt_end,120)
	
	If @ldec_present_num is null 	set @ldec_present_num = 0
	If @ldec_bace 	     is null	set @ldec_bace = 0
	
	select @hungback_print = vch_value from selrofen_sys_parameter where vch_parameter = 'cp_hungback_print'
	if (@hungback_print is null or @hungback_print = '') select @hungback_print = '0'
	select @hungback_outprint = vch_value from selrofen_sys_parameter where vch_parameter = 'cp_hungback_outprint'
	if (@hungback_outprint is null or @hungback_outprint = '') select @hungback_outprint = '0'

	If @ldec_bace <> 0 
	Begin
		If @pricekind is null or @pricekind = '' set @pricekind = '1'

		Select @salePrice = (case @pricekind when '2' then num_price2 when '3' then num_price3 else num_price1 end)
		from selrofen_bt_dish 
		where ch_dishno = @ldec_dish_present;
		
		IF @salePrice is null set @salePrice = 0
		
		if @ldec_dish_present_spc is not null and @ldec_dish_present_spc <> ''
		begin
			Select @salePrice_now = (case  @pricekind  when '2' then num_price2 when '3' then num_price3 else num_price1 end)
			from selrofen_bt_dish_spec
			where ch_dishno = @ldec_dish_present  and vch_spec = @ldec_dish_present_spc;
			if ( @@rowcount > 0  )
			Begin
				if @salePrice_now is null set @salePrice_now = 0
				set @salePrice = @salePrice_now
			End
		end
		
		select @ldec_dish_num = isnull(sum(isnull( num_num,0) - isnull( num_back,0)),0)
		From selrofen_u_tmp_orderdish
		where	ch_billno = @billno and ch_tableno = @tableno
			and ch_dishno = @dishno and isnull( vch_spec,'') = @ldec_dish_spc  and ch_presentflag = 'N'
		
		select @li_int = max(int_id) from selrofen_u_tmp_orderdish
		where  ch_billno = @billno and ch_tableno = @tableno

		If @ldec_dish_num is null set @ldec_dish_num = 0
		set @ldec_present_now = floor(@ldec_dish_num/@ldec_bace) * @ldec_present_num 		
						
		If @ldec_present_now is null 	set @ldec_present_now = 0
		
		If @ldec_present >  @ldec_present_now
		Begin
			select top 1 @operdate = dt_operdate,@checktext = vch_chktext 
			from selrofen_u_tmp_orderdish
			where ch_billno = @billNo and ch_tableno = @tableNo and ch_dishno = @ldec_dish_present
			order by dt_operdate desc;
			if isnull(@checktext,'') <> ''		
			begin	
				
				insert selrofen_u_tmp_orderdish (ch_billno,ch_tableno,int_id,ch_dishno,vch_spec,num_num,num_back,
				num_price,num_price_org,num_price_add,int_discount,ch_consult,
				ch_suitflag,ch_suitno,ch_presentflag,ch_hungflag,
				vch_operID,vch_computer,dt_operdate,vch_chktext)
				values 
				(@billNo ,@tableNo, @li_int + 1 , @ldec_dish_present, @ldec_dish_present_spc, - (@ldec_present - @ldec_present_now ),0,
				@salePrice,  @salePrice, 0 , 100,'0',
				'N', '' , 'Y', 'N',
				'0000', 'WCT3',@operDate,@checktext)
				if @@error <> 0  
				begin
					set @ls_errtext = '退菜失败5'
					goto deal_fail
				end  
				
				Insert into selrofen_u_orderdish_log 
				(ch_type,vch_impower,vch_operID,dt_operdate,ch_billno,ch_tableno,int_id,vch_reason,num_qty,num_amt)
				values 
				('1','0000','0000', @dt_curr, @billno,@tableno,@li_int +1,@vch_reason,@ldec_present - @ldec_present_now,0);
				if @@error <> 0  
				begin
					set @ls_errtext = '退菜失败6'
					goto deal_fail
				end 

				set @num_sale = 0 
				Select @warnID = a.int_flowID,@num_sale = a.num_sale  
				from selrofen_u_dish_warn a,v_bt_dish b
				where a.ch_dishno = b.ch_dishno and isnull(a.vch_spec,'') = isnull(b.vch_spec,'')
						and a.ch_dishno = @ldec_dish_present
						and isnull(a.vch_spec,'') = @ldec_dish_present_spc
						and a.dt_operdate <= @dt_curr and a.dt_end >= @dt_curr and a.ch_state = '1';
				if @@rowcount <> 0 
				Begin
					if @num_sale - @ldec_present + @ldec_present_now < 0  
						set @num_sale = 0
					else
						set @num_sale = @num_sale - @ldec_present + @ldec_present_now
					
					Update selrofen_u_dish_warn 
					Set num_sale = @num_sale 
					where int_flowID = @warnID;
					if @@error <> 0 
					begin  
						set @ls_errtext = '修改沽清数量失败!' 
						goto deal_fail
					end
				End 
			end
			
			select	@li_intflow_id = int_flowid, @hungflag_detail = ch_hungflag from selrofen_u_tmp_orderdish
			where	ch_billno = @billno and ch_tableno = @tableno
				and ch_dishno = @ldec_dish_present and isnull( vch_spec,'') = @ldec_dish_present_spc
				and int_id = @li_int + 1
			
			set @ldec_present = @ldec_present - @ldec_present_now
			
			If exists ( Select * from selrofen_sys_parameter where vch_parameter = 'bp_drv_backprint' and isnull(vch_value,'0') <> '1' )	--退菜是否厨打
			begin
				If not ((exists ( Select 1 from selrofen_sys_parameter where vch_parameter = 'cp_hung_cookprint' and isnull(vch_value,'0') ='0' ) or @hungback_print = '1') and @hungflag_detail = 'Y' ) --挂起是否厨打
				begin
					EXECUTE pr_cp_print_log_back @billNo,@tableNo,@li_intflow_id,@ldec_present,'0000' ,@vch_reason ,@ll_max_order_log_Id
					if Not (@@error = 0 ) 
					begin
						set @ls_errtext = '退菜厨打失败!'
						goto deal_fail
					end
				end
			end
	
			If exists ( Select vch_value from selrofen_sys_parameter where vch_parameter = 'cp_back_outprint' and isnull(vch_value,'0') = '1' )
			begin
				If not ((exists ( Select 1 from selrofen_sys_parameter where vch_parameter = 'cp_hung_outprint' and isnull(vch_value,'0') ='0' ) or @hungback_outprint = '1') and @hungflag_detail = 'Y' )
				begin
					EXECUTE pr_cp_print_outlog_back @billNo  ,@tableNo  ,@li_intflow_id ,@ldec_present  ,'0000'    ,@vch_reason ,@ll_max_order_log_Id 
					if Not (@@error = 0 ) 
					begin
						set @ls_errtext ='退菜出品失败!'
						goto deal_fail
					end
				end
			end
			
			if isnull(@checktext,'') <> ''		
			begin	
				update selrofen_u_tmp_orderdish set ch_print = 'Y'
				where ch_billno = @billno and ch_tableno = @tableno and int_id = @li_int + 1 and isnull(ch_print,'') <> 'Y';
			end
			
			update selrofen_u_orderdish_present
			set num_num = @ldec_present_now
			where ch_billno = @billno and ch_tableno = @tableno
			and ch_dishno = @dishno and isnull( vch_spec,'') = @ldec_dish_spc
			if @@error <> 0 
			begin
				set @ls_errtext = '退菜失败' 
				goto deal_fail
			end 

			If exists(Select vch_value from selrofen_sys_parameter where vch_parameter = 'cp_back_outprint' and isnull(vch_value,'0') = '1' )
			begin 						
				Insert into selrofen_u_out(
						 ch_billno,ch_tableno,int_id,ch_dishno,vch_spec,num_num,num_out,num_price,dt_operdate,dt_warn,dt_warn2,int_barcode)
				select a.ch_billno,a.ch_tableno,a.int_id,a.ch_dishno,a.vch_spec,a.num_num - a.num_back,0,a.num_price,a.dt_operdate,
						 dateadd(mi,IsNull(b.int_outminute,60),@dt_curr), 
						 dateadd(mi,IsNull(b.int_outminute2,60),@dt_curr),
						 a.int_flowid_tmp
				  from selrofen_u_tmp_orderdish a, selrofen_cp_dish_print b
				 where a.ch_dishno = b.ch_dishno 
					and a.ch_billno = @billno and a.ch_tableno = @tableno AND a.int_flowid= @li_intflow_id 
					and a.ch_suitflag <> 'P' and b.ch_outflag = '1'
					and b.ch_kind = '1' and a.ch_dishno not in ('77777','zzc99')
					and isnull(a.ch_orderstate,'1') <> '3'
					and a.num_num - a.num_back <> 0
					and ( not exists (select 1 from selrofen_u_out c where c.int_barcode = a.int_flowid_tmp))
					and ( not exists (select 1 from selrofen_u_out_log d where d.int_barcode = a.int_flowid_tmp));
				if @@error <> 0 
				begin
					set @ls_errtext = '退菜失败' 
					goto deal_fail
				end 
		    End 
		End
	End		
	
	intset: 
	If exists ( Select 1 from selrofen_sys_parameter where vch_parameter = 'bp_drv_backprint' and isnull(vch_value,'0') <> '1' )
	begin
		EXECUTE pr_cp_print_log_back    @billNo  ,@tableNo  ,@li_numxx ,@num_back  ,'0000'    ,@vch_reason ,@ll_max_order_log_Id 
		if Not (@@error = 0 ) 
		begin
			set @ls_errtext = '退菜厨打失败!'
			goto deal_fail
		end
	end
	
	If exists ( Select 1 from selrofen_sys_parameter where vch_parameter = 'cp_back_outprint' and isnull(vch_value,'0') = '1' )
	begin
		EXECUTE pr_cp_print_outlog_back    @billNo  ,@tableNo  ,@li_numxx ,@num_back  ,'0000'    ,@vch_reason ,@ll_max_order_log_Id 
		if Not (@@error = 0 ) 
		begin
			set @ls_errtext =  '退菜出品失败!'
			goto deal_fail
		end
	end
	
	select @ldec_cost = 0

	select  @ldec_cost = sum(Round(((num_num - num_back) * num_price + num_price_add) * int_discount * 0.01,2))
	from	v_u_orderdish where ch_billno = @billNo and ch_tableno = @tableNo
		and num_num - num_back <> 0 and isnull(ch_presentflag,'N') = 'N';

	Update selrofen_u_tmp_table set num_cost = isnull(@ldec_cost,0)
	where ch_billno = @billNo and ch_tableno = @tableNo
	if @@error <> 0 
	begin
		set @ls_errtext = '更新桌台金额失败!'
		goto deal_fail
	end 
	
	select @ls_dishname = vch_dishname 
	from selrofen_bt_dish where ch_dishno = @dishNo
	if @@rowcount = 0 
	begin
		set @ls_errtext = '获取退菜名称、价格失败!'
		goto deal_fail
	end   

	select @ls_log = '客至退菜:' + @ls_dishname +',数量：'+ convert(  VARCHAR(10) ,@num_back)+', 金额：￥'+ convert(varchar(14), @num_back * @ldec_backprice ) +'元。'

	InSert Into selrofen_sys_journal(vch_module, vch_function, vch_description, vch_billtype, vch_billno, vch_operid, dt_operdate, vch_computer)
	Values ('前台营业日志', '退菜', @ls_log , '前台营业单', @billNo, '0000', @dt_curr , '' );

	if @@error <> 0
	begin
		set @ls_errtext = '更新退菜日志失败!'
		goto deal_fail
	end


	select 'retcode' = 'Y','retmess' = '成功'
	RETURN
	
	
	deal_fail:
	if cursor_status('global','cur_back_memo_1') >= 0 close cur_back_memo_1
	if cursor_status('global','cur_back_memo_1') >= -1 deallocate cur_back_memo_1
	if cursor_status('global','cur_back_memo_3') >= 0 close cur_back_memo_3
	if cursor_status('global','cur_back_memo_3') >= -1 deallocate cur_back_memo_3
	if cursor_status('global','cur_back_1') >= 0 close cur_back_1
	if cursor_status('global','cur_back_1') >= -1 deallocate cur_back_1
	SELECT 'retcode' = 'N','retmess' = @ls_errtext
END
");
            // Drops pr_wct_returnorder_kz when present so the create in the next batch can replace
            // it.
            sqlStrings.Add(@"--------------------食通天8 扫码点菜3.0使用　武汉那边手机端使用------------------------
--	获取桌台订单信息 （线上结账-向线下拉取订单信息）
--	执行例子 : exec pr_wct_returnorder_kz  'B0118090400001','0','13800000000','Y','01','2018-08-01','1'
--	'retcode' = 'N', 'msg' = @err_msg　返回成功根据前面两列判断，请看下面明细
--------------------食通天8 扫码点菜3.0使用------------------------
if exists(select 1 from sysobjects where name ='pr_wct_returnorder_kz' and type = 'P')
	drop proc pr_wct_returnorder_kz
");
            // Returns one row per bill line still in selrofen_u_tmp_orderdish, except lines whose
            // quantity and unit price are both zero. It adds a negative 'ZKJE' row when the
            // discount is non-zero, and ORDER BY ch_type desc puts dish rows ('2') ahead of
            // summary rows ('1'). The discount is each non-gift line's amount times (1 -
            // int_discount * 0.01), so 100.00 at 90 gives a -10.00 row. Unit price includes
            // add-ons as price + add / remaining quantity, so 2 at 15.00 with 3.00 added shows
            // 16.50. Gift lines show num_amt 0, with their value in present_amt. A bill with no
            // lines returns a single 'N' row.
            sqlStrings.Add(@"
create procedure pr_wct_returnorder_kz
( 
	@billno	 	varchar(20),--开单号 
  	@kind		char(1),    --0--先结模式 1--后结模式
	@as_memberno	VARCHAR(20),			-- 会员编号
	@as_hqflag		VARCHAR(1),				-- 'N':本地会员, 'Y':连锁会员
	@ch_typeno		VARCHAR(2),				-- 会员类型编号, 以下从pr_wct_get_memberinfo中取	
	@dt_birthday	datetime,				-- 会员生日
	@bth_flag		CHAR(1),				-- 生日公历与农历标识	
	@tableno        VARCHAR(6)				-- 桌号
 )
as
begin
	declare	@cost		decimal(18,2),	@present	decimal(18,2),	@discount	decimal(18,2),
			@receivable DECIMAL(18,2),	@count		INT
	declare @dishno		CHAR(7),	@vch_dishname varchar(30),	@vch_print_memo VARCHAR(50)
	declare @ch_lockflag CHAR(1),	@ldec_deposit DECIMAL(18,2)
	DECLARE @err_msg    VARCHAR(100),@cost2		decimal(18,2),	@int_person INT
	DECLARE @vch_billmemo VARCHAR(200),@pro_name varchar(200),@num_amt_out numeric(18,4)
	DECLARE @ldt_kd_date DATETIME,@promotion_dis VARCHAR(1)
	

		
	----------------------前面必要的判断begin	
	IF NOT EXISTS(SELECT 1 FROM selrofen_u_tmp_orderdish where ch_billno = @billNo)
	BEGIN
		SELECT @err_msg='未找到需要结账的账单，请确认是否已经结账!' 
		goto Lable_err				
	END

	--SELECT TOP 1 @tableno = ch_tableno
	--	FROM selrofen_u_tmp_orderdish WHERE ch_billno = @billno 
		
	Select top 1 @int_person = int_person,@vch_billmemo = vch_memo,@ldt_kd_date = dt_operdate
	from selrofen_u_tmp_table 
	where ch_billno = @billno AND ch_tableno = @tableno

	set @count = 0
	
	SET @err_msg = '获取点菜信息出错'
	
	SELECT @cost  = sum ( ( num_num - isnull( num_back,0))* num_price + num_price_add )
		FROM selrofen_u_tmp_orderdish WHERE ch_billno = @billno AND ch_tableno = @tableno AND isnull( ch_payno,'') = '' 
	IF @cost IS NULL SET @cost = 0.00
		
	SELECT @discount =  sum ( case when ch_presentflag = 'Y' then 0 else( ( num_num - num_back ) *  num_price + num_price_add ) * ( 1 - int_discount * 0.01) end)
		FROM selrofen_u_tmp_orderdish WHERE ch_billno = @billno AND ch_tableno = @tableno AND isnull( ch_payno,'') = '' 
	IF @discount IS NULL SET @discount = 0.00
	
	--SELECT @present =  sum ( case when ch_presentflag = 'Y' then ((num_num - num_back) * num_price + num_price_add) else 0 end)
	--	FROM selrofen_u_tmp_orderdish where ch_billno = @billno AND isnull( ch_payno,'') = '' 
	IF @present IS NULL SET @present = 0.00
		
	select @receivable = @cost - @present - @discount
	IF @receivable IS NULL SET @receivable = 0.00	
	
	-------买满减与满折要在这最后算
	--Select @promotion_dis = vch_value  from selrofen_sys_parameter 
	--where vch_parameter = 'promotion_dis'
	
	--IF @promotion_dis IS NULL SET @promotion_dis = '2'	
	
	------2满减
	--IF @promotion_dis = '2'
	--begin
	--	exec pr_wct_get_promotion @tableno,@billno,0,@pro_name output,@num_amt_out output,'1',@as_memberno,@as_hqflag,@ch_typeno,@dt_birthday,@bth_flag,'1'
	--end
	
	IF @num_amt_out IS NULL SET @num_amt_out = 0.00
	IF @pro_name IS NULL SET @pro_name = ''

	
	SELECT 
		'issuccess' = 'Y',   ----是否成功
		'ret_message' = 'OK',----异常信息
		'ch_billno' = @billno,
		'ch_tableno' = @tableNo,	
		'ch_dishno' = 'MMCX',----买满减促销	
        'ch_dishname' = @pro_name,
        'ch_seriesno' = '',	----大类
        'vch_seriesname' = '', ----大类名称
        'vch_spec' = '',
        'ch_typeno' = '', ----小类
        'vch_typename' = '',----小类名称             
        'num_num' = 0.00 ,----数量
        'num_price' = 0.00,	-- 单价 
        'num_price_add' = 0.00,	----加价金额，这个不能再与数量相乘
        'int_discount' = 0.00,	----折扣
        'num_amt'= -1 * @num_amt_out,	----金额
		'num_amt_org' = 0.00,	-- 原价金额 
        'dishmemo' = '',		-- 做法
        'int_person' = @int_person,		----人数
        'vch_billmemo' = '',	----单据备注
        '1' AS ch_type,			----用来区分是不是点菜信息
        'kd_date' = @ldt_kd_date, ----开单时间
        'present_amt' = 0,  ----赠送金额
        'kz_flowid' = '',
        'int_id' = 0,
        'kzorderno' = ''---客至订单号
		WHERE @num_amt_out <> 0 
	
	union all
	SELECT 
		'issuccess' = 'Y',   ----是否成功
		'ret_message' = 'OK',----异常信息
		'ch_billno' = @billno,
		'ch_tableno' = @tableNo,	
		'ch_dishno' = 'ZKJE',----折扣金额	
        'ch_dishname' = '折扣金额',
        'ch_seriesno' = '',	----大类
        'vch_seriesname' = '', ----大类名称
        'vch_spec' = '',
        'ch_typeno' = '', ----小类
        'vch_typename' = '',----小类名称             
        'num_num' = 0.00 ,----数量
        'num_price' = 0.00,	-- 单价 
        'num_price_add' = 0.00,	----加价金额，这个不能再与数量相乘
        'int_discount' = 0.00,	----折扣
        'num_amt'= -1 * @discount,	----金额
		'num_amt_org' = 0.00,	-- 原价金额 
        'dishmemo' = '',		-- 做法
        'int_person' = @int_person,		----人数
        'vch_billmemo' = '',	----单据备注
        '1' AS ch_type,			----用来区分是不是点菜信息
        'kd_date' = @ldt_kd_date, ----开单时间
        'present_amt' = 0,  ----赠送金额
        'kz_flowid' = '',
        'int_id' = 0,
        'kzorderno' = ''---客至订单号
		WHERE @discount <> 0 
    UNION all

	SELECT 
		'issuccess' = 'Y', 'ret_message' = 'OK',
		'ch_billno' = @billno, 
		'ch_tableno' = @tableNo , 
		'ch_dishno' = a.ch_dishno , 
		'ch_dishname' = (case when a.ch_suitflag = 'Y' then '[套]' when ch_seat= 'B' then '[拼]' when ch_seat = 'S' then '[吃]' when ch_hungflag = 'Y' then '[挂]' when ch_presentflag = 'Y' then '[赠]' when ch_consult = '3' then '[特]' when ch_consult = '4' then '[券]' else '' end)+b.vch_dishname , 
		 'ch_seriesno' = b.ch_seriesno,	----大类
        'vch_seriesname' = ( select ISNULL(vch_seriesname,'')  FROM selrofen_bt_dish_series WHERE selrofen_bt_dish_series.ch_seriesno = b.ch_seriesno), ----大类名称
        'vch_spec' = a.vch_spec,
        'ch_typeno' = b.ch_typeno,		----小类
        'vch_typename' = ( select ISNULL(vch_typename,'')  FROM selrofen_bt_dish_type WHERE selrofen_bt_dish_type.ch_typeno = b.ch_typeno),----小类名称             
		'num_num' = num_num - num_back ,		-- 数量 , 
		'num_price' = CONVERT(DECIMAL(18,4),(CASE when num_num - num_back = 0 then num_price_add		-- 单价 
		   else num_price + num_price_add/(num_num - num_back) END )),
		'num_price_add' =a.num_price_add , 
		'int_discount' = int_discount , 
		'num_amt' = ISNULL(( case when ch_presentflag ='Y' then 0 else ((num_num - num_back) * num_price	-- 金额 
 					+ num_price_add) END ) ,0.00 ),
 		'num_amt_org' = ISNULL( ( (num_num - num_back) * num_price_org1  ) ,0.00 ),					    -- 原价金额 
		'dishmemo' = '',	-- 做法
		'int_person' = @int_person ,   ----人数
		'vch_billmemo' = @vch_billmemo,----单注
		'ch_type' = '2', 	----用来区分是不是点菜信息
		'kd_date' = @ldt_kd_date, ----开单时间
		'present_amt' = ISNULL(( case when ch_presentflag ='Y' then  ((num_num - num_back) * num_price	-- 金额 
 					+ num_price_add)  else 0 END ) ,0.00 ),  ----赠送金额
 		'kz_flowid' = a.kz_flowid,
 		'int_id' = a.int_id,
 		'kzorderno' = (select top 1 kzorderno from selrofen_kz_order_bill where ch_billno = a.ch_billno)---客至订单号
		
	 FROM selrofen_u_tmp_orderdish a,selrofen_bt_dish b
	 WHERE a.ch_dishno = b.ch_dishno AND a.ch_billno = @billno	AND a.ch_tableno = @tableNo
	  AND ((num_num - num_back ) <> 0		
	 OR CONVERT(DECIMAL(18,4),(CASE when num_num - num_back = 0 then num_price_add		-- 单价 
		   else num_price + num_price_add/(num_num - num_back) END )) <> 0 )
	
	ORDER BY ch_type desc	    
	
    ----正确返回
	RETURN
         
    Lable_err:
		SELECT 
		'issuccess' = 'N',   ----是否成功
		'ret_message' = '错误'+@err_msg,----异常信息
		'ch_billno' = @billno,
		'ch_tableno' = @tableNo,	
		'ch_dishno' = '',
        'ch_dishname' = '',
        'ch_seriesno' = '',	----大类
        'vch_seriesname' = '', ----大类名称
        'vch_spec' = '',
        'ch_typeno' = '', ----小类
        'vch_typename' = '',----小类名称             
        'num_num' = 0.00 ,----数量
        'num_price' = 0.00,	-- 单价 
        'num_price_add' = 0.00,	----加价金额，这个不能再与数量相乘
        'int_discount' = 0.00,	----折扣
        'num_amt'= 0,	----金额
		'num_amt_org' = 0.00,	-- 原价金额 
        'dishmemo' = '',		-- 做法
        'int_person' = 0,		----人数
        'vch_billmemo' = '',	----单据备注
        '1' AS ch_type,			----用来区分是不是点菜信息
        'kd_date' = GETDATE(), ----开单时间
        'present_amt' = 0,
        'kz_flowid' = '',
        'int_id' = 0,
        'kzorderno' = ''---客至订单号
    
	RETURN		
end
select 'pr_wct_returnorder_kz.sql ok!'
");
            // Drops pr_wct_returnorder_memo_kz when present before the next batch recreates it.
            sqlStrings.Add(@"--------------------食通天8 扫码点菜3.0使用　武汉那边手机端使用做法明细信息------------------------
--	获取桌台订单中的做法明细信息 （线上结账-向线下拉取订单信息）
--	执行例子 : exec pr_wct_returnorder_memo_kz  'B0218111500001','17'
--	'retcode' = 'N', 'msg' = @err_msg　返回成功根据前面两列判断，请看下面明细
--------------------食通天8 扫码点菜3.0使用做法明细信息------------------------
if exists(select 1 from sysobjects where name ='pr_wct_returnorder_memo_kz' and type = 'P')
	drop proc pr_wct_returnorder_memo_kz
");
            // Lists the bill and table's cooking methods and add-ons with remaining quantity
            // num_num - num_back. Rows are sorted by line and then by method sequence, so each can
            // be attached to the pr_wct_returnorder_kz dish row with the same int_id. Rows with
            // int_id 0, the bill note, are left out. A code with no selrofen_cp_memo entry comes
            // back with a null name.
            sqlStrings.Add(@"
create procedure pr_wct_returnorder_memo_kz
( 
	@billno	 	varchar(20),--开单号
	@tableno    VARCHAR(6)	-- 桌号
 )
as
begin
	SELECT 
		'issuccess' = 'Y', 'ret_message' = 'OK',
		'ch_billno' = rtrim(b.ch_billno), 
		'ch_tableno' = RTRIM(b.ch_tableno), 
		'int_id' = b.int_id,-----点菜流水中cybr_u_tmp_orderdish 的int_id
		'memo_no'	= rtrim(b.ch_no),-----做法编号
		'memo_name'	= (select top 1 vch_print_memo from selrofen_cp_memo where ch_no = b.ch_no),----做法名称
		'memo_num'	= (num_num - num_back),----做法数量
		'memo_price' = num_price_add----做法价格
		
	 FROM selrofen_u_orderdish_memo b
	 WHERE b.ch_billno = @billno	AND b.ch_tableno = @tableNo
	 and int_id > 0 
	   order by int_id,int_pm_id
	
    ----正确返回
	RETURN
end
select 'pr_wct_returnorder_memo_kz.sql ok!'
");
            // Drops pr_wct_backbill_kz when present so the create in the next batch can replace
            // it.
            sqlStrings.Add(@"--------------------食通天8 扫码点菜3.0使用　武汉那边手机端使用------------------------
--	客至退单动作
--------------------食通天8 扫码点菜3.0使用------------------------
if exists(select 1 from sysobjects where name ='pr_wct_backbill_kz' and type = 'P')
	drop proc pr_wct_backbill_kz
");
            // Reverses a settled online order by writing a mirror bill rather than deleting
            // anything; the bill is found through the link table. The call stops unless a 'ZK'
            // payment exists, no listed online payment is still at state '1', and the bill is not
            // day-closed, handed over or already holding a return line. It copies the master,
            // table, takeaway, payment, memo and line rows under new numbers from
            // pr_wct_get_billno_kz and pr_wct_get_payno_kz, then negates them. For example, a line
            // of 2 with 3.00 added becomes num_num 0, num_back 2 and a -3.00 add-on. Sold-out
            // counts are restored from the original lines, and both pay masters get state 'T'.
            sqlStrings.Add(@"
create procedure pr_wct_backbill_kz
( 
	@kzorderno_org	varchar(50),----原客至订单号
	@reason		varchar(50)----退单原因
 )
as
begin
	
	DECLARE @err_msg    VARCHAR(100),@ls_billno_new varchar(15),@ls_payno_new varchar(15)
    DECLARE @ldt_now DATETIME,@ls_bustype VARCHAR(2),@reuslt_point varchar(100)
    DECLARE @dt_date	datetime	-- 最大日结时间
    DECLARE @operid_fix VARCHAR(6),@ll_exist int,@ldt_opertime datetime
    DECLARE	@num_cost numeric(18,2),@payno varchar(15),@billno varchar(15),@tableno varchar(4)
    

    select top 1 @billno = ch_billno from selrofen_kz_order_bill where kzorderno = @kzorderno_org
    
    if @@rowcount = 0
    begin
		set @err_msg= '线下未找到此订单!'
		goto Lable_err
	end
    
    select top 1 @payno = ch_payno,@tableno = ch_tableno  
    from selrofen_u_checkout_master where ch_billno = @billno
    
    if not exists(select 1 from selrofen_u_checkout_detail where ch_payno = @payno and ch_paymodeno  = 'ZK')
	begin
		set  @err_msg= '此单据不是客至付款，不能退单!'
		goto Lable_err
	end
    

	
	select top 1 @ldt_now = dt_date from  v_getdate
	
	if @reason is null set @reason = '客至线上退单'
	
	select @dt_date = convert(datetime,(convert(varchar(10),isnull(DATEADD(day, 1, max(dt_date)), getdate()),120 ) + ' 00:00:00'),120 )  from selrofen_u_day_sumup;
	
	select @ls_bustype = dbo.f_get_bustype(@ldt_now)
	
	select @operid_fix = vch_value from selrofen_sys_parameter where vch_parameter = 'weixincode_operidfix'
	if isnull(@operid_fix,'') = '' or not exists(select 1 from selrofen_sys_operator where vch_operID = @operid_fix)
	begin
		set @operid_fix = '0000'
	end	
	
	select @ldt_opertime =  case selrofen_u_checkout_master.ch_state when 'p' then selrofen_u_checkout_master.dt_cancel else selrofen_u_checkout_master.dt_operdate end
	from selrofen_u_checkout_master where ch_payno = @payno
	
	
	if exists(select 1 from selrofen_u_checkout_detail
	where ch_payno = @payno and isnull(ch_state,'0') = '1'  and (ch_paymodeno = 'WP' or ch_paymodeno = 'UU' or ch_paymodeno = 'UF' or ch_paymodeno = 'DZ' or ch_paymodeno = 'DU' or ch_paymodeno = 'ZA' or ch_paymodeno = 'ZU' or ch_paymodeno = 'ZW'))
	begin
		set @err_msg= '此单据未核销不能退单，请到核销界面处理!'
		goto Lable_err
	end
	

	set @ll_exist = 0
	select @ll_exist = count(1)  from selrofen_u_checkout_master 
	where ch_payno = @payno and dt_operdate <= ( select  top 1 isnull(dt_end,'2000-01-01 00:00:01') from selrofen_u_day_sumup order by dt_end desc )
	if @ll_exist > 0
	begin
		set  @err_msg= '指定结算单已经日结，不能退单!'
		goto Lable_err	
	end
	
	set @ll_exist = 0
	Select @ll_exist = Count(1) from selrofen_u_handover 
	where dt_end > @ldt_opertime and vch_operID =(select vch_operid from selrofen_u_checkout_master where ch_payno = @payno) and ch_flag = 'Y';
	if @ll_exist > 0 
	begin
		set  @err_msg= '指定结算单已经交班，不能退单。'
		goto Lable_err
	end
	
	set @ll_exist = 0
	select @ll_exist = count(1) from selrofen_u_orderdish o
	where o.ch_payno = @payno 
	and exists( select 1 from selrofen_u_orderdish t where t.parent_flowid=o.int_flowid and t.num_back>0 and t.num_num=0);
	if @ll_exist>0
	begin
		set  @err_msg= '指定结算单已有退菜，不能整单退，请使用单品退。'
		goto Lable_err	
	end	
	
	select top 1 @num_cost = num_cost  from selrofen_u_checkout_master where ch_payno = @payno
	if @num_cost is null set @num_cost = 0
	
	-----得到新单号
	exec pr_wct_get_billno_kz @tableno,'0',@ls_billno_new output,'0'
	exec pr_wct_get_payno_kz '0',@ls_payno_new output,'0'
	
	-----开始转移数据--------------------------------------------------
	insert into selrofen_u_master(ch_billno,ch_state,ch_workno,vch_operid,dt_operdate,vch_cancel,dt_cancel,int_hangbillno,vch_disproject,ch_main_tableno,ch_busmode,ch_bustype,int_flowno,num_deposit,num_service_temp,ch_wayno,int_service_discount,ch_dinner,ch_mode,ch_suitno,num_table_price,vch_character,int_order,ch_origin,ch_bookno)
	 select @ls_billno_new,ch_state,ch_workno,vch_operid,dt_operdate,vch_cancel,dt_cancel,int_hangbillno,vch_disproject,ch_main_tableno,ch_busmode,ch_bustype,int_flowno,num_deposit,num_service_temp,ch_wayno,int_service_discount,ch_dinner,ch_mode,ch_suitno,num_table_price,vch_character,int_order,ch_origin,ch_bookno 
	 from selrofen_u_master where ch_billno = @billno
	if @@error <> 0 
	begin
		set @err_msg = '插入付款主单数据失败！'
		goto Lable_err				
	end
	
	insert into selrofen_u_table(ch_billno,ch_tableno,ch_state,ch_price,int_person,vch_memo,vch_operid,dt_operdate,vch_cancel,dt_cancel,int_print,num_cost,ch_payno,num_deposit,ch_continue,ch_upflag,vch_waiter,ch_wayno,vch_markid,vch_carid,num_trans_service,dt_service_begin,ch_status,dt_status,ch_remove,ch_lockflag,ch_lockman,ch_bookno,ch_kind,num_book,int_seat,ch_workno,vch_memberno,ch_hqflag,dt_selftimebegin,dt_selftimeout,dt_selfremindtime,ch_remindflag,ch_selfflag,ch_savepay,vch_weix,vch_old_billno,vch_wbillno,int_table,dayseq,ch_getfoodno,vch_tel) 
	select @ls_billno_new,ch_tableno,ch_state,ch_price,int_person,vch_memo,vch_operid,dt_operdate,vch_cancel,dt_cancel,int_print,num_cost,@ls_payno_new,num_deposit,ch_continue,ch_upflag,vch_waiter,ch_wayno,vch_markid,vch_carid,num_trans_service,dt_service_begin,ch_status,dt_status,ch_remove,ch_lockflag,ch_lockman,ch_bookno,ch_kind,num_book,int_seat,ch_workno,vch_memberno,ch_hqflag,dt_selftimebegin,dt_selftimeout,dt_selfremindtime,ch_remindflag,ch_selfflag,ch_savepay,vch_weix,vch_old_billno,vch_wbillno,int_table,dayseq,ch_getfoodno,vch_tel 
	from selrofen_u_table where ch_payno = @payno
	if @@error <> 0 
	begin
		set @err_msg = '插入开台表数据失败！'
		goto Lable_err				
	end
	
	insert into selrofen_u_togo(ch_billno,num_cost,num_discount,num_present,num_blotout,num_intend,vch_togo_operid,vch_address,vch_person,vch_tel,vch_operid,dt_operdate,dt_deliver,ch_payflag,ch_payno,ch_upflag,ch_wxpayno,ch_state,vch_wbillno,ch_origin,dayseq,is_print,vch_memo) 
	select @ls_billno_new,num_cost,num_discount,num_present,num_blotout,num_intend,vch_togo_operid,vch_address,vch_person,vch_tel,vch_operid,dt_operdate,dt_deliver,ch_payflag,@ls_payno_new,ch_upflag,ch_wxpayno,ch_state,vch_wbillno,ch_origin,dayseq,is_print,vch_memo 
	from selrofen_u_togo where ch_payno = @payno
	
	if @@error <> 0 
	begin
		set @err_msg = '插入外卖表数据失败！'
		goto Lable_err				
	end
	
	insert into selrofen_u_checkout_master(ch_payno,ch_billno,ch_tableno,num_cost,num_discount,num_present,
		num_service,num_low,num_pay_discount,ch_state,vch_operid,dt_operdate,vch_cancel,dt_cancel,vch_computer,num_gift,num_invoice,ch_bustype,ch_giftflag,ch_upflag,vch_memberno,ch_hq,vch_memberno_hang,ch_billno_kc,ch_unpayno,dt_date) 
	select @ls_payno_new,@ls_billno_new,ch_tableno,num_cost,num_discount,
		num_present,num_service,num_low,num_pay_discount,ch_state,vch_operid,dt_operdate,vch_cancel,dt_cancel,vch_computer,num_gift,num_invoice,ch_bustype,ch_giftflag,ch_upflag,vch_memberno,ch_hq,vch_memberno_hang,NULL,@payno,dt_date 
	from selrofen_u_checkout_master where ch_payno = @payno
	
	if @@error <> 0 
	begin
		set @err_msg = '插入结账主表数据失败！'
		goto Lable_err				
	end
	
	insert into selrofen_u_checkout_detail(ch_payno,ch_paymodeno,num_rate,num_payamount,num_change,num_change_rmb,num_amount_diff,num_realamount,num_face,vch_voucherno,num_card_remain,num_card_point,num_point,ch_hqflag,vch_operid,dt_operdate,vch_computer,ch_errordeal,ch_pointstatus,vch_memo,vch_cardno,vch_no,vch_vouchername,vch_alitoken,ch_state,int_count,ch_offline_wxpayflag,ch_wmemberflag,num_payrealamount) 
	select @ls_payno_new,ch_paymodeno,num_rate,num_payamount,num_change,num_change_rmb,num_amount_diff,num_realamount,num_face,vch_voucherno,(case ch_paymodeno when '01' then num_card_remain - num_realamount  when 'Z1' then num_card_remain - num_realamount  when '02' then num_card_remain - num_realamount when 'Z2' then num_card_remain - num_realamount when '90' then num_card_remain - num_realamount when 'SC' then num_card_remain - num_realamount else num_card_remain end),num_card_point,num_point,ch_hqflag,vch_operid,dt_operdate,vch_computer,ch_errordeal,ch_pointstatus,vch_memo,vch_cardno,vch_no,vch_vouchername,vch_alitoken,ch_state,int_count,ch_offline_wxpayflag,ch_wmemberflag,num_payrealamount 
	from selrofen_u_checkout_detail where ch_payno = @payno
	if @@error <> 0 
	begin
		set @err_msg = '插入结账明细表数据失败！'
		goto Lable_err				
	end	
	
	insert into selrofen_u_orderdish_memo(ch_billno,ch_tableno,int_id,int_pm_id,ch_type,ch_no,vch_print_memo,num_num,num_back,num_price_add,ch_hand,ch_weight,ch_qtyflag,ch_doubleunit) 
	select @ls_billno_new,ch_tableno,int_id,int_pm_id,ch_type,ch_no,vch_print_memo,num_num,num_back,num_price_add,ch_hand,ch_weight,ch_qtyflag,ch_doubleunit 
	from selrofen_u_orderdish_memo where ch_billno = @billno
	if @@error <> 0 
	begin
		set @err_msg = '插入做法明细表数据失败！'
		goto Lable_err				
	end	
	
	insert into selrofen_u_tmp_orderdish(ch_billno,ch_tableno,int_id,ch_dishno,vch_spec,int_suititem,num_num,num_back,num_price,num_price_org,num_price_add,num_price_add_tmp,num_price_suit,int_discount,ch_consult,ch_suitflag,ch_suitno,ch_presentflag,ch_hungflag,
		vch_operid,dt_operdate,vch_computer,ch_payno,vch_waiter,parent_flowid,vch_out_operid,dt_out_operdate,ch_orderstate,ch_print,ch_changedishno,dt_orderdate,vch_chktext,ch_seat,ch_seatdishno,wirless_time,int_flowid_tmp,ch_preflag,vch_weix,vch_memo,vch_spec_level,
		num_dishfavamt,vch_dishfav,ch_dishflag,num_price_org1,ch_consult_org,ch_dishprint,kz_flowid) 
	select @ls_billno_new ,ch_tableno,int_id,ch_dishno,vch_spec,int_suititem,num_num,num_back,num_price,num_price_org,num_price_add,num_price_add_tmp,num_price_suit,int_discount,ch_consult,ch_suitflag,ch_suitno,ch_presentflag,ch_hungflag,
		vch_operid,dt_operdate,vch_computer,@ls_payno_new,vch_waiter,parent_flowid,vch_out_operid,dt_out_operdate,ch_orderstate,'N',ch_changedishno,dt_orderdate,vch_chktext,ch_seat,ch_seatdishno,wirless_time,NULL,ch_preflag,vch_weix,vch_memo,vch_spec_level,
		num_dishfavamt,vch_dishfav,ch_dishflag,num_price_org1,ch_consult_org,ch_dishprint,kz_flowid 
	from selrofen_u_orderdish where ch_payno = @payno
	if @@error <> 0 
	begin
		set @err_msg = '插入点菜明细表数据失败！'
		goto Lable_err				
	end		
	
	--退菜单据
	update selrofen_u_tmp_orderdish set num_back = - num_back,num_price_add = - num_price_add 
	where ch_billno = @ls_billno_new and num_num = 0 and num_back > 0;
	if @@error <> 0 
	begin
		set @err_msg = '更新退菜明细表数据失败！'
		goto Lable_err				
	end		

	update selrofen_u_orderdish_memo set num_back = - num_back
	where  ch_billno = @ls_billno_new and num_num = 0 and num_back > 0;
	if @@error <> 0 
	begin
		set @err_msg = '更新退菜做法明细表数据失败！'
		goto Lable_err				
	end		

	--正常的单据
	update selrofen_u_tmp_orderdish set num_back = num_num, num_num = 0,num_price_add = - num_price_add 
	where ch_billno = @ls_billno_new and num_num > 0;
	if @@error <> 0 
	begin
		set @err_msg = '更新退菜做法明细表数据失败1！'
		goto Lable_err				
	end		

	update selrofen_u_orderdish_memo set num_back = num_num,num_num = 0
	where  ch_billno = @ls_billno_new and num_num > 0;
	if @@error <> 0 
	begin
		set @err_msg = '更新退菜做法明细表数据失败2！'
		goto Lable_err				
	end		

	----------------------------------退菜厨打和出品--------------------------------
	declare @ll_int_id_cp int,@ll_flowid_cp int,@ldec_num_cp numeric(18,2),@ldec_back_cp numeric(18,2)
	declare @ls_operid_cp varchar(4),@ls_spellflag_cp varchar(1),@ls_suitflag_cp varchar(1)
	declare @bp_drv_backprint varchar(1)
	
	select @bp_drv_backprint = vch_value from  selrofen_sys_parameter where vch_parameter = 'bp_drv_backprint'
	if @bp_drv_backprint is null set @bp_drv_backprint = '0'
	
	declare cur_cp_print cursor for
	select int_id,int_flowid,num_num,num_back,vch_operid,ch_seat,ch_suitflag
	from selrofen_u_tmp_orderdish where ch_billno = @ls_billno_new and ch_tableno = @tableno
	open cur_cp_print
	fetch cur_cp_print into @ll_int_id_cp,@ll_flowid_cp,@ldec_num_cp,@ldec_back_cp,@ls_operid_cp,@ls_spellflag_cp,@ls_suitflag_cp
	while(@@FETCH_STATUS = 0)
	begin
		If @bp_drv_backprint = '0'
		begin
			EXECUTE pr_cp_print_log_back_q @ls_billno_new,@tableNo,@ll_flowid_cp ,@ldec_back_cp,@ls_operid_cp,@reason,0 
			if Not (@@error = 0 ) 
			begin
				set @err_msg = '退菜厨打失败!'
				goto Lable_err
			end
		end
		fetch cur_cp_print into @ll_int_id_cp,@ll_flowid_cp,@ldec_num_cp,@ldec_back_cp,@ls_operid_cp,@ls_spellflag_cp,@ls_suitflag_cp
	end
	close cur_cp_print
	deallocate cur_cp_print
	
	
	----退菜出品打印
	EXECUTE pr_cp_print_outlog_back_q @ls_billno_new,@tableNo,0,0,@ls_operid_cp,@reason,0 
	if Not (@@error = 0 ) 
	begin
		set @err_msg =  '退菜出品失败!'
		goto Lable_err
	end


	----------------------------------退菜厨打和出品end--------------------------------
	
	------沽清处理begin
	declare @ls_dishno_gq varchar(10),@int_flowID_gq int,@ls_spec_qg varchar(20),@ldec_num numeric(18,2),@ldec_warn numeric(18,2)
	declare	@ldt_operdate_gq datetime,@ldec_sale numeric(18,2)

	declare cursor_gq cursor for 
		select ch_dishno,isnull(vch_spec,''),isnull((num_num - num_back),0),dt_operdate
		 from v_u_orderdish
		where ch_payno = @payno
	open cursor_gq
	fetch cursor_gq into @ls_dishno_gq,@ls_spec_qg,@ldec_num,@ldt_operdate_gq
	while (@@fetch_status = 0)
	begin
		if exists (select 1 from selrofen_u_dish_warn where ch_dishno = @ls_dishno_gq and isnull(vch_spec,'') = @ls_spec_qg
			and dt_operdate <= @ldt_operdate_gq and dt_end >= @ldt_operdate_gq and ch_state = '1')
		begin
			select @ldec_warn = IsNull(num_warn - num_sale,0), @int_flowID_gq = int_flowID,@ldec_sale = ISNULL(num_sale,0)
			  from selrofen_u_dish_warn where ch_dishno = @ls_dishno_gq and isnull(vch_spec,'') = @ls_spec_qg
				and dt_operdate <= @ldt_operdate_gq and dt_end >= @ldt_operdate_gq and ch_state = '1'
			
			if @ldec_num < 0 
			begin
				set @ldec_num = ABS(@ldec_num)
				If @ldec_warn < @ldec_num set @ldec_num = @ldec_warn	
				Update selrofen_u_dish_warn Set num_sale = num_sale + @ldec_num	where int_flowID = @int_flowID_gq
				if @@error <> 0 
				begin
					set @err_msg = '更新沽清数据失败1！'
					goto Lable_err				
				end						
			end
			else
			begin
				If @ldec_sale < @ldec_num set @ldec_num = @ldec_sale				
				Update selrofen_u_dish_warn Set num_sale = num_sale - @ldec_num	where int_flowID = @int_flowID_gq
				if @@error <> 0 
				begin
					set @err_msg = '更新沽清数据失败2！'
					goto Lable_err				
				end						
			end
		end		
		fetch cursor_gq into @ls_dishno_gq,@ls_spec_qg,@ldec_num,@ldt_operdate_gq
	end
	close cursor_gq
	DEALLOCATE cursor_gq
	------沽清处理end
	
	update selrofen_u_tmp_orderdish set ch_print = 'Y'  where ch_billno = @ls_billno_new and ch_tableno = @tableno;
	
	-----转点菜正式表
	delete from selrofen_u_orderdish where ch_payno = @ls_payno_new
	
	insert into selrofen_u_orderdish(ch_billno,ch_tableno,int_id,ch_dishno,vch_spec,int_suititem,num_num,num_back,num_price,num_price_org,num_price_add,num_price_add_tmp,num_price_suit,int_discount,ch_consult,ch_suitflag,ch_suitno,ch_presentflag,ch_hungflag,vch_operID,dt_operdate,vch_computer,ch_payno,vch_waiter,parent_flowid,vch_out_operid,dt_out_operdate,ch_orderstate,ch_print,ch_changedishno,dt_orderdate,vch_chktext,ch_seat,ch_seatdishno,wirless_time,int_flowid_tmp,ch_preflag,vch_weix,vch_memo,vch_spec_level,num_dishfavamt,vch_dishfav,ch_dishflag,num_price_org1,ch_consult_org,ch_dishprint,kz_flowid) 
	select ch_billno,ch_tableno,int_id,ch_dishno,vch_spec,int_suititem,num_num,num_back,num_price,num_price_org,num_price_add,num_price_add_tmp,num_price_suit,int_discount,ch_consult,ch_suitflag,ch_suitno,ch_presentflag,ch_hungflag,vch_operID,dt_operdate,vch_computer,ch_payno,vch_waiter,parent_flowid,vch_out_operid,dt_out_operdate,ch_orderstate,ch_print,ch_changedishno,dt_orderdate,vch_chktext,ch_seat,ch_seatdishno,wirless_time,int_flowid_tmp,ch_preflag,vch_weix,vch_memo,vch_spec_level,num_dishfavamt,vch_dishfav,ch_dishflag,num_price_org1,ch_consult_org,ch_dishprint,kz_flowid  
	from selrofen_u_tmp_orderdish where ch_payno = @ls_payno_new
	if @@error <> 0 
	begin
		set @err_msg = '生成点菜流水失败！'
		goto Lable_err				
	end		

	delete from selrofen_u_tmp_orderdish where int_flowid in 
	(select int_flowid from selrofen_u_tmp_orderdish where ch_payno = @ls_payno_new)
	if @@error <> 0 
	begin
		set @err_msg = '生成点菜流水失败2！'
		goto Lable_err				
	end		
	
	update selrofen_u_checkout_detail 
	set num_payamount = - num_payamount, num_change =  - num_change,num_change_rmb = - num_change_rmb,
	num_realamount =  - num_realamount,num_amount_diff = - num_amount_diff
	where ch_payno = @ls_payno_new
	if @@error <> 0 
	begin
		set @err_msg = '更新结账明细失败！'
		goto Lable_err				
	end		
	
	update selrofen_u_checkout_master
	set num_cost = - num_cost, num_discount =  - num_discount,num_present= - num_present,ch_state = 'T',ch_upflag = 'N'
	where ch_payno = @ls_payno_new
	if @@error <> 0 
	begin
		set @err_msg = '更新结账明细主表失败！'
		goto Lable_err				
	end			
	
	update selrofen_u_out set ch_dishflag = 'T'
	where exists(select 1 from selrofen_u_orderdish where ch_billno = @billno and int_flowid_tmp = selrofen_u_out.int_barcode);
	if @@error <> 0 
	begin
		set @err_msg = '更新结账明细主表失败2！'
		goto Lable_err				
	end		

	Update selrofen_u_checkout_master set ch_state = 'T',ch_upflag = 'N'
	where ch_payno = @payno
	if @@error <> 0 
	begin
		set @err_msg = '更新结账明细主表失败2！'
		goto Lable_err				
	end
	
	--点菜、服务提成信息删除,推销提成信息删除
	delete from selrofen_u_orderdish_log  
	where exists (	select 1 from selrofen_u_orderdish
						where ch_payno = @payno and 
								selrofen_u_orderdish_log.ch_billno = ch_billno and 
								selrofen_u_orderdish_log.int_id = int_id and 
								selrofen_u_orderdish_log.ch_tableno = ch_tableno ) 
			and (ch_type = '5' or ch_type = '6' or ch_type = '7') ;
	if @@error <> 0 
	begin
		set @err_msg = '删除点菜日志失败1！'
		goto Lable_err				
	end

	delete from t_m_sale_detail
	where ch_deposit_mode in ( '2','3','4' )
	and ch_billno = @payno and ch_can = 'N';
	if @@error <> 0 
	begin
		set @err_msg = '删除提成日志失败！'
		goto Lable_err				
	end

	delete from selrofen_bt_promotion_log where ch_payno = @payno
	if @@error <> 0 
	begin
		set @err_msg = '删除点菜日志失败！'
		goto Lable_err				
	end
	
	--增加退单日志
	insert into selrofen_u_uncheckout_log(ch_billno,ch_payno_un,num_cost_un,vch_operid,vch_impower,dt_operdate,vch_reason)
	values(@billno,@payno,@num_cost,@operid_fix,@operid_fix,Getdate(),@reason) ;
	if @@error <> 0 
	begin
		set @err_msg = '生成退单日志失败！'
		goto Lable_err				
	end

	insert into selrofen_sys_journal(vch_module,vch_function,vch_description,vch_billno,dt_operdate)
	values('前台营业日志','客至退单','客至退单',@billno,@ldt_now)
	if @@error <> 0 
	begin
		set @err_msg = '生成退单日志失败2！'
		goto Lable_err				
	end
	
	-----开始转移数据end--------------------------------------------------
	
	
	SELECT 'retcode' = 'Y',
		   'retmess' = '成功'
	
    ----正确返回
	RETURN
         
    Lable_err:
		SELECT 
		'retcode' = 'N',   ----是否成功
		'retmess' = '错误'+@err_msg----异常信息
	RETURN		
end
");
        }
    }
}
