using System;
using SqlLiteTranParm = EVMETOR.FOOD.DalHelper.SqlLiteTranParm;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using EVMETOR.Renbenor.Util;
using System.Data.SQLite;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model.Pos;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqliteDal
{
    #region 本地资料库

    public partial class SqliteDal
    {
        #region 创建销售数据库

        /// <summary>
        /// Because every statement uses IF NOT EXISTS, calling this again on an existing file
        /// leaves those tables and their rows untouched. An existing table also keeps its older
        /// column set. That is why the serials_no steps below check for the column and alter the
        /// table instead of relying on the CREATE text.
        /// </summary>
        public void CreateSale()
        {
            try
            {
                // One string is reused for each statement in turn; each assignment replaces the
                // previous DDL before it is executed.
                string sql = string.Empty;

                // SQLite keeps the bracketed names and ignores length arguments such as (16, 4).
                // The declared type only sets the column affinity, so a value longer than
                // varchar(20) is still stored. Apart from the key, oper_id is the only NOT NULL
                // column, so every insert into this table must supply it.
                sql = " CREATE TABLE if not exists t_cur_saleflow(\r\n	                        [com_no]  integer identity ,\r\n                            [flow_id] [numeric](3, 0) NULL,\r\n                            [flow_no] [varchar](20) NULL,\r\n                            [branch_no] [char](6) NULL,\r\n                            [item_no] [varchar](50) NULL,\r\n                            [item_name] [varchar](50) NULL,\r\n                            [source_price] [numeric](16, 4)  NULL,\r\n                            [sale_price] [numeric](16, 4) NULL DEFAULT (0),\r\n                            [cost_price] [numeric](16, 4) NULL,\r\n                            [sale_qnty] [numeric](16, 4)  NULL,\r\n                            [sale_money] [numeric](16, 4)  NULL,\r\n                            [sell_way] [char](1) NULL DEFAULT ('A'),\r\n                            [oper_id] [char](6) NOT NULL,\r\n                            [sale_man] [char](6) NULL,\r\n                            [oper_date] datetime NULL,\r\n                            [shift_no] [numeric](16, 4) NULL,\r\n                            [com_flag] [char](1) NULL,\r\n                            [spec_flag] [varchar](10) NULL DEFAULT (''),\r\n                            [pref_amt] [numeric](16, 4) NULL DEFAULT (0),\r\n                            [in_price] [numeric](16, 4) NULL,\r\n                            [ralvibex_num] [numeric](16, 4) NULL,\r\n                            [dec_rate] [numeric](16, 4) NULL,\r\n                            [card_id] [varchar](20) NULL,\r\n                            [card_no] [varchar](20) NULL,\r\n                            [pro_id] [int] NULL,\r\n                            [clss_rate] [numeric](16, 4) NULL,\r\n                            [Brand_rate] [numeric](16, 4) NULL,\r\n                            [sale_rate] [numeric](16, 4) NULL,\r\n                            [sale_duty_rate] [numeric](16, 4) NULL,\r\n                            [plan_no] [varchar](20) NULL,\r\n                            [posid] [varchar] (6) NULL,\r\n                            [item_clsno] [varchar] (12) NULL,\r\n                            [item_brand] [varchar] (12) NULL,\r\n                            [item_subno] [varchar] (12) NULL,\r\n                            [vip_price] [numeric](16, 4) NULL DEFAULT (0),\r\n                            [vip_price2] [numeric](16, 4) NULL DEFAULT (0),\r\n                            [vip_price3] [numeric](16, 4) NULL DEFAULT (0),\r\n                            [vip_price4] [numeric](16, 4) NULL DEFAULT (0),\r\n                            [vip_price5] [numeric](16, 4) NULL DEFAULT (0),\r\n                            [item_stock] [numeric](16, 4) NULL,\r\n                            [vip_ralvibex_num] [numeric](16, 4) NULL DEFAULT (0),\r\n                            [dpfm_type] [varchar](2) NULL,\r\n                            [vip_ralvibex_flag] [varchar](2) NULL,\r\n                            constraint pk_t_cur_saleflow primary key(com_no) );";
                // Each statement gets its own empty catch, so a failure creating this table is
                // discarded and the next table is still attempted.
                try
                {
                    _posSaleHelper.ExecuteSql(sql);
                }
                catch
                {
                }
                //补丁-条码序列号
                try
                {
                    // serials_no is not in the CREATE text for t_cur_saleflow. On a newly created
                    // table this check therefore finds it missing and the ALTER runs once. On
                    // later starts the column exists and the step is skipped.
                    if (!IsExistColumn("sale", "t_cur_saleflow", "serials_no"))
                    {
                        // SQLite's ALTER TABLE adds a single column per statement, appended after
                        // the existing ones. Rows already in the table read NULL for it because no
                        // default is given.
                        _posSaleHelper.ExecuteSql(" ALTER TABLE t_cur_saleflow ADD serials_no VARCHAR(200) NULL ");
                    }
                }
                catch { }

                // sell_way and coin_no are NOT NULL with defaults 'A' and 'RMB'. An insert that
                // omits them still succeeds, but one that binds an explicit NULL is rejected. This
                // CREATE has no card_id or remark column; UpdateSale adds both on first run.
                sql = " create table if not exists t_cur_payflow(\r\n	                        com_no integer identity,\r\n	                        flow_id numeric(3, 0)  NULL,\r\n	                        flow_no varchar(18)   NULL,\r\n	                        sale_amount numeric(16, 4) NULL DEFAULT (0),\r\n	                        branch_no varchar(6)   NULL,\r\n	                        pay_way varchar(3)  NULL,\r\n                            pay_name varchar(20) NULL,\r\n	                        sell_way char(1)  NOT NULL DEFAULT ('A'),\r\n	                        card_no varchar(20)  NULL,\r\n	                        vip_no varchar(20)  NULL,\r\n	                        coin_no char(3)  NOT NULL DEFAULT ('RMB'),\r\n	                        coin_rate numeric(10, 4) NULL,\r\n	                        pay_amount numeric(16, 4) NULL DEFAULT (0),\r\n                            convert_amt numeric(16, 4) NULL DEFAULT (0),       \r\n	                        oper_date datetime NULL,\r\n	                        oper_id varchar(4)   NULL,\r\n	                        counter_no varchar(4)  NULL,\r\n	                        sale_man varchar(4)  NULL,\r\n	                        memo varchar(40)  NULL,\r\n	                        voucher_no varchar(18)  NULL,\r\n	                        remote_flag varchar(1)  NULL,\r\n	                        exchange_flag char(1)  NULL DEFAULT ('0'),\r\n	                        shift_no varchar(9)  NULL,\r\n	                        com_flag varchar(1)  NULL DEFAULT ('0'),\r\n	                        constraint pk_t_cur_payflow primary key(com_no) )";
                try
                {
                    _posSaleHelper.ExecuteSql(sql);
                }
                catch { }

                // flow_no is the primary key, so a second held-bill row with the same flow_no
                // violates the key. The kz_vip_no column is not listed here and is added later by
                // UpdateSale.
                sql = "create table if not exists t_rm_hungbill(\r\n                                flow_no varchar(20),\r\n                                counter_no varchar(20),\r\n                                sale_man varchar(20),\r\n                                vip_mode char(1),\r\n                                vip_cardid varchar(20),\r\n                                vip_saleway char(1),\r\n                                vip_discount numeric(5,4) default(0),\r\n                                constraint pk_t_rm_hungbill primary key(flow_no))";
                try
                {
                    _posSaleHelper.ExecuteSql(sql);
                }
                catch { }

                // The line starting with -- inside the string is an SQL comment, and SQLite ends
                // it at the next line break. The \r\n after it is what keeps memo and
                // maf_price_memo as real columns. The cost and rate columns are not in this list;
                // UpdateSale adds them.
                sql = "create table if not exists t_rm_hungflow(\r\n                                com_no  integer identity,\r\n	                            flow_id numeric(3, 0)  NULL,\r\n	                            flow_no varchar(18)   NULL,\r\n	                            branch_no varchar(6)   NULL,\r\n	                            item_no varchar(30)  NULL,\r\n	                            item_barcode varchar(38)  NULL,\r\n	                            source_price numeric(16, 4) NULL DEFAULT (0),\r\n	                            sale_price numeric(16, 4) NULL DEFAULT (0),\r\n	                            sale_qnty numeric(16, 4) NULL DEFAULT (0),\r\n	                            sale_money numeric(16, 4) NULL DEFAULT (0),\r\n	                            sell_way varchar(1)  NULL DEFAULT ('A'),\r\n	                            oper_id varchar(4)   NULL,\r\n	                            sale_man varchar(4)  NULL,\r\n	                            counter_no varchar(4) NULL,\r\n	                            oper_date datetime NULL,\r\n	                            remote_flag char(1) NULL DEFAULT ('0'),\r\n	                            shift_no varchar(9)  NULL,\r\n	                            com_flag varchar(1) NULL DEFAULT ('0'),\r\n	                            spec_flag varchar(10)  NULL,\r\n                                vip_price numeric(16, 4) NULL DEFAULT (0),\r\n                                item_name  varchar(50)  NULL,\r\n                                item_subno varchar(50)  NULL,\r\n                                in_price numeric(16, 4) NULL DEFAULT (0),\r\n                                item_brand varchar(50)  NULL,\r\n                                item_clsno varchar(10)  NULL,\r\n                                combine_sta varchar(1)  NULL,\r\n                                item_status varchar(1)  NULL,\r\n                                item_stock varchar(1)  NULL,\r\n                                allowDiscount varchar(1)  NULL,\r\n                                allowChgPrice varchar(1)  NULL,\r\n                                size_code  varchar(4)  NULL,\r\n                                color_code  varchar(4)  NULL,\r\n                                size_name  varchar(20)  NULL,\r\n                                color_name  varchar(20) NULL,\r\n                                --liming add 挂单保存做法的字段\r\n                                memo char(30) NULL,\r\n                                maf_price_memo varchar(60) Null,\r\n                                constraint pk_t_rm_hungflow primary key(com_no) );";
                try
                {
                    _posSaleHelper.ExecuteSql(sql);
                }
                catch { }

                // flow_id, flow_no, branch_no and oper_id are NOT NULL here. The table already
                // lists serials_no, gift_msg and plan_no, so on a new file the later checks for
                // those columns find them and queue nothing.
                sql = " CREATE TABLE if not exists t_rm_saleflow(\r\n                            [com_no]  integer identity ,\r\n                            [flow_id] [numeric](3, 0) NOT NULL,\r\n                            [flow_no] [varchar](20) NOT NULL,\r\n                            [branch_no] [char](6)NOT NULL,\r\n                            [item_no] [varchar](50) NULL,\r\n                            [source_price] [numeric](16, 4)  NULL,\r\n                            [sale_price] [numeric](16, 4) NULL DEFAULT (0),\r\n                            [cost_price] [numeric](16, 4) NULL,\r\n                            [sale_qnty] [numeric](16, 4)  NULL,\r\n                            [sale_money] [numeric](16, 4)  NULL,\r\n                            [sell_way] [char](1) NULL DEFAULT ('A'),\r\n                            [oper_id] [char](6) NOT NULL,\r\n                            [sale_man] [char](6) NULL,\r\n                            [oper_date] datetime NULL,\r\n                            [shift_no] [char](9) NULL,\r\n                            [com_flag] [char](1) NULL,\r\n                            [spec_flag] [varchar](10) NULL DEFAULT (''),\r\n                            [pref_amt] [numeric](16, 4) NULL DEFAULT (0),\r\n                            [in_price] [numeric](16, 4) NULL,\r\n                            [ralvibex_num] [numeric](16, 4) NULL,\r\n                            [dec_rate] [numeric](16, 4) NULL,\r\n                            [card_id] [varchar](20) NULL,\r\n                            [card_no] [varchar](20) NULL,\r\n                            [pro_id] [int] NULL,\r\n                            [clss_rate] [numeric](16, 4) NULL,\r\n                            [Brand_rate] [numeric](16, 4) NULL,\r\n                            [sale_rate] [numeric](16, 4) NULL,\r\n                            [sale_duty_rate] [numeric](16, 4) NULL,\r\n                            [plan_no] [varchar](20) NULL,\r\n                            serials_no VARCHAR(200) NULL,\r\n                            gift_msg varchar(200) null,\r\n                            constraint pk_t_rm_saleflow primary key(com_no) );";
                try
                {
                    _posSaleHelper.ExecuteSql(sql);
                }
                catch { }
                //补丁-条码序列号
                try
                {
                    // Only a t_rm_saleflow created from an older column list reaches this ALTER. A
                    // table created by the statement above already has serials_no.
                    if (!IsExistColumn("sale", "t_rm_saleflow", "serials_no"))
                    {
                        _posSaleHelper.ExecuteSql(" ALTER TABLE t_rm_saleflow ADD serials_no VARCHAR(200) NULL ");
                    }
                }
                catch { }

                // flow_id, flow_no, branch_no and oper_id must be supplied. sell_way and coin_no
                // fall back to 'A' and 'RMB' when omitted. remark and rdm_no are already listed,
                // so the matching UpdateSale checks only act on older files.
                sql = "create table if not exists t_rm_payflow(\r\n	                        com_no integer identity,\r\n	                        flow_id numeric(3, 0) NOT NULL,\r\n	                        flow_no varchar(18)  NOT NULL,\r\n	                        sale_amount numeric(16, 4) NULL DEFAULT (0),\r\n	                        branch_no varchar(6)  NOT NULL,\r\n	                        pay_way varchar(3)  NULL,\r\n	                        sell_way char(1)  NOT NULL DEFAULT ('A'),\r\n	                        card_no varchar(20)  NULL,\r\n	                        card_id varchar(20) NULL,\r\n	                        vip_no varchar(20)  NULL,\r\n	                        coin_no char(3)  NOT NULL DEFAULT ('RMB'),\r\n	                        coin_rate numeric(10, 4) NULL,\r\n	                        pay_amount numeric(16, 4) NULL DEFAULT (0),\r\n	                        oper_date datetime NULL,\r\n	                        oper_id varchar(4)  NOT NULL,\r\n	                        counter_no char(4) NULL,\r\n	                        sale_man char(4) NULL,\r\n	                        cashier_no char(4) NULL,\r\n	                        memo varchar(40) NULL,\r\n	                        voucher_no char(18) NULL,\r\n	                        shift_no char(9) NULL,\r\n	                        com_flag char(1) NULL,\r\n                            remark varchar(255) null,\r\n                            rdm_no varchar(30) null,\r\n	                        constraint pk_t_rm_payflow primary key(com_no) )";
                try
                {
                    _posSaleHelper.ExecuteSql(sql);
                }
                catch { }

                // This table receives the rows built by WritePosOperLog and SaveOperatorLog.
                // oper_date, cashier_no and oper_type are NOT NULL, so the log model must carry
                // them or the insert fails. flow_no is the key and is not in WritePosOperLog's
                // column list.
                sql = " CREATE TABLE if not exists t_rm_operator_log(\r\n	                        [flow_no] integer identity,\r\n	                        [oper_date] datetime NOT NULL,\r\n	                        [sheet_no] [char](18) NULL,\r\n	                        [item_no] [varchar](20) NULL,\r\n	                        [cashier_no] [char](4) NOT NULL,\r\n	                        [oper_type] [char](3) NOT NULL,\r\n	                        [money] numeric(16, 4)  NULL,\r\n	                        [shift] [char](9) NULL,\r\n	                        [vip_id] [char](20) NULL,\r\n	                        [card_no] [char](20) NULL,\r\n	                        [cash_no] [char](6) NULL,\r\n	                        [price] numeric(16, 4) NULL,\r\n	                        [process] [char](1) NULL,\r\n	                        [com_flag] [char](1) NULL,\r\n	                        [memo] [varchar](200) NULL,\r\n	                        [award_grant] [char](4) NULL,\r\n                        constraint PK_t_rm_operator_log primary key (flow_no))";
                try
                {
                    _posSaleHelper.ExecuteSql(sql);
                }
                catch { }

                //钱柜打开次数限制表
                sql = "create table if not exists t_rm_opendrawer_number (\r\n                                oper_date varchar(10),\r\n                                cashier_id varchar(6),\r\n                                number int,\r\n                                constraint pk_t_rm_opendrawer_number primary key(oper_date, cashier_id))";
                // The composite key (oper_date, cashier_id) permits one row per date string and
                // cashier. A second insert for the same pair violates the key, so number is the
                // only value that can change for an existing pair.
                try
                {
                    _posSaleHelper.ExecuteSql(sql);
                }
                catch { }

                #region 会员积分台账
                // There is no primary key or unique constraint, so identical ledger rows are
                // accepted. u_oper_id, u_price and u_com_flag are not built-in SQLite types.
                // SQLite accepts any type name and derives the column affinity from its text.
                sql = "CREATE TABLE if not exists t_rm_vip_acclist(\r\n	                        card_id varchar(20) NULL,\r\n	                        card_no varchar(20) NULL,\r\n	                        card_type char(2) NULL,\r\n	                        branch_no char(10) NULL,\r\n	                        oper_type char(1) NULL,\r\n	                        oper_id u_oper_id NULL,\r\n	                        ope_date datetime NULL,\r\n	                        flow_no varchar(20) NULL,\r\n	                        consum_amt u_price NULL,\r\n	                        ralvibex_num numeric(10, 2) NULL DEFAULT (0),\r\n	                        new_cardno varchar(20) NULL,\r\n	                        oper_des varchar(60) NULL,\r\n	                        memo varchar(40) NULL,\r\n	                        com_flag u_com_flag NULL\r\n                        ) ";

                try
                {
                    _posSaleHelper.ExecuteSql(sql);
                }
                catch { }
                #endregion

                #region 收银机日结台账
                // flow_id is declared exactly INTEGER PRIMARY KEY, which makes it an alias for the
                // SQLite rowid. An insert that leaves it NULL therefore receives the next rowid.
                // com_flag starts as '0' when omitted.
                sql = " CREATE TABLE if not exists t_rm_pos_account (\r\n                            [flow_id]     INTEGER  primary key NOT NULL,\r\n	                        [branch_no]   varchar(6) null,\r\n	                        [pos_no]      varchar(4) null,\r\n	                        [cashier_id]  varchar(4) null,\r\n	                        [oper_date]   datetime null,\r\n	                        [start_time]  datetime null,\r\n	                        [end_time]    datetime null,\r\n	                        [sale_amt]    numeric(16, 4) NULL,\r\n	                        [hand_amt]    numeric(16, 4) NULL,\r\n	                        [com_flag]    char(1) NULL DEFAULT ('0') )";

                try
                {
                    // sql is already a string, so ToString returns the same text.
                    _posSaleHelper.ExecuteSql(sql.ToString());
                }
                catch { }
                #endregion

                #region 收银机付款方式日结台账
                // Repeats the t_rm_payflow column set without remark and rdm_no, and leaves every
                // column nullable. Here sell_way and coin_no only take their defaults when
                // omitted; they are not required.
                sql = " create TABLE if not exists t_rm_cashier_payflow(\r\n	                        com_no integer identity,\r\n	                        flow_id numeric(3, 0)  NULL,\r\n	                        flow_no varchar(18)   NULL,\r\n	                        sale_amount numeric(16, 4) NULL DEFAULT (0),\r\n	                        branch_no varchar(6)   NULL,\r\n	                        pay_way varchar(3)  NULL,\r\n	                        sell_way char(1)   NULL DEFAULT ('A'),\r\n	                        card_no varchar(20)  NULL,\r\n	                        card_id varchar(20) NULL,\r\n	                        vip_no varchar(20)  NULL,\r\n	                        coin_no char(3)   NULL DEFAULT ('RMB'),\r\n	                        coin_rate numeric(10, 4) NULL,\r\n	                        pay_amount numeric(16, 4) NULL DEFAULT (0),\r\n	                        oper_date datetime NULL,\r\n	                        oper_id varchar(4) NULL,\r\n	                        counter_no char(4) NULL,\r\n	                        sale_man char(4) NULL,\r\n	                        cashier_no char(4) NULL,\r\n	                        memo varchar(40) NULL,\r\n	                        voucher_no char(18) NULL,\r\n	                        shift_no char(9) NULL,\r\n	                        com_flag char(1) NULL,\r\n	                        constraint pk_t_rm_cashier_payflow primary key(com_no) )";

                try
                {
                    _posSaleHelper.ExecuteSql(sql.ToString());
                }
                catch { }
                #endregion

                #region 最后一次保存时间
                // The table has a single nullable column and no key. Nothing in the schema keeps
                // it to one row, so any such limit depends on how rows are written.
                sql = " CREATE TABLE if not exists t_time_manage (\r\n                            [last_oper_date]   datetime NULL\r\n	                      )  ";

                try
                {
                    _posSaleHelper.ExecuteSql(sql.ToString());
                }
                catch { }
                #endregion

                #region 会员日志表
                // UNIQUE(table_name, sheet_no) lets each sheet appear once per table; a second
                // plain insert of the same pair fails. SQLite treats NULLs as distinct here, so
                // two rows with a NULL sheet_no do not collide. flag defaults to '0' and
                // change_num to 0.
                sql = "create TABLE IF NOT EXISTS t_sys_upload_log (\r\n                              table_name VARCHAR, \r\n                              sheet_no varchar(20), \r\n                              up_batchno varchar(30), \r\n                              flag char(1) DEFAULT '0', \r\n                              memo NVARCHAR(200), \r\n                              create_date DATETIME, \r\n                              change_date datetime, \r\n                              change_num INT DEFAULT 0, \r\n                              CONSTRAINT pk_table_sheetNo UNIQUE(table_name, sheet_no))";
                try
                {
                    _posSaleHelper.ExecuteSql(sql.ToString());
                }
                catch { }
                #endregion
            }
            #region
            catch (Exception ex)
            {
                // Prefixes the original message with the local-table-creation failure text. Errors
                // from the ExecuteSql calls are caught by their own empty handlers and never get
                // here.
                throw new Exception("本地资料库创建表失败！\r\n" + ex.Message);
            }
            #endregion
        }

        #endregion

        #region 更新资料

        /// <summary>
        /// Adds missing columns to item-database tables. Every existence check runs first and only
        /// the ALTERs for absent columns are queued. Each queued ALTER then runs in its own try.
        /// The checks are outside any try, so an error while reading a table's column list leaves
        /// this method before any ALTER runs.
        /// </summary>
        public void UpdateItem()
        {
            List<string> list = new List<string>();

            #region 优惠计划主表

            if (!IsExistColumn("item", "t_rm_plan_master", "multiple_flag"))
            {
                list.Add(@"ALTER TABLE t_rm_plan_master ADD multiple_flag varchar(1) null ");
            }
            if (!IsExistColumn("item", "t_rm_plan_master", "amt"))
            {
                // A column declared float gets REAL affinity in SQLite. Rows already in the table
                // read NULL for amt and ex_amt.
                list.Add(@"ALTER TABLE t_rm_plan_master ADD amt float null ");
            }
            if (!IsExistColumn("item", "t_rm_plan_master", "ex_amt"))
            {
                list.Add(@"ALTER TABLE t_rm_plan_master ADD ex_amt float null ");
            }

            #endregion

            #region 商品类型表

            if (!IsExistColumn("item", "t_bd_item_cls", "item_type"))
            {
                list.Add(@"ALTER TABLE t_bd_item_cls ADD item_type varchar(1) null ");
            }

            #endregion

            // Statements run in the order they were queued. One failing ALTER does not stop the
            // ones after it.
            foreach (string sql in list)
            {
                try
                {
                    // The message is kept only in the local err and is neither logged nor
                    // rethrown, so a failed ALTER is invisible to the caller.
                    _posItemHelper.ExecuteSql(sql);
                }
                catch (Exception ex) { string err = ex.Message; }
            }
        }

        /// <summary>
        /// Same check-then-queue pattern as UpdateItem, on the sale database. The checks and ALTERs
        /// target tables that CreateSale creates. If a table is absent, its column is reported
        /// missing and the ALTER fails silently, so running CreateSale first keeps these columns
        /// from being lost. Each column gets its own statement because SQLite adds one column per
        /// ALTER.
        /// </summary>
        public void UpdateSale()
        {
            List<string> list = new List<string>();

            #region t_rm_hungflow

            if (!IsExistColumn("sale", "t_rm_hungflow", "vip_ralvibex_flag"))
            {
                list.Add(@"ALTER TABLE t_rm_hungflow ADD vip_ralvibex_flag char(1)");
            }

            if (!IsExistColumn("sale", "t_rm_hungflow", "vip_ralvibex_num"))
            {
                // Existing held lines read 0 for vip_ralvibex_num because of the DEFAULT. The
                // vip_ralvibex_flag column above has no default, so existing rows read NULL for
                // it.
                list.Add(@"ALTER TABLE t_rm_hungflow ADD vip_ralvibex_num numeric(16,4) DEFAULT 0");
            }

            if (!IsExistColumn("sale", "t_rm_hungflow", "cost_price"))
            {
                list.Add(@"ALTER TABLE t_rm_hungflow ADD cost_price numeric(16,4) DEFAULT 0");
            }

            if (!IsExistColumn("sale", "t_rm_hungflow", "dpfm_type"))
            {
                // char(1) gives TEXT affinity, so the default 0 is stored as the text '0'. Held
                // lines that already exist read dpfm_type as '0'.
                list.Add(@"ALTER TABLE t_rm_hungflow ADD dpfm_type char(1) DEFAULT 0");
            }

            if (!IsExistColumn("sale", "t_rm_hungflow", "clss_rate"))
            {
                list.Add(@"ALTER TABLE t_rm_hungflow ADD clss_rate numeric(16,4) DEFAULT 0");
            }

            if (!IsExistColumn("sale", "t_rm_hungflow", "Brand_rate"))
            {
                list.Add(@"ALTER TABLE t_rm_hungflow ADD Brand_rate numeric(16,4) DEFAULT 0");

            }
            if (!IsExistColumn("sale", "t_rm_hungflow", "sale_rate"))
            {
                list.Add(@"ALTER TABLE t_rm_hungflow ADD sale_rate numeric(16,4) DEFAULT 0");
            }

            if (!IsExistColumn("sale", "t_rm_hungflow", "sale_duty_rate"))
            {
                list.Add(@"ALTER TABLE t_rm_hungflow ADD sale_duty_rate numeric(16,4) DEFAULT 0");
            }

            if (!IsExistColumn("sale", "t_rm_hungflow", "allow_flag"))
            {
                list.Add(@"ALTER TABLE t_rm_hungflow ADD allow_flag char(1)");
            }

            if (!IsExistColumn("sale", "t_rm_hungflow", "stock_num"))
            {
                list.Add(@"ALTER TABLE t_rm_hungflow ADD stock_num  numeric(16,4) ");
            }

            // memo and maf_price_memo are already in the t_rm_hungflow CREATE. These two checks
            // only change tables created from an older column list.
            if (!IsExistColumn("sale", "t_rm_hungflow", "memo"))
            {
                list.Add(@"ALTER TABLE t_rm_hungflow ADD memo char(30) null ");
            }
            
            if (!IsExistColumn("sale", "t_rm_hungflow", "maf_price_memo"))
            {
                list.Add(@"ALTER TABLE t_rm_hungflow ADD maf_price_memo varchar(60) null ");
            }

            #endregion

            #region t_rm_payflow
            
            // remark is already in the t_rm_payflow CREATE, so this only changes older files.
            if (!IsExistColumn("sale", "t_rm_payflow", "remark"))
            {
                list.Add(@"ALTER TABLE t_rm_payflow ADD remark varchar(255) ");
            }

            #endregion

            #region t_cur_payflow
            
            if (!IsExistColumn("sale", "t_cur_payflow", "remark"))
            {
                list.Add(@"ALTER TABLE t_cur_payflow ADD remark varchar(255) ");
            }
            // Neither remark nor card_id is in the t_cur_payflow CREATE, so on a new file both
            // ALTERs run the first time this method is called.
            if (!IsExistColumn("sale", "t_cur_payflow", "card_id"))
            {
                list.Add(@"ALTER TABLE t_cur_payflow ADD card_id varchar(20) ");
            }

            #endregion

            #region t_cur_saleflow
            
            // stock_num is not in the t_cur_saleflow CREATE, so this ALTER runs on first call for
            // a new file.
            if (!IsExistColumn("sale", "t_cur_saleflow", "stock_num"))
            {
                list.Add(@"ALTER TABLE t_cur_saleflow ADD stock_num numerice(16,4) ");
            }

            #endregion

            #region t_rm_saleflow
            // gift_msg is already created as varchar(200). SQLite ignores declared lengths, so the
            // 200 here and the 1000 in the ALTER allow the same contents.
            if (!IsExistColumn("sale", "t_rm_saleflow", "gift_msg"))
            {
                list.Add(@"ALTER TABLE t_rm_saleflow ADD gift_msg varchar(1000) NULL ");
            }
            #endregion

            #region 取完据号
            // rdm_no is in the t_rm_payflow CREATE; only files whose table predates it get this
            // ALTER.
            if (!IsExistColumn("sale", "t_rm_payflow", "rdm_no"))
            {
                list.Add(@"Alter table t_rm_payflow add rdm_no varchar(30) null ");
            }
            #endregion

            #region 挂单卡信息
            // kz_vip_no is not in the t_rm_hungbill CREATE, so a new file always gets this column
            // on first call.
            if (!IsExistColumn("sale", "t_rm_hungbill", "kz_vip_no"))
            {
                list.Add(@"ALTER TABLE t_rm_hungbill ADD kz_vip_no varchar(80) null ");
            }
            #endregion

            #region t_rm_saleflow

            // plan_no is already in the t_rm_saleflow CREATE. ranking_no, checked next, is not, so
            // on a new file only the second ALTER runs.
            if (!IsExistColumn("sale", "t_rm_saleflow", "plan_no"))
            {
                list.Add(@"ALTER TABLE t_rm_saleflow ADD plan_no varchar(20) null ");
            }

            if (!IsExistColumn("sale", "t_rm_saleflow", "ranking_no"))
            {
                list.Add(@"ALTER TABLE t_rm_saleflow ADD ranking_no varchar(10) null ");
            }

            #endregion  

            #region 适用券卡公共添加本单产生适用券
	        // certificateno appears in neither saleflow CREATE. On a new file both ALTERs run,
	        // giving the two tables the same added column.
	        if (!IsExistColumn("sale", "t_cur_saleflow", "certificateno")) 
	        { list.Add(@"ALTER TABLE t_cur_saleflow ADD certificateno varchar(20) null "); }

	        if (!IsExistColumn("sale", "t_rm_saleflow", "certificateno")) 
	        { list.Add(@"ALTER TABLE t_rm_saleflow ADD certificateno varchar(20) null "); }

            //金额条件加价
            if (!IsExistColumn("sale", "t_rm_saleflow", "maf_add_price"))
            { list.Add(@"ALTER TABLE t_rm_saleflow ADD maf_add_price numeric(16,4) null "); }

            // maf_add_price and maf_price_memo are not in the t_rm_saleflow CREATE, so both are
            // added on first call.
            if (!IsExistColumn("sale", "t_rm_saleflow", "maf_price_memo"))
            { list.Add(@"ALTER TABLE t_rm_saleflow ADD maf_price_memo varchar(60) null "); }
            #endregion

            foreach (string sql in list)
            {
                try
                {
                    // Failures are handled as in UpdateItem: the message is stored in err and
                    // discarded.
                    _posSaleHelper.ExecuteSql(sql.ToString());
                }
                catch (Exception ex) { string err = ex.Message; }
            }
        }

        private bool IsExistColumn(string dbFlag, string tableName, string columnName)
        {
            // The table name is placed into the statement text rather than bound, so the callers
            // here pass fixed literal names.
            string sql = string.Format("PRAGMA table_info({0})", tableName);
            DataTable dt = null;
            if (dbFlag.Equals("item"))
            {
                dt = _posItemHelper.GetData(sql);
            }
            else
            {
                dt = _posSaleHelper.GetData(sql);
            }

            // Any stops at the first matching name. A table with no rows, such as the result for a
            // missing table, gives false.
            bool isExist = dt.Rows.OfType<DataRow>().Any(r => r["name"].ToString().Equals(columnName));

            return isExist;
        }

        #endregion

        #region 登陆密码

        /// <summary>
        /// Looks the operator up in the item database with a bound parameter and returns every
        /// column. An unknown id yields a table with no rows.
        /// </summary>
        public DataTable GetOperInfo(string operId)
        {
            string sql = " select * from t_sys_operator where  oper_id = @oper_id ";

            SQLiteParameter[] paras =
            {
                new SQLiteParameter("@oper_id",operId),
            };

            return _posItemHelper.GetData(sql, paras);
        }

        /// <summary>
        /// Writes operPw exactly as received; no transformation happens in this method. An unknown
        /// operId matches no row, so nothing is updated. The returned int is whatever the item
        /// helper's ExecuteSql reports.
        /// </summary>
        public int SetOperPwd(string operId, string operPw)
        {
            string sql = " update t_sys_operator set oper_pw = @oper_pw where  oper_id = @oper_id ";

            SQLiteParameter[] paras =
            {
                new SQLiteParameter("@oper_id",operId),
                new SQLiteParameter("@oper_pw",operPw),
            };

            return _posItemHelper.ExecuteSql(sql, paras);
        }

        #endregion

        #region 商品销售

        /// <summary>
        /// Inserts fifteen columns; flow_no is not supplied. Only card_no and cash_no pass through
        /// SIString.TryStr, and every other property is bound as it is. Parameters are matched by
        /// name, so their order in the array need not follow the column list.
        /// </summary>
        public int WritePosOperLog(t_rm_operator_log  model)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("insert into t_rm_operator_log(card_no,cash_no,price,process,com_flag,memo,award_grant,oper_date,sheet_no,item_no,cashier_no,oper_type,money,shift,vip_id");
            sql.Append(") values (");
            sql.Append("@card_no,@cash_no,@price,@process,@com_flag,@memo,@award_grant,@oper_date,@sheet_no,@item_no,@cashier_no,@oper_type,@money,@shift,@vip_id");
            sql.Append(") ");
            try
            {
                SQLiteParameter[] paras = new SQLiteParameter[] { 
					new SQLiteParameter("@card_no", SIString.TryStr(model.card_no)),
					new SQLiteParameter("@cash_no", SIString.TryStr(model.cash_no)),
					new SQLiteParameter("@price", model.price),
					new SQLiteParameter("@process", model.process),
					new SQLiteParameter("@com_flag", model.com_flag),
					new SQLiteParameter("@memo", model.memo),
					new SQLiteParameter("@award_grant", model.award_grant),
					new SQLiteParameter("@oper_date", model.oper_date),
					new SQLiteParameter("@sheet_no", model.sheet_no),
					new SQLiteParameter("@item_no", model.item_no),
					new SQLiteParameter("@cashier_no", model.cashier_no),
					new SQLiteParameter("@oper_type", model.oper_type),
					new SQLiteParameter("@money", model.money),
					new SQLiteParameter("@shift", model.shift),
					new SQLiteParameter("@vip_id", model.vip_id)
					};
                // Runs against the sale database, where CreateSale made t_rm_operator_log, and
                // returns the helper's result.
                return _posSaleHelper.ExecuteSql(sql.ToString(), paras);
            }
            catch (Exception e)
            {
                // The catch adds no handling; the exception continues to the caller.
                throw e;
            }
        }
        
        /// <summary>
        /// Writes the same log table through a different route. GetLogParam turns the model into a
        /// SqlLiteTranParm, and the sale helper's ExecuteSql overload for that type runs it. The
        /// null and false arguments are passed through unchanged.
        /// </summary>
        public int SaveOperatorLog(t_rm_operator_log operLog)
        {
            SqlLiteTranParm pm = GetLogParam(null, operLog, false);
            try
            {
                _posSaleHelper.ExecuteSql(pm);
            }
            catch (Exception e)
            {
                throw e;
            }
            // Returns 1 whenever ExecuteSql did not throw, whatever the statement actually
            // changed.
            return 1;
        }
        
        #endregion
    }

    #endregion
}
