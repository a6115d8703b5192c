/*
 * Builds the local SQLite schema for the point-of-sale client by running a fixed series of CREATE
 * TABLE IF NOT EXISTS statements through _posItemHelper.ExecuteSql. The tables cover sync
 * positions, items, branch prices, classes, brands, payments, members, operators, barcodes,
 * devices, messages and promotions. Each table's statements run in a try block of their own, and
 * every inner catch but one is empty, so a failing statement neither stops the later ones nor
 * reaches the caller. Two steps do more than create: the item table gains three columns through
 * ALTER TABLE when IsExistColumn reports them absent, and the barcode table is dropped before its
 * create when its stored DDL still shows the old key. Because every create is guarded by IF NOT
 * EXISTS, a second call on an existing database changes nothing except through those two steps.
 */
using System;

using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using System.Windows.Forms;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqliteDal
{
    public partial class SqliteDal
    {
        /// <summary>
        /// Takes no arguments and returns nothing. It relies on _posItemHelper already being set
        /// up, since every statement, check and drop goes through it. Success is not reported: a
        /// table whose create failed is simply missing or left as it was, and nothing here tells
        /// the caller which one.
        /// </summary>
        public void CreateItem()
        {
            // The outer try wraps the whole sequence. Any exception that escapes the inner blocks
            // is replaced by a new Exception whose message is a fixed prefix plus the original
            // message. The original is not passed on as InnerException, so its type and stack
            // trace do not reach the caller.
            try
            {
                // One string is reused for every statement. Each block overwrites it before
                // executing, so a block that skipped the assignment would run the previous table's
                // DDL again.
                string sql = string.Empty;
                #region 创建服务端--->>>本地同步表
                     
                    // One row per POS id and table name, keyed on (pos_id, com_table). bk_flag is
                    // numeric(18,0), a whole number of up to 18 digits with NUMERIC affinity.
                    // SQLite does not enforce varchar lengths, so a pos_id longer than 4
                    // characters is stored in full rather than cut or rejected.
                    sql =
                        @"create table if not exists t_sys_cm_breakpoint(
                                pos_id	varchar(4),
                                com_table varchar(20),
                                bk_flag numeric(18,0),
                                update_date datetime,
                                constraint pk_t_sys_cm_breakpoint primary key(pos_id,com_table))";
                    // Errors from this create are swallowed, and the method moves on to the item
                    // table whether or not this one exists afterwards.
                    try
                    {
                        // IF NOT EXISTS makes this a no-op when a table of that name already
                        // exists, even if its stored definition differs. Edits to this DDL
                        // therefore reach only databases that do not have the table yet.
                        _posItemHelper.ExecuteSql(sql);
                    }
                    catch
                    {
                    }

                    //商品资料表
                      sql = " create table if not exists t_bd_item_info (" +
                            " [item_no] [varchar](40)  NULL," +
                            " [item_subno] [varchar](15)  NULL DEFAULT ('0')," +
                            " [item_name] [varchar](40)  NULL," +
                            " [item_subname] [varchar](40) NULL," +
                            " [item_clsno] [varchar](20)  NULL," +
                            " [item_brand] [varchar](20)  NULL," +
                            " [item_brandname] [varchar](40)  NULL," +
                            " [unit_no] [varchar](4) NULL," +
                            " [item_size] [varchar](20) NULL," +
                            " [price] decimal(16, 4)  NULL," +
                            " [base_price] decimal(16, 4)  NULL," +
                            " [sale_price] decimal(16, 4) NULL," +
                            " [combine_sta] varchar(1)  NULL DEFAULT ('0')," +
                            " [status] varchar(1)  NULL DEFAULT ('1')," +
                            " [display_flag] varchar(1) NULL DEFAULT ('1')," +
                            " [en_dis] varchar(1) NULL DEFAULT ('0')," +
                            " [change_price] varchar(1) NULL DEFAULT ('0')," +
                            " [item_supcust] varchar(20) NULL," +
                            " [main_supcust] varchar(8) NULL DEFAULT ('0')," +
                            " [item_stock] varchar(1) NULL DEFAULT ('0')," +
                            " [item_rem] [varchar](10) NULL," +
                            " [vip_price] decimal(16, 4) NULL," +
                            " [vip_price2] decimal(16, 4) NULL," +
                            " [vip_price3] decimal(16, 4) NULL," +
                            " [vip_price4] decimal(16, 4) NULL," +
                            " [vip_price5] decimal(16, 4) NULL," +
                            " [valid_days] [numeric](16, 4) NULL DEFAULT (0)," +
                            " [sale_min_price] decimal(16, 4) NULL," +
                            " [com_flag]  varchar(1) NULL DEFAULT ('0')," +
                            " [vip_ralvibex_flag] varchar(1) NULL," +
                            " [vip_ralvibex_num] [numeric](16, 4) NULL," +
                            " [sale_flag] varchar(1) NULL DEFAULT ('0')," +
                            " [measure_flag] varchar(1) NULL," +
                            " [base_price1] [numeric](16, 4) NULL," +
                            " [en_gift] varchar(1) NULL DEFAULT ('0')," +
                            " [base_price2] [numeric](16, 4) NULL," +
                            " [base_price3] [numeric](16, 4) NULL," +
                            " [base_price4] [numeric](16, 4) NULL," +
                            " [base_price5] [numeric](16, 4) NULL," +
                            " [base_price6] [numeric](16, 4) NULL," +
                            " [base_price7] [numeric](16, 4) NULL," +
                            " [base_price8] [numeric](16, 4) NULL," +
                            " [promote_flag] varchar(1) NULL DEFAULT ('Y')," +
                            " [dpfm_type] varchar(1) NULL DEFAULT ('0')," +
                            " [return_rate] [numeric](16, 4) NULL," +
                            " print_1 VARCHAR(1) NULL," +
                            " print_2 VARCHAR(1) NULL," +
                            " print_3 VARCHAR(1) NULL," +
                            " print_4 VARCHAR(1) NULL,"+
                            " constraint PK_t_bd_item_info primary key (item_no))";
                        // The item table is keyed on item_no. SQLite reads bracketed type names
                        // such as [varchar](40) as ordinary type names and picks affinity by
                        // substring: names containing CHAR get TEXT, and decimal or numeric get
                        // NUMERIC. A default such as status '1' applies only when an insert leaves
                        // the column out; an explicit NULL stays NULL. item_no is declared NULL
                        // and the key is not an INTEGER PRIMARY KEY, so SQLite accepts NULL in it
                        // and does not count two NULL keys as a clash.
                        try
                        {
                            // The create and the three column additions below share this one try.
                            // If the create throws, no ALTER runs. If one ALTER throws, the ALTERs
                            // after it are skipped too.
                            _posItemHelper.ExecuteSql(sql);
                            // allow_flag, sup_rate and label_print are not in the CREATE text
                            // above. Both an old table and one just made by this method therefore
                            // get these columns only through these checks. The first argument
                            // "item" is passed as it stands, together with the table and column
                            // names.
                            if (!IsExistColumn("item", "t_bd_item_info", "allow_flag"))
                            {
                                // SQLite's ADD column appends the column at the end of the table,
                                // and every existing row reads NULL for it. The check before the
                                // ALTER keeps a second run from raising a duplicate column error,
                                // which would also skip the remaining ALTERs.
                                _posItemHelper.ExecuteSql(" ALTER TABLE t_bd_item_info ADD allow_flag VARCHAR(1) NULL ");

                            }
                            // sup_rate uses the same check-then-add pattern. numeric(16,4) gives
                            // NUMERIC affinity, so a value such as '0.15' inserted as text is
                            // stored as the number 0.15.
                            if (!IsExistColumn("item", "t_bd_item_info", "sup_rate"))
                            {
                                _posItemHelper.ExecuteSql(" ALTER TABLE t_bd_item_info ADD sup_rate [numeric](16, 4) NULL ");

                            }
                            // label_print is char(1), so it gets TEXT affinity. A 1 inserted as a
                            // number is stored as the text '1', and it compares equal only to '1',
                            // not to 1.
                            if (!IsExistColumn("item", "t_bd_item_info", "label_print"))
                            {
                                _posItemHelper.ExecuteSql(" ALTER TABLE t_bd_item_info ADD label_print char(1) NULL ");

                            }
                        }
                        catch
                        {

                        }

                        // Branch prices are keyed on (branch_no, item_no), so there is one price
                        // row per branch and item. The same item_no can appear once under each
                        // branch. base_price1 to base_price8 default to 0 rather than NULL when an
                        // insert omits them. item_no is varchar(20) here and varchar(40) in the
                        // item table, but SQLite ignores both lengths, so nothing is truncated.
                        sql = " CREATE TABLE if not exists t_pc_branch_price(" +
                            "	                        [branch_no] [varchar](10)  NULL," +
                            "	                        [item_no] [varchar](20)  NULL," +
                            "	                        [price] numeric(16, 4) NULL," +
                            "	                        [base_price] numeric(16, 4) NULL," +
                            "	                        [sale_price] numeric(16, 4) NULL," +
                            "	                        [vip_price] numeric(16, 4) NULL," +
                            "                           [com_flag]  varchar(1) NULL DEFAULT ('0')," +
                            "	                        [scheme_price] numeric(16, 4) NULL," +
                            "	                        [vip_price2] numeric(16, 4) NULL," +
                            "	                        [vip_price3] numeric(16, 4) NULL," +
                            "	                        [vip_price4] numeric(16, 4) NULL," +
                            "	                        [vip_price5] numeric(16, 4) NULL," +
                            "	                        [price_list] [varchar](20) NULL," +
                            "	                        [sale_flag] [char](1) NULL DEFAULT ('0')," +
                            "	                        [base_price1] numeric(16, 4) NULL DEFAULT ((0))," +
                            "	                        [base_price2] numeric(16, 4) NULL DEFAULT ((0))," +
                            "	                        [base_price3] numeric(16, 4) NULL DEFAULT ((0))," +
                            "	                        [base_price4] numeric(16, 4) NULL DEFAULT ((0))," +
                            "	                        [base_price5] numeric(16, 4) NULL DEFAULT ((0))," +
                            "	                        [base_price6] numeric(16, 4) NULL DEFAULT ((0))," +
                            "	                        [base_price7] numeric(16, 4) NULL DEFAULT ((0))," +
                            "	                        [base_price8] numeric(16, 4) NULL DEFAULT ((0))," +
                            "                        constraint PK_t_pc_branch_price primary key (branch_no,item_no))";
                        // A failure creating the branch price table is ignored, and the class
                        // table is attempted next.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }
                      
                        // item_clsno and item_clsname are NOT NULL with no default, so an insert
                        // that lacks either is rejected. return_rate is numeric(5,4), but SQLite
                        // does not check precision, so 1.5 is stored as 1.5. comp_rate defaults to
                        // 1 and display_flag to '1' when they are omitted.
                        sql ="CREATE TABLE if not exists t_bd_item_cls("+
                            "                            [item_clsno] [char](20) NOT NULL,"+
	                        "                            [item_clsname] [varchar](20) NOT NULL,"+
	                        "                            [item_flag] [char](1) NOT NULL DEFAULT ('0'),"+
	                        "                            [cls_parent] [varchar](10) NULL,"+
	                        "                            [display_flag] [char](1) NOT NULL DEFAULT ('1'),"+
	                        "                            [return_rate] [numeric](5, 4) NULL DEFAULT (0),"+
	                        "                            [comp_rate] [numeric](16, 4)  NULL DEFAULT (1),"+
	                        "                            [trans_flag] [char](1) NULL DEFAULT ('0'),"+
                            "                            constraint PK_t_bd_item_cls primary key (item_clsno))";
                        // Class table errors are swallowed like the others.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }
                     
                        // The brand table mirrors the class table, but comp_rate and trans_flag
                        // are NOT NULL with defaults. Omitting them yields 1 and '0'. Passing an
                        // explicit NULL for either fails the insert instead.
                        sql="CREATE TABLE if not exists t_bd_item_brand("+
                        "                        [item_brandno] [char](20) NOT NULL,"+
	                    "                        [item_brandname] [varchar](20) NOT NULL,"+
	                    "                        [item_flag] [char](1) NOT NULL DEFAULT ('0'),"+
	                    "                        [brand_parent] [char](6) NULL,"+
	                    "                        [display_flag] [char](1) NOT NULL DEFAULT ('1'),"+
	                    "                        [return_rate] [numeric](5, 4) NULL DEFAULT (0),"+
	                    "                        [comp_rate]  [numeric](16, 4) NOT NULL DEFAULT (1),"+
	                    "                        [trans_flag] [char](1) NOT NULL DEFAULT ('0'),"+
                        "                       constraint PK_t_bd_item_brand primary key (item_brandno))";
                        // Brand table errors are swallowed, and the component table is attempted
                        // next.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }
                       
                        // The key is comb_item_no with item_no, so a combined item can hold
                        // several component rows.
                        sql="CREATE TABLE if not exists t_bd_item_combsplit("+
                            "                            [comb_item_no] [char](20) NOT NULL,"+
	                        "                            [item_no] [char](20) NOT NULL,"+
	                        "                            [item_qty] numeric(16,4) NULL,"+
	                        "                            [memo] [varchar](20) NULL,"+
	                        "                            [relation_px] [char](1) NULL DEFAULT ('0'),"+
                            "                            constraint PK_t_bd_item_combsplit primary key (comb_item_no,item_no))";
                        // item_qty is nullable, so a component row can exist without a quantity.
                        // relation_px defaults to '0' when an insert omits it.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }
                      
                        // Payments are keyed on (pay_way, pay_flag). The same pay_way can appear
                        // once with pay_flag '0' and once with '1'. pay_flag defaults to '0', so
                        // two inserts of one pay_way that both omit pay_flag collide on the key.
                        // rate defaults to 1 when omitted.
                        sql = "CREATE TABLE if not exists t_bd_payment_info("+
                        "	                        [pay_way] [char](3) NOT NULL,"+
	                    "	                        [pay_flag] [char](1) NOT NULL DEFAULT ('0'),"+
	                    "	                        [pay_name] [varchar](20) NOT NULL,"+
	                    "	                        [rate] [numeric](10, 4) NULL DEFAULT (1),"+
	                    "	                        [default_amt] [numeric](16, 4) NULL,"+
	                    "	                        [ralvibex_flag] [char](1) NULL,"+
	                    "	                        [jf_flag] [char](1) NULL,"+
	                    "	                        [pay_memo] [varchar](30) NULL,"+
                        "                        constraint PK_t_bd_payment_info primary key (pay_way,pay_flag))";
                        // Payment table errors are swallowed.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }
                       
                        // Member cards are keyed on card_id only, so card_no is not required to be
                        // unique. residual_amt is varchar with default '0', which gives it TEXT
                        // affinity: a number written there is kept as text and sorts as text,
                        // while save_amt and consum_amt are NUMERIC. The datetime columns get
                        // NUMERIC affinity, so a timestamp given as non-numeric text stays text.
                        sql = "CREATE TABLE if not exists t_rm_vip_info("+
                        "                            [card_id] [varchar](20)  NULL,"+
	                    "	                        [card_no] [varchar](20)  NULL,"+
	                    "	                        [card_type] [char](2)  NULL,"+
	                    "	                        [vip_name] [varchar](8) NULL,"+
	                    "	                        [vip_sex] [char](2) NULL ,"+
	                    "	                        [vip_add] [varchar](80) NULL,"+
	                    "	                        [vip_zip] [char](10) NULL,"+
	                    "	                        [vip_tel] [varchar](20) NULL,"+
	                    "	                        [vip_email] [varchar](30) NULL,"+
	                    "	                        [vip_tax] [numeric](16, 4) NULL,"+
	                    "	                        [card_status] [char](1) NULL,"+
	                    "	                        [oper_id] [char](4)  NULL,"+
	                    "	                        [oper_date] datetime  NULL,"+
	                    "	                        [vip_start_date] datetime NULL,"+
	                    "	                        [vip_end_date] datetime NULL,"+
	                    "	                        [use_num] [int] NULL  DEFAULT (0),"+
	                    "	                        [birthday] datetime NULL,"+
	                    "	                        [social_id] [varchar](18) NULL,"+
	                    "	                        [save_amt] [numeric](16, 4) NULL  DEFAULT (0),"+
	                    "	                        [residual_amt] [varchar](30) NULL  DEFAULT ('0'),"+
	                    "	                        [consum_amt] [numeric](16, 4) NULL  DEFAULT (0),"+
	                    "	                        [consum_count] [int] NULL DEFAULT (0),"+
	                    "	                        [company] [varchar](40) NULL,"+
	                    "	                        [duty] [varchar](20) NULL,"+
	                    "	                        [degree] [varchar](20) NULL,"+
	                    "	                        [mobile] [varchar](20) NULL,"+
	                    "	                        [homeplace] [varchar](20) NULL,"+
	                    "	                        [reg_place] [varchar](20) NULL,"+
	                    "	                        [live_place] [varchar](20) NULL,"+
	                    "	                        [marriage] [varchar](20) NULL,"+
	                    "	                        [salary_level] [varchar](20) NULL,"+
	                    "	                        [nation] [char](4) NULL,"+
	                    "	                        [height] [numeric](3, 0) NULL,"+
	                    "	                        [weight] [numeric](4, 1) NULL,"+
	                    "	                        [blood_type] [char](2) NULL,"+
	                    "	                        [favor] [varchar](50) NULL,"+
	                    "	                        [now_ralvibex_num] [numeric](10, 2) NULL  DEFAULT (0),"+
	                    "	                        [ralvibex_num] [numeric](10, 2) NULL   DEFAULT (0),"+
	                    "	                        [dec_num] [numeric](10, 2) NULL   DEFAULT (0),"+
	                    "	                        [pass] [varchar](20) NULL,"+
	                    "	                        [modify_date] datetime NULL,"+
	                    "	                        [com_flag] [char](1) NULL,"+
	                    "	                        [photo] [varchar](255) NULL,"+
	                    "	                        [memo] [varchar](60) NULL,"+
	                    "	                        [father_card] [varchar](20) NULL,"+
	                    "	                        [item_amt] [numeric](16, 4) NULL DEFAULT (0),"+
	                    "	                        [branch_no] [char](6) NULL,"+
	                    "	                        [sav_start_date] datetime NULL,"+
	                    "	                        [sav_end_date] datetime NULL,"+
	                    "	                        [source_card_id] [varchar](20) NULL,"+
	                    "	                        [vip_add1] [varchar](255) NULL,"+
	                    "	                        [vip_add2] [varchar](255) NULL,"+
	                    "	                        [annex_property1] [varchar](40) NULL,"+
	                    "	                        [annex_property2] [varchar](40) NULL,"+
	                    "	                        [annex_property3] [varchar](40) NULL,"+
	                    "	                        [annex_property4] [varchar](40) NULL,"+
	                    "	                        [annex_property5] [varchar](40) NULL,"+
	                    "	                        [annex_property6] [varchar](40) NULL,"+
	                    "	                        [annex_property7] [varchar](40) NULL,"+
	                    "	                        [annex_property8] [varchar](40) NULL,"+
	                    "	                        [annex_property9] [varchar](40) NULL,"+
	                    "	                        [annex_property10] [varchar](40) NULL,"+
	                    "	                        [picture_type] [varchar](4) NULL,"+
	                    "	                        [vip_spec_date1] [datetime] NULL,"+
	                    "	                        [vip_spec_date2] [datetime] NULL,"+
	                    "	                        [vip_spec_date3] [datetime] NULL,"+
	                    "	                        [bth_flag] [varchar](10) NULL,"+
	                    "	                        [vip_credentials] [char](2) NULL,"+
	                    "	                        [vip_work] [char](2) NULL,"+
	                    "	                        [vip_intent] [char](2) NULL,"+
	                    "	                        [pur_hobbies] [varchar](255) NULL,"+
	                    "	                        [characteristics] [varchar](255) NULL,"+
	                    "	                        [vip_trade] [char](1) NULL,"+
	                    "	                        [vip_rem] [varchar](20) NULL,"+
	                    "	                        [oper_id_make] [char](4) NULL,"+
	                    "	                        [oper_date_make] datetime NULL,"+
	                    "	                        [oper_date_gi] datetime NULL,"+
	                    "	                        [oper_id_gi] [char](4) NULL,"+
	                    "	                        [is_makecard] [char](1) NULL,"+
                        "                        constraint PK_t_rm_vip_info primary key (card_id))";
                        // Member table errors are swallowed, and the operator table is attempted
                        // next.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }
                       
                        // Operators are keyed on oper_id. oper_status and oper_type default to
                        // fixed text literals, price_grant to '1111' and save_discount to 1 when
                        // an insert omits them. oper_pw and confirm_pw are char(10) with TEXT
                        // affinity, and SQLite does not pad or cut them to 10 characters.
                        sql="CREATE TABLE if not exists t_sys_operator("+
                        "	                        [oper_id] [char](4) NOT NULL,"+
	                    "	                        [oper_name] [char](10) NOT NULL,"+
	                    "	                        [oper_pw] [char](10) NULL,"+
	                    "	                        [oper_status] [char](4) NULL DEFAULT ('正常'),"+
	                    "	                        [oper_type] [char](4) NULL DEFAULT ('用户'),"+
	                    "	                        [last_time] datetime NULL,"+
	                    "	                        [output_rate] [numeric](3, 2) NULL,"+
	                    "	                        [branch_no] [char](6)  NULL,"+
	                    "	                        [data_grant] [char](1) NULL DEFAULT ('0'),"+
	                    "	                        [confirm_pw] [char](10) NULL,"+
	                    "	                        [cash_grant] [varchar](20) NULL,"+
	                    "	                        [limit_discount] [numeric](3, 2) NULL,"+
	                    "	                        [save_discount] [numeric](3, 2) NULL DEFAULT (1),"+
	                    "	                        [contral_center] [char](1) NULL DEFAULT ('0'),"+
	                    "	                        [price_grant] [varchar](10) NULL DEFAULT ('1111'),"+
	                    "	                        [group_id] [char](4) NULL,"+
	                    "	                        [oper_flag] [char](4) NULL,"+
	                    "	                        [role_id] [varchar](6) NULL,"+
	                    "	                        [charge] [varchar](1) NULL,"+
	                    "	                        [grant_type] [varchar](1) NULL,"+
	                    "	                        [area_manager] [varchar](1) NULL,"+
                        "                        constraint PK_t_sys_operator primary key (oper_id))";
                        // Operator table errors are swallowed.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }
                    // The barcode check and drop run in their own try ahead of the barcode create.
                    // If either throws, the catch ignores it and the create still runs, leaving
                    // whatever barcode table already exists in place.
                    try
                    {
                        //旧表主键为item_no时删除重建，使辅助码唯一
                        string selectSql = string.Format(@"select count(1) as mycount from sqlite_master where tbl_name='t_bd_item_barcode' 
                    and [sql] like '%pk_t_bd_item_barcode primary key (item_no)%' COLLATE NOCASE", new object[0]);
                        // sqlite_master keeps each table's CREATE statement as it was executed, so
                        // this matches against the barcode table's own DDL text. The pattern needs
                        // the key clause spelled with exactly this spacing: a stored "primary
                        // key(item_no)" with no space would not match. count(1) always returns one
                        // row, and SIString.TryInt turns that scalar into the int compared below.
                        int nvalue = SIString.TryInt(_posItemHelper.GetSingle(selectSql));
                        // A count of 1 or more means the stored DDL still has item_no as the key,
                        // which is the case for the drop.
                        if (nvalue >= 1)
                        {

                            // string.Format with no placeholders and an empty argument array
                            // returns the text unchanged.
                            string dropsql = string.Format(@"drop table t_bd_item_barcode ",
                                                           new object[0]);
                                // Dropping deletes every barcode row, and the create below then
                                // makes the table anew and empty. This drop has to come before the
                                // create, because IF NOT EXISTS would otherwise keep the old table
                                // with its old key.
                                _posItemHelper.ExecuteSql(dropsql);
                        }
                    }
                    catch { }
                      
                        // Keyed on item_barcode, so one item can have many barcodes. For example
                        // ("A1","6901") and ("A1","6902") can both be stored, but a second row
                        // with barcode "6901" for item "B2" is rejected. On a database whose old
                        // table was just dropped, this statement builds the new shape.
                        sql= "CREATE TABLE if not exists t_bd_item_barcode("+
                            "                            [item_no] varchar(20) NOT NULL,"+
	                        "                            [item_barcode] varchar(20) NOT NULL,"+
	                        "                            [modify_date] datetime NULL,"+
                            "                            constraint pk_t_bd_item_barcode primary key (item_barcode))";
                        // Barcode create errors are swallowed. If the drop above succeeded and
                        // this fails, no barcode table is left.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }
                   
                        // Salespeople are keyed on (branch_no, sale_id), so the same sale_id can
                        // exist once per branch. branch_no defaults to '0' and sale_status to a
                        // fixed text literal when omitted. sale_id and sale_name are NOT NULL with
                        // no default, so every insert must supply them.
                        sql = " CREATE TABLE if not exists t_rm_saleman(" +
                            "	                        [branch_no] [char](6) NOT NULL DEFAULT ('0')," +
                            "	                        [sale_id] [char](6) NOT NULL," +
                            "	                        [sale_name] [varchar](10) NOT NULL," +
                            "	                        [sale_status] [char](4) NOT NULL DEFAULT ('正常')," +
                            "	                        [memo] [varchar](20) NULL," +
                            "	                        [return_rate] [numeric](5, 4) NULL DEFAULT (0)," +
                            "	                        [sale_duty] [char](4) NULL," +
                            "	                        [sale_duty_rate] [numeric](5, 4) NULL," +
                            "                        constraint pk_t_rm_saleman primary key (branch_no,sale_id))";
                        // Salesperson table errors are swallowed.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }
                   
                        // System variables are keyed on (branch_no, sys_var_id), so one variable
                        // id can hold a separate value per branch. When an insert omits branch_no
                        // it is stored under '000'. A later insert of the same id with branch
                        // '000' then collides with that row.
                        sql = " CREATE TABLE if not exists t_sys_system(" +
                            "	                        [sys_var_id] [varchar](40) NOT NULL," +
                            "	                        [sys_var_name] [varchar](40) NOT NULL," +
                            "	                        [sys_var_value] [varchar](80) NULL," +
                            "	                        [is_changed] [char](2) NULL DEFAULT ('否')," +
                            "	                        [sys_var_desc] [varchar](100) NULL," +
                            "	                        [sys_ver_flag] [char](1) NULL DEFAULT ('1')," +
                            "	                        [sys_inited] [char](1) NULL," +
                            "	                        [memo] [varchar](20) NULL," +
                            "	                        [branch_no] [varchar](10) NOT NULL DEFAULT ('000')," +
                            "	                        [oper_id] [char](4) NULL," +
                            "                        constraint pk_t_sys_system primary key (branch_no,sys_var_id))";
                        // System table errors are swallowed.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }
                    
                        // Keyed on (vip_type, ralvibex_num), so each member type has at most one
                        // discount row per ralvibex_num value.
                        sql = "CREATE TABLE if not exists t_rm_vip_discount("+
                        "                                [vip_type] [char](2) NOT NULL,"+
	                    "	                            [ralvibex_num] [numeric](6, 0) NOT NULL,"+
	                    "	                            [ralvibex_disc] [numeric](2, 2) NULL,"+
	                    "	                            [memo] [varchar](20) NULL,"+
                        "                            constraint pk_t_rm_vip_discount primary key (vip_type,ralvibex_num))";
                        // Both key columns are NOT NULL. ralvibex_disc is numeric(2,2), but SQLite
                        // does not enforce that range, so any number is accepted and kept as
                        // given.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }
                    
                        // Member types are keyed on type_id. sale_way, oper_id and oper_date are
                        // NOT NULL with no default, so an insert that lacks any of them fails.
                        // ralvibex_flag, saving_flag and item_flag default to '0' when omitted.
                        sql = "CREATE TABLE if not exists t_rm_vip_type("+
                        "	                        [type_id] [char](2) NOT NULL,"+
	                    "	                        [type_name] [char](30) NOT NULL,"+
	                    "	                        [sale_way] [char](1) NOT NULL,"+
	                    "	                        [discount] [numeric](5, 4) NULL,"+
	                    "	                        [oper_id] [char](4) NOT NULL,"+
	                    "	                        [oper_date] datetime NOT NULL,"+
	                    "	                        [ralvibex_flag] [char](1) NULL DEFAULT ('0'),"+
	                    "	                        [ralvibex_amt] [numeric](16, 4) NULL,"+
	                    "	                        [sale_amt] [numeric](16, 4) NULL,"+
	                    "	                        [limit_times] [numeric](16, 0) NULL,"+
	                    "	                        [card_type] [varchar](40) NULL,"+
	                    "	                        [ic_type] [varchar](40) NULL,"+
	                    "	                        [saving_flag] [char](1) NULL DEFAULT ('0'),"+
	                    "	                        [memo] [varchar](60) NULL,"+
	                    "	                        [price_type] [int] NULL,"+
	                    "	                        [item_flag] [char](1) NULL DEFAULT ('0'),"+
	                    "	                        [update_ralvibex] [numeric](16, 4) NULL,"+
	                    "	                        [update_amt] [numeric](16, 4) NULL,"+
                        "                        constraint pk_t_rm_vip_type primary key (type_id))";
                        // Member type table errors are swallowed.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }
                       
                        // vip_amt has the type name [u_price]. It contains none of INT, CHAR,
                        // CLOB, TEXT, BLOB, REAL, FLOA or DOUB, so SQLite gives it NUMERIC
                        // affinity. The key spans vip_type, jf_type, vip_item_cls and high_amt.
                        // Two rows that share the first three but have high_amt 100 and 200 are
                        // therefore distinct entries.
                        sql = "CREATE TABLE if not exists t_rm_vip_set("+
                        "	                    [vip_type] [char](2) NOT NULL,"+
	                    "	                    [jf_type] [char](1) NOT NULL,"+
	                    "	                    [vip_item_cls] [varchar](20) NOT NULL,"+
	                    "	                    [low_amt] [numeric](16, 4) NULL,"+
	                    "	                    [high_amt] [numeric](16, 4) NULL,"+
	                    "	                    [vip_amt] [u_price] NULL,"+
	                    "	                    [vip_num] [int] NULL,"+
	                    "	                    [memo] [varchar](40) NULL,"+
                        " CONSTRAINT PK_T_RM_VIP_SET PRIMARY KEY "+
                        "(" +
                        "	[vip_type] ASC," +
                        "	[jf_type] ASC," +
                        "	[vip_item_cls] ASC," +
                        "    [high_amt] ASC" +
                        "))";
                        // Member setting table errors are swallowed.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }
                       
                        // The key includes sys_var_value as well as the variable id and name. A
                        // member type and branch can therefore hold the same variable several
                        // times with different values, and a new value is added as another row
                        // rather than replacing the old one. branch_no defaults to '000' when
                        // omitted.
                        sql = "CREATE TABLE if not exists t_rm_vip_reference("+
                        "	                        vip_type char(2) NOT NULL,"+
	                    "	                        sys_var_id varchar(20) NOT NULL,"+
	                    "	                        sys_var_name varchar(40) NOT NULL,"+
	                    "	                        sys_var_value varchar(80) NOT NULL,"+
	                    "	                        branch_no varchar(10) NOT NULL DEFAULT ('000'),"+
	                    "	                        oper_id char(4) NULL,"+
	                    "	                        memo varchar(60) NULL,"+
                        " CONSTRAINT PK_t_rm_vip_reference PRIMARY KEY " +
                        "(" +
                        "	[vip_type] ASC," +
                        "	[sys_var_id] ASC," +
                        "	[sys_var_name] ASC," +
                        "	[sys_var_value] ASC," +
                        "	[branch_no] ASC" +
                        ")" +
                        ")";
                        // Member reference table errors are swallowed.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }

              
                        // Special prices are keyed on flow_no, declared numeric(16,0). Since that
                        // is not the exact INTEGER PRIMARY KEY form, SQLite does not use it as the
                        // rowid alias and does not fill it in, so inserts have to supply it. week
                        // char(7), begin_time and end_time char(8), and gift_item, gift_qty and
                        // gift_price are TEXT columns, so any structure inside them is up to the
                        // code that reads them.
                        sql = @"create table if not exists t_rm_spec_price
                         (flow_no numeric(16,0),
                                item_no varchar(20),
                                branch_no char(6),
                                special_type varchar(2), 
                                sheet_no CHAR(18),
                                pro_des varchar(20),
                                sort_no varchar(5), 
                                old_price numeric(16,4),
                                spe_price numeric(16,4),
                                discount numeric(5,4),
                                sale_qty numeric(16,4),
                                limited_qty numeric(16,4),
                                sold_qty numeric(16,4),
                                start_date datetime,
                                end_date datetime,
                                begin_time char(8),
                                end_time char(8),   
                                week char(7),
                                dec_rate numeric(5,2),
                                reach_val numeric (16, 2) ,
						        add_val numeric (16, 2) ,
                                gift_item varchar(1000),
                                gift_qty varchar(500),
                                modify_date datetime,
                                com_flag char(1),
                                gift_price varchar(1000),
                                reach_vip numeric(16, 2),
                                vip_type char(2),
                                cls_list varchar(10),
                                cls_flag char(1),
                                constraint pk_t_rm_spec_price primary key(flow_no) 
                            )
                         ";
                        // Special price table errors are swallowed.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }

                        // Function keys are keyed on (branch_no, func_id), one row per function
                        // per branch. pos_key, flag and type are all nullable.
                        sql = @"create table if not exists t_rm_function (
                                branch_no varchar(6),
                                func_id	varchar(4),
                                func_name varchar(20),
                                func_udname varchar(20),
                                pos_key	varchar(10),
                                flag	char(1),
                                type	char(1),
                                memo	varchar(255),
                                constraint pk_t_rm_function primary key(branch_no,func_id) )";
                        // Function table errors are swallowed.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }

                        // flowid's type "integer identity" contains INT, so it gets INTEGER
                        // affinity. It is not the key: dev_name is, so the table holds one row per
                        // device name. dev_std and port_type are NOT NULL and must be supplied.
                        // printer_init, printer_big and printer_cut are varchar(40) with TEXT
                        // affinity.
                        sql = @"create table if not exists t_sys_pos_printer (
                                flowid        integer identity,
                                dev_name      varchar(60) not null,
                                dev_std       smallint    not null,
                                port_type     varchar(3)  not null,
                                baudrate      numeric(8)  null,
                                parity        char(1)  null,
                                databit       smallint null,
                                stopbit       smallint null,
                                flag_dtr      smallint null,
                                flag_rts      smallint null,
                                printer_hz    char(1)  null,
                                printer_type  integer  null,
                                printer_delay integer  null,
                                printer_init  varchar(40) null,
                                printer_big   varchar(40) null,
                                printer_cut   varchar(40) null,
                                constraint PK_T_SYS_POS_PRINTER primary key (dev_name))";
                        // Printer table errors are swallowed.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {

                        }

                        // Customer display settings use the same layout as the printer table and
                        // are also keyed on dev_name. disp_light defaults to 0 when omitted. The
                        // disp_cmd and sound_cmd columns have TEXT affinity, so their content is
                        // stored exactly as written.
                        sql =
                            @"create table if not exists t_sys_pos_display (
                                flowid integer identity,
                                dev_name varchar(60) not null,
                                dev_std smallint  not null,
                                port_type varchar(3) not null,
                                baudrate numeric(8) null,
                                parity char(1) null,
                                databit smallint null,
                                stopbit smallint null,
                                flag_dtr smallint null,
                                flag_rts smallint null,
                                disp_lines smallint null,
                                disp_lang varchar(4) null,
                                disp_length smallint null,
                                init_cmd varchar(30) null,
                                disp_cmd_10 varchar(30) null,
                                disp_cmd_11 varchar(30) null,
                                disp_cmd_12 varchar(30) null,
                                disp_cmd_20 varchar(30) null,
                                disp_cmd_21 varchar(30) null,
                                disp_cmd_22 varchar(30) null,
                                disp_light smallint default(0),
                                disp_black varchar(40) null,
                                disp_price varchar(40) null,
                                disp_total varchar(40) null,
                                disp_paid varchar(40) null,
                                disp_chge varchar(40) null,
                                func_sound smallint null,
                                sound_cmd1 varchar(40) null,
                                sound_cmd2 varchar(40) null,
                                sound_cmd3 varchar(40) null,
                                constraint PK_T_SYS_POS_DISPLAY primary key (dev_name)
                                )";
                        // Display table errors are swallowed.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }
                        // Keyed on item_no, so each item has at most one row here. plu_key is
                        // varchar(1) but unenforced, so SQLite stores a longer value in full.
                        sql = @"create table if not exists t_sys_plukey (
                                item_no varchar(20),
                                item_name varchar(50) null,
                                plu_key varchar(1) null,
                                memo varchar(50) null,
                                constraint pk_t_sys_plukey primary key(item_no)
                                )";

                        // PLU key table errors are swallowed.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql);
                        }
                        catch
                        {
                        }

                        // Scale settings are keyed on item_no, which is also declared NOT NULL, so
                        // every row needs one and no two rows share it. tare and packweight are
                        // decimal(14,4) with NUMERIC affinity, and the other columns are TEXT.
                        sql = @"CREATE TABLE if not exists t_rm_balance (
                            [flow] varchar(6)      NULL ,
                            [partno] varchar(6)    NULL ,
                            [id] varchar(6)        NULL ,
                            [item_no] varchar(13)  NOT NULL ,
                            [weighing] varchar(1)  NULL ,
                            [usedate] varchar(3)  NULL ,
                            [bartype] varchar(2)  NULL ,
                            [unit] varchar(1)  NULL ,
                            [tare] decimal(14, 4) NULL ,
                            [packtype] varchar(1)  NULL ,
                            [packweight] decimal(14, 4) NULL ,
                            [packerror] varchar(2)  NULL ,
                            [account] varchar(10)  NULL ,
                            [other1] varchar(10)  NULL ,
                            [other2] varchar(10)  NULL ,
                            [other3] varchar(10)  NULL ,
                            [other4] varchar(10)  NULL ,
                            [other5] varchar(10)  NULL ,
                            [other6] varchar(10)  NULL ,
                            [other7] varchar(10)  NULL ,
                            [other8] varchar(10)  NULL ,
                            constraint pk_t_rm_balance primary key(item_no)
                            )";
                        // Scale table errors are swallowed.
                        try
                        {
                            // Calling ToString on a string returns that same string, so this runs
                            // the DDL exactly as assigned.
                            _posItemHelper.ExecuteSql(sql.ToString());
                        }
                        catch
                        {
                        }
                   


                        // flow_id is declared INTEGER primary key, the form SQLite treats as the
                        // rowid alias. An insert that leaves flow_id out gets a new value,
                        // normally one above the largest present. msg_subject, msg_type, msg_flag
                        // and oper_id are NOT NULL with no default.
                        sql = @" CREATE TABLE if not exists t_sys_mailmsg_info (
                            flow_id       INTEGER  primary key NOT NULL,
                            msg_from      varchar(6) null,
                            msg_branch    varchar(512) null,
                            msg_oper      varchar(512) null,
                            msg_subject   varchar(30) not null,
                            msg_detail    varchar(1024) null,
                            msg_type      varchar(1) not null,
                            msg_flag      varchar(1) not null,
                            oper_id       varchar(4) not null,
                            oper_date     datetime null,
                            com_flag      varchar(1) null )";
                        // Message table errors are swallowed.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql.ToString());
                        }
                        catch
                        {
                        }
                    
                        // Base codes are keyed on (type_no, code_id), so one code_id can appear
                        // once under each type_no. code_name is nullable.
                        sql = @"create table if not exists t_bd_base_code(
                          type_no char(2),
                          code_id char(2),
                          code_name varchar(30),
                          english_name varchar(30) null,
                          code_type varchar(20) null,
                          memo varchar(50) null,
                          constraint PK_t_bd_base_code primary key (type_no,code_id) )";
                        // The base code create is still swallowed here, and the method continues
                        // with the next table.
                        try
                        {
                            // This is the one inner catch that does anything: it hands the
                            // exception to Logger.Instance.Error.
                            _posItemHelper.ExecuteSql(sql.ToString());
                        }
                        catch (Exception ex) { Logger.Instance.Error(ex); }

                        // flow_id again uses the INTEGER primary key form, so it is the rowid
                        // alias and is assigned automatically when omitted. vip_type, item_no,
                        // price_type, week, new_price, end_date and oper_id are NOT NULL with no
                        // default, so an insert missing any of them fails.
                        sql = @" CREATE TABLE if not exists t_rm_vip_jf (
                            flow_id       INTEGER  primary key NOT NULL,
                            sheet_no      varchar(16) null,
                            branch_no    varchar(6) null,
                            trans_no      varchar(2) null,
                            vip_type   varchar(4) not null,
                            item_no    varchar(20) not null,
                            price_type    varchar(2) not null,
                            week        varchar(7) not null,
                            new_price    numeric(16, 4) not null,
                            valid_date      datetime  null,
                            end_date      datetime not null,
                            oper_id       varchar(4) not null,
                            oper_date     datetime null,
                            com_flag      varchar(1) null )";
                        // Member points price table errors are swallowed.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql.ToString());
                        }
                        catch
                        {
                        }


                        // flow_no is numeric(16,0) PRIMARY KEY. That is not the INTEGER PRIMARY
                        // KEY form, so SQLite keeps it in a separate unique index, and inserts
                        // must supply it. branch_no and special_type are NOT NULL. modify_date is
                        // varchar(10) with TEXT affinity, unlike the datetime columns.
                        sql = @" CREATE TABLE if not exists t_rm_protion_rule (
                            flow_no numeric(16, 0)  PRIMARY KEY  NOT NULL,
                            branch_no varchar(6) NOT NULL,
                            special_type varchar(2)   NOT NULL ,
                            sheet_no varchar(18)   NULL,
                            pro_des varchar(100)   NULL,
                            discount numeric(16, 4) NULL,
                            limit_amt numeric(16, 4) NULL,
                            limit_qty numeric(16, 0) NULL,
                            give_type varchar(1)   NULL,
                            start_date datetime NULL,
                            end_date datetime NULL,
                            dec_rate numeric(5, 2) NULL,
                            oper_id varchar(6)   NULL,
                            oper_date datetime NULL,
                            approve_flag varchar(1)   NULL,
                            approve_id varchar(6)  NULL,
                            approve_time datetime NULL,
                            modify_date varchar(10)  NULL,
                            com_flag varchar(1) ,
                            item_clsno varchar(6)  NULL,
                            clspp_flag varchar(1)  NULL
                            ) ";
                        // This is the last create. Its errors are swallowed too, so control
                        // normally leaves the outer try without an exception.
                        try
                        {
                            _posItemHelper.ExecuteSql(sql.ToString());
                        }
                        catch
                        {
                        }
                        #endregion  
                      
            }
            catch (Exception ex)
            {
                // The rethrown message is a fixed prefix, a line break and the original message.
                // The original exception object is not attached, so callers see only that text.
                throw new Exception("本地资料库创建表失败！\r\n" + ex.Message);
            }
        }
    }
    
}
