using System;
using System.Collections.Generic;
using System.Linq;

namespace JalviNo.Dinner.WCT3.KZClientService.SqlUpgrade
{
    /// <summary>
    /// Upgrade step whose contribution is its version string and the ordered list of SQL batches
    /// built below. The base class and interface decide when and how those batches run.
    /// </summary>
    public class SqlUpgrade_1_0_0_2 : SqlUpgradeBase, IDatabaseUpgrade
    {
        /// <summary>
        /// Version label for this step, returned as a fixed string. The base type and interface
        /// define how it is compared with other steps.
        /// </summary>
        public override string Version => "1.0.0.2";

        /// <summary>
        /// Appends this step's batches to the list supplied by the caller. It does not clear the
        /// list, so anything already in it stays ahead of these entries.
        /// </summary>
        public override void LoadScripts(List<string> sqlStrings)
        {
            // All of the work is delegated so that LoadScripts stays a single call; the list is
            // filled in place and nothing is returned.
            AddSqlString(sqlStrings);
        }

        /// <summary>
        /// Adds eight strings, each meant to be sent as its own batch. In SQL Server, CREATE
        /// PROCEDURE must be the first statement in its batch and takes everything to the end of
        /// that batch as its body. That is why every drop guard is a separate entry placed just
        /// before its create. Moving the entries changes which definition survives, because the
        /// second pair for pr_wct_returnorder_kz replaces the first.
        /// </summary>
        private void AddSqlString(List<string> sqlStrings)
        {
            // Guard batch: it removes pr_wct_returnorder_kz only when sysobjects holds a procedure
            // with that name ('P'). This lets the following create run on a database that already
            // has the procedure. The leading dashed lines are SQL comments and have no effect.
            sqlStrings.Add(@"--------------------食通天8 扫码点菜3.0使用　武汉那边手机端使用------------------------
--	获取桌台订单信息 （线上结账-向线下拉取订单信息）
--	执行例子 : exec pr_wct_returnorder_kz  'B0118090400001','0','13800000000','Y','01','2018-08-01','1'
--	'retcode' = 'N', 'msg' = @err_msg　返回成功根据前面两列判断，请看下面明细
--------------------食通天8 扫码点菜3.0使用------------------------
if exists(select 1 from sysobjects where name ='pr_wct_returnorder_kz' and type = 'P')
	drop proc pr_wct_returnorder_kz
");
            // First definition of the bill reader, with eight parameters. If there are no
            // temporary order lines for the bill, it jumps to Lable_err and returns one row with
            // 'N'. Otherwise it totals the unpaid lines (ch_payno null or empty). For example,
            // quantity 2 with 0 returned at price 30, plus an add-on of 5, gives 65; at
            // int_discount 90 the discount is 65 × (1 − 0.9) = 6.5, shown as a 'ZKJE' row of −6.5.
            // The dish rows carry ch_type '2' and sort ahead of the '1' summary rows because of
            // ORDER BY ch_type desc.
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
        'kzorderno' = '',---客至订单号
        'num_price_add_tmp' = 0,
        'num_price2' = 0,
		'ch_presentflag' = 'N'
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
        'kzorderno' = '',---客至订单号
        'num_price_add_tmp' = 0,
        'num_price2' = 0,
        'ch_presentflag' = 'N'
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
		'num_price' = CONVERT(DECIMAL(18,4),(CASE when num_num - num_back = 0 then num_price_add		-- 单价这个是平均单价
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
 		'kzorderno' = (select top 1 kzorderno from selrofen_kz_order_bill where ch_billno = a.ch_billno),---客至订单号
		'num_price_add_tmp' = a.num_price_add_tmp,-----抹零的金额，线上没有套菜换明细
		'num_price2' = a.num_price,-----线上存下来的单价
		'ch_presentflag' = a.ch_presentflag----赠送标识
		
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
		'ret_message' = @err_msg,----异常信息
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
        'kzorderno' = '',---客至订单号
    	'num_price_add_tmp' = 0,-----抹零的金额，线上没有套菜换明细
		'num_price2' = 0,-----线上存下来的单价
		'ch_presentflag' = 'N'
	RETURN		
end
select 'pr_wct_returnorder_kz.sql ok!'
");
            // Guard batch that drops pr_wct_checkout_balance_kz when it exists, so the create that
            // follows can run again on an upgraded database.
            sqlStrings.Add(@"if exists(select 1 from sysobjects where name ='pr_wct_checkout_balance_kz' and type='P')
                            drop proc pr_wct_checkout_balance_kz");
            // Settles a payment: it finds the bill through ch_payno, and if wct_finish is already
            // 'Y' it returns 'Y' with '重复核销' without reposting anything. It fails unless the
            // discounted, rounded total of non-gift unpaid lines equals the summed payments; for
            // example, 2×30+5 at 90 requires exactly 58.50. Kind '0' opens the master and table
            // rows, writes print, weighing and serving logs, and counts sold-out limits, capping
            // num_sale at num_warn. Kind '1' computes commissions. For example, net 2 at 30 plus 5
            // with a 10% rate gives 6.5 before discount, or 5.85 after a 90 discount. Lines then
            // move from temporary to permanent tables, and wct_finish is set last.
            sqlStrings.Add(@"CREATE proc pr_wct_checkout_balance_kz
(	
	@payno	 varchar(20), ----线下付款单号
	@kind    char(1),	  ----0先结模式 1--后结模式
	@int_people INT,      ----人数
	@kzorderno varchar(50), --客至订单号
	@getfoodno varchar(10), ----取餐号
	@wct_shopmode varchar(2)--店铺营业模式：--1 正餐模式（桌台模式） 这个情况就是桌台模式，保留台况用, --0 快餐模式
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
	DECLARE @wct_fastmode VARCHAR(2)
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
	
	if exists(select 1 from selrofen_u_checkout_master where ch_payno = @payno  and wct_finish = 'Y')
	begin
		SELECT	'retcode' = 'Y',
				'retmess' = '重复核销',
				'billno' = RTRIM(@billno),
				'tableno' = RTRIM(@tableNo),
				'payno' = RTRIM(@payno),
				'getfoodno'	= ''			
		return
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
	--Select @wct_shopmode = vch_value from selrofen_wx_parameter 
	--where vch_parameter = 'wct_shopmode'
	
	select top 1 @branchno = ch_branchno from selrofen_sys_company
	
	if @wct_shopmode is null set @wct_shopmode = '0'
	
	if @tableno = 'Q000' set @wct_shopmode = '0'
	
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
		set @ls_errtext = '付款金额与应收金额不相等！'+ @billno + ';' + @tableno +  '应收：'+CONVERT(VARCHAR(20),@ldec_cost) + '收到的付款:'+CONVERT(VARCHAR(20),@ldec_cost_detail)
		GOTO deal_fail;
	end
	
	-----生成取餐号
	if  @wct_shopmode = '0' 
	begin
	   IF @wct_fastmode = '0'
	   begin
		   --SELECT TOP 1 @ls_foodno =dbo.f_get_foodno()
		   --if len(@ls_foodno)>0
		   --begin
			  --update selrofen_sys_parameter set vch_value = convert(bigint,@ls_foodno) where vch_parameter='get_food_no'
			  --select @foodno_prefix =isnull(vch_value,'1') from selrofen_sys_parameter where vch_parameter='foodno_prefix'
			  --if @foodno_prefix is null or @foodno_prefix ='1'
				 --set @ls_getfoodno ='A'+substring(@ls_foodno ,9,len(@ls_foodno))
			  --else
				 --set @ls_getfoodno =substring(@ls_foodno ,9,len(@ls_foodno))
		   --end

			set @ls_getfoodno = @getfoodno
			IF NOT EXISTS (SELECT 1 FROM selrofen_u_get_self WHERE ch_payno = @payno)
			begin
				INSERT INTO selrofen_u_get_self(ch_billno,ch_payno,ch_selfno,orderno,Ch_payflag,ch_origin,ch_state,Dt_operdate,Dt_selfdate,ch_print,
				contact,memberno,Vch_tel,Num_cost,vch_operid)
				VALUES(@billno,@payno,@ls_getfoodno,'','Y','WO','N',@ldt_now,NULL,'N',
				'',@memberno,'',@ldec_cost,@operid_fix)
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
	IF @kind = '0'----kind = 0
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
		
		----------------------------------退菜厨打和出品--------------------------------
		declare @ll_int_id_cp int,@ll_flowid_cp int,@ldec_num_cp numeric(18,2),@ldec_back_cp numeric(18,2)
		declare @ls_operid_cp varchar(4),@ls_spellflag_cp varchar(1),@ls_suitflag_cp varchar(1)
		declare @bp_drv_backprint varchar(1),@cp_back_outprint varchar(2)
		declare @min_flowid int
		
		select @bp_drv_backprint = vch_value from  selrofen_sys_parameter where vch_parameter = 'bp_drv_backprint'
		if @bp_drv_backprint is null set @bp_drv_backprint = '0'
		
		select @cp_back_outprint = vch_value from  selrofen_sys_parameter where vch_parameter = 'cp_back_outprint'
		if @cp_back_outprint is null set @cp_back_outprint = '0'
		

		if @bp_drv_backprint = '0'
		begin
			declare cur_cp_print cursor for
			select int_id,int_flowid,num_num,num_back,vch_operid,ch_seat,ch_suitflag
			from selrofen_u_tmp_orderdish where ch_billno = @billNo and ch_tableno = @tableno and num_num = 0  and num_back > 0 and ch_print  = 'N'
			open cur_cp_print
			fetch cur_cp_print into @ll_int_id_cp,@ll_flowid_cp,@ldec_num_cp,@ldec_back_cp,@ls_operid_cp,@ls_spellflag_cp,@ls_suitflag_cp
			while(@@FETCH_STATUS = 0)
			begin
				EXECUTE pr_cp_print_log_back_q @billNo,@tableNo,@ll_flowid_cp ,@ldec_back_cp,@ls_operid_cp,'',0
				if Not (@@error = 0 ) 
				begin
					set @ls_errtext = '退菜厨打失败!'
					goto deal_fail
				end

				IF @cp_back_outprint = '1'
				begin
					----退菜出品打印
					EXECUTE pr_cp_print_outlog_back_q @billNo,@tableNo,@ll_flowid_cp,@ldec_back_cp,@ls_operid_cp,'',0
					if Not (@@error = 0 ) 
					begin
						set @ls_errtext =  '退菜出品失败!'
						goto deal_fail
					end
				end
				fetch cur_cp_print into @ll_int_id_cp,@ll_flowid_cp,@ldec_num_cp,@ldec_back_cp,@ls_operid_cp,@ls_spellflag_cp,@ls_suitflag_cp
			end
			close cur_cp_print
			deallocate cur_cp_print
			
		end
		----------------------------------退菜厨打和出品end--------------------------------		
		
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
	---------------------------111111
	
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

	SET @log = '微餐厅3结账:' 
	InSert Into selrofen_sys_journal(vch_module, vch_function, vch_description, vch_billtype, vch_billno, vch_operid, vch_powerid, dt_operdate, vch_computer)
	Values ('前台营业日志', '结算', @log, '', @billno, '0000', '', @ldt_now, 'WCT3')
	if @@error <> 0 
	begin
		set @ls_errtext = '写落单日志失败！'
		goto deal_fail					
	end   
	

	----过程走完更新成Y
	update selrofen_u_checkout_master set wct_finish = 'Y'
	WHERE ch_payno = @payno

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
	
END");
            // Guard batch that drops pr_wct_get_billno_kz if a procedure with that name exists, so
            // it can be recreated.
            sqlStrings.Add(@"if exists(select 1 from sysobjects where name ='pr_wct_get_billno_kz' and type='P')
	                         drop proc pr_wct_get_billno_kz");
            // Returns the bill number for a table through @out_billno. The existing-bill lookup is
            // skipped when kind is '0' and shop mode is '0'. Otherwise, if the table has an open,
            // unpaid, non-removed row, it reuses the highest such ch_billno. A new number is
            // 'BKZ', then the yymmdd date, then five digits. Today's highest suffix in u_master
            // plus one is compared with the stored max_billno plus one, and the larger wins by its
            // last 11 characters. For example, 00017 against a stored 00020 gives 00021.
            // max_billno is then raised or inserted. With @query_type '0' no result set is
            // returned.
            sqlStrings.Add(@"CREATE proc pr_wct_get_billno_kz
(	
	@tableno varchar(10), ----桌号
	@kind    char(1),	  ----0先结模式 1--后结模式
	@out_billno VARCHAR(15) OUTPUT,
	@query_type CHAR(1),
	@wct_shopmode varchar(2)--店铺营业模式：--1 正餐模式（桌台模式） 这个情况就是桌台模式，保留台况用, --0 快餐模式
)	
as
BEGIN 
	DECLARE @int_exists INT,@billno_ret VARCHAR(15),@billno VARCHAR(15),@ls_max		varchar(15)
	DECLARE @billno_m	varchar(15),@billno_s	varchar(15),@ls_min		varchar(15),@bill_r		char(5)
	DECLARE @cbx_first_vou	CHAR(1)		--启用第一单单号随机生成
	DECLARE @ls_date	varchar(11),@em_s	INT,@em_e INT,@ll_rand	INT,@max_billno	varchar(20)
	DECLARE @ls_errtext VARCHAR(500),@ldt_now DATETIME,@wct_paymode varchar(1)
	
	SET @ls_errtext  = '获取单号成功!'
	set @int_exists = 0
	
	select top 1 @ldt_now = dt_date from  v_getdate
	select @ls_date = convert(char(6), @ldt_now,12)	
	
	--店铺营业模式：
	 --1 正餐模式（桌台模式） 这个情况就是桌台模式，保留台况用
	 --0 快餐模式（Q000的取餐模式　有桌号的服务员送餐模式）
	--Select @wct_shopmode = vch_value from selrofen_wx_parameter 
	--where vch_parameter = 'wct_shopmode'
	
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
	
	
END");
            // Second drop of pr_wct_returnorder_kz. It removes the eight-parameter version created
            // just above, so that the next batch can define the version that takes @kzorderno.
            sqlStrings.Add(@"if exists(select 1 from sysobjects where name ='pr_wct_returnorder_kz' and type = 'P')
	                         drop proc pr_wct_returnorder_kz");
            // Final bill reader. Its totals, summary rows and dish rows match the earlier version,
            // but it takes @kzorderno as well. When that order number is non-empty and the bill
            // has no row yet in selrofen_kz_order_bill, it inserts the link before building the
            // result. Because of this, the kzorderno subquery on each dish row already sees the
            // new link in the same call, and a second call does not add a duplicate. If the insert
            // fails, the procedure returns the single 'N' row with '生成客致关联表失败！'.
            sqlStrings.Add(@"create procedure pr_wct_returnorder_kz
( 
	@billno	 	varchar(20),--开单号 
  	@kind		char(1),    --0--先结模式 1--后结模式
	@as_memberno	VARCHAR(20),			-- 会员编号
	@as_hqflag		VARCHAR(1),				-- 'N':本地会员, 'Y':连锁会员
	@ch_typeno		VARCHAR(2),				-- 会员类型编号, 以下从pr_wct_get_memberinfo中取	
	@dt_birthday	datetime,				-- 会员生日
	@bth_flag		CHAR(1),				-- 生日公历与农历标识	
	@tableno        VARCHAR(6),				-- 桌号
	@kzorderno varchar(50)					--客至订单号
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

	------客致关联表
	if @kzorderno <> '' and @kzorderno is not null
	begin
		if not exists(select 1 from selrofen_kz_order_bill where ch_billno = @billno )
		begin
			insert into selrofen_kz_order_bill(kzorderno,ch_billno,dt_operdate,iskz)
				values(@kzorderno,@billno,GETDATE(),'1')
			if @@error <> 0 
			begin
				set @err_msg = '生成客致关联表失败！'
				goto Lable_err				
			end   			
		end
	end
	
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
        'kzorderno' = '',---客至订单号
        'num_price_add_tmp' = 0,
        'num_price2' = 0,
		'ch_presentflag' = 'N'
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
        'kzorderno' = '',---客至订单号
        'num_price_add_tmp' = 0,
        'num_price2' = 0,
        'ch_presentflag' = 'N'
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
		'num_price' = CONVERT(DECIMAL(18,4),(CASE when num_num - num_back = 0 then num_price_add		-- 单价这个是平均单价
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
 		'kzorderno' = (select top 1 kzorderno from selrofen_kz_order_bill where ch_billno = a.ch_billno),---客至订单号
		'num_price_add_tmp' = a.num_price_add_tmp,-----抹零的金额，线上没有套菜换明细
		'num_price2' = a.num_price,-----线上存下来的单价
		'ch_presentflag' = a.ch_presentflag----赠送标识
		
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
		'ret_message' = @err_msg,----异常信息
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
        'kzorderno' = '',---客至订单号
    	'num_price_add_tmp' = 0,-----抹零的金额，线上没有套菜换明细
		'num_price2' = 0,-----线上存下来的单价
		'ch_presentflag' = 'N'
	RETURN		
end");
        }
    }
}
