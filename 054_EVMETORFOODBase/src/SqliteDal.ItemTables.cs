/*
 * Creates the tables of a local SQLite database by sending one CREATE TABLE statement after
 * another through the _posItemHelper field that this partial class shares with its other parts.
 * Each statement runs inside its own try block with an empty catch, so a failure on one statement,
 * such as a table that already exists, is dropped and the next statement is still attempted. Five
 * of the statements add IF NOT EXISTS and so succeed quietly when their table is already there;
 * the rest rely on the empty catch for the same effect. None of the tables declares a foreign key,
 * so the order of the statements sets no dependency between them, and running CreateItem again
 * leaves existing tables and their rows unchanged.
 */
using System;
using System.Data.SQLite;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Base
{
    public partial class SqliteDal
    {
        /// <summary>
        /// 创建标准数据表
        /// </summary>
        public void CreateItem()
        {
            // Outer guard around the whole sequence: an exception that escapes the individual
            // statement blocks below is caught at the end and rethrown with a fixed prefix.
            try
            {

                // The one variable is reused for every statement and is overwritten before each
                // ExecuteSql call, so no statement text carries over from one table to the next.
                string sSql = string.Empty;
                
                // t_sys_cm_breakpoint is keyed by pos_id plus com_table, so each pair appears at
                // most once; bk_flag is declared numeric(18,0), which gives it NUMERIC affinity in
                // SQLite, and SQLite does not limit it to 18 digits.
                sSql = @"create table t_sys_cm_breakpoint(
                                pos_id	varchar(4),
                                com_table varchar(20),
                                bk_flag numeric(18,0),
                                update_date datetime,
                                constraint pk_t_sys_cm_breakpoint primary key(pos_id,com_table))";
                // This pattern repeats for every table: the try with an empty catch discards a
                // failing CREATE TABLE, for example on an existing table, since this statement has
                // no IF NOT EXISTS, so the later tables are still created.
                try
                {
                    // The raw statement text is passed as is; nothing needs parameters because the
                    // text is a fixed literal with no outside values in it.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }
               // 建立t_bd_item_info表
                sSql = @" create table t_bd_item_info (
                            [item_no] [varchar](40)  NULL,
                            [item_subno] [varchar](15)  NULL DEFAULT ('0'),
                            [item_name] [varchar](40)  NULL,
                            [item_subname] [varchar](40) NULL,
                            [item_clsno] [varchar](20)  NULL,
                            [item_brand] [varchar](20)  NULL,
                            [item_brandname] [varchar](40)  NULL,
                            [unit_no] [varchar](4) NULL,
                            [item_size] [varchar](20) NULL,
                            [price] decimal(16, 4)  NULL,
                            [base_price] decimal(16, 4)  NULL,
                            [sale_price] decimal(16, 4) NULL,
                            [combine_sta] varchar(1)  NULL DEFAULT ('0'),
                            [status] varchar(1)  NULL DEFAULT ('1'),
                            [display_flag] varchar(1) NULL DEFAULT ('1'),
                            [en_dis] varchar(1) NULL DEFAULT ('0'),
                            [change_price] varchar(1) NULL DEFAULT ('0'),
                            [item_supcust] varchar(20) NULL,
                            [main_supcust] varchar(8) NULL DEFAULT ('0'),
                            [item_stock] varchar(1) NULL DEFAULT ('0'),
                            [item_rem] [varchar](10) NULL,
                            [vip_price] decimal(16, 4) NULL,
                            [vip_price2] decimal(16, 4) NULL,
                            [vip_price3] decimal(16, 4) NULL,
                            [vip_price4] decimal(16, 4) NULL,
                            [vip_price5] decimal(16, 4) NULL,
                            [valid_days] [numeric](16, 4) NULL DEFAULT (0),
                            [sale_min_price] decimal(16, 4) NULL,
                            [com_flag]  varchar(1) NULL DEFAULT ('0'),
                            [vip_ralvibex_flag] varchar(1) NULL,
                            [vip_ralvibex_num] [numeric](16, 4) NULL,
                            [sale_flag] varchar(1) NULL DEFAULT ('0'),
                            [measure_flag] varchar(1) NULL,
                            [base_price1] [numeric](16, 4) NULL,
                            [en_gift] varchar(1) NULL DEFAULT ('0'),
                            [base_price2] [numeric](16, 4) NULL,
                            [base_price3] [numeric](16, 4) NULL,
                            [base_price4] [numeric](16, 4) NULL,
                            [base_price5] [numeric](16, 4) NULL,
                            [base_price6] [numeric](16, 4) NULL,
                            [base_price7] [numeric](16, 4) NULL,
                            [base_price8] [numeric](16, 4) NULL,
                            [promote_flag] varchar(1) NULL DEFAULT ('Y'),
                            [dpfm_type] varchar(1) NULL DEFAULT ('0'),
                            [return_rate] [numeric](16, 4) NULL,
                            constraint PK_t_bd_item_info primary key (item_no))";

                // The t_bd_item_info definition above holds one row per item_no. SQLite does not
                // enforce declared lengths, so [varchar](40) stores longer text unchanged. The
                // varchar columns get TEXT affinity because the type name contains CHAR, while the
                // decimal(16, 4) and numeric columns get NUMERIC affinity, so a price inserted as
                // the text '12.50' is stored as the number 12.5.
                try
                {
                    // Defaults written as ('0') or ('1') are text values, so a row inserted
                    // without combine_sta stores the one-character text 0, and promote_flag
                    // defaults to the text Y. The base_price1 to base_price8 columns have no
                    // default and are NULL when an insert leaves them out.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }
                // 建立t_bd_item_much_unit表
                sSql = @" create table t_bd_item_much_unit (
                            [item_no] [varchar](40) NULL,
                            [unit_no] [varchar](4) NULL,
                            [item_unitcode] [varchar](40) NULL,
                            [unit_spec] decimal(8, 2) NULL,
                            [sale_price] decimal(16, 4) NULL,
                            [base_price] decimal(16, 4) NULL,
                            [base_price1] decimal(16, 4) NULL,
                            [base_price2] decimal(16, 4) NULL,
                            [base_price3] decimal(16, 4) NULL,
                            [base_price4] decimal(16, 4) NULL,
                            [base_price5] decimal(16, 4) NULL,
                            [base_price6] decimal(16, 4) NULL,
                            [base_price7] decimal(16, 4) NULL,
                            [base_price8] decimal(16, 4) NULL,
	                        [code_order] [int] NULL,
                            constraint PK_t_bd_item_much_unit primary key (item_no, unit_no))";
                // t_bd_item_much_unit is keyed by item_no and unit_no, so one item can carry
                // several units, each with its own item_unitcode, unit_spec, sale_price and base
                // prices, but a given unit only once per item.
                try
                {
                    // item_no and unit_no are declared NULL and the key is not an INTEGER PRIMARY
                    // KEY, so SQLite accepts NULL in these key columns, and rows whose key columns
                    // are NULL are not counted as duplicates of each other. The same holds for the
                    // other nullable keys in this method.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }

                // 建立t_pc_branch_price表
                sSql = @" CREATE TABLE t_pc_branch_price(
	                        [branch_no] [varchar](10)  NULL,
	                        [item_no] [varchar](20)  NULL,
	                        [price] numeric(16, 4) NULL,
	                        [base_price] numeric(16, 4) NULL,
	                        [sale_price] numeric(16, 4) NULL,
	                        [vip_price] numeric(16, 4) NULL,
                            [com_flag]  varchar(1) NULL DEFAULT ('0'),
	                        [scheme_price] numeric(16, 4) NULL,
	                        [vip_price2] numeric(16, 4) NULL,
	                        [vip_price3] numeric(16, 4) NULL,
	                        [vip_price4] numeric(16, 4) NULL,
	                        [vip_price5] numeric(16, 4) NULL,
	                        [price_list] [varchar](20) NULL,
	                        [sale_flag] [char](1) NULL DEFAULT ('0'),
	                        [base_price1] numeric(16, 4) NULL DEFAULT ((0)),
	                        [base_price2] numeric(16, 4) NULL DEFAULT ((0)),
	                        [base_price3] numeric(16, 4) NULL DEFAULT ((0)),
	                        [base_price4] numeric(16, 4) NULL DEFAULT ((0)),
	                        [base_price5] numeric(16, 4) NULL DEFAULT ((0)),
	                        [base_price6] numeric(16, 4) NULL DEFAULT ((0)),
	                        [base_price7] numeric(16, 4) NULL DEFAULT ((0)),
	                        [base_price8] numeric(16, 4) NULL DEFAULT ((0)),
                            constraint PK_t_pc_branch_price primary key (branch_no,item_no))";
                // t_pc_branch_price keeps one row per branch_no and item_no, so an item can have
                // its own price set in each branch. Here base_price1 to base_price8 default to 0
                // when an insert leaves them out, whereas the same columns in t_bd_item_info
                // default to NULL.
                try
                {
                    // DEFAULT ((0)) is just a parenthesised expression, so it yields the integer
                    // 0. sale_flag is [char](1) here and varchar(1) in t_bd_item_info; both get
                    // TEXT affinity, so their values compare the same way.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }

                //建立t_bd_item_cls表
                sSql = @"CREATE TABLE t_bd_item_cls(
                            [item_clsno] [char](20) NOT NULL,
	                        [item_clsname] [varchar](20) NOT NULL,
	                        [item_flag] [char](1) NOT NULL DEFAULT ('0'),
	                        [cls_parent] [varchar](10) NULL,
	                        [display_flag] [char](1) NOT NULL DEFAULT ('1'),
	                        [return_rate] [numeric](5, 4) NULL DEFAULT (0),
	                        [comp_rate] [numeric](16, 4) NOT NULL DEFAULT (1),
	                        [trans_flag] [char](1) NOT NULL DEFAULT ('0'),
                            constraint PK_t_bd_item_cls primary key (item_clsno))";
                // In t_bd_item_cls, item_clsno and item_clsname are NOT NULL without defaults, so
                // every insert must supply both. item_flag, display_flag, comp_rate and trans_flag
                // may be omitted because they have defaults, with comp_rate defaulting to 1.
                // return_rate defaults to 0, and SQLite does not hold it to the four decimals of
                // numeric(5, 4).
                try
                {
                    // cls_parent is a plain column with no reference constraint, so a parent class
                    // number is stored as given, with no check that such a class row exists.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }
                //建立t_bd_item_brand表
                sSql = @"CREATE TABLE t_bd_item_brand(
                        [item_brandno] [char](20) NOT NULL,
	                    [item_brandname] [varchar](20) NOT NULL,
	                    [item_flag] [char](1) NOT NULL DEFAULT ('0'),
	                    [brand_parent] [char](6) NULL,
	                    [display_flag] [char](1) NOT NULL DEFAULT ('1'),
	                    [return_rate] [numeric](5, 4) NULL DEFAULT (0),
	                    [comp_rate]  [numeric](16, 4) NOT NULL DEFAULT (1),
	                    [trans_flag] [char](1) NOT NULL DEFAULT ('0'),
                       constraint PK_t_bd_item_brand primary key (item_brandno))";
                // t_bd_item_brand has the same columns, defaults and NOT NULL rules as
                // t_bd_item_cls, with item_brandno as the key and brand_parent in place of
                // cls_parent.
                try
                {
                    // SQLite does not pad [char](20) values, so a brand number 'A1' is stored as
                    // 'A1' and matches the same text kept in the varchar item_brand column of
                    // t_bd_item_info.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }

                //建立t_bd_base_code表
                sSql = @"CREATE TABLE t_bd_base_code(
	                        [type_no] [char](2) NOT NULL,
	                        [code_id] [char](4)   NOT NULL,
	                        [code_name] [varchar](30)   NOT NULL,
	                        [english_name] [varchar](30)   NULL,
	                        [code_type] [varchar](20)   NULL,
	                        [memo] [varchar](50)   NULL,
                         CONSTRAINT PK_T_BD_BASE_CODE PRIMARY KEY(type_no,code_id)) ";
                // t_bd_base_code is keyed by type_no and code_id, so a code_id can repeat across
                // types. For example, code_id '01' may exist under type_no 'A' and again under
                // 'B', but only once under each.
                try
                {
                    // code_name is NOT NULL without a default, so every insert must supply it.
                    // english_name, code_type and memo may be left out and are then NULL.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }
                //建立t_bd_item_combsplit表
                sSql = @"CREATE TABLE t_bd_item_combsplit(
                            [comb_item_no] [char](20) NOT NULL,
                            [item_no] [char](20) NOT NULL,
                            [item_qty] numeric(16,4) NULL,
                            [memo] [varchar](20) NULL,
                            [relation_px] [char](1) NULL DEFAULT ('0'),
                            constraint PK_t_bd_item_combsplit primary key (comb_item_no,item_no))";
                // Each row of t_bd_item_combsplit pairs a comb_item_no with an item_no and an
                // item_qty. The key allows a given item_no only once under each comb_item_no.
                try
                {
                    // relation_px defaults to the text 0, and item_qty has no default, so it is
                    // NULL when omitted.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }
                //建立t_bd_payment_info表
                sSql = @"CREATE TABLE t_bd_payment_info(
	                        [pay_way] [char](3) NOT NULL,
	                        [pay_flag] [char](1) NOT NULL DEFAULT ('0'),
	                        [pay_name] [varchar](20) NOT NULL,
	                        [rate] [numeric](10, 4) NULL DEFAULT (1),
	                        [default_amt] [numeric](16, 4) NULL,
	                        [ralvibex_flag] [char](1) NULL,
	                        [jf_flag] [char](1) NULL,
	                        [pay_memo] [varchar](30) NULL,
                        constraint PK_t_bd_payment_info primary key (pay_way,pay_flag))";
                // t_bd_payment_info is keyed by pay_way and pay_flag, and pay_flag defaults to the
                // text 0. So two inserts that give the same pay_way and both omit pay_flag collide
                // on the key, and the second one fails. rate defaults to 1 when it is left out.
                try
                {
                    // default_amt, ralvibex_flag, jf_flag and pay_memo have no defaults, so they
                    // are NULL unless they are given.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }
                //建立t_rm_vip_info表
                sSql = @"CREATE TABLE t_rm_vip_info(
                            [card_id] [varchar](20)  NULL,
	                        [card_no] [varchar](20)  NULL,
	                        [card_type] [char](2)  NULL,
	                        [vip_name] [varchar](8) NULL,
	                        [vip_sex] [char](2) NULL ,
	                        [vip_add] [varchar](80) NULL,
	                        [vip_zip] [char](10) NULL,
	                        [vip_tel] [varchar](20) NULL,
	                        [vip_email] [varchar](30) NULL,
	                        [vip_tax] [numeric](16, 4) NULL,
	                        [card_status] [char](1) NULL,
	                        [oper_id] [char](4)  NULL,
	                        [oper_date] datetime  NULL,
	                        [vip_start_date] datetime NULL,
	                        [vip_end_date] datetime NULL,
	                        [use_num] [int] NULL  DEFAULT (0),
	                        [birthday] datetime NULL,
	                        [social_id] [varchar](18) NULL,
	                        [save_amt] [numeric](16, 4) NULL  DEFAULT (0),
	                        [residual_amt] [varchar](30) NULL  DEFAULT ('0'),
	                        [consum_amt] [numeric](16, 4) NULL  DEFAULT (0),
	                        [consum_count] [int] NULL DEFAULT (0),
	                        [company] [varchar](40) NULL,
	                        [duty] [varchar](20) NULL,
	                        [degree] [varchar](20) NULL,
	                        [mobile] [varchar](20) NULL,
	                        [homeplace] [varchar](20) NULL,
	                        [reg_place] [varchar](20) NULL,
	                        [live_place] [varchar](20) NULL,
	                        [marriage] [varchar](20) NULL,
	                        [salary_level] [varchar](20) NULL,
	                        [nation] [char](4) NULL,
	                        [height] [numeric](3, 0) NULL,
	                        [weight] [numeric](4, 1) NULL,
	                        [blood_type] [char](2) NULL,
	                        [favor] [varchar](50) NULL,
	                        [now_ralvibex_num] [numeric](10, 2) NULL  DEFAULT (0),
	                        [ralvibex_num] [numeric](10, 2) NULL   DEFAULT (0),
	                        [dec_num] [numeric](10, 2) NULL   DEFAULT (0),
	                        [pass] [varchar](20) NULL,
	                        [modify_date] datetime NULL,
	                        [com_flag] [char](1) NULL,
	                        [photo] [varchar](255) NULL,
	                        [memo] [varchar](60) NULL,
	                        [father_card] [varchar](20) NULL,
	                        [item_amt] [numeric](16, 4) NULL DEFAULT (0),
	                        [branch_no] [char](6) NULL,
	                        [sav_start_date] datetime NULL,
	                        [sav_end_date] datetime NULL,
	                        [source_card_id] [varchar](20) NULL,
	                        [vip_add1] [varchar](255) NULL,
	                        [vip_add2] [varchar](255) NULL,
	                        [annex_property1] [varchar](40) NULL,
	                        [annex_property2] [varchar](40) NULL,
	                        [annex_property3] [varchar](40) NULL,
	                        [annex_property4] [varchar](40) NULL,
	                        [annex_property5] [varchar](40) NULL,
	                        [annex_property6] [varchar](40) NULL,
	                        [annex_property7] [varchar](40) NULL,
	                        [annex_property8] [varchar](40) NULL,
	                        [annex_property9] [varchar](40) NULL,
	                        [annex_property10] [varchar](40) NULL,
	                        [picture_type] [varchar](4) NULL,
	                        [vip_spec_date1] [datetime] NULL,
	                        [vip_spec_date2] [datetime] NULL,
	                        [vip_spec_date3] [datetime] NULL,
	                        [bth_flag] [varchar](10) NULL,
	                        [vip_credentials] [char](2) NULL,
	                        [vip_work] [char](2) NULL,
	                        [vip_intent] [char](2) NULL,
	                        [pur_hobbies] [varchar](255) NULL,
	                        [characteristics] [varchar](255) NULL,
	                        [vip_trade] [char](1) NULL,
	                        [vip_rem] [varchar](20) NULL,
	                        [oper_id_make] [char](4) NULL,
	                        [oper_date_make] datetime NULL,
	                        [oper_date_gi] datetime NULL,
	                        [oper_id_gi] [char](4) NULL,
	                        [is_makecard] [char](1) NULL,
                        constraint PK_t_rm_vip_info primary key (card_id))";
                // t_rm_vip_info has one row per card_id. card_no carries no key or unique
                // constraint, so two rows may share a card_no. The datetime columns get NUMERIC
                // affinity, and a date written as ISO text stays text there because it does not
                // look like a number.
                try
                {
                    // use_num, consum_count, save_amt, consum_amt, item_amt and the ralvibex and
                    // dec_num counters default to 0, so a new row starts with zero totals rather
                    // than NULL. father_card and source_card_id are plain text with no constraint
                    // tying them to another card_id.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }
                //建立t_sys_operator表
                sSql = @"CREATE TABLE t_sys_operator(
	                        [oper_id] [char](4) NOT NULL,
	                        [oper_name] [char](10) NOT NULL,
	                        [oper_pw] [char](10) NULL,
	                        [oper_status] [char](4) NULL DEFAULT ('正常'),
	                        [oper_type] [char](4) NULL DEFAULT ('用户'),
	                        [last_time] datetime NULL,
	                        [output_rate] [numeric](3, 2) NULL,
	                        [branch_no] [char](6)  NULL,
	                        [data_grant] [char](1) NULL DEFAULT ('0'),
	                        [confirm_pw] [char](10) NULL,
	                        [cash_grant] [varchar](20) NULL,
	                        [limit_discount] [numeric](3, 2) NULL,
	                        [save_discount] [numeric](3, 2) NULL DEFAULT (1),
	                        [contral_center] [char](1) NULL DEFAULT ('0'),
	                        [price_grant] [varchar](10) NULL DEFAULT ('1111'),
	                        [group_id] [char](4) NULL,
	                        [oper_flag] [char](4) NULL,
	                        [role_id] [varchar](6) NULL,
	                        [charge] [varchar](1) NULL,
	                        [grant_type] [varchar](1) NULL,
	                        [area_manager] [varchar](1) NULL,
                        constraint PK_t_sys_operator primary key (oper_id))";
                // t_sys_operator is keyed by oper_id. oper_status and oper_type default to fixed
                // Chinese text values, so code that tests these columns must compare against those
                // exact strings. price_grant defaults to the text 1111, and save_discount defaults
                // to 1.
                try
                {
                    // limit_discount and output_rate have no default, so they are NULL when an
                    // insert leaves them out. data_grant and contral_center default to the text 0.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }
                //建立t_bd_item_barcode表
                sSql = @"CREATE TABLE t_bd_item_barcode(
                            [item_no] varchar(20) NOT NULL,
                            [item_barcode] varchar(20) NOT NULL,
                            [modify_date] datetime NULL)";
                // t_bd_item_barcode has no primary key or unique constraint, so the same item_no
                // and item_barcode pair can be inserted twice and both rows stay. A lookup by
                // barcode may therefore return several rows.
                try
                {
                    // item_no and item_barcode are NOT NULL, so each row must name both, while
                    // modify_date may be left empty.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }

                //建立t_rm_saleman表
                sSql = @" CREATE TABLE t_rm_saleman(
	                        [branch_no] [char](6) NOT NULL DEFAULT ('0'),
	                        [sale_id] [char](6) NOT NULL,
	                        [sale_name] [varchar](10) NOT NULL,
	                        [sale_status] [char](4) NOT NULL DEFAULT ('正常'),
	                        [memo] [varchar](20) NULL,
	                        [return_rate] [numeric](5, 4) NULL DEFAULT (0),
	                        [sale_duty] [char](4) NULL,
	                        [sale_duty_rate] [numeric](5, 4) NULL,
                        constraint pk_t_rm_saleman primary key (branch_no,sale_id))";
                // t_rm_saleman is keyed by branch_no and sale_id, and branch_no defaults to the
                // text 0. Salespeople inserted without a branch all fall under branch '0', so
                // their sale_id values must then differ.
                try
                {
                    // sale_status defaults to a fixed Chinese text, as oper_status does in
                    // t_sys_operator. return_rate defaults to 0, while sale_duty_rate has no
                    // default.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }

                //建立t_sys_system表
                sSql = @" CREATE TABLE t_sys_system(
	                        [sys_var_id] [varchar](40) NOT NULL,
	                        [sys_var_name] [varchar](40) NOT NULL,
	                        [sys_var_value] [varchar](80) NULL,
	                        [is_changed] [char](2) NULL DEFAULT ('否'),
	                        [sys_var_desc] [varchar](100) NULL,
	                        [sys_ver_flag] [char](1) NULL DEFAULT ('1'),
	                        [sys_inited] [char](1) NULL,
	                        [memo] [varchar](20) NULL,
	                        [branch_no] [varchar](10) NOT NULL DEFAULT ('000'),
	                        [oper_id] [char](4) NULL,
                            constraint pk_t_sys_system primary key (branch_no,sys_var_id))";
                // t_sys_system keeps settings as text values keyed by branch_no and sys_var_id,
                // and branch_no defaults to '000'. A setting inserted without a branch lands under
                // '000', and the same sys_var_id may also exist once for each other branch.
                try
                {
                    // is_changed defaults to a fixed Chinese text and sys_ver_flag to the text 1,
                    // while sys_inited has no default.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }

                //建立t_rm_vip_discount表
                sSql = @"CREATE TABLE t_rm_vip_discount(
                                [vip_type] [char](2) NOT NULL,
	                            [ralvibex_num] [numeric](6, 0) NOT NULL,
	                            [ralvibex_disc] [numeric](2, 2) NULL,
	                            [memo] [varchar](20) NULL,
                            constraint pk_t_rm_vip_discount primary key (vip_type,ralvibex_num))";
                // t_rm_vip_discount is keyed by vip_type and ralvibex_num, so one vip_type can
                // hold several ralvibex_num values, each with its own ralvibex_disc. For example,
                // vip_type '01' with ralvibex_num 100 and with 500 makes two separate rows.
                try
                {
                    // SQLite does not range-check numeric(2, 2), so a ralvibex_disc such as 1.5 is
                    // stored exactly as given.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }
                //建立t_rm_vip_type表
                sSql = @"CREATE TABLE t_rm_vip_type(
	                        [type_id] [char](2) NOT NULL,
	                        [type_name] [char](30) NOT NULL,
	                        [sale_way] [char](1) NOT NULL,
	                        [discount] [numeric](5, 4) NULL,
	                        [oper_id] [char](4) NOT NULL,
	                        [oper_date] datetime NOT NULL,
	                        [ralvibex_flag] [char](1) NULL DEFAULT ('0'),
	                        [ralvibex_amt] [numeric](16, 4) NULL,
	                        [sale_amt] [numeric](16, 4) NULL,
	                        [limit_times] [numeric](16, 0) NULL,
	                        [card_type] [varchar](40) NULL,
	                        [ic_type] [varchar](40) NULL,
	                        [saving_flag] [char](1) NULL DEFAULT ('0'),
	                        [memo] [varchar](60) NULL,
	                        [price_type] [int] NULL,
	                        [item_flag] [char](1) NULL DEFAULT ('0'),
	                        [update_ralvibex] [numeric](16, 4) NULL,
	                        [update_amt] [numeric](16, 4) NULL,
                        constraint pk_t_rm_vip_type primary key (type_id))";
                // In t_rm_vip_type, sale_way, oper_id and oper_date are NOT NULL without defaults,
                // so an insert must supply them along with type_id and type_name.
                try
                {
                    // price_type is declared [int], which gives it INTEGER affinity, so the text
                    // '2' inserted there is stored as the integer 2. ralvibex_flag, saving_flag
                    // and item_flag default to the text 0.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }

                //建立t_rm_vip_set表
                sSql = @"CREATE TABLE t_rm_vip_set(
	                    [vip_type] [char](2) NOT NULL,
	                    [jf_type] [char](1) NOT NULL,
	                    [vip_item_cls] [varchar](20) NOT NULL,
	                    [low_amt] [numeric](16, 4) NULL,
	                    [high_amt] [numeric](16, 4) NULL,
	                    [vip_amt] [u_price] NULL,
	                    [vip_num] [int] NULL,
	                    [memo] [varchar](40) NULL,
                     CONSTRAINT PK_T_RM_VIP_SET PRIMARY KEY 
                    (
	                    [vip_type] ASC,
	                    [jf_type] ASC,
	                    [vip_item_cls] ASC
                    ))";
                // vip_amt is declared with the type name [u_price]. SQLite accepts any type name,
                // and because u_price contains none of INT, CHAR, CLOB, TEXT, BLOB, REAL, FLOA or
                // DOUB, the column gets NUMERIC affinity.
                try
                {
                    // The key spans vip_type, jf_type and vip_item_cls, all NOT NULL, so there is
                    // one row of low_amt, high_amt, vip_amt and vip_num per combination. The ASC
                    // markers only set the order of the key index.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }

                //建立t_rm_vip_reference表
                sSql = @"CREATE TABLE t_rm_vip_reference(
	                        vip_type char(2) NOT NULL,
	                        sys_var_id varchar(20) NOT NULL,
	                        sys_var_name varchar(40) NOT NULL,
	                        sys_var_value varchar(80) NOT NULL,
	                        branch_no varchar(10) NOT NULL DEFAULT ('000'),
	                        oper_id char(4) NULL,
	                        memo varchar(60) NULL,
                         CONSTRAINT PK_t_rm_vip_reference PRIMARY KEY  
                        (
	                        vip_type ASC,
	                        sys_var_id ASC,
	                        sys_var_name ASC,
	                        sys_var_value ASC,
	                        branch_no ASC
                        ))";
                // The key of t_rm_vip_reference covers five columns, so the same vip_type,
                // sys_var_id and branch_no may hold several rows that differ only in sys_var_name
                // or sys_var_value. Inserting a combination that already exists fails.
                try
                {
                    // branch_no defaults to '000', as in t_sys_system. The other key columns are
                    // NOT NULL without defaults, so they must be given.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }

                //建立t_rm_plan_rule表
                sSql = "create table t_rm_plan_rule("+
                                "rule_no varchar(2) NOT NULL,"+
	                            "range_flag varchar(1) NOT NULL,"+
	                            "rule_describe varchar(200)  NULL,"+
	                            "rule_condition varchar(100) NULL,"+
	                            "rule_result varchar(100)  NULL,"+
	                            "plu_flag varchar(1)  NULL,"+
                                "constraint PK_T_RM_PLAN_RULE primary key(rule_no,range_flag)"+
                                ")";
                // This statement and several after it are built by joining literals. Each piece
                // ends in a comma, or in the constraint just before the closing parenthesis, so
                // the joined text forms one complete statement.
                try
                {
                    // Calling ToString on a string returns that same string, so ExecuteSql
                    // receives the same text as the calls that pass sSql directly.
                    _posItemHelper.ExecuteSql(sSql.ToString());
                }
                catch { }

                //建立t_rm_plan_master表
                sSql = "create table t_rm_plan_master("+
                                "plan_no varchar(20) NOT NULL,"+
                                "plan_name varchar(50)  NULL,"+
                                "plan_memo varchar(200)  NULL,"+
                                "begin_date datetime  NULL,"+
                                "end_date datetime  NULL,"+
                                "week varchar(7)  NULL,"+
                                "vip_type varchar(6) NULL,"+
                                "oper_date datetime  NULL,"+
                                "oper_man varchar(6) NULL,"+
                                "confirm_date datetime NULL,"+
                                "confirm_man varchar(6) NULL,"+
                                "stop_date datetime NULL,"+
                                "stop_man varchar(6) NULL,"+
                                "approve_flag varchar(1)  NULL,"+
                                "rule_no varchar(2)  NULL,"+
                                "range_flag varchar(1)  NULL,"+
                                "constraint PK_T_RM_PLAN_MASTER primary key(plan_no)"+
                                ")";
                // t_rm_plan_master is keyed by plan_no. Its rule_no and range_flag columns share
                // their names with the key of t_rm_plan_rule, but no constraint links them, so a
                // plan can name a rule pair that has no row.
                try
                {
                    // begin_date, end_date and the other date columns are nullable, and SQLite
                    // keeps whatever form is inserted. Date comparisons in queries therefore
                    // depend on every writer using one format.
                    _posItemHelper.ExecuteSql(sSql.ToString());
                }
                catch { }

                //建立t_rm_plan_detail表
                sSql = "create table t_rm_plan_detail(" +
                                "plan_no varchar(20) NOT NULL,"+
                                "row_id numeric(14, 0) NOT NULL,"+
                                "rule_para varchar(10) NOT NULL,"+
                                "rule_val varchar(50) NULL,"+
                                "constraint PK_T_RM_PLAN_MASTER primary key(plan_no,row_id,rule_para)"+
                                ")";
                // t_rm_plan_detail is keyed by plan_no, row_id and rule_para, so one row_id within
                // a plan can hold several rule_para entries, each with one rule_val.
                try
                {
                    // row_id is numeric(14, 0) and gets NUMERIC affinity, so '3' inserted as text
                    // is stored as the integer 3 and matches a key lookup on 3.
                    _posItemHelper.ExecuteSql(sSql.ToString());
                }
                catch { }

                //建立t_rm_function表
                sSql = "create table t_rm_function ("+
                                "branch_no varchar(6),"+
                                "func_id	varchar(4),"+
                                "func_name varchar(20),"+
                                "func_udname varchar(20),"+
                                "pos_key	varchar(10),"+
                                "flag	char(1),"+
                                "type	char(1),"+
                                "memo	varchar(255),"+
                                "constraint pk_t_rm_function primary key(branch_no,func_id) )";
                // t_rm_function is keyed by branch_no and func_id, and none of its columns is NOT
                // NULL. The tab characters between the column names and their types are plain
                // whitespace to SQLite.
                try
                {
                    // No column here has a default, so func_udname, pos_key, flag, type and memo
                    // are NULL unless an insert supplies them.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }

                //建立t_sys_pos_printer表
                sSql = @"create table t_sys_pos_printer (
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
                // t_sys_pos_printer is keyed by dev_name, so there is one row per device name.
                // dev_name, dev_std and port_type are NOT NULL, while the serial settings from
                // baudrate to flag_rts are nullable.
                try
                {
                    // printer_init, printer_big and printer_cut are declared varchar(40), but
                    // SQLite stores longer text in them without cutting it.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }
                //建立t_sys_pos_display表
                sSql = "create table t_sys_pos_display (" +
                    "flowid integer identity," +
                    "dev_name varchar(60) not null," +
                    "dev_std smallint  not null," +
                    "port_type varchar(3) not null," +
                    "baudrate numeric(8) null," +
                    "parity char(1) null," +
                    "databit smallint null," +
                    "stopbit smallint null," +
                    "flag_dtr smallint null," +
                    "flag_rts smallint null," +
                    "disp_lines smallint null," +
                    "disp_lang varchar(4) null," +
                    "disp_length smallint null," +
                    "init_cmd varchar(30) null," +
                    "disp_cmd_10 varchar(30) null," +
                    "disp_cmd_11 varchar(30) null," +
                    "disp_cmd_12 varchar(30) null," +
                    "disp_cmd_20 varchar(30) null," +
                    "disp_cmd_21 varchar(30) null," +
                    "disp_cmd_22 varchar(30) null," +
                    "disp_light smallint default(0),"+
                    "disp_black varchar(40) null," +
                    "disp_price varchar(40) null," +
                    "disp_total varchar(40) null," +
                    "disp_paid varchar(40) null," +
                    "disp_chge varchar(40) null," +
                    "func_sound smallint null," +
                    "sound_cmd1 varchar(40) null," +
                    "sound_cmd2 varchar(40) null," +
                    "sound_cmd3 varchar(40) null," +
                    "constraint PK_T_SYS_POS_DISPLAY primary key (dev_name)" +
                    ")";
                // t_sys_pos_display is keyed by dev_name and repeats the serial columns of the
                // printer table, followed by the display and sound columns. disp_light, defaulting
                // to 0, is the only column in the table with a default.
                try
                {
                    // The first piece opens the column list and the last one closes it after the
                    // constraint, so every piece in between must keep its trailing comma for the
                    // joined statement to parse.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }

                //建立t_sys_plukey表
                sSql = "create table t_sys_plukey (" +
                    "item_no varchar(20)," +
                    "item_name varchar(50) null," +
                    "plu_key varchar(1) null," +
                    "memo varchar(50) null," +
                    "constraint pk_t_sys_plukey primary key(item_no)"+
                    ")";
                // t_sys_plukey has one row per item_no, and item_name, plu_key and memo are
                // nullable.
                try
                {
                    // Like the tables before it, this statement has no IF NOT EXISTS, so running
                    // it on an existing table ends in the empty catch.
                    _posItemHelper.ExecuteSql(sSql);
                }
                catch { }

                //建立T_RM_BALANCE表
                sSql = "CREATE TABLE if not exists t_rm_balance (" +
                            "[flow] varchar(6)      NULL ," +
                            "[partno] varchar(6)    NULL ," +
                            "[id] varchar(6)        NULL ," +
                            "[item_no] varchar(13)  NOT NULL ," +
                            "[weighing] varchar(1)  NULL ," +
                            "[usedate] varchar(3)  NULL ," +
                            "[bartype] varchar(2)  NULL ," +
                            "[unit] varchar(1)  NULL ," +
                            "[tare] decimal(14, 4) NULL ," +
                            "[packtype] varchar(1)  NULL ," +
                            "[packweight] decimal(14, 4) NULL ," +
                            "[packerror] varchar(2)  NULL ," +
                            "[account] varchar(10)  NULL ," +
                            "[other1] varchar(10)  NULL ," +
                            "[other2] varchar(10)  NULL ," +
                            "[other3] varchar(10)  NULL ," +
                            "[other4] varchar(10)  NULL ," +
                            "[other5] varchar(10)  NULL ," +
                            "[other6] varchar(10)  NULL ," +
                            "[other7] varchar(10)  NULL ," +
                            "[other8] varchar(10)  NULL ," +
                            "constraint pk_t_rm_balance primary key(item_no)" +
                            ")";
                // t_rm_balance uses IF NOT EXISTS, so on a database that already has this table
                // the statement succeeds without changing it. item_no is NOT NULL and the key,
                // giving one row per item_no.
                try
                {
                    // tare and packweight are decimal(14, 4) and get NUMERIC affinity, while the
                    // other columns, up to other8, are varchar and get TEXT affinity.
                    _posItemHelper.ExecuteSql(sSql.ToString());
                }
                catch { }

                //建立T_SYS_MAILMSG_INFO表
                sSql = " CREATE TABLE t_sys_mailmsg_info (" +
                            "flow_id       INTEGER  primary key NOT NULL,"+
                            "msg_from      varchar(6) null,"+
                            "msg_branch    varchar(512) null,"+
                            "msg_oper      varchar(512) null,"+
                            "msg_subject   varchar(30) not null,"+
                            "msg_detail    varchar(1024) null,"+
                            "msg_type      varchar(1) not null,"+
                            "msg_flag      varchar(1) not null,"+
                            "oper_id       varchar(4) not null,"+
                            "oper_date     datetime null,"+
                            "com_flag      varchar(1) null )";
                // flow_id is declared INTEGER PRIMARY KEY, which in SQLite makes it the rowid. An
                // insert that omits flow_id or gives NULL receives the next number: 1 on an empty
                // table, and usually one above the largest existing flow_id after that.
                try
                {
                    // msg_subject, msg_type, msg_flag and oper_id are NOT NULL without defaults,
                    // so each insert must supply all four.
                    _posItemHelper.ExecuteSql(sSql.ToString());
                }
                catch { }


                //建立t_bd_item_element表
                sSql = @"CREATE TABLE t_bd_item_element(
                            [branch_no] [varchar](10) NOT NULL,
	                        [comb_item_no] [varchar](40) NOT NULL,
	                        [item_no] [varchar](40) NOT NULL,
	                        [item_qty] [numeric](16,4) NULL,
	                        [memo] [varchar](255) NULL,
	                        [relation_px] [char](1) NULL,
                            constraint PK_t_bd_item_element primary key (branch_no,comb_item_no,item_no))";
                // t_bd_item_element is keyed by branch_no, comb_item_no and item_no, so the same
                // comb_item_no and item_no pairing can exist once per branch. t_bd_item_combsplit
                // has no branch column.
                try
                {
                    // memo is varchar(255) here, while the matching column in t_bd_item_combsplit
                    // is varchar(20). SQLite enforces neither length.
                    _posItemHelper.ExecuteSql(sSql.ToString());
                }
                catch { }


                //建立t_bd_branch_info表
                sSql = "create table  if not exists t_bd_branch_info (" +
                                "branch_no varchar(6)," +
                                "branch_name varchar(30)," +
                                "property char(1)," +
                                "trade_type char(1)," +
                                "branch_clsno varchar(6)," +
                                "constraint pk_t_bd_branch_info primary key(branch_no) )";
                // t_bd_branch_info uses IF NOT EXISTS and is keyed by branch_no, and all of its
                // columns are nullable.
                try
                {
                    _posItemHelper.ExecuteSql(sSql.ToString());
                }
                catch { }

                //建立t_rm_plan_end表
                sSql = "create table if not exists t_rm_plan_end(" +
	                        "plan_no varchar(20) not null," +
                            "end_time datetime null," +
                            "constraint pk_t_rm_plan_end primary key(plan_no))";
                // t_rm_plan_end holds at most one end_time per plan_no, which is NOT NULL, and
                // uses IF NOT EXISTS.
                try
                {
                    _posItemHelper.ExecuteSql(sSql.ToString());
                }
                catch { }
                 
                //建立T_RM_SALECLS_INFO表
                sSql = "create table if not exists t_rm_salecls_info(" +
	                        "pos_id varchar(4) not null," +
                            "big_cls varchar(4) not null," +
                            "constraint pk_t_rm_salecls_info primary key(pos_id ASC," +
	                        "big_cls ASC))";
                // t_rm_salecls_info has only two columns, both NOT NULL and both in the key, so it
                // records which big_cls values go with each pos_id, each pair once.
                try
                {
                    _posItemHelper.ExecuteSql(sSql.ToString());
                }
                catch { }

                //建表表 t_sys_gift_item_cls
                sSql = @" CREATE TABLE if not exists t_sys_gift_item_cls
                                (
                                flow_id INTEGER PRIMARY KEY NOT NULL,
	                            Item_clsno varchar(20) NOT NULL
                                ) ";
                // flow_id is INTEGER PRIMARY KEY, so SQLite numbers it when an insert omits it.
                // Item_clsno has no unique constraint, so the same class can appear in several
                // rows. SQLite column names are case-insensitive, so queries may refer to it as
                // item_clsno.
                try
                {

                    // This is the last statement. After it the method returns normally, whether or
                    // not any of the statements before it failed.
                    _posItemHelper.ExecuteSql(sSql.ToString());
                }
                catch { }

            }
            catch (Exception ex)
            {
                // The new exception is built from a fixed Chinese prefix that reports local
                // database table creation failed, then a line break, then the caught message text.
                // Only that text is carried over; the caught exception is not attached.
                throw new Exception("本地资料库创建表失败！\r\n" + ex.Message);
            }
        }

    }
}
