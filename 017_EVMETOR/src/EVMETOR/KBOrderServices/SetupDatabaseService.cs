/*
 * Makes sure a fixed set of tables exists in the local database, choosing between two SQL dialects
 * by the configured client type. For client type "0" it queues SQLite-style CREATE TABLE IF NOT
 * EXISTS statements for every table. Otherwise it queries PostgreSQL's pg_class catalog once per
 * table and queues a plain CREATE TABLE only for names not found. Both paths then send the queued
 * statements through the database helper in one call, and afterwards add the vch_spec column to
 * kb_dish_sku if it is missing. Every exception is caught inside, so the call returns to its
 * caller without an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Mobile.Common;
using JalviNo.Dinner.KB.Client;

namespace EVMETOR.KBOrderServices
{
    /// <summary>
    /// Holds only the static SetupDatabase routine; it has no fields, and each call builds its own
    /// helper and statement dictionary.
    /// </summary>
    public class SetupDatabaseService
    {
        /// <summary>
        /// 创建所需的表
        /// </summary>
        public static void SetupDatabase()
        {
            // Any exception raised in this block, whether from the helper, the configuration, a
            // conversion or the SQL, ends in the empty handler below, which skips every later step
            // and returns normally.
            try
            {
                // All queries and batches below go through this one helper instance.
                IDatabaseHelper dbHelper = DataProviderFactory.CreateDataProvider();
                // Keys are SQL texts and values their parameter arrays; every statement here
                // passes null because none takes parameters. Dictionary.Add throws on a repeated
                // key, so each statement text added to one batch must differ.
                Dictionary<string, DbParameter[]> dic_sql = new Dictionary<string, DbParameter[]>();

                // Client type "0" takes the branch written in SQLite syntax (IF NOT EXISTS,
                // integer PRIMARY KEY autoincrement); any other value, null included, takes the
                // PostgreSQL branch that queries pg_class.
                if (KBOrderConfig.Current.ClientType == "0")
                {
                    // IF NOT EXISTS turns each create into a no-op when the table is already
                    // there, so the whole batch can be sent on every run without a prior existence
                    // check; an existing table keeps its old columns unchanged.
                    dic_sql.Add(@"CREATE TABLE if not exists kb_helper_cfg(
                    AliUserId varchar(50) NOT NULL,
                 	UserName varchar(50) NOT NULL,
	                Pass varchar(50) NOT NULL)", null);

                    // Same columns as kb_dish_series below: series_no, kb_dictionary_id and
                    // syn_time, all NOT NULL.
                    dic_sql.Add(@"CREATE TABLE if not exists kb_dish_series_cook(
                    	series_no char(10) NOT NULL,
	                    kb_dictionary_id varchar(50) NOT NULL,
	                    syn_time datetime NOT NULL)", null);

                    // cook_id and cook_name are both required here, while the cook_id columns in
                    // kb_dish_info and kb_dish_sku are nullable.
                    dic_sql.Add(@"CREATE TABLE if not exists kb_dish_cook(
                    		cook_id varchar(50) NOT NULL,
	                        cook_name varchar(50) NOT NULL,
	                        syn_time datetime NOT NULL)", null);

                    // Only cook_id may be NULL, so a row can be inserted without one.
                    dic_sql.Add(@"CREATE TABLE if not exists kb_dish_info(
                    		 out_dish_id varchar(50) NOT NULL,
	                         dish_id varchar(50) NOT NULL,
	                         cook_id varchar(50) NULL,
	                         syn_time datetime NOT NULL)", null);

                    // Unlike the two series tables, this one pairs kb_dictionary_id with spec_name
                    // rather than series_no.
                    dic_sql.Add(@"CREATE TABLE if not exists kb_dish_spec(
                    	      spec_name varchar(50) NOT NULL,
	                          kb_dictionary_id varchar(50) NOT NULL,
	                          syn_time datetime NOT NULL)", null);

                    // Shares its columns with kb_dish_series_cook, but as a separate table each
                    // one is created and checked on its own.
                    dic_sql.Add(@"CREATE TABLE if not exists kb_dish_series(
	                          series_no char(10) NOT NULL,
	                          kb_dictionary_id varchar(50) NOT NULL,
	                          syn_time datetime NOT NULL)", null);

                    // vch_spec is part of the create here, and the column check after the batch
                    // adds it to an older kb_dish_sku that lacks it.
                    dic_sql.Add(@"CREATE TABLE if not exists kb_dish_sku(
	                          	out_dish_id varchar(50) NOT NULL,
	                            dish_id varchar(50) NOT NULL,
	                            goods_sku_id varchar(50) NOT NULL,
	                            member_price numeric(10, 2) NOT NULL,
	                            sell_price numeric(10, 2) NOT NULL,
	                            sku_id varchar(50) NOT NULL,
	                            sku_sort char(10) NOT NULL,
	                            spec_code_01 varchar(50) NOT NULL,
	                            cook_id varchar(50) NULL,
                                vch_spec varchar(50) NULL,
	                            syn_time datetime NOT NULL)", null);

                    // The only kb_dish table here without a syn_time column; all three columns are
                    // required.
                    dic_sql.Add(@"CREATE TABLE if not exists  kb_dish_package(
                    	      out_dish_id varchar(50) NOT NULL,
	                          skuId varchar(50) NOT NULL,
	                          packageId varchar(50) NOT NULL)", null);

                    //临时表
                    dic_sql.Add(@"CREATE TABLE if not exists t_kb_u_tmp_orderdish_qu(
                [int_flowID] integer PRIMARY KEY autoincrement,
	[ch_branchno] [char](4) NOT NULL,
	[ch_billno] [char](15) NOT NULL,
	[ch_tableno] [char](4) NOT NULL,
	[int_id] [int] NOT NULL,
	[ch_dishno] [char](7) NULL,
	[vch_spec] [varchar](20) NULL,
	[num_num] [numeric](10, 2) NULL,
	[num_back] [numeric](10, 2) NULL,
	[num_price] [numeric](10, 2) NULL,
	[num_price_org] [numeric](10, 2) NULL,
	[num_price_add] [numeric](10, 2) NULL,
	[int_discount] [int] NULL,
	[vch_memberno] [varchar](20) NULL,
	[ch_consult] [char](1) NULL,
	[ch_suitflag] [char](1) NULL,
	[ch_suitno] [char](7) NULL,
	[ch_specialflag] [char](1) NULL,
	[ch_faviurable] [char](1) NULL,
	[ch_presentflag] [char](1) NULL,
	[ch_hungflag] [char](1) NULL,
	[vch_operID] [varchar](6) NULL,
	[dt_operdate] [datetime] NULL,
	[vch_computer] [varchar](30) NULL,
	[ch_payno] [char](15) NULL,
	[wirless_no] [varchar](10) NULL,
	[vch_orspe] [varchar](20) NULL,
	[ch_ordishno] [char](7) NULL,
	[ch_saveflag] [char](1) NULL,
	[ch_alreadypay] [char](1) NULL,
	[parent_flowid] [int] NULL,
	[ch_upflag] [char](1) NULL,
	[int_suititem] [int] NULL,
	[num_price_add_suit] [decimal](18, 2) NULL,
	[ch_dishflag] [varchar](1) NULL,
	[vch_table_print] [char](1) NULL,
	[ch_hand] [char](1) NULL,
	[ch_orderstate] [char](1) NULL,
	[dt_orderdate] [datetime] NULL,
	[vch_chktext] [varchar](200) NULL,
	[num_amount] [numeric](10, 2) NULL,
	[ch_specialflag_m] [char](1) NULL,
	[int_oldid] [int] NULL,
	[num_changamt] [decimal](18, 2) NULL,
	[ch_mcountflag] [char](1) NULL,
	[num_mcount] [numeric](18, 2) NULL,
	[ch_allowanceflag] [char](1) NULL,
	[ch_allowanceno] [char](10) NULL,
	[num_allowance] [numeric](18, 2) NULL,
	[ch_bookno] [varchar](15) NULL,
	[orderid] [varchar](50) NULL,
	[status] [int] NOT NULL,
	[mobile] [varchar](50) NULL,
	[note] [varchar](400) NULL,
	[tablenumber] [varchar](50) NULL,
	[people] [int] NULL,
	[ch_sendflag] [char](1) NOT NULL,
	[ch_billno_old] [varchar](20) NULL,
	[ch_print] [char](1) NOT NULL,
	[ch_deal] [char](1) NOT NULL,
	[contact] [varchar](50) NULL,
	[diningtime] [datetime] NULL,
	[vch_address] [varchar](500) NULL,
	[ch_payflag] [char](1) NULL,
	[ch_wxpayno] [varchar](100) NULL,
	[ch_paymode] [char](1) NOT NULL,
	[ch_state] [char](1) NULL,
	[orderno] [varchar](50) NULL,
	[ch_isread] [char](1) NOT NULL,
	[ch_memberno] [varchar](20) NULL,
	[num_card_remain] [numeric](10, 2) NULL,
	[num_card_point] [numeric](10, 2) NULL,
	[num_point] [numeric](10, 2) NULL,
	[back_reason] [varchar](100) NULL,
	[vch_cardno] [varchar](20) NULL,
	[vch_vouchername] [varchar](50) NULL,
	[vch_dish_memo] [varchar](500) NULL,
	[num_disamt] [decimal](18, 2) NULL,
	[vch_memo] [varchar](500) NULL,
	[num_payrealamount] [numeric](18, 2) NULL,
	[isReceived] [char](1) NULL,
	[isConfirm] [char](1) NULL,
	[isCancel] [char](1) NULL,
	[isTakeout] [char](1) NULL,
	[int_tsCount] [int] NULL,
	[isUserCancel] [varchar](4) NULL,
	[daySeq] [varchar](50) NULL,
	[behaviors] [varchar](2048) NULL,
	[ch_IsReadCancel] [char](1) NULL,
	[AgreeReturnStatus] [char](1) NULL,
	[RefundStatus] [int] NULL,
	[ch_getfoodno] [varchar](10) NULL)", null);
                    // Sends all nine SQLite creates in one call. Because each uses IF NOT EXISTS,
                    // tables already present are left as they were, which is why vch_spec is
                    // checked separately afterwards.
                    dbHelper.ExecuteNonQuery(dic_sql);

                    //增加vch_spec
                    if (!dbHelper.HasColumnExists("kb_dish_sku", "vch_spec"))
                    {
                        // The dictionary still holds the nine creates just executed; clearing it
                        // keeps them from being sent again with the ALTER.
                        dic_sql.Clear();
                        // Runs only when HasColumnExists reports the column missing, so a table
                        // just made by the create above never gets a second vch_spec; being
                        // nullable, the new column needs no default for existing rows.
                        dic_sql.Add(@"ALTER TABLE kb_dish_sku ADD vch_spec varchar(50) null ", null);
                        // A separate call from the create batch, so the ALTER runs only after
                        // kb_dish_sku has been made to exist.
                        dbHelper.ExecuteNonQuery(dic_sql);
                    }
                }
                else
                {
                    // pg_class lists every relation, not only tables, across all schemas, so an
                    // index, view or sequence with the same name also counts as present.
                    // PostgreSQL folds unquoted identifiers to lower case, which is why the
                    // lowercase literal matches these names.
                    object obj = dbHelper.ExecuteQueryAsSingle(@"select count(*) from pg_class where relname = 'kb_helper_cfg'"
                                                    , CommandType.Text);
                    // count(*) yields one value: a count of 0 queues the create, and 1 or more
                    // skips it. If obj were null, ToString would throw and the handler would end
                    // the whole setup before any queued create runs.
                    if (Convert.ToInt32(obj.ToString()) == 0)
                    {
                        // No IF NOT EXISTS here, because the pg_class query above has already
                        // found the table absent.
                        dic_sql.Add(@"CREATE TABLE  kb_helper_cfg(
                                 AliUserId varchar(50) NOT NULL,
                 	             UserName varchar(50) NOT NULL,
	                             Pass varchar(50) NOT NULL )", null);

                    }
                    // Each query runs at once, one per table, while the creates are only queued in
                    // dic_sql and executed together after the last check.
                    obj = dbHelper.ExecuteQueryAsSingle(@"select count(*) from pg_class where relname = 'kb_dish_series_cook'"
                                       , CommandType.Text);
                    if (Convert.ToInt32(obj.ToString()) == 0)
                    {
                        // timestamp(0) without time zone keeps whole seconds with no zone and is
                        // this branch's counterpart of the datetime columns in the SQLite branch.
                        dic_sql.Add(@"CREATE TABLE kb_dish_series_cook(
                    	series_no char(10) NOT NULL,
	                    kb_dictionary_id varchar(50) NOT NULL,
	                    syn_time timestamp(0) without time zone NOT NULL)", null);
                    }

                    // If any of these queries throws, nothing queued so far is executed, because
                    // the batch is sent only after all nine checks.
                    obj = dbHelper.ExecuteQueryAsSingle(@"select count(*) from pg_class where relname = 'kb_dish_cook'"
                                       , CommandType.Text);
                    if (Convert.ToInt32(obj.ToString()) == 0)
                    {
                        dic_sql.Add(@"CREATE TABLE  kb_dish_cook(
                    		cook_id varchar(50) NOT NULL,
	                        cook_name varchar(50) NOT NULL,
	                        syn_time timestamp(0) without time zone NOT NULL)", null);
                    }

                    obj = dbHelper.ExecuteQueryAsSingle(@"select count(*) from pg_class where relname = 'kb_dish_info'"
                                       , CommandType.Text);
                    if (Convert.ToInt32(obj.ToString()) == 0)
                    {
                        dic_sql.Add(@"CREATE TABLE  kb_dish_info(
                    		 out_dish_id varchar(50) NOT NULL,
	                         dish_id varchar(50) NOT NULL,
	                         cook_id varchar(50) NULL,
	                         syn_time timestamp(0) without time zone NOT NULL)", null);
                    }

                    obj = dbHelper.ExecuteQueryAsSingle(@"select count(*) from pg_class where relname = 'kb_dish_spec'"
                                       , CommandType.Text);
                    if (Convert.ToInt32(obj.ToString()) == 0)
                    {
                        dic_sql.Add(@"CREATE TABLE  kb_dish_spec(
                    	      spec_name varchar(50) NOT NULL,
	                          kb_dictionary_id varchar(50) NOT NULL,
	                          syn_time timestamp(0) without time zone NOT NULL)", null);
                    }

                    obj = dbHelper.ExecuteQueryAsSingle(@"select count(*) from pg_class where relname = 'kb_dish_series'"
                                        , CommandType.Text);

                    if (Convert.ToInt32(obj.ToString()) == 0)
                    {
                        dic_sql.Add(@"CREATE TABLE  kb_dish_series(
	                          series_no char(10) NOT NULL,
	                          kb_dictionary_id varchar(50) NOT NULL,
	                          syn_time timestamp(0) without time zone NOT NULL)", null);
                    }

                    obj = dbHelper.ExecuteQueryAsSingle(@"select count(*) from pg_class where relname = 'kb_dish_sku'"
                                        , CommandType.Text);
                    if (Convert.ToInt32(obj.ToString()) == 0)
                    {
                        // A new kb_dish_sku already gets vch_spec here, so the later
                        // HasColumnExists check finds it and skips the ALTER; only a table found
                        // by the query without that column is altered.
                        dic_sql.Add(@"CREATE TABLE  kb_dish_sku(
	                          	out_dish_id varchar(50) NOT NULL,
	                            dish_id varchar(50) NOT NULL,
	                            goods_sku_id varchar(50) NOT NULL,
	                            member_price numeric(10, 2) NOT NULL,
	                            sell_price numeric(10, 2) NOT NULL,
	                            sku_id varchar(50) NOT NULL,
	                            sku_sort char(10) NOT NULL,
	                            spec_code_01 varchar(50) NOT NULL,
	                            cook_id varchar(50) NULL, vch_spec varchar(50) NULL,
	                            syn_time timestamp(0) without time zone NOT NULL)", null);
                    }

                    obj = dbHelper.ExecuteQueryAsSingle(@"select count(*) from pg_class where relname = 'kb_dish_package'"
                                        , CommandType.Text);
                    if (Convert.ToInt32(obj.ToString()) == 0)
                    {
                        dic_sql.Add(@"CREATE TABLE  kb_dish_package(
                    	      out_dish_id varchar(50) NOT NULL,
	                          skuId varchar(50) NOT NULL,
	                          packageId varchar(50) NOT NULL)", null);
                    }

                    //临时表
                    obj = dbHelper.ExecuteQueryAsSingle(@"select count(*) from pg_class where relname = 't_kb_u_tmp_orderdish_qu'"
                                       , CommandType.Text);                    
                    // Unlike the checks above, this one tests obj for null first, so a null result
                    // leaves the table uncreated rather than ending the whole setup in the
                    // handler.
                    if (obj != null && obj.TryInt() ==0)
                    {
                        // SERIAL makes int_flowID an integer column filled from an automatically
                        // created sequence, matching the autoincrement key of the SQLite version;
                        // the table declares no other key.
                        dic_sql.Add(@"CREATE TABLE  t_kb_u_tmp_orderdish_qu(
                                        int_flowID  SERIAL primary key,
	                        ch_branchno char (4) NOT NULL,
	                        ch_billno char (15) NOT NULL,
	                        ch_tableno char (4) NOT NULL,
	                        int_id int  NOT NULL,
	                        ch_dishno char (7) NULL,
	                        vch_spec varchar (20) NULL,
	                        num_num numeric (10, 2) NULL,
	                        num_back numeric (10, 2) NULL,
	                        num_price numeric (10, 2) NULL,
	                        num_price_org numeric (10, 2) NULL,
	                        num_price_add numeric (10, 2) NULL,
	                        int_discount int  NULL,
	                        vch_memberno varchar (20) NULL,
	                        ch_consult char (1) NULL,
	                        ch_suitflag char (1) NULL,
	                        ch_suitno char (7) NULL,
	                        ch_specialflag char (1) NULL,
	                        ch_faviurable char (1) NULL,
	                        ch_presentflag char (1) NULL,
	                        ch_hungflag char (1) NULL,
	                        vch_operID varchar (6) NULL,
	                        dt_operdate timestamp(0) without time zone  NULL,
	                        vch_computer varchar (30) NULL,
	                        ch_payno char (15) NULL,
	                        wirless_no varchar (10) NULL,
	                        vch_orspe varchar (20) NULL,
	                        ch_ordishno char (7) NULL,
	                        ch_saveflag char (1) NULL,
	                        ch_alreadypay char (1) NULL,
	                        parent_flowid int  NULL,
	                        ch_upflag char (1) NULL,
	                        int_suititem int  NULL,
	                        num_price_add_suit decimal (18, 2) NULL,
	                        ch_dishflag varchar (1) NULL,
	                        vch_table_print char (1) NULL,
	                        ch_hand char (1) NULL,
	                        ch_orderstate char (1) NULL,
	                        dt_orderdate timestamp(0) without time zone  NULL,
	                        vch_chktext varchar (200) NULL,
	                        num_amount numeric (10, 2) NULL,
	                        ch_specialflag_m char (1) NULL,
	                        int_oldid int  NULL,
	                        num_changamt decimal (18, 2) NULL,
	                        ch_mcountflag char (1) NULL,
	                        num_mcount numeric (18, 2) NULL,
	                        ch_allowanceflag char (1) NULL,
	                        ch_allowanceno char (10) NULL,
	                        num_allowance numeric (18, 2) NULL,
	                        ch_bookno varchar (15) NULL,
	                        orderid varchar (50) NULL,
	                        status int  NOT NULL,
	                        mobile varchar (50) NULL,
	                        note varchar (400) NULL,
	                        tablenumber varchar (50) NULL,
	                        people int  NULL,
	                        ch_sendflag char (1) NOT NULL,
	                        ch_billno_old varchar (20) NULL,
	                        ch_print char (1) NOT NULL,
	                        ch_deal char (1) NOT NULL,
	                        contact varchar (50) NULL,
	                        diningtime timestamp(0) without time zone  NULL,
	                        vch_address varchar (500) NULL,
	                        ch_payflag char (1) NULL,
	                        ch_wxpayno varchar (100) NULL,
	                        ch_paymode char (2) NOT NULL,
	                        ch_state char (1) NULL,
	                        orderno varchar (50) NULL,
	                        ch_isread char (1) NOT NULL,
	                        ch_memberno varchar (20) NULL,
	                        num_card_remain numeric (10, 2) NULL,
	                        num_card_point numeric (10, 2) NULL,
	                        num_point numeric (10, 2) NULL,
	                        back_reason varchar (100) NULL,
	                        vch_cardno varchar (20) NULL,
	                        vch_vouchername varchar (50) NULL,
	                        vch_dish_memo varchar (500) NULL,
	                        num_disamt decimal (18, 2) NULL,
	                        vch_memo varchar (500) NULL,
	                        num_payrealamount numeric (18, 2) NULL,
	                        isReceived char (1) NULL,
	                        isConfirm char (1) NULL,
	                        isCancel char (1) NULL,
	                        isTakeout char (1) NULL,
	                        int_tsCount int  NULL,
	                        isUserCancel varchar (4) NULL,
	                        daySeq varchar (50) NULL,
	                        behaviors varchar (2048) NULL,
	                        ch_IsReadCancel char (1) NULL,
	                        AgreeReturnStatus char (1) NULL,
	                        RefundStatus int  NULL,
	                        ch_getfoodno varchar (10) NULL)", null);
                    }
                    // dic_sql holds only the creates for tables the queries did not find, and is
                    // empty when all nine already exist.
                    dbHelper.ExecuteNonQuery(dic_sql);

                    //增加vch_spec
                    if (!dbHelper.HasColumnExists("kb_dish_sku","vch_spec"))
                    {
                        // Clearing drops the creates already run so they are not sent again;
                        // resending a plain CREATE TABLE for a table that now exists would fail in
                        // PostgreSQL.
                        dic_sql.Clear();
                        // The same statement as in the SQLite branch; PostgreSQL accepts ADD
                        // without the COLUMN keyword, and existing rows get NULL in the new
                        // column.
                        dic_sql.Add(@"ALTER TABLE kb_dish_sku ADD vch_spec varchar(50) null ", null);
                        dbHelper.ExecuteNonQuery(dic_sql);
                    }
                       
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
