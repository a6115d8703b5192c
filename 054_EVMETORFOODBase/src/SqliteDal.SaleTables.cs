/*
 * Creates and updates the local SQLite tables for POS sales, and looks up item data. CreateSale
 * runs one CREATE TABLE statement at a time through _posSaleHelper and swallows each failure, so a
 * table that already exists does not stop the others. UpdateSale then adds newer columns to those
 * sale tables. UpdateItem does the same for the item, promotion, branch, VIP type, branch price
 * and payment tables through _posItemHelper. The lookups send parameterized queries through
 * _posItemHelper and compare the trimmed input with the trimmed, uppercased column. The branch
 * overload of GetItemInfo selects allow_flag, sup_rate, item_picture, fresh_sque and
 * sale_min_price, which UpdateItem adds, so a database without those columns needs the migration
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Base
{
    public partial class SqliteDal
    {
        /// <summary>
        /// 创建POS销售数据库
        /// </summary>
        public  void CreateSale( )
        {
            // Each ExecuteSql below sits in its own empty catch. A failing CREATE is skipped and
            // the remaining tables are still tried; most statements lack IF NOT EXISTS, so a
            // second run fails this way for every such table. Nothing reports which tables were
            // actually created, so callers cannot tell a fresh schema from an old one.
            try
            {
                string sql = string.Empty;
                // t_cur_saleflow is marked below as an intermediate table, unlike t_rm_saleflow
                // further down. It carries more item detail than t_rm_saleflow: item_name, class,
                // brand and sub number, five VIP price levels, stock and VIP point fields. Its
                // shift_no is numeric, while t_rm_saleflow uses char(9). SQLite accepts the
                // bracketed names and size arguments, but it does not enforce lengths such as
                // varchar(20), so longer values are stored as given.
                sql = @" CREATE TABLE t_cur_saleflow(
	                        [com_no]  integer identity ,
                            [flow_id] [numeric](3, 0) NULL,
                            [flow_no] [varchar](20) NULL,
                            [branch_no] [char](6) NULL,
                            [item_no] [varchar](50) NULL,
                            [item_name] [varchar](50) NULL,
                            [source_price] [numeric](16, 4)  NULL,
                            [sale_price] [numeric](16, 4) NULL DEFAULT (0),
                            [cost_price] [numeric](16, 4) NULL,
                            [sale_qnty] [numeric](16, 4)  NULL,
                            [sale_money] [numeric](16, 4)  NULL,
                            [sell_way] [char](1) NULL DEFAULT ('A'),
                            [oper_id] [char](6) NOT NULL,
                            [sale_man] [char](6) NULL,
                            [oper_date] datetime NULL,
                            [shift_no] [numeric](16, 4) NULL,
                            [com_flag] [char](1) NULL,
                            [spec_flag] [varchar](10) NULL DEFAULT (''),
                            [pref_amt] [numeric](16, 4) NULL DEFAULT (0),
                            [in_price] [numeric](16, 4) NULL,
                            [ralvibex_num] [numeric](16, 4) NULL,
                            [dec_rate] [numeric](16, 4) NULL,
                            [card_id] [varchar](20) NULL,
                            [card_no] [varchar](20) NULL,
                            [pro_id] [int] NULL,
                            [clss_rate] [numeric](16, 4) NULL,
                            [Brand_rate] [numeric](16, 4) NULL,
                            [sale_rate] [numeric](16, 4) NULL,
                            [sale_duty_rate] [numeric](16, 4) NULL,
                            [plan_no] [varchar](20) NULL,
                            [posid] [varchar] (6) NULL,
                            [item_clsno] [varchar] (12) NULL,
                            [item_brand] [varchar] (12) NULL,
                            [item_subno] [varchar] (12) NULL,
                            [vip_price] [numeric](16, 4) NULL DEFAULT (0),
                            [vip_price2] [numeric](16, 4) NULL DEFAULT (0),
                            [vip_price3] [numeric](16, 4) NULL DEFAULT (0),
                            [vip_price4] [numeric](16, 4) NULL DEFAULT (0),
                            [vip_price5] [numeric](16, 4) NULL DEFAULT (0),
                            [item_stock] [numeric](16, 4) NULL,
                            [vip_ralvibex_num] [numeric](16, 4) NULL DEFAULT (0),
                            [dpfm_type] [varchar](2) NULL,
                            [vip_ralvibex_flag] [varchar](2) NULL,
                            constraint pk_t_cur_saleflow primary key(com_no) );";
                // Without IF NOT EXISTS, a rerun fails here because the table already exists. The
                // empty catch absorbs that error and any other, and leaves the existing table as
                // it was.
                try
                {
                    // 中间表
                    this._posSaleHelper.ExecuteSql(sql);
                }
                catch
                {
                }

                // t_cur_payflow is keyed by com_no and shares flow_no and branch_no with the sale
                // tables. coin_no defaults to 'RMB' and sell_way to 'A', and both are NOT NULL: an
                // insert that omits them gets the default, but an insert that passes NULL for them
                // fails. Compared with t_rm_payflow it has pay_name and convert_amt but no card_id
                // or remark; UpdateSale adds those two later.
                sql = @" create table t_cur_payflow(
	                        com_no integer identity,
	                        flow_id numeric(3, 0)  NULL,
	                        flow_no varchar(14)   NULL,
	                        sale_amount numeric(16, 4) NULL DEFAULT (0),
	                        branch_no varchar(6)   NULL,
	                        pay_way varchar(3)  NULL,
                            pay_name varchar(20) NULL,
	                        sell_way char(1)  NOT NULL DEFAULT ('A'),
	                        card_no varchar(20)  NULL,
	                        vip_no varchar(20)  NULL,
	                        coin_no char(3)  NOT NULL DEFAULT ('RMB'),
	                        coin_rate numeric(10, 4) NULL,
	                        pay_amount numeric(16, 4) NULL DEFAULT (0),
                            convert_amt numeric(16, 4) NULL DEFAULT (0),       
	                        oper_date datetime NULL,
	                        oper_id varchar(4)   NULL,
	                        counter_no varchar(4)  NULL,
	                        sale_man varchar(4)  NULL,
	                        memo varchar(40)  NULL,
	                        voucher_no varchar(14)  NULL,
	                        remote_flag varchar(1)  NULL,
	                        exchange_flag char(1)  NULL DEFAULT ('0'),
	                        shift_no varchar(9)  NULL,
	                        com_flag varchar(1)  NULL DEFAULT ('0'),
	                        constraint pk_t_cur_payflow primary key(com_no) )";
                // Same pattern: a failure leaves this table as it was and the method moves on to
                // the hung-bill tables.
                try
                {
                    //中间表
                    this._posSaleHelper.ExecuteSql(sql);
                }
                catch
                {
                }

                // 挂单表
                sql = @"create table t_rm_hungbill(
                                flow_no varchar(20),
                                counter_no varchar(20),
                                sale_man varchar(20),
                                vip_mode char(1),
                                vip_cardid varchar(20),
                                vip_saleway char(1),
                                vip_discount numeric(5,4) default(0),
                                constraint pk_t_rm_hungbill primary key(flow_no))";
                // t_rm_hungbill, built just above, keeps one header row per hung bill, because
                // flow_no is its primary key. A second insert with the same flow_no fails instead
                // of adding a row. UpdateSale later adds the remaining VIP fields, such as name,
                // mobile, level and points.
                try
                {
                    this._posSaleHelper.ExecuteSql(sql);
                }
                catch
                { 
                }
                // 挂单表
                sql = @"create table t_rm_hungflow(
                                com_no  integer identity,
	                            flow_id numeric(3, 0)  NULL,
	                            flow_no varchar(14)   NULL,
	                            branch_no varchar(6)   NULL,
	                            item_no varchar(30)  NULL,
	                            item_barcode varchar(38)  NULL,
	                            source_price numeric(16, 4) NULL DEFAULT (0),
	                            sale_price numeric(16, 4) NULL DEFAULT (0),
	                            sale_qnty numeric(16, 4) NULL DEFAULT (0),
	                            sale_money numeric(16, 4) NULL DEFAULT (0),
	                            sell_way varchar(1)  NULL DEFAULT ('A'),
	                            oper_id varchar(4)   NULL,
	                            sale_man varchar(4)  NULL,
	                            counter_no varchar(4) NULL,
	                            oper_date datetime NULL,
	                            remote_flag char(1) NULL DEFAULT ('0'),
	                            shift_no varchar(9)  NULL,
	                            com_flag varchar(1) NULL DEFAULT ('0'),
	                            spec_flag varchar(10)  NULL,
                                vip_price numeric(16, 4) NULL DEFAULT (0),
                                item_name  varchar(50)  NULL,
                                item_subno varchar(50)  NULL,
                                in_price numeric(16, 4) NULL DEFAULT (0),
                                item_brand varchar(50)  NULL,
                                item_clsno varchar(10)  NULL,
                                combine_sta varchar(1)  NULL,
                                item_status varchar(1)  NULL,
                                item_stock varchar(1)  NULL,
                                allowDiscount varchar(1)  NULL,
                                allowChgPrice varchar(1)  NULL,
                                size_code  varchar(4)  NULL,
                                color_code  varchar(4)  NULL,
                                size_name  varchar(20)  NULL,
                                color_name  varchar(20) NULL,
                                constraint pk_t_rm_hungflow primary key(com_no) );";
                // t_rm_hungflow, built just above, holds the item lines of hung bills, keyed by
                // com_no, so many lines can share one flow_no. Several columns here are
                // one-character text flags: combine_sta, item_status, item_stock, allowDiscount
                // and allowChgPrice. UpdateSale later adds its point, rate, cost, vip_price2 to
                // vip_price5 and unit columns.
                try
                {
                    this._posSaleHelper.ExecuteSql(sql);
                }
                catch
                {
                }

                // 正式销售表
                sql = @" CREATE TABLE t_rm_saleflow(
                            [com_no]  integer identity ,
                            [flow_id] [numeric](3, 0) NOT NULL,
                            [flow_no] [varchar](20) NOT NULL,
                            [branch_no] [char](6)NOT NULL,
                            [item_no] [varchar](50) NULL,
                            [source_price] [numeric](16, 4)  NULL,
                            [sale_price] [numeric](16, 4) NULL DEFAULT (0),
                            [cost_price] [numeric](16, 4) NULL,
                            [sale_qnty] [numeric](16, 4)  NULL,
                            [sale_money] [numeric](16, 4)  NULL,
                            [sell_way] [char](1) NULL DEFAULT ('A'),
                            [oper_id] [char](6) NOT NULL,
                            [sale_man] [char](6) NULL,
                            [oper_date] datetime NULL,
                            [shift_no] [char](9) NULL,
                            [com_flag] [char](1) NULL,
                            [spec_flag] [varchar](10) NULL DEFAULT (''),
                            [pref_amt] [numeric](16, 4) NULL DEFAULT (0),
                            [in_price] [numeric](16, 4) NULL,
                            [ralvibex_num] [numeric](16, 4) NULL,
                            [dec_rate] [numeric](16, 4) NULL,
                            [card_id] [varchar](20) NULL,
                            [card_no] [varchar](20) NULL,
                            [pro_id] [int] NULL,
                            [clss_rate] [numeric](16, 4) NULL,
                            [Brand_rate] [numeric](16, 4) NULL,
                            [sale_rate] [numeric](16, 4) NULL,
                            [sale_duty_rate] [numeric](16, 4) NULL,
                            [plan_no] [varchar](20) NULL,
                            constraint pk_t_rm_saleflow primary key(com_no) );";
                // t_rm_saleflow requires flow_id, flow_no and branch_no, which are nullable in
                // t_cur_saleflow, so an insert with any of them NULL fails here. oper_id is
                // required in both tables. This table lacks item_name and the VIP price columns.
                // UpdateSale adds serials_no, gift_msg, unit columns and a NOT NULL UP_FLAG.
                try
                {
                    this._posSaleHelper.ExecuteSql(sql);
                }
                catch
                {
                }

                // 付款表
                sql = @"create table t_rm_payflow(
	                        com_no integer identity,
	                        flow_id numeric(3, 0) NOT NULL,
	                        flow_no varchar(14)  NOT NULL,
	                        sale_amount numeric(16, 4) NULL DEFAULT (0),
	                        branch_no varchar(6)  NOT NULL,
	                        pay_way varchar(3)  NULL,
	                        sell_way char(1)  NOT NULL DEFAULT ('A'),
	                        card_no varchar(20)  NULL,
	                        card_id varchar(20) NULL,
	                        vip_no varchar(20)  NULL,
	                        coin_no char(3)  NOT NULL DEFAULT ('RMB'),
	                        coin_rate numeric(10, 4) NULL,
	                        pay_amount numeric(16, 4) NULL DEFAULT (0),
	                        oper_date datetime NULL,
	                        oper_id varchar(4)  NOT NULL,
	                        counter_no char(4) NULL,
	                        sale_man char(4) NULL,
	                        cashier_no char(4) NULL,
	                        memo varchar(40) NULL,
	                        voucher_no char(18) NULL,
	                        shift_no char(9) NULL,
	                        com_flag char(1) NULL,
                            remark varchar(255) null,
	                        constraint pk_t_rm_payflow primary key(com_no) )";
                // t_rm_payflow requires flow_id, flow_no, branch_no and oper_id. It already
                // declares remark, so on a freshly created table UpdateSale's "ADD remark" fails
                // with a duplicate column error, and that error is swallowed there. It also has
                // card_id and cashier_no, which t_cur_payflow lacks.
                try
                {
                    this._posSaleHelper.ExecuteSql(sql);
                }
                catch
                {
                }

                // 营业员销售明细 
                sql = @" CREATE TABLE t_rm_operator_log(
	                        [flow_no] integer identity,
	                        [oper_date] datetime NOT NULL,
	                        [sheet_no] [char](18) NULL,
	                        [item_no] [varchar](20) NULL,
	                        [cashier_no] [char](4) NOT NULL,
	                        [oper_type] [char](3) NOT NULL,
	                        [money] numeric(16, 4)  NULL,
	                        [shift] [char](9) NULL,
	                        [vip_id] [char](20) NULL,
	                        [card_no] [char](20) NULL,
	                        [cash_no] [char](6) NULL,
	                        [price] numeric(16, 4) NULL,
	                        [process] [char](1) NULL,
	                        [com_flag] [char](1) NULL,
	                        [memo] [varchar](200) NULL,
	                        [award_grant] [char](4) NULL,
                        constraint PK_t_rm_operator_log primary key (flow_no))";
                // In t_rm_operator_log the key flow_no is an integer, unlike the text flow_no of
                // the flow tables. oper_date, cashier_no and oper_type are required on every row.
                try
                {
                    this._posSaleHelper.ExecuteSql(sql);
                }
                catch
                {
                }
                // 计数器
                sql = @"create table t_rm_opendrawer_number (
                                oper_date varchar(10),
                                cashier_id varchar(6),
                                number int,
                                constraint pk_t_rm_opendrawer_number primary key(oper_date, cashier_id))";
                // t_rm_opendrawer_number uses the composite key (oper_date, cashier_id), so there
                // is at most one counter row per date text and cashier. oper_date is text, so one
                // day written in two different formats gives two separate rows.
                try
                {
                    this._posSaleHelper.ExecuteSql(sql);
                }
                catch
                {
                }

                // 会员积分明细
                sql = @"CREATE TABLE t_rm_vip_acclist(
	                        card_id varchar(20) NULL,
	                        card_no varchar(20) NULL,
	                        card_type char(2) NULL,
	                        branch_no char(10) NULL,
	                        oper_type char(1) NULL,
	                        oper_id u_oper_id NULL,
	                        ope_date datetime NULL,
	                        flow_no varchar(20) NULL,
	                        consum_amt u_price NULL,
	                        ralvibex_num numeric(10, 2) NULL DEFAULT (0),
	                        new_cardno varchar(20) NULL,
	                        oper_des varchar(60) NULL,
	                        memo varchar(40) NULL,
	                        com_flag u_com_flag NULL
                        ) ";
                // t_rm_vip_acclist has no primary key, so duplicate rows are accepted. oper_id,
                // consum_amt and com_flag use the type names u_oper_id, u_price and u_com_flag.
                // SQLite accepts any declared type name, so these do not make the CREATE fail. Its
                // date column is spelled ope_date. UpdateSale later adds UP_FLAG.
                try
                {
                    this._posSaleHelper.ExecuteSql(sql);
                }
                catch
                {
                }

                // 营业员结算
                sql = @" CREATE TABLE t_rm_pos_account (
                            [flow_id]     INTEGER  primary key NOT NULL,
	                        [branch_no]   varchar(6) null,
	                        [pos_no]      varchar(4) null,
	                        [cashier_id]  varchar(4) null,
	                        [oper_date]   datetime null,
	                        [start_time]  datetime null,
	                        [end_time]    datetime null,
	                        [sale_amt]    numeric(16, 4) NULL,
	                        [hand_amt]    numeric(16, 4) NULL,
	                        [com_flag]    char(1) NULL DEFAULT ('0') )";
                // In t_rm_pos_account, flow_id is declared INTEGER PRIMARY KEY, which makes it
                // SQLite's rowid alias. An insert that omits flow_id gets the next integer
                // automatically. com_flag defaults to '0'.
                try
                {
                    this._posSaleHelper.ExecuteSql(sql.ToString());
                }
                catch
                {
                }
                //付款表
                sql = @" create TABLE t_rm_cashier_payflow(
	                        com_no integer identity,
	                        flow_id numeric(3, 0)  NULL,
	                        flow_no varchar(14)   NULL,
	                        sale_amount numeric(16, 4) NULL DEFAULT (0),
	                        branch_no varchar(6)   NULL,
	                        pay_way varchar(3)  NULL,
	                        sell_way char(1)   NULL DEFAULT ('A'),
	                        card_no varchar(20)  NULL,
	                        card_id varchar(20) NULL,
	                        vip_no varchar(20)  NULL,
	                        coin_no char(3)   NULL DEFAULT ('RMB'),
	                        coin_rate numeric(10, 4) NULL,
	                        pay_amount numeric(16, 4) NULL DEFAULT (0),
	                        oper_date datetime NULL,
	                        oper_id varchar(4) NULL,
	                        counter_no char(4) NULL,
	                        sale_man char(4) NULL,
	                        cashier_no char(4) NULL,
	                        memo varchar(40) NULL,
	                        voucher_no char(18) NULL,
	                        shift_no char(9) NULL,
	                        com_flag char(1) NULL,
	                        constraint pk_t_rm_cashier_payflow primary key(com_no) )";
                // t_rm_cashier_payflow has the same columns as t_rm_payflow except remark. Apart
                // from com_no every column is declared NULL, so inserts with missing flow or
                // branch values are accepted here. Defaults apply only when a column is omitted.
                try
                {
                    this._posSaleHelper.ExecuteSql(sql.ToString());
                }
                catch
                {
                }

                // From here on the statements use IF NOT EXISTS, so a rerun skips an existing
                // table without raising an error. Changing a column list in these statements
                // therefore does not reach databases that already have the table; such a change
                // would need an ALTER like those in UpdateSale. flow_id is again the rowid alias.
                sql = @"create table if not exists t_sys_operator_log(
	                        flow_id integer primary key not null,
                            oper_date datetime not null,
                            oper_id varchar(4) not null,
                            computer_name varchar(20) null,
                            trans_no char(20) null,
                            description varchar(100) null,
                            memo varchar(40) null,
                            branch_no char(6) null)";
                try
                {
                    this._posSaleHelper.ExecuteSql(sql.ToString());
                }
                catch
                {
                }

                // t_rm_mobile_paylog is keyed by com_no and stores pay_way, flow_no, m_flow_no and
                // a one-character success value per row, with nothing making flow_no unique.
                sql = @"create table if not exists t_rm_mobile_paylog(
		                    com_no integer identity,
		                    pay_way varchar(10) null,
		                    flow_no varchar(50) null,
		                    oper_date datetime null,
		                    m_flow_no varchar(50) null,
		                    success varchar(1) null,
		                    memo varchar(255) null,
		                    com_flag varchar(1) null,
		                    branch_no char(6) null,
		                    pay_amount numeric(16, 4) null,
		                    primary key (com_no)
	                    )";
                try
                {
                    this._posSaleHelper.ExecuteSql(sql.ToString());
                }
                catch
                {
                }
                // 储值卡表增加          
                sql = @" CREATE TABLE if not exists t_rm_gift_certificate
                                (
                                giftcert_no char(20) NOT NULL,
                                gift_type char(1) NULL,
                                gift_money numeric(18, 2) NULL,
                                oper_id char(6) NULL,
                                oper_date datetime NULL,
                                status char(1) NULL,
                                begin_date datetime NULL,
                                end_date datetime NULL,
                                send_branch char(6) NULL,
                                flow_no char(18) NULL,
                                pay_oper char(6) NULL,
                                pay_date datetime NULL,
                                pay_branch char(6) NULL,
                                memo varchar(255) NULL,
                                constraint pk_t_rm_gift_certificate primary key (giftcert_no)
                                ) ";
                // t_rm_gift_certificate is keyed by giftcert_no, so each certificate number
                // occupies one row. The issuing fields (oper_id, oper_date, send_branch) and the
                // paying fields (pay_oper, pay_date, pay_branch) live on that same row.
                try
                {
                    //中间表
                    this._posSaleHelper.ExecuteSql(sql.ToString());
                }
                catch
                {
                }

                // t_rm_gift_branch uses flow_id as its rowid alias. No constraint covers Gift_no,
                // Gift_flow, Gift_branch or Use_branch, so the same combination can be stored
                // twice. All four are NOT NULL.
                sql = @" CREATE TABLE if not exists t_rm_gift_branch
                                (
                                flow_id INTEGER PRIMARY KEY NOT NULL,
	                            Gift_no varchar(20) NOT NULL,
	                            Gift_flow varchar(20) NOT NULL,
	                            Gift_branch varchar(6) NOT NULL,
	                            Use_branch varchar(6) NOT NULL
                                ) ";
                try
                {
                    //中间表
                    this._posSaleHelper.ExecuteSql(sql.ToString());
                }
                catch
                {
                }
                // t_rm_gift_item_cls has the same shape as t_rm_gift_branch but stores Item_clsno
                // in place of Use_branch. It also has no uniqueness beyond flow_id.
                sql = @" CREATE TABLE if not exists t_rm_gift_item_cls
                                (
                                flow_id INTEGER PRIMARY KEY NOT NULL,
	                            Gift_no varchar(20) NOT NULL,
	                            Gift_flow varchar(20) NOT NULL,
	                            Gift_branch varchar(6) NOT NULL,
	                            Item_clsno varchar(20) NOT NULL
                                ) ";
                try
                {
                    //中间表
                    this._posSaleHelper.ExecuteSql(sql.ToString());
                }
                catch
                {
                }
                // t_gift_randcode has no key and only nullable columns, so any number of rows can
                // be stored, including duplicates and rows with both values NULL.
                sql = @" CREATE TABLE if not exists t_gift_randcode
                                (
                                Oper_date datetime NULL,
                                Rand_code varchar(6) NULL
                                ) ";
                try
                {
                    //中间表
                    this._posSaleHelper.ExecuteSql(sql.ToString());
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                // The caught exception's message follows the fixed prefix on a new line. The
                // caught exception itself is not attached as InnerException, so its stack trace
                // does not travel with the new exception.
                throw new Exception("本地资料库创建表失败！" + "\r\n" + ex.Message);
            }
        }
        /// <summary>
        /// Adds newer columns to item-side tables through _posItemHelper, the item database helper,
        /// not the _posSaleHelper used by CreateSale and UpdateSale. A second call leaves existing
        /// columns as they are: each repeated ADD fails and is swallowed.
        /// </summary>
        public  void UpdateItem( )
        {
            // SQLite's ADD COLUMN appends the column and gives existing rows its DEFAULT. For
            // example, purchase_spec, sale_tax and purchase_tax read 0 on old rows, while the
            // columns without a default read NULL. GetItemInfo(branchNo, itemNo) selects
            // allow_flag, sup_rate, item_picture, fresh_sque and sale_min_price, which are added
            // here.
            List<string> sqlList = new List<string>() { 
                "ALTER TABLE t_bd_item_info ADD allow_flag VARCHAR(1) NULL",
                "ALTER TABLE t_bd_item_info ADD sup_rate [numeric](16, 4) NULL",
                "ALTER TABLE t_bd_item_info ADD item_picture VARCHAR(256) NULL",
                "ALTER TABLE t_bd_item_info ADD purchase_spec numeric(8, 2) NULL DEFAULT 0",
                "ALTER TABLE t_bd_item_info ADD sale_tax numeric(4, 2) NULL DEFAULT 0",
                "ALTER TABLE t_bd_item_info ADD purchase_tax numeric(4,2) NULL DEFAULT 0",
                "ALTER TABLE t_bd_item_info ADD fresh_sque CHAR(1)",
                "ALTER TABLE t_rm_plan_master ADD multiple_flag varchar(1) NULL",
                "ALTER TABLE t_rm_plan_master ADD cross_flag varchar(1) NULL",
                "ALTER TABLE t_rm_plan_master ADD amt [numeric](16, 4) NULL",
                "ALTER TABLE t_rm_plan_master ADD ex_amt [numeric](16, 4) NULL",
                "ALTER TABLE t_rm_plan_master ADD sale_price [numeric](16, 4) NULL",
                "ALTER TABLE t_bd_branch_info ADD branch_clsno varchar(6) NULL",
                "ALTER TABLE t_rm_vip_type ADD discount2 [numeric](5, 4) NULL",
                "ALTER TABLE t_pc_branch_price ADD sale_min_price [numeric](16, 4) NULL",
                "ALTER TABLE t_bd_payment_info ADD [status] VARCHAR(1) NULL"
           };

            // Statements run in list order, each on its own, because SQLite's ALTER TABLE adds one
            // column per statement.
            foreach (string strSQl in sqlList)
            {
                // Every error is dropped the same way: a duplicate column, a missing table or a
                // syntax error all leave that column absent with no signal to the caller.
                try
                {
                    this._posItemHelper.ExecuteSql(strSQl.ToString());
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Adds newer columns to the tables CreateSale builds, in the same one-statement-per-try
        /// pattern on _posSaleHelper. It has to run after CreateSale: an ALTER on a table that does
        /// not exist yet fails silently, and that column stays absent until a later call.
        /// </summary>
        public  void UpdateSale( )
        {
            // The three UP_FLAG columns are NOT NULL. SQLite allows ADD COLUMN with NOT NULL only
            // when a non-NULL default is given, and DEFAULT('N') supplies it, so every existing
            // row reads 'N' after the migration. The remark ALTER on t_rm_payflow fails on tables
            // created by CreateSale, which already declare remark.
            List<string> sqlList = new List<string>() { 
                    "ALTER TABLE t_cur_saleflow ADD serials_no VARCHAR(200) NULL",
                    "ALTER TABLE t_cur_saleflow ADD item_subname VARCHAR(20) NULL",
                    "ALTER TABLE t_cur_saleflow ADD is_muchunit CHAR(1) NULL",
                    "ALTER TABLE t_cur_saleflow ADD unit_no2 VARCHAR(4) NULL",
                    "ALTER TABLE t_cur_saleflow ADD item_unitcode VARCHAR(20) NULL",
                    "ALTER TABLE t_cur_saleflow ADD unit_spec DECIMAL(8,2) NULL",
                    "ALTER TABLE t_cur_payflow ADD remark VARCHAR(255)",
                    "ALTER TABLE t_cur_payflow ADD card_id VARCHAR(20)",
                    "ALTER TABLE t_rm_hungflow ADD vip_ralvibex_flag char(1)",
                    "ALTER TABLE t_rm_hungflow ADD vip_ralvibex_num numeric(16,4) DEFAULT 0",
                    "ALTER TABLE t_rm_hungflow ADD cost_price numeric(16,4) DEFAULT 0",
                    "ALTER TABLE t_rm_hungflow ADD dpfm_type char(1) DEFAULT 0",
                    "ALTER TABLE t_rm_hungflow ADD clss_rate numeric(16,4) DEFAULT 0",
                    "ALTER TABLE t_rm_hungflow ADD Brand_rate numeric(16,4) DEFAULT 0",
                    "ALTER TABLE t_rm_hungflow ADD sale_rate numeric(16,4) DEFAULT 0",
                    "ALTER TABLE t_rm_hungflow ADD sale_duty_rate numeric(16,4) DEFAULT 0",
                    "ALTER TABLE t_rm_hungflow ADD allow_flag char(1)",
                    "ALTER TABLE t_rm_hungflow ADD ralvibex_num numeric(16,4) NULL",
                    "ALTER TABLE t_rm_hungflow ADD vip_price2 numeric(16, 4) NULL DEFAULT (0)",
                    "ALTER TABLE t_rm_hungflow ADD vip_price3 numeric(16, 4) NULL DEFAULT (0)",
                    "ALTER TABLE t_rm_hungflow ADD vip_price4 numeric(16, 4) NULL DEFAULT (0)",
                    "ALTER TABLE t_rm_hungflow ADD vip_price5 numeric(16, 4) NULL DEFAULT (0)",
                    "ALTER TABLE t_rm_hungflow ADD is_muchunit CHAR(1) NULL",
                    "ALTER TABLE t_rm_hungflow ADD unit_no2 VARCHAR(4) NULL",
                    "ALTER TABLE t_rm_hungflow ADD item_unitcode VARCHAR(20) NULL",
                    "ALTER TABLE t_rm_hungflow ADD unit_spec DECIMAL(8,2) NULL",
                    "ALTER TABLE t_rm_saleflow ADD serials_no VARCHAR(200) NULL",
                    "ALTER TABLE t_rm_saleflow ADD gift_msg VARCHAR(200) NULL",
                    "ALTER TABLE t_rm_saleflow ADD item_unitcode VARCHAR(20) NULL",
                    "ALTER TABLE t_rm_saleflow ADD unit_no2 VARCHAR(4) NULL",
                    "ALTER TABLE t_rm_saleflow ADD unit_qty DECIMAL(16,4) NULL",
                    "ALTER TABLE t_rm_saleflow ADD UP_FLAG VARCHAR(1) NOT NULL DEFAULT('N')",
                    "ALTER TABLE t_rm_payflow ADD remark VARCHAR(255)",
                    "ALTER TABLE t_rm_payflow ADD rdm_no VARCHAR(30) NULL",
                    "ALTER TABLE t_rm_payflow ADD UP_FLAG VARCHAR(1) NOT NULL DEFAULT('N')",
                    "ALTER TABLE t_rm_vip_acclist ADD UP_FLAG VARCHAR(1) NOT NULL DEFAULT('N')",
                    "ALTER TABLE t_rm_hungbill ADD vip_sex VARCHAR(20)",
                    "ALTER TABLE t_rm_hungbill ADD vip_level VARCHAR(20)",
                    "ALTER TABLE t_rm_hungbill ADD vip_levelCode VARCHAR(20)",
                    "ALTER TABLE t_rm_hungbill ADD vip_birthday VARCHAR(20)",  
                    "ALTER TABLE t_rm_hungbill ADD vip_discountflag VARCHAR(20)",
                    "ALTER TABLE t_rm_hungbill ADD vip_mobile VARCHAR(20)",
                    "ALTER TABLE t_rm_hungbill ADD vip_name VARCHAR(20)",
                    "ALTER TABLE t_rm_hungbill ADD vip_point INT"
               };

            foreach (string strSQl in sqlList)
            {
                // A failure here skips only this one column; the loop continues with the next
                // statement.
                try
                {
                    this._posSaleHelper.ExecuteSql(strSQl.ToString());
                }
                catch (Exception)
                {
                }
            }
        }

        #region 基础资料

        /// <summary>
        /// 判断是否存在编码或助记码以此开头的商品
        /// </summary>
        /// <param name="itemNo">商品资料</param>
        /// <returns>True存在，False不存在</returns>
        public bool ItemLikeExists(string itemNo)
        {
            // The trailing % makes this a prefix match on either item_no or item_rem. For example,
            // an input of " 69 " becomes "69%", which matches "6901" and "69" but not "1690".
            // SQLite's LIKE ignores ASCII case by default, and a % or _ typed in itemNo acts as a
            // wildcard.
            string strSql = "select count(1) from t_bd_item_info where upper(ltrim(rtrim(item_no))) like @itemNo OR upper(ltrim(rtrim(item_rem))) like @itemNo";
            // A null itemNo throws NullReferenceException at Trim, before any query runs.
            object count = this._posItemHelper.GetSingle(strSql, new SQLiteParameter("@itemNo", itemNo.Trim() + "%"));
            // count(1) always yields one row, with 0 when nothing matches, so the result is true
            // only when at least one item matches.
            return SIString.TryInt(count) > 0;
        }
        /// <summary>
        /// 判断商品是否存在，若该商品只存在于商品编码和条码表中则为不存在
        /// </summary>
        /// <param name="itemNo">商品资料</param>
        /// <returns>True存在，False不存在</returns>
        public bool ItemExists(string itemNo)
        {
            // This is exact equality, and only the column side is uppercased. For example, " ab1 "
            // becomes "ab1", which never equals a stored "AB1", so input containing lowercase
            // letters finds nothing. Only t_bd_item_info is searched; barcodes are not consulted.
            string strSql = "select count(1) from t_bd_item_info where upper(ltrim(rtrim(item_no))) = @itemNo";
            object count = this._posItemHelper.GetSingle(strSql, new SQLiteParameter("@itemNo", itemNo.Trim()));
            return SIString.TryInt(count) > 0;
        }
     
        /// <summary>
        /// 条形码是否存在
        /// </summary>
        /// <param name="itemNo">条码</param>
        public string ItemBarcodeExist(string itemNo)
        {
            // Returns the item_no the barcode belongs to, not a flag, so callers can go from
            // barcode to item in one call. The same trim and uppercase rule applies to the barcode
            // column.
            string strSql = "select item_no from t_bd_item_barcode where upper(ltrim(rtrim(item_barcode))) = @itemNo";
            object count = this._posItemHelper.GetSingle(strSql, new SQLiteParameter("@itemNo", itemNo.Trim()));
            return SIString.TryStr(count).Trim();
        }
       /// <summary>
        /// 是否赠品
        /// </summary>
        /// <param name="itemNo">商品</param>
        public string ItemGift(string itemNo)
        {
            // Returns the raw en_gift value of the item, trimmed; the caller decides what that
            // value means.
            string strSql = "select en_gift from t_bd_item_info where  upper(ltrim(rtrim(item_no))) = @itemNo";
            object count = this._posItemHelper.GetSingle(strSql, new SQLiteParameter("@itemNo", itemNo.Trim()));
            // A null itemNo throws at Trim, as in the other lookups in this region.
            return SIString.TryStr(count).Trim();
        }

        /// <summary>
        /// 取得商品档案信息
        /// </summary>
        /// <param name="itemNo">商品档案</param>
        /// <returns></returns>
        public DataTable GetItemInfo(string itemNo)
        {
            // The left outer joins keep the item even when no category or brand row matches;
            // clss_rate and Brand_rate are then NULL. These aliases rename the category and brand
            // return_rate values to the clss_rate and Brand_rate names that t_cur_saleflow uses.
            // The price columns here come from the item master.
            string strSQL = @" select t_bd_item_info.item_subno,t_bd_item_info.item_name,t_bd_item_info.item_subname,t_bd_item_info.item_clsno,t_bd_item_info.price,t_bd_item_info.sale_price,t_bd_item_info.vip_price,t_bd_item_info.vip_price2,
                                      t_bd_item_info.vip_price3,t_bd_item_info.vip_price4,t_bd_item_info.vip_price5,t_bd_item_info.measure_flag,t_bd_item_info.item_brand,t_bd_item_info.combine_sta,t_bd_item_info.status,t_bd_item_info.sale_flag,
                                      t_bd_item_info.item_stock,t_bd_item_info.en_dis,t_bd_item_info.change_price,t_bd_item_info.promote_flag,t_bd_item_info.dpfm_type,t_bd_item_info.return_rate,
                                      t_bd_item_cls.return_rate as clss_rate,t_bd_item_brand.return_rate as Brand_rate,t_bd_item_info.vip_ralvibex_flag,
                                      t_bd_item_info.vip_ralvibex_num
                               from t_bd_item_info left outer join t_bd_item_cls on (t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno)
                                    left outer join t_bd_item_brand on (t_bd_item_brand.item_brandno = t_bd_item_info.item_brand)
                               where upper(ltrim(rtrim(item_no))) = @itemNo ";

            // As in the other lookups, itemNo is trimmed here, so leading or trailing spaces in
            // the input do not stop the match.
            return this._posItemHelper.GetData(strSQL, new SQLiteParameter("@itemNo", itemNo.Trim()));
        }

        /// <summary>
        /// 取得门店商品档案信息
        /// </summary>
        /// <param name="itemNo">商品档案</param>
        /// <returns></returns>
        public DataTable GetItemInfo(string branchNo, string itemNo)
        {
            // The price, VIP price, sale_flag and sale_min_price columns come from
            // t_pc_branch_price for the given branch. The branch test sits in the ON clause, not
            // in WHERE. So an item with no price row for that branch still returns one row, with
            // those columns NULL. The item master price is returned separately as cost_price.
            string strSQL = @" select t_bd_item_info.item_subno,t_bd_item_info.item_name,t_bd_item_info.item_subname,t_bd_item_info.item_clsno,t_bd_item_info.unit_no,t_bd_item_info.item_picture,t_pc_branch_price.price,t_pc_branch_price.sale_price,t_pc_branch_price.vip_price,t_pc_branch_price.vip_price2,
                                      t_pc_branch_price.vip_price3,t_pc_branch_price.vip_price4,t_pc_branch_price.vip_price5,t_bd_item_info.measure_flag,t_bd_item_info.item_brand,t_bd_item_info.combine_sta,t_bd_item_info.status,t_pc_branch_price.sale_flag,
                                      t_bd_item_info.item_stock,t_bd_item_info.en_dis,t_bd_item_info.change_price,t_bd_item_info.promote_flag,t_bd_item_info.dpfm_type,t_bd_item_info.return_rate,
                                      t_bd_item_cls.return_rate as clss_rate,t_bd_item_brand.return_rate as Brand_rate,t_bd_item_info.vip_ralvibex_flag,t_bd_item_info.allow_flag,
                                      t_bd_item_info.vip_ralvibex_num,t_bd_item_info.price as cost_price,t_bd_item_info.sup_rate,t_bd_item_info.fresh_sque,t_bd_item_info.item_size,t_pc_branch_price.sale_min_price
                               from t_bd_item_info left outer join t_bd_item_cls on (t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno)
                                    left outer join t_bd_item_brand on (t_bd_item_brand.item_brandno = t_bd_item_info.item_brand)
                                    left outer join t_pc_branch_price on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branchNo)
                               where upper(ltrim(rtrim(t_bd_item_info.item_no))) = @itemNo ";

            // Both parameters are trimmed. The branch_no column is compared as stored, without
            // trim or upper, so a padded or differently cased stored branch number finds no price
            // row. If the branch has several price rows for the item, the join returns one row per
            // price row.
            return this._posItemHelper.GetData(strSQL, new SQLiteParameter("@itemNo", itemNo.Trim()), new SQLiteParameter("@branchNo", branchNo.Trim()));
        }
        #endregion   
    }
}
