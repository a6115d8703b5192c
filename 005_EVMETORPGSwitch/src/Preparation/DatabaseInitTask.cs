/*
 * Brings a PostgreSQL database up to the shape the till expects, in three ways. Most tables and
 * the two views are made by asking pg_class whether a relation of that lower-case name exists and
 * running the CREATE only when the count is zero. Newer tables use CREATE TABLE IF NOT EXISTS, and
 * newer columns use ALTER TABLE ... ADD COLUMN IF NOT EXISTS. Every statement goes through one
 * helper opened on the configured connection string, between BeginTransaction and
 * CompleteTransaction, so a second run on a finished database finds everything present and adds
 * nothing. The views come after the tables they select from. An exception at any step stops the
 * remaining steps, is logged and aborts the transaction, and is not rethrown.
 */
using System.Collections.Generic;
using System.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.PGSQLServer;

namespace EVMETOR.PGSwitch.Preparation
{
    public partial class DatabaseInitTask
    {
        /// <summary>
        /// Takes no input and returns nothing, and the only trace of a failure is the log entry
        /// written in the catch at the end. Each block is a separate round trip, so the order of
        /// blocks matters only where one object reads another, as the views do, and where an ALTER
        /// names a table that an earlier block creates. No table here declares a foreign key, so
        /// links such as an operator's role number or a booking detail's booking id are kept only
        /// by the code that writes them, and deleting a parent row leaves its children in place.
        /// </summary>
        public void CreateItemTablesForPG()
        {
            var dbParameters = new Dictionary<string, System.Data.Common.DbParameter>();
            // The helper is built from PgConfig.Current.PGSQLConnectionStrings, so the target
            // database is whatever that configuration names at the moment of the call. The using
            // block disposes the helper whichever way the method leaves.
            using (var db = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                // Any exception thrown by a step jumps straight to the catch at the end and skips
                // every later step. That includes an SQL error such as a table that already
                // exists, or a value that does not fit its column. A table that a later block
                // would have created is then absent until the next successful run.
                try
                {
                    // The transaction is opened before the first check so that the checks, CREATEs
                    // and ALTERs share it. PostgreSQL runs CREATE TABLE, CREATE VIEW and ALTER
                    // TABLE inside transactions. If the helper sends each statement on this
                    // transaction, an error in a late block also takes back the tables created
                    // earlier in the same run, and the next start finds none of them and begins
                    // again from the top.
                    db.BeginTransaction();
                    // One counter is reused for every pg_class check below. Each check overwrites
                    // it before the following if reads it, so this starting value never decides a
                    // branch.
                    int recordCount = 0;
                    
                    // pg_class keeps unquoted identifiers folded to lower case. The name compared
                    // here must therefore be written in lower case, even when the CREATE spells it
                    // with capitals, as selrofen_u_MenuPosition and sys_Client do. A mixed-case
                    // literal would never match, and the CREATE would run again on the next start
                    // and fail because the table already exists.
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_cp'");
                    // The count is zero only when no relation of that name exists in any schema,
                    // because pg_class lists tables, views, indexes and sequences of every schema
                    // by name alone. A table of the same name in another schema, or an index or
                    // sequence so named, also makes the count non-zero and skips the CREATE. The
                    // block never looks at columns, so an older table with other columns is kept
                    // as it is.
                    if (recordCount == 0)
                    {
                        // vch_typeno is the primary key, so PostgreSQL refuses a second row with
                        // the same type number and makes the column NOT NULL even where it is not
                        // written. The constraint name becomes the name of the unique index,
                        // folded to pk_selrofen_bt_cp. Index names share the schema's namespace
                        // with tables, so a constraint name equal to any table's name would make
                        // this CREATE fail and abort the whole run.
                        db.Execute(@"CREATE TABLE  selrofen_bt_cp(
                           vch_typeno varchar (16)  NOT NULL,
                            vch_typename varchar (20)   NOT NULL,
                            ch_flag char (1)  NULL,
                            printcolor varchar(200) NULL,
                            vch_typenewname varchar (20)  NULL, 
                            constraint PK_selrofen_bt_cp primary key (vch_typeno))");
                    }

                    // Each table below follows the same two steps: count the relation by its
                    // folded name, then create it on zero. The literal in the count and the name
                    // in the CREATE must change together when either is renamed. Otherwise the
                    // table is never created, or the CREATE runs again on every start and fails
                    // because the table is already there.
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'cyhq_dish_teawatercharge'");
                    if (recordCount == 0)
                    {
                        // The key is the pair of dish number and spec, so one dish carries one row
                        // for each spec. Both parts are NOT NULL, so a dish stored elsewhere
                        // without a spec still needs some non-null vch_spec value to appear here.
                        // The text after each double dash is an SQL comment, which PostgreSQL
                        // drops before it parses the columns, so those notes have no effect on the
                        // table.
                        db.Execute(@"CREATE TABLE cyhq_dish_teawatercharge(
                                                  ch_dishno  varchar (7) NOT NULL, --菜品编码
                                                  vch_spec   varchar (20) NOT NULL,--菜品规格
                                                  ch_state   char (1),             --预留状态字段
                                                  CONSTRAINT PK_cyhq_dish_teawatercharge PRIMARY KEY (ch_dishno, vch_spec)   
                                    )");
                    }
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_sys_oper_branchyg'");
                    if (recordCount == 0)
                    {
                        // All three columns form the key, so the same operator and branch pair may
                        // appear once for each Type value, unlike selrofen_sys_oper_branch further
                        // down, whose key is the pair alone. Unquoted names such as vch_operID and
                        // Type are stored folded to vch_operid and type, and unquoted queries find
                        // them under any spelling. A query that double-quotes the mixed-case
                        // spelling does not find them.
                        db.Execute(@"CREATE TABLE selrofen_sys_oper_branchyg(
	                            vch_operID varchar(6) NOT NULL,
	                            ch_branchno varchar(4) NOT NULL,
	                            Type varchar(4) NOT NULL,
                             CONSTRAINT PK_SELROFEN_SYS_OPER_BRANCHYG PRIMARY KEY
                            (
	                            vch_operID,
	                            ch_branchno,
	                            Type
                            ))");
                    }
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_settings'");
                    if (recordCount == 0)
                    {
                        // key is the primary key, so one row stands for one setting, and saving a
                        // setting that already exists needs an UPDATE rather than a second INSERT.
                        // value holds at most 500 characters. PostgreSQL rejects a longer string
                        // with an error instead of cutting it, unless every extra character is a
                        // space, so a 501-character value makes the write fail. description is
                        // limited to 200 characters under the same rule.
                        db.Execute(@"CREATE TABLE selrofen_u_settings(
                key varchar (50) NOT NULL,
                value varchar (500) NULL,
                description varchar (200) NULL,
                 CONSTRAINT PK_selrofen_u_settings PRIMARY KEY (key)         
            )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'wct_pushorder'");
                    if (recordCount == 0)
                    {
                        // Rows are keyed by a text key of up to 500 characters. Inserting a key
                        // that is already present fails on the primary key, so a second result for
                        // the same key needs an UPDATE. type takes up to 500 characters and result
                        // up to 300, and longer text raises an error rather than being shortened.
                        db.Execute(@"CREATE TABLE wct_pushorder(
                key varchar (500) NOT NULL,
                type varchar (500) NULL,
                result varchar (300) NULL,
                 CONSTRAINT PK_wct_pushorder PRIMARY KEY (key)         
            )");
                    }
                    // The waiter calls of WCT3 tables, one row a table (ch_flag '1' called, '2' taken
                    // offline, '3' deleted), which the WCT3 helper's waiter confirmation writes and its
                    // waiter notice reads.
                    db.Execute("create table if not exists wct_waiter_confirm (ch_tableno varchar(4) not null primary key, ch_flag char(1) null, vch_operid varchar(6) null, dt_operdate timestamp(0) without time zone null, vch_memo varchar(200) null, vch_confirm_operid varchar(6) null, dt_confirm_operdate timestamp(0) without time zone null)");
                    // The dish coupons of WCT3 bills (a row a coupon on a dish line), which the WCT3
                    // helper's coupon step writes and its checkout reads and uses.
                    db.Execute("create table if not exists selrofen_wct_dishfav (billno varchar(15) not null, ch_dishfavno varchar(50) null, fav_type varchar(2) null, int_id int null, int_id_fav int null, memberno varchar(50) null, tableno varchar(10) null, ticket_amt numeric(12,2) null default 0, num_buyprice numeric(12,2) null default 0)");

                    // The two IF NOT EXISTS statements just above reach the same end as these
                    // count-then-create pairs, in one statement each. IF NOT EXISTS looks only in
                    // the schema the table would be created in, and only prints a notice when the
                    // table is found. The pg_class count looks across all schemas.
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'marketing_dis_project'");
                    if (recordCount == 0)
                    {
                        // Every column is NOT NULL, so an insert must give the id, branch, project
                        // number, all four bounds, operator and operation time. projectState falls
                        // back to 'Y' and UpFlag to 'N' when left out. The begin and end times are
                        // stored as full timestamp(0) values rather than times of day. The (0)
                        // precision rounds fractional seconds, so 12:00:00.6 is stored as
                        // 12:00:01.
                        db.Execute(@" CREATE TABLE marketing_dis_project(
	                                        ID varchar (16) NOT NULL,  --全场折扣方案编号
                                            BranchNo varchar (4) NOT NULL,   --门店编号
                                            ProjectNo varchar (16) NOT NULL,      --折扣方案编码   
                                            beginDate timestamp(0) without time zone NOT NULL,                  --营销开始日期
                                            EndDate timestamp(0) without time zone NOT NULL,                           --营销结束日期
                                            beginTime timestamp(0) without time zone NOT NULL,                         --营销开始时间
                                            EndTime timestamp(0) without time zone NOT NULL,                            --营销结束时间
                                            projectState varchar (1) NOT NULL DEFAULT ('Y'),        --状态
                                            OperID varchar(6) NOT NULL,                --操作人
                                            Operdate timestamp(0) without time zone NOT NULL,                --操作时间
                                            UpFlag varchar (1) NOT NULL DEFAULT ('N'),            --下载状态
                                            CONSTRAINT PK_marketing_dis_project PRIMARY KEY (ID)                ) ");
                    }

                    // The table is created as selrofen_u_MenuPosition, but PostgreSQL stores it as
                    // selrofen_u_menuposition, which is why the check above uses the lower-case name.
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_menuposition'");
                    if (recordCount == 0)
                    {
                        // menuname is the key, so each menu has exactly one position row.
                        // menuindex is only NOT NULL and not unique, so nothing stops two menus
                        // from holding the same index value.
                        db.Execute(@" CREATE TABLE selrofen_u_MenuPosition(
                    menuname varchar(40) NOT NULL primary key,
                    menuindex int NOT NULL )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'cyhq_bt_dish_present_details'");
                    if (recordCount == 0)
                    {
                        // guid_flowid is a 36-character text key. That fits a GUID written in the
                        // usual hyphenated form of 32 hexadecimal digits and four hyphens, but the
                        // database does not check the format, unlike the uuid columns of later
                        // tables. num_qty is decimal(8,2), so it holds at most 999999.99, and a
                        // third decimal is rounded: 1.005 becomes 1.01. int_flowID is a plain
                        // required int with no sequence behind it.
                        db.Execute(@"CREATE TABLE  cyhq_bt_dish_present_details(
                           guid_flowid          varchar(36)          not null,	--id
                           int_flowID           int                  not null,  --买赠主键
                           ch_dishno            varchar(7)           not null,	--品码
                           vch_spec             varchar(20)          not null,	--规格
                           num_qty              decimal(8,2)         not null,
                           constraint PK_cyhq_bt_dish_present_details primary key (guid_flowid))");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_out'");
                    if (recordCount == 0)
                    {
                        // int_flowID is SERIAL, which PostgreSQL turns into an int column whose
                        // default is drawn from a new sequence, selrofen_u_out_int_flowid_seq.
                        // Inserts that leave it out get 1, 2, 3 and so on, up to the int limit of
                        // 2147483647. Numbers taken by a rolled-back insert are not handed out
                        // again, so gaps in the series are normal. Besides the key, only
                        // ch_billno, ch_tableno and int_id are required.
                        db.Execute(@"CREATE TABLE  selrofen_u_out(
                int_flowID SERIAL primary key ,
                ch_billno varchar (15) NOT NULL,
                ch_tableno varchar (4) NOT NULL,
                vch_tablename varchar(30) null,
                ch_dishno varchar (7) NULL,
                 vch_dishname varchar(30) null,
                vch_spec varchar (20) NULL,
                int_id int not null,
                num_num numeric (10, 2) NULL,
                num_out numeric (10, 2) NULL,
                num_price numeric (10, 2) NULL,
                vch_print_memo varchar (50) NULL,
                dt_operdate timestamp(0) without time zone NULL,
                dt_warn timestamp(0) without time zone NULL,
                dt_warn2 timestamp(0) without time zone NULL,
                int_barcode int NULL,
                vch_memo varchar (30) NULL,
                ch_printflag varchar (4) NULL,
                ch_hurry char (1) NULL,
                ch_dishflag char (1) NULL,
                ch_getfoodno varchar (10) NULL
            )");
                    }

                    // The log table has its own SERIAL sequence, separate from selrofen_u_out's,
                    // so a row moved here gets a new int_flowID unless the insert names that
                    // column. A row inserted with an explicit int_flowID does not advance the
                    // sequence. A later insert that relies on the default can then draw that same
                    // number and fail on the primary key.
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_out_log'");
                    if (recordCount == 0)
                    {
                        // This has the same shape as selrofen_u_out without num_out, ch_printflag,
                        // ch_hurry, ch_dishflag and ch_getfoodno, and with operator and order-time
                        // columns added.
                        db.Execute(@"CREATE TABLE  selrofen_u_out_log(
                int_flowID SERIAL primary key ,
                ch_billno varchar (15) NOT NULL,
                ch_tableno varchar (4) NOT NULL,
                 vch_tablename varchar(30) null,
                ch_dishno varchar (7) NULL,
                 vch_dishname varchar(30) null,
                vch_spec varchar (20) NULL,
                int_id int not null,
                num_num numeric (10, 2) NULL,
                num_price numeric (10, 2) NULL,
                vch_print_memo varchar (50) NULL,
                vch_operID varchar (6) NULL,
                dt_operdate timestamp(0) without time zone NULL,
                dt_ordertime timestamp(0) without time zone NULL,
                dt_warn timestamp(0) without time zone NULL,
                dt_warn2 timestamp(0) without time zone NULL,
                int_barcode int NULL,
                vch_memo varchar (30) NULL
            )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_temp_uncheckout'");
                    if (recordCount == 0)
                    {
                        // ch_state falls back to 'N' when an insert leaves it out, and every other
                        // column besides the key may stay null. checkout_UUID and master_UUID are
                        // uuid columns, stored as checkout_uuid and master_uuid. PostgreSQL
                        // accepts the standard hexadecimal text forms for them, with or without
                        // hyphens or braces, and rejects any other text with an error that would
                        // fail the write.
                        db.Execute(@"create table  t_temp_uncheckout (
                            int_flowid SERIAL primary key ,
                             ch_billno varchar (15),
                            ch_payno varchar (15) ,
                            ch_state  char(1) null default 'N',
                            checkout_UUID uuid NULL ,
                            master_UUID uuid NULL,
                             dt_operdate timestamp(0) without time zone NULL
                        )");
                    }
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_uncheckout_log'");
                    if (recordCount == 0)
                    {
                        // Only the SERIAL key is filled without being given, and no other column
                        // is NOT NULL. num_cost_un is numeric(10,2), which holds up to 99999999.99
                        // and rounds to two decimals, so 12.345 becomes 12.35. A value with nine
                        // digits before the point fails with a numeric field overflow error.
                        db.Execute(@"CREATE TABLE  selrofen_u_uncheckout_log(
                int_flowid SERIAL primary key ,
                ch_billno varchar (15),
                ch_payno_un varchar (15) ,
                num_cost_un numeric (10, 2) NULL,
                vch_operid varchar (6),
                dt_operdate timestamp(0) without time zone NULL,
                ch_upflag char (1) )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_st_provider'");
                    if (recordCount == 0)
                    {
                        // ch_providerno, at most four characters, is the key. vch_shortname and
                        // vch_providername are required. ch_grade defaults to 'A' and is char(1),
                        // so a longer grade fails unless its extra characters are spaces. vch_memo
                        // and vch_memo1 take up to 255 characters each.
                        db.Execute(@"CREATE TABLE  t_st_provider(
ch_providerno varchar (4)   NOT NULL,
vch_shortname varchar (20)   NOT NULL,
vch_providername varchar (40)   NOT NULL,
vch_typeno varchar (3)   NULL,
vch_linkman varchar (20)   NULL,
vch_linktel varchar (30)   NULL,
vch_fax varchar (15)   NULL,
vch_address varchar (40)   NULL,
vch_postcode varchar (10)   NULL,
vch_bank varchar (30)   NULL,
vch_account varchar (25)   NULL,
vch_attribute varchar (12)   NULL,
ch_grade char (1)   NULL  DEFAULT ('A'),
dt_date timestamp(0) without time zone NULL,
vch_memo varchar (255)   NULL,
vch_memo1 varchar (255)   NULL,
constraint PK_t_st_provider primary key (ch_providerno) )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'sys_client'");
                    if (recordCount == 0)
                    {
                        // ClientNo and Sign are each UNIQUE on their own. A new client fails to
                        // register if either its number or its signature matches an existing row,
                        // even when the other value differs. Id is a SERIAL key, CurrentVersion
                        // and RegistDate are required, and UpdateDate may stay null. The
                        // mixed-case column names are stored as clientno, sign, currentversion and
                        // so on.
                        db.Execute(@"CREATE TABLE  sys_Client(
                Id SERIAL primary key ,
                ClientNo varchar(20) not null unique,           --客户端编号
                Sign varchar(50) not null unique,               --硬件签名
                CurrentVersion varchar(20) not null,            --当前版本
                UpdateDate timestamp(0) without time zone  null,                      --上次版本更新时间
                RegistDate timestamp(0) without time zone not null)");
                    }
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'sys_programversion'");
                    if (recordCount == 0)
                    {
                        // Version is UNIQUE, so each version string can be recorded once and a
                        // second insert of it fails. Refer may be null. RecordDate and PublishDate
                        // are both required and rounded to whole seconds. The table and its
                        // columns are stored in lower case, as sys_programversion, recorddate and
                        // publishdate.
                        db.Execute(@"CREATE TABLE  sys_ProgramVersion(
                            Id SERIAL primary key ,
                            Version varchar(20) not null unique,
                            Refer varchar(20) null,
                            RecordDate timestamp(0) without time zone not null,
                            PublishDate timestamp(0) without time zone not null)");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_sys_weather'");
                    if (recordCount == 0)
                    {
                        // A plain lookup of weather codes: the two-character code is the key, and
                        // the name may be null and holds up to ten characters.
                        db.Execute(@"CREATE TABLE  t_sys_weather(
                            ch_weatherno varchar(2) NOT NULL,
	                        vch_weathername varchar(10) NULL,
                             constraint PK_t_sys_weather primary key (ch_weatherno))");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_sys_oper_branch'");
                    if (recordCount == 0)
                    {
                        // The key is the operator and branch pair, so an operator can be listed
                        // once for each branch. A pair that also carries a Type is kept in
                        // selrofen_sys_oper_branchyg instead.
                        db.Execute(@"CREATE TABLE  selrofen_sys_oper_branch(
                            vch_operID VARCHAR(6) NOT NULL,
	                        ch_branchno VARCHAR(4) NOT NULL,
                             constraint PK_selrofen_sys_oper_branch primary key (vch_operID,ch_branchno))");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_sys_reg'");
                    if (recordCount == 0)
                    {
                        // flow_id is the only key, and var_id carries no unique constraint.
                        // Nothing stops two rows with the same var_id, so a reader that expects
                        // one row per id has to cope with several. var_value holds up to 512
                        // characters, and both columns may be null.
                        db.Execute(@"CREATE TABLE  t_sys_reg(
                           flow_id SERIAL primary key ,
	                        var_id VARCHAR(20) NULL,
	                        var_value VARCHAR(512) NULL
                            )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_day_sumup'");
                    if (recordCount == 0)
                    {
                        // The key is dt_date alone, and it is a timestamp, so uniqueness is per
                        // exact second rather than per calendar day. A sumup stored at 00:00:00
                        // and another on the same day at 08:00:00 are two different keys. UUID is
                        // required and has no default, so every insert must supply one.
                        db.Execute(@"CREATE TABLE  selrofen_u_day_sumup(
                            dt_date timestamp(0) without time zone NOT NULL,
	                        dt_begin timestamp(0) without time zone NOT NULL,
	                        dt_end timestamp(0) without time zone NOT NULL,
	                        vch_operID VARCHAR(6) NULL,
	                        dt_operdate timestamp(0) without time zone NULL,
	                        ch_upflag CHAR(1) NULL,
                            ch_delflag CHAR(1) NULL,
                            ch_mem_delflag CHAR(1) NULL,
                            UUID uuid NOT NULL,
                             constraint PK_selrofen_u_day_sumup primary key (dt_date))");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_day_sumup_total'");
                    if (recordCount == 0)
                    {
                        // The key joins branch, date, type, business type and item number. One
                        // amount is kept for each item within each type and business type of a
                        // branch's day. num_amt is numeric(12,4), up to 99999999.9999 with four
                        // decimals kept. num_amt and ch_upflag are NOT NULL but fall back to 0 and
                        // 'N' when left out.
                        db.Execute(@"
                CREATE TABLE  selrofen_u_day_sumup_total
	                (
	                    ch_branchno varchar(4) NOT NULL,
	                    dt_date timestamp(0) without time zone NOT NULL,
	                    ch_type varchar(2) NOT NULL,
	                    ch_bustype varchar(2) NOT NULL,
	                    item_no varchar(10) NOT NULL,
	                    item_name varchar(30) NOT NULL,
	                    num_amt numeric(12, 4) NOT NULL DEFAULT (0),
	                    ch_upflag char(1) NOT NULL DEFAULT ('N'),
                        constraint pk_selrofen_u_day_sumup_total primary key (ch_branchno, dt_date, ch_type, ch_bustype, item_no)
	                )");
                    }
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_sys_columns'");
                    if (recordCount == 0)
                    {
                        // The key covers form, operator, column id and column name, so each
                        // operator has one layout row for each column of each form. Saving a
                        // layout again therefore needs an UPDATE or a DELETE first. OperId here is
                        // varchar(20), wider than the varchar(6) operator ids of the other tables.
                        // ColumnOrder, ColumnWidth and the flag columns may be null.
                        db.Execute(@"
                CREATE TABLE  t_sys_columns
	                (
	                    FrmId VARCHAR(100) NOT NULL,
	                    OperId VARCHAR(20) NOT NULL,
	                    OperDate timestamp(0) without time zone NULL,
	                    ColumnId VARCHAR(30) not NULL,
	                    ColumnOrder INT NULL,
	                    ColumnName VARCHAR(30) not NULL,
	                    ColumnFlag VARCHAR(1) NULL,
	                    ColumnFormat VARCHAR(20) NULL,
	                    ColumnWidth INT NULL,
	                    ColumnVisible VARCHAR(1) NULL,
	                    ColumnPrint VARCHAR(1) NULL,
                        ColumnSum VARCHAR(1) NULL,
                        Alignment   VARCHAR(2)   NULL,
                        IsAutoCalcDiv char(1) NULL,
                        CalcColumns VARCHAR(50) NULL,
                        constraint pk_t_sys_columns primary key (FrmId, OperId, ColumnId,ColumnName)
	                )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_sys_table_update_log'");
                    if (recordCount == 0)
                    {
                        // TableName is the key, so each table name has one row. That row holds its
                        // CurrentFlowId, a required int, and an optional LastUpdateDate.
                        db.Execute(@"CREATE TABLE  t_sys_table_update_log(
                            TableName VARCHAR(200) NOT NULL primary key,
	                        CurrentFlowId int NOT NULL,
	                        LastUpdateDate timestamp(0) without time zone NULL )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_sys_journal'");
                    if (recordCount == 0)
                    {
                        // Each journal row gets its id from the SERIAL sequence. vch_module and
                        // vch_function are required, up to 20 characters each, while
                        // vch_description can hold 1000. Writers must keep a module or function
                        // name within 20 characters or the insert fails.
                        db.Execute(@"CREATE TABLE  t_sys_journal(
                             int_flowid SERIAL primary key ,
                            vch_module VARCHAR(20) NOT NULL,
	                        vch_function VARCHAR(20) NOT NULL,
	                        vch_description VARCHAR(1000) NULL,
	                        vch_billtype VARCHAR(20) NULL,
	                        vch_billno VARCHAR(20) NULL,
	                        vch_operid VARCHAR(6) NULL,
	                        vch_powerid VARCHAR(6) NULL,
	                        dt_operdate timestamp(0) without time zone NULL,
	                        vch_computer VARCHAR(20) NULL )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_tmp_togo_tel'");
                    if (recordCount == 0)
                    {
                        // A SERIAL-keyed list in which every other column is optional. Phone
                        // numbers are kept as text of up to 20 characters, so leading zeros and
                        // signs stay as entered.
                        db.Execute(@"CREATE TABLE  selrofen_u_tmp_togo_tel(
                             int_flowid SERIAL primary key ,
                            vch_tel VARCHAR(20) NULL,
	                        dt_date timestamp(0) without time zone NULL,
	                        vch_operid VARCHAR(6) NULL,
                            ch_upflag char(1) null,
	                        ch_flag CHAR(1) NULL )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_sys_pos_ipinfo'");
                    if (recordCount == 0)
                    {
                        // ch_posno alone is the key, so a POS number can appear only once in this
                        // table even though BranchNo is also stored. Two branches cannot both
                        // record POS number 01 here. BranchNo is varchar(10) and required, while
                        // ch_up and ch_autotransflag default to 'N'.
                        db.Execute(@"create table  selrofen_sys_pos_ipinfo (
                           ch_posno             varchar(4)              not null,
                           ch_hostip            varchar(20)          null,
                           ch_hostname          varchar(20)          null,
                           vch_posdesc          varchar(50)          null,
                           ch_up                char(1)              null default 'N',
                           BranchNo             varchar(10) not null,
                            ch_autotransflag    char(1)   null default 'N',
                           constraint pk_selrofen_sys_pos_ipinfo primary key (ch_posno)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_sys_emp'");
                    if (recordCount == 0)
                    {
                        // vch_empno is the key, and every other column may be null. ch_storeflag
                        // and ch_stockflag fall back to 'N', and the blank line inside the column
                        // list is only whitespace to PostgreSQL. vch_id and vch_address take up to
                        // 20 and 60 characters.
                        db.Execute(@"create table  selrofen_sys_emp (
                            vch_empno            varchar(6)           not null,
                            vch_empname          varchar(20)          null,
                            ch_deptno            varchar(2)              null,

                            vch_duty             varchar(12)          null,
                            vch_tel              varchar(30)          null,
                            ch_sex               varchar(2)              null,
                            dt_birthday          timestamp(0) without time zone             null,
                            vch_id               varchar(20)          null,
                            vch_address          varchar(60)          null,
                            vch_idaddress        varchar(60)          null,
                            vch_email            varchar(40)          null,
                            ch_state             char(1)              null,
                            vch_memo             varchar(60)          null,
                            vch_operID           varchar(6)           null,
                            dt_operdate          timestamp(0) without time zone             null,
                            ch_waiterflag        char(1)              null,
                            ch_saleflag          char(1)              null,
                            ch_outflag           char(1)              null,
                            ch_markflag          char(1)              null,
                            ch_operflag          char(1)              null,
                            vch_handtel          varchar(20)          null,
                            ch_storeflag         char(1)              null default 'N',
                            ch_stockflag         char(1)              null default 'N',
                            int_togo_rate        int                  null,
                            ch_settlerflag       char(1)              null,
                            constraint PK_SELROFEN_SYS_EMP primary key (vch_empno)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_sys_oper_role'");
                    if (recordCount == 0)
                    {
                        // Role numbers are two characters, the same type as the ch_oper_roleno
                        // column of selrofen_sys_operator just below. That matching column is the
                        // only tie between an operator and a role.
                        db.Execute(@"create table  selrofen_sys_oper_role (
                            ch_oper_roleno       varchar(2)              not null,
                            vch_oper_rolename    Varchar(20)          null,
                            constraint PK_SELROFEN_SYS_OPER_ROLE primary key (ch_oper_roleno)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_sys_operator'");
                    if (recordCount == 0)
                    {
                        // vch_operID is the key. disp_material_price_flag, ch_export and
                        // disp_inprice_flag are NOT NULL but default to 'Y', so an insert naming
                        // only the id and vch_operator still succeeds. int_discount_free defaults
                        // to 100, num_dcb_ac to 0, and the modify flags to 'N'. The sxid column is
                        // added by the ALTER after this block, which must stay below it, since an
                        // ALTER on a missing table fails and aborts the run.
                        db.Execute(@"create table  selrofen_sys_operator (
                            vch_operID           varchar(6)           not null,
                            vch_operator         varchar(20)          not null,
                            vch_password         varchar(20)          null,
                            int_discount         int                  null,
                            ch_free_mode         char(1)              null,
                            num_free             numeric(10,2)        null,
                            ch_present_mode      char(1)              null,
                            num_present          numeric(10,2)        null,
                            int_report_rate      int                  null,
                            disp_material_price_flag char(1)              not null default 'Y',
                            ch_export            char(1)              not null default 'Y',
                            int_discount_free    int                  null default 100,
                            ch_half_num          char(1)              null default 'Y',
                            vch_cardid           varchar(15)          null,
                            num_dcb_ac           numeric(10,2)        null default 0,
                            ch_oper_roleno       varchar(2)              null,
                            ch_modify_stockprice char(1)              null default 'N',
	                        ch_modify_transprice char(1)              null default 'N',
                            disp_inprice_flag    char(1)              not null default 'Y',
                            disp_transprice_flag char(1) DEFAULT 'N',
                            constraint PK_SELROFEN_SYS_OPERATOR primary key (vch_operID)
                        )");
                    }

                    // The operator's head-office authorisation id (SysOperatorMap's sxid).
                    db.Execute("alter table selrofen_sys_operator add column if not exists sxid varchar(50) null");

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_sys_oper_purview'");
                    if (recordCount == 0)
                    {
                        // ch_detailflag belongs to the key, so the same operator and purview
                        // number can be stored twice, once for each detail flag value. Taking a
                        // purview away from an operator therefore has to remove each of those
                        // rows.
                        db.Execute(@"create table  selrofen_sys_oper_purview (
                            vch_operID           varchar(6)           not null,
                            ch_purviewno         varchar(4)              not null,
                            ch_detailflag        char(1)              not null,
                            constraint PK_SELROFEN_SYS_OPER_PURVIEW primary key (vch_operID, ch_purviewno,ch_detailflag)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_hq_branch_info'");
                    if (recordCount == 0)
                    {
                        // ch_branchno is the key. Only vch_company and ch_regflag are required,
                        // and ch_regflag defaults to 'N'. ch_typeno defaults to '0', and
                        // ch_stopflag and IsAndroid default to 'N'. The ALTER after this block
                        // adds the further branch columns to new and old tables alike, so this
                        // CREATE must run first on an empty database.
                        db.Execute(@"create table  t_hq_branch_info (
                           ch_branchno          varchar(4)              not null,
                           vch_company          varchar(50)          not null,
                           vch_principal        varchar(16)          null,
                           vch_tel              varchar(16)          null,
                           vch_handtel          varchar(16)          null,
                           vch_address          varchar(50)          null,
                           ch_areano            varchar(2)              null,
                           ch_area_typeno       varchar(4)              null,
                           ch_regflag           char(1)              not null default 'N',
                           ch_typeno            varchar(2)              null default '0',
                           ch_priceId           varchar(3)              null,
                           num_acreage          numeric(18,4)        null,
                           int_tablenum         int                  null,
                           int_seatnum          int                  null,
                           vch_email            varchar(40)          null,
                           ch_stopflag          char(1)              null default 'N',
                           IsAndroid          char(1)                null default 'N',
                           ch_autostock         CHAR(1)              NULL,
                           vch_dogno           varchar(100)          null,  --加密狗号
                           constraint PK_T_HQ_BRANCH_INFO primary key (ch_branchno)
                        )");
                    }

                    // The branch columns that SysCompanyMap reads beyond the table above.
                    db.Execute("alter table t_hq_branch_info add column if not exists pospwd varchar(50) null, add column if not exists iscreateflow char(1) null, add column if not exists vch_FranchiseesNo varchar(2) null, add column if not exists FoodPlazaNo varchar(4) null, add column if not exists SaleType char(1) null, add column if not exists IsNotAllowReturnOrder char(1) null, add column if not exists wx_delivery_shopid varchar(100) null, add column if not exists member_typeno varchar(2) null");

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_sys_parameter'");
                    if (recordCount == 0)
                    {
                        // vch_parameter, up to 60 characters, is the key, so each parameter is one
                        // row. vch_value is also limited to 60 characters, and a longer value
                        // fails the write. vch_file may hold 1024 characters. The layout columns
                        // vch_x through vch_group are all text of ten characters, so any number in
                        // them is stored as a string.
                        db.Execute(@"create table  selrofen_sys_parameter (
                           vch_parameter        varchar(60)          not null,
                           vch_value            varchar(60)          null,
                           vch_explain          varchar(40)          null,
                           vch_x                varchar(10)          null,
                           vch_y                varchar(10)          null,
                           vch_width            varchar(10)          null,
                           vch_height           varchar(10)          null,
                           vch_fontsize         varchar(10)          null,
                           vch_fontweight       varchar(10)          null,
                           vch_alignment        varchar(10)          null,
                           vch_type             varchar(10)          null,
                           vch_group            varchar(10)          null,
                             vch_file varchar(1024) null,
                           constraint PK_SELROFEN_SYS_PARAMETER primary key (vch_parameter)
                        )");

                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_sys_pos_printer'");
                    if (recordCount == 0)
                    {
                        // The lines starting with a double dash are SQL comments, so flowid and
                        // branch_no are not created. dev_name carries no NOT NULL of its own, but
                        // PostgreSQL makes every primary key column NOT NULL, so an insert without
                        // a device name fails. dev_std is required. baudrate is numeric(8,0), so
                        // it stores whole numbers only.
                        db.Execute(@"CREATE TABLE  selrofen_sys_pos_printer(
	                                --flowid SERIAL primary key ,
	                                --branch_no varchar(6) ,
	                                dev_name varchar(60),
	                                dev_std smallint NOT NULL,
	                                port_type varchar(3) ,
	                                baudrate numeric(8, 0) NULL,
	                                parity char(1)  NULL,
	                                databit smallint NULL,
	                                stopbit smallint NULL,
	                                flag_dtr smallint NULL,
	                                flag_rts smallint NULL,
	                                printer_hz char(1)  NULL,
	                                printer_type int NULL,
	                                printer_delay int NULL,
	                                printer_init varchar(40) NULL,
	                                printer_big varchar(40)  NULL,
	                                printer_cut varchar(40)  NULL,
	                                constraint PK_selrofen_sys_pos_printer primary key (dev_name))");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_sys_pos_display'");
                    if (recordCount == 0)
                    {
                        // Also keyed by dev_name alone, so each device name has one display
                        // setting. The constraint PK_T_SYS_POS_DISPLAY becomes the index
                        // pk_t_sys_pos_display, which must differ from every other relation name
                        // in the schema. dev_std and port_type are required, and disp_light falls
                        // back to 0.
                        db.Execute(@"CREATE TABLE  selrofen_sys_pos_display(
	                                                    --flowid int,--SERIAL primary key ,
	                                                    --branch_no varchar(6)  NOT NULL,
	                                                    dev_name varchar(60)  NOT NULL,
	                                                    dev_std smallint NOT NULL,
	                                                    port_type varchar(3)  NOT NULL,
	                                                    baudrate numeric(8, 0) NULL,
	                                                    parity char(1)  NULL,
	                                                    databit smallint NULL,
	                                                    stopbit smallint NULL,
	                                                    flag_dtr smallint NULL,
	                                                    flag_rts smallint NULL,
	                                                    disp_lines smallint NULL,
	                                                    disp_lang varchar(4)  NULL,
	                                                    disp_length smallint NULL,
	                                                    init_cmd varchar(30)  NULL,
	                                                    disp_cmd_10 varchar(30)  NULL,
	                                                    disp_cmd_11 varchar(30)  NULL,
	                                                    disp_cmd_12 varchar(30)  NULL,
	                                                    disp_cmd_20 varchar(30)  NULL,
	                                                    disp_cmd_21 varchar(30)  NULL,
	                                                    disp_cmd_22 varchar(30)  NULL,
	                                                    disp_light smallint NULL DEFAULT (0),
	                                                    disp_black varchar(40)  NULL,
	                                                    disp_price varchar(40)  NULL,
	                                                    disp_total varchar(40)  NULL,
	                                                    disp_paid varchar(40)  NULL,
	                                                    disp_chge varchar(40)  NULL,
	                                                    func_sound smallint NULL,
	                                                    sound_cmd1 varchar(40)  NULL,
	                                                    sound_cmd2 varchar(40)  NULL,
	                                                    sound_cmd3 varchar(40)  NULL,
                                                     CONSTRAINT PK_T_SYS_POS_DISPLAY PRIMARY KEY  
                                                    (
	                                                    dev_name 
                                                    )  )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_sys_dept'");
                    if (recordCount == 0)
                    {
                        // The department code is two characters, and ch_stockflag defaults to 'N'.
                        // selrofen_sys_dept further down has the same key and name columns without
                        // the stock flag.
                        db.Execute(@"CREATE TABLE  t_sys_dept (
                             ch_deptno VARCHAR(2) NOT NULL ,
                             vch_deptname VARCHAR(12) NULL ,
                             ch_stockflag CHAR(1) DEFAULT ( 'N' ) ,
                             CONSTRAINT PK_T_SYS_DEPT PRIMARY KEY ( ch_deptno  ) ) ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_stbr_dish_material'");
                    if (recordCount == 0)
                    {
                        // int_flowID is a plain INTEGER primary key with no SERIAL behind it, so
                        // every insert must supply a number not yet used, or it fails on the key.
                        // ch_dishno and ch_materialno are required. The numeric columns default to
                        // 0, and ch_master and ch_numtype fall back to 'Y'. num_num and num_real
                        // keep four decimals while num_amount keeps two.
                        db.Execute(@"create table   t_stbr_dish_material (
                             int_flowID    INTEGER not null PRIMARY KEY,
                           ch_dishno            varchar(7)              not null,
                           ch_materialno        varchar(7)           not null,
                           num_num              numeric(18,4)        null default 0,
                           num_amount           decimal(10,2)        null default 0.00,
                           ch_master            char(1)              null default 'Y',
                           ch_numtype           char(1)              null default 'Y',
                           ch_deptno            varchar(2)              null,
                           num_real             numeric(18,4)        null default 0,
                           ch_reduce_flag       char(1)              null,
                        vch_spec        varchar(20)            null
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_st_orderdish_material'");
                    if (recordCount == 0)
                    {
                        // SERIAL key, with int_orderID, ch_master and ch_deptno required and UUID
                        // required without a default. ch_upflag is NOT NULL but defaults to 'N',
                        // and ch_state defaults to 'N' as well. num_sale_num and num_amount keep
                        // two decimals while num_num and num_price keep four.
                        db.Execute(@"create table  t_st_orderdish_material (
                           int_flowID    SERIAL primary key ,
                           int_orderID          int                  not null,
                           ch_master            char(1)              not null,
                           ch_deptno            varchar(2)              not null,
                           ch_materialno        varchar(7)              null,
                           num_num              numeric(18,4)        null,
                           num_sale_num         numeric(18,2)        null,
                           num_price            numeric(18,4)        null,
                           num_amount           numeric(18,2)        null,
                           ch_subtract          char(1)              null,
                           dt_operdate          timestamp(0) without time zone             null,
                           ch_state             char(1)              null default 'N',
                           ch_upflag            char(1)              not null default 'N',
                           UUID uuid NOT NULL 
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_table_type'");
                    if (recordCount == 0)
                    {
                        // Table types are two-character codes with a required name of up to 12
                        // characters. The picture name and ch_upflag are optional.
                        db.Execute(@"create table  selrofen_bt_table_type (
                                    ch_typeno            varchar(2)              not null,
                                    vch_typename         varchar(12)          not null,
                                    vch_picname          varchar(64)          null,
                                    ch_upflag char(1) null,
                                    constraint PK_SELROFEN_BT_TABLE_TYPE primary key (ch_typeno)
                                )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_way'");
                    if (recordCount == 0)
                    {
                        // Ch_wayno is stored as ch_wayno, the same name that selrofen_bt_table and
                        // selrofen_u_tmp_table use for their way columns.
                        db.Execute(@"create table  selrofen_bt_way (
                                   Ch_wayno varchar (2)  NOT NULL,
                                    ch_wayname varchar (20)  NULL,
                                    constraint PK_selrofen_bt_way primary key (Ch_wayno)
                                )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_table_log'");
                    if (recordCount == 0)
                    {
                        // Besides the SERIAL key, ch_billno, ch_tableno and ch_type are required.
                        // ch_billno2, ch_tableno2, the operator and the time are optional.
                        db.Execute(@"create table  selrofen_u_table_log (
                                   int_flowID SERIAL primary key ,
                                    ch_billno varchar (15) NOT NULL,
                                    ch_tableno varchar (4) NOT NULL,
                                    ch_type char (1)  NOT NULL,
                                    ch_billno2 varchar (15) NULL,
                                    ch_tableno2 varchar (4) NULL,
                                    vch_operID varchar (6)  NULL,
                                    dt_operdate timestamp(0) without time zone NULL
                                )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_table_area'");
                    if (recordCount == 0)
                    {
                        // Area codes of two characters, the same type as ch_areano in
                        // selrofen_bt_table; the area name is required.
                        db.Execute(@"create table  selrofen_bt_table_area (
                                    ch_areano VARCHAR(2) NOT NULL,
	                                vch_areaname VARCHAR(12) NOT NULL,
                                    constraint PK_SELROFEN_BT_TABLE_AREA primary key (ch_areano)
                                )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_table'");
                    if (recordCount == 0)
                    {
                        // The key is table number, ch_temp and int_id together, so the same table
                        // number can exist more than once when either of the other two differs.
                        // ch_temp, int_id and vch_tablename are required. The six ALTERs after
                        // this block add the stop flag, card, print, banquet and lock columns, so
                        // they must follow it.
                        db.Execute(@"create table  selrofen_bt_table (
                                       ch_tableno           varchar(4)              not null,
                                       ch_temp              char(1)              not null,
                                       int_id               int                  not null,
                                       vch_tablename        varchar(12)          not null,
                                       ch_typeno            varchar(2)              null,
                                       ch_areano            varchar(2)              null,
                                       int_person           int                  null,
                                       ch_billno            varchar(15)             null,
                                       ch_lockflag          char(1)              null,
                                       ch_state             char(1)              null,
                                       dt_opertime          timestamp(0) without time zone             null,
                                       ch_kind              char(1)              null,
                                       ch_wayno             varchar(2)              null,
                                       ch_lockman           varchar(6)           null,
                                        ch_upflag char(1) null,
                                       constraint PK_SELROFEN_BT_TABLE primary key (ch_tableno, ch_temp, int_id)
                                    )");
                    }

                    // The stop flag of a table, which the table uploads and the table count read.
                    db.Execute("alter table selrofen_bt_table add column if not exists ch_stopflag char(1) null default 'N'");
                    // The card bound to a table, which the till's table lists read and its card binding writes.
                    db.Execute("alter table selrofen_bt_table add column if not exists vch_cardid varchar(15) null");
                    // The table's receipt print projects, banquet type and lock note, which opening a table writes.
                    db.Execute("alter table selrofen_bt_table add column if not exists ReceiptPrePrintProjectId int null");
                    // Each column gets its own ALTER here, while other tables add several columns
                    // in one ALTER. ADD COLUMN IF NOT EXISTS leaves a column that is already
                    // present untouched, even if its type differs from the one written here. A
                    // changed type in this text therefore reaches only databases that lack the
                    // column.
                    db.Execute("alter table selrofen_bt_table add column if not exists ReceiptTotalPrintProjectId int null");
                    // vch_BanquetTypeNo is stored folded to vch_banquettypeno, the same name as
                    // the banquet column that the ALTERs of selrofen_u_tmp_table and
                    // selrofen_u_table add.
                    db.Execute("alter table selrofen_bt_table add column if not exists vch_BanquetTypeNo varchar(2) null");
                    // Columns added this way are null in every existing row, since none of these
                    // four has a default. ch_stopflag above has a default, so existing rows get
                    // 'N' in it at once.
                    db.Execute("alter table selrofen_bt_table add column if not exists vch_lock_note varchar(200) null");
                    // The bookings of tables (ch_state '1' valid, '2' cancelled) and their tables (ch_state
                    // '1'/'4' valid, '2' cancelled), which the table lists, the bill numbers and the pad's
                    // bookings read.
                    db.Execute("create table if not exists selrofen_bt_table_reservation (int_id serial primary key, ch_bookingperson varchar(30) null, ch_appointmentphone varchar(20) null, ch_bustype varchar(2) null, ch_time timestamp(0) without time zone null, ch_state char(1) null, ch_reservationnum varchar(6) null, ch_limit int null, ch_remark varchar(100) null, vch_markerid varchar(6) null, vch_waiterid varchar(6) null, ch_upflag char(1) null default 'N')");
                    // ch_reservationid holds the int_id of a booking in
                    // selrofen_bt_table_reservation, whose SERIAL makes that id an int. No foreign
                    // key ties the two, so deleting a booking leaves its detail rows in place.
                    // ch_tableno is required and ch_upflag defaults to 'N'.
                    db.Execute("create table if not exists selrofen_bt_table_reservationdetail (int_id serial primary key, ch_reservationid int not null, ch_tableno varchar(4) not null, ch_state char(1) null, dt_canceltime timestamp(0) without time zone null, ch_billno varchar(15) null, ch_upflag char(1) null default 'N')");

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_tmp_togo'");
                    if (recordCount == 0)
                    {
                        // ch_billno is the key. vch_address and vch_person are 60 and 16
                        // characters here but 500 and 50 in selrofen_u_togo, so a row copied from
                        // selrofen_u_togo into this table fails when either value is longer. The
                        // money columns default to 0, ch_payflag and ch_upflag to 'N', and
                        // ch_origin to 'XX'.
                        db.Execute(@"create table  selrofen_u_tmp_togo (
                                   ch_billno VARCHAR(15) NOT NULL ,
                                      num_cost NUMERIC(10, 2)
                                        NULL  DEFAULT ( 0 ) ,
                                      num_discount NUMERIC(10, 2)
                                        NULL DEFAULT ( 0 ) ,
                                      num_present NUMERIC(10, 2)
                                        NULL DEFAULT ( 0 ) ,
                                      num_blotout NUMERIC(10, 2)
                                        NULL DEFAULT ( 0 ) ,
                                      num_intend NUMERIC(10, 2)
                                        NULL DEFAULT ( 0 ) ,
                                      vch_togo_operID VARCHAR(6) NULL ,
                                      vch_address VARCHAR(60) NULL ,
                                      vch_person VARCHAR(16) NULL ,
                                      vch_tel VARCHAR(20) NULL ,
                                      vch_operID VARCHAR(6) NULL ,
                                      dt_operdate timestamp(0) without time zone NULL ,
                                      dt_deliver timestamp(0) without time zone NULL ,
                                      ch_payflag CHAR(1)
                                        NULL DEFAULT ( 'N' ) ,
                                      ch_payno VARCHAR(15) NULL ,
                                      ch_upflag CHAR(1)
                                        NULL DEFAULT ( 'N' ) ,
                                      vch_memo VARCHAR(200) NULL ,
                                      ch_wxpayno VARCHAR(100) NULL ,
                                      ch_state CHAR(1) NULL,
                                        daySeq varchar(50) NULL,
                                         ch_origin varchar(2) NULL DEFAULT 'XX',
                                    constraint PK_selrofen_u_tmp_togo primary key (ch_billno)
                                )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_tmp_orderdish_memo'");
                    if (recordCount == 0)
                    {
                        // The key is bill, table, line id and memo id. int_id and int_pm_id are
                        // SMALLINT, so they hold only up to 32767, while int_id of
                        // selrofen_u_tmp_orderdish is INT, and a line id of 40000 cannot be stored
                        // here. num_num defaults to 1, num_price_add and num_back to 0, and the
                        // flags to 'N'. num_price_add is numeric(12,2), wider than in
                        // selrofen_u_orderdish_memo.
                        db.Execute(@"create table  selrofen_u_tmp_orderdish_memo (
                                     ch_billno VARCHAR(15) NOT NULL ,
                                      ch_tableno VARCHAR(4) NOT NULL ,
                                      int_id SMALLINT NOT NULL ,
                                      int_pm_id SMALLINT NOT NULL ,
                                      vch_print_memo VARCHAR(50) NULL ,
                                      num_price_add NUMERIC(12, 2) NOT NULL
                                                                       DEFAULT ( 0 ) ,
                                      num_num NUMERIC(10, 2) NOT NULL
                                                                 DEFAULT ( 1 ) ,
                                      num_back NUMERIC(10, 2) NOT NULL
                                                                  DEFAULT ( 0 ) ,
                                      ch_hand CHAR(1) NOT NULL
                                                          DEFAULT ( 'N' ) ,
                                      ch_qtyflag CHAR(1) NOT NULL
                                                             DEFAULT ( 'N' ) ,
                                      ch_no VARCHAR(4) NULL ,
                                      ch_upflag CHAR(1) NULL
                                                            DEFAULT ( 'N' ) ,
                                      ch_materialflag CHAR(1) NOT NULL
                                                                  DEFAULT ( 'N' ) ,
                                      ch_type CHAR(1) NULL,
                                    constraint PK_selrofen_u_tmp_orderdish_memo primary key (ch_billno, ch_tableno, int_id, int_pm_id)
                                )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_tmp_master'");
                    if (recordCount == 0)
                    {
                        // The temporary bill header has the same columns as the CREATE of
                        // selrofen_u_master below, except that UUID is missing. int_flowNo also
                        // has no default here but defaults to 0 there. ch_busmode and ch_business
                        // default to '1', ch_upflag to 'N', and ch_bustype must be given.
                        db.Execute(@"create table  selrofen_u_tmp_master (
                                    ch_billno VARCHAR(15) NOT NULL ,
                                      ch_state CHAR(1) NULL ,
                                      ch_workno VARCHAR(20) NULL ,
                                      vch_operID VARCHAR(6) NULL ,
                                      dt_operdate timestamp(0) without time zone NULL ,
                                      vch_cancel VARCHAR(6) NULL ,
                                      dt_cancel timestamp(0) without time zone NULL ,
                                      int_hangbillno INT NULL ,
                                      vch_disproject VARCHAR(40) NULL ,
                                      ch_main_tableno VARCHAR(4) NULL ,
                                      ch_busmode CHAR(1)  NOT NULL DEFAULT ( '1' ) ,
                                      ch_bustype VARCHAR(2) NOT NULL ,
                                      ch_upflag CHAR(1) NOT NULL DEFAULT ( 'N' ) ,
                                      int_flowNo INT NULL ,
                                      ch_business CHAR(1) NULL DEFAULT ( '1' ),
                                    constraint PK_selrofen_u_tmp_master primary key (ch_billno)
                                )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_tmp_table'");
                    if (recordCount == 0)
                    {
                        // The key is bill and table, so one bill can hold several tables, each
                        // with its own row. ch_upflag and ch_lockflag fall back to 'N' and
                        // ch_origin to 'XX'. The ALTER after selrofen_u_tmp_orderdish adds the
                        // marker, waiter, memo, banquet and member columns to this table.
                        db.Execute(@"create table  selrofen_u_tmp_table (
                                    ch_billno VARCHAR(15) NOT NULL ,
                                  ch_tableno VARCHAR(4) NOT NULL ,
                                  ch_state CHAR(1) NULL ,
                                  int_person INT NULL ,
                                  vch_memo VARCHAR(40) NULL ,
                                  vch_operID VARCHAR(6) NULL ,
                                  dt_operdate timestamp(0) without time zone NULL ,
                                  vch_cancel VARCHAR(6) NULL ,
                                  dt_cancel timestamp(0) without time zone NULL ,
                                  int_print INT NULL ,
                                  num_cost NUMERIC(10, 2) NULL ,
                                  ch_payno VARCHAR(15) NULL ,
                                  num_deposit NUMERIC(10, 2) NULL ,
                                  ch_continue VARCHAR(15) NULL ,
                                  ch_workno VARCHAR(20) NULL ,
                                  ch_upflag CHAR(1) NOT NULL DEFAULT ( 'N' ),
                                  ch_lockflag char(1) null DEFAULT ( 'N' ),
                                  ch_wayno varchar(2) null DEFAULT ( '' ) ,
                                    ch_origin varchar(2) null DEFAULT 'XX',
                                  constraint PK_selrofen_u_tmp_table primary key (ch_billno, ch_tableno) 
                                )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_tmp_orderdish'");
                    if (recordCount == 0)
                    {
                        // int_flowID draws from its own sequence,
                        // selrofen_u_tmp_orderdish_int_flowid_seq. ch_allowanceno is varchar(10)
                        // here but varchar(20) in selrofen_u_orderdish, so moving a line from the
                        // bill table into this one fails for longer allowance numbers, while the
                        // other direction always fits. ch_WeighingFlag is stored as
                        // ch_weighingflag and defaults to 'N', and the amount and allowance
                        // columns default to 0.
                        db.Execute(@"create table  selrofen_u_tmp_orderdish (
                                  int_flowID SERIAL primary key ,
                                  ch_billno VARCHAR(15) NOT NULL ,
                                  ch_tableno VARCHAR(4) NOT NULL ,
                                  int_id INT NOT NULL ,
                                  ch_dishno VARCHAR(7) NULL ,
                                  vch_spec VARCHAR(20) NULL ,
                                  num_num NUMERIC(10, 2) NULL ,
                                  num_back NUMERIC(10, 2) NULL ,
                                  num_price NUMERIC(10, 2) NULL ,
                                  num_price_org NUMERIC(10, 2) NULL ,
                                  num_price_add NUMERIC(10, 2) NULL ,
                                  int_discount INT NULL ,
                                  vch_memberno VARCHAR(20) NULL ,
                                  ch_consult CHAR(1) NULL ,
                                  ch_suitflag CHAR(1) NULL ,
                                  ch_suitno VARCHAR(7) NULL ,
                                  ch_specialflag CHAR(1) NULL ,
                                  ch_faviurable CHAR(1) NULL ,
                                  ch_presentflag CHAR(1) NULL ,
                                  ch_hungflag CHAR(1) NULL ,
                                  vch_operID VARCHAR(6) NULL ,
                                  dt_operdate timestamp(0) without time zone NULL ,
                                  vch_computer VARCHAR(30) NULL ,
                                  ch_payno VARCHAR(15) NULL ,
                                  wirless_no VARCHAR(10) NULL ,
                                  vch_orspe VARCHAR(20) NULL ,
                                  ch_ordishno VARCHAR(7) NULL ,
                                  ch_saveflag CHAR(1) NULL ,
                                  ch_alreadypay CHAR(1) NULL DEFAULT ( 'N' ) ,
                                  parent_flowid INT NULL ,
                                  ch_upflag CHAR(1) NULL DEFAULT ( 'N' ) ,
                                  int_suititem INT NULL ,
                                  num_price_add_suit DECIMAL(18, 2) NULL ,
                                  ch_dishflag VARCHAR(1) NULL ,
                                  vch_table_print CHAR(1) NULL ,
                                  ch_hand CHAR(1) NULL ,
                                  ch_orderstate CHAR(1) NULL ,
                                  dt_orderdate timestamp(0) without time zone NULL ,
                                  vch_chktext VARCHAR(200) NULL ,
                                  num_amount NUMERIC(10, 2) NULL DEFAULT ( 0 ) ,
                                  ch_specialflag_m CHAR(1) NULL DEFAULT ( 'N' ) ,
                                  ch_mcountflag CHAR(1) NULL DEFAULT ( 'N' ) ,
                                  num_mcount NUMERIC(18, 2) NULL  DEFAULT ( 0.00 ) ,
                                  ch_allowanceflag CHAR(1) NULL DEFAULT ( 'N' ) ,
                                  ch_allowanceno VARCHAR(10) NULL ,
                                  num_allowance NUMERIC(18, 2) NULL DEFAULT ( 0.00 ) ,
                                  int_oldid INT NULL ,
                                  num_changamt DECIMAL(18, 2) NULL DEFAULT ( 0 ) ,
                                  num_price_org1 NUMERIC(10, 2) NULL ,
                                  ch_pageflag CHAR(1) NULL ,
                                  vch_memo VARCHAR(60) NULL ,
                                    ch_WeighingFlag char(1) DEFAULT 'N',
                                    vch_reason varchar(60) null ,
                                  ch_kitchenPrintFlag CHAR(1) NULL DEFAULT ('0')  --厨打标识
                                )");
                    }

                    // The temp order's columns that the till's entity mappings (070 OrderTempTable,
                    // OrderTempDish) write as well.
                    db.Execute("alter table selrofen_u_tmp_table add column if not exists vch_markid varchar(6) null, add column if not exists vch_waiter varchar(6) null, add column if not exists billnomemo varchar(100) null, add column if not exists vch_banquettypeno varchar(2) null, add column if not exists vch_memberno varchar(50) null");
                    // All clauses of one ALTER TABLE run as one statement, so if any clause fails
                    // none of the eight columns is added. Clauses for columns that already exist
                    // are skipped with a notice, so the statement can run on every start. This
                    // ALTER and the one before it must follow the CREATEs of their tables.
                    db.Execute("alter table selrofen_u_tmp_orderdish add column if not exists vch_lscseriesno varchar(2) null, add column if not exists kz_flowid varchar(50) null, add column if not exists vch_impower varchar(6) null, add column if not exists num_price_suit numeric(18, 2) null, add column if not exists int_barcode int null, add column if not exists cook_batch_mark_no varchar(30) null, add column if not exists is_replenish char(1) null, add column if not exists is_tea_fee char(1) null");
                    // The KZ plug-in's links of its cloud orders to the till's bills, and the bills settled
                    // at the till for the KZ upload (093's KZ tables, for the branch PostgreSQL).
                    db.Execute("create table if not exists selrofen_kz_order_bill (int_flowid serial primary key, kzorderno varchar(50) not null, ch_billno varchar(15) not null, dt_operdate timestamp(0) without time zone null, ch_payno varchar(15) null, iskz varchar(2) null default '1')");
                    // kz_orderlist has its own SERIAL key, and int_cnt starts at 0 when an insert
                    // leaves it out. Every other column is optional, so a row can be written with
                    // only some fields known.
                    db.Execute("create table if not exists kz_orderlist (int_flowid serial primary key, vch_fordernum varchar(100) null, vch_ftablecode varchar(20) null, vch_forderstate varchar(2) null, vch_billno varchar(15) null, vch_state varchar(2) null, date_createdate timestamp(0) without time zone null, date_operdate timestamp(0) without time zone null, int_cnt int null default 0, vch_memo varchar(100) null, vch_payno varchar(15) null)");

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_paymode'");
                    if (recordCount == 0)
                    {
                        // ch_paymodeno is the key, and vch_paymode and ch_type are required.
                        // num_maxface and ch_check are NOT NULL with 0 and 'N' as defaults. The
                        // other flag columns default to 'N', except ch_incomeflag, which defaults
                        // to 'Y'. num_rate keeps four decimals, so 0.12345 is stored as 0.1235.
                        db.Execute(@"create table  selrofen_bt_paymode (
                            ch_paymodeno varchar(2) NOT NULL,
                            vch_paymode varchar(12) NOT NULL,
                            ch_type char(1) NOT NULL,
                            num_rate numeric(18, 4) NULL,
                            ch_shortcut char(1) NULL,
                            num_maxface numeric(10, 2) NOT NULL DEFAULT (0),
                            ch_pointflag char(1) NULL DEFAULT ('N'),
                            ch_check char(1) NOT NULL DEFAULT ('N'),
                            ch_ticketno varchar(4) NULL,
                            ch_validflag char(1) NULL DEFAULT ('N'),
                            ch_hang char(1) NULL DEFAULT ('N'),
                            ch_member char(1) NULL DEFAULT ('N'),
                            ch_bus char(1) NULL DEFAULT ('N'),
                            ch_incomeflag char(1) NULL DEFAULT ('Y'),
                            ch_ctrl char(1) NULL DEFAULT ('N'),
                            ch_free char(1) NULL DEFAULT ('N'),
                            ch_receivedflag char(1) NULL DEFAULT ('N'),
                           constraint PK_SELROFEN_BT_PAYMODE primary key (ch_paymodeno)
                        )");
                    }

                    // The pay mode flags that PayModeMap also reads (commission, acting collection, system pay mode).
                    db.Execute("alter table selrofen_bt_paymode add column if not exists ch_commissionflag char(1) null, add column if not exists ch_actingcollectflag char(1) null, add column if not exists isSysPattern char(1) null");

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_bustype'");
                    if (recordCount == 0)
                    {
                        // Business types are two-character codes with an optional name and
                        // optional begin and end timestamps.
                        db.Execute(@"create table  selrofen_bt_bustype (
                           ch_bustype           varchar(2)              not null,
                           vch_name             varchar(30)          null,
                           dt_begin             timestamp(0) without time zone             null,
                           dt_end               timestamp(0) without time zone             null,
                           constraint PK_SELROFEN_BT_BUSTYPE primary key (ch_bustype)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_dish_type_self'");
                    if (recordCount == 0)
                    {
                        // Menu codes of two characters with an optional name; ch_stopflag defaults
                        // to 'N'.
                        db.Execute(@"create table  selrofen_bt_dish_type_self (
                           ch_menuno            varchar(2)              not null,
                           vch_menuname         varchar(20)          null,
                           ch_stopflag          char(1)              null default 'N',
                           constraint PK_SELROFEN_BT_DISH_TYPE_SELF primary key (ch_menuno)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_dish_self'");
                    if (recordCount == 0)
                    {
                        // The key is menu, dish and spec together. The same dish can sit in
                        // several menus and, within one menu, once for each spec. vch_spec is
                        // required.
                        db.Execute(@"create table  selrofen_bt_dish_self (
                           ch_menuno            varchar(2)              not null,
                           ch_dishno            varchar(7)              not null,
                           vch_spec             varchar(20)          not null,
                           constraint PK_SELROFEN_BT_DISH_SELF primary key (ch_menuno, ch_dishno, vch_spec)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_dish_series'");
                    if (recordCount == 0)
                    {
                        // Series codes of two characters, the same type as ch_seriesno in
                        // selrofen_bt_dish_type and selrofen_bt_dish.
                        db.Execute(@"create table  selrofen_bt_dish_series (
                           ch_seriesno          varchar(2)              not null,
                           vch_seriesname       varchar(20)          null,
                           constraint PK_SELROFEN_BT_DISH_SERIES primary key (ch_seriesno)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_dish_type'");
                    if (recordCount == 0)
                    {
                        // ch_typeno is four characters, the same type as ch_typeno in
                        // selrofen_bt_dish. ch_labelprint_flag defaults to 'N' and ch_tokenflag to
                        // 'Y'. The gift unit and amount keep two decimals.
                        db.Execute(@"create table  selrofen_bt_dish_type (
                           ch_typeno            varchar(4)              not null,
                           vch_typename         varchar(20)          null,
                           ch_seriesno          varchar(2)              null,
                           ch_giftflag          char(1)              null,
                           num_giftunit         numeric(10,2)        null,
                           num_giftamount       numeric(10,2)        null,
                           ch_labelprint_flag   char(1)              null default 'N',
                           ch_tokenflag         char(1)              null default 'Y',
                           vch_picname          varchar(128)         null,
                           ch_order             varchar(2)              null,
                           constraint PK_SELROFEN_BT_DISH_TYPE primary key (ch_typeno)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_dish_unit'");
                    if (recordCount == 0)
                    {
                        // Unit codes are three characters, and unit names are at most six, the
                        // same width as vch_unit in selrofen_u_cp_detail.
                        db.Execute(@"create table  selrofen_bt_dish_unit (
                           ch_unitno            varchar(3)              not null,
                           vch_unitname         varchar(6)           null,
                           ch_numtype           char(1)              null,
                           num_default          numeric(10,2)        null,
                           constraint PK_SELROFEN_BT_DISH_UNIT primary key (ch_unitno)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_dish_spec'");
                    if (recordCount == 0)
                    {
                        // The key is dish and spec, so each dish has one price row for each spec.
                        // Each row here becomes one row of the second half of v_bt_dish.
                        // int_material_rate is an optional int here.
                        db.Execute(@"create table  selrofen_bt_dish_spec (
                           ch_dishno            varchar(7)              not null,
                           vch_spec             varchar(20)          not null,
                           num_price1           numeric(10,2)        null,
                           num_m_price1         numeric(10,2)        null,
                           int_material_rate    int                  null,
                           num_outprice         numeric(18,2)        null,
                           constraint PK_selrofen_bt_dish_spec primary key (ch_dishno,vch_spec)
                        )");
                    }

                    // int_dish_deduct is numeric(10,2) despite its prefix, so it keeps two
                    // decimals like num_dish_deduct. shelf_state is NOT NULL with '0' as default,
                    // and vch_dcb_code is limited to five characters.
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_dish'");
                    if (recordCount == 0)
                    {
                        // num_price1 and num_m_price1 are NOT NULL with default 0, so a dish
                        // without a price is stored at 0.00. Dishes with several specs are
                        // expected in selrofen_bt_dish_spec, which v_bt_dish joins below.
                        db.Execute(@"create table  selrofen_bt_dish (
                           ch_dishno            varchar(7)              not null,
                           vch_subno            varchar(20)          null,
                           vch_dishname         varchar(30)          null,
                           vch_spell            varchar(15)          null,
                           vch_english          varchar(40)          null,
                           ch_seriesno          varchar(2)              null,
                           ch_typeno            varchar(4)              null,
                           ch_unitno            varchar(3)              null,
                           vch_spec             varchar(20)          null,
                           num_price1           numeric(10,2)        not null default 0,
                           num_m_price1         numeric(10,2)        not null default 0,
                           ch_stopflag          char(1)              not null default 'N',
                           ch_suitflag          char(1)              not null default 'N',
                           ch_curflag           char(1)              not null default 'N',
                           ch_discount          char(1)              not null default 'N',
                           ch_downflag          char(1)              not null default 'Y',
                           vch_explain          varchar(254)         null,
                           ch_hqflag            char(1)              not null default 'N',
                           ch_dishflag          char(1)              null,
                           ch_dishtype          char(1)              null,
                           num_dish_deduct      numeric(10,2)        null,
                           int_dish_deduct      numeric(10,2)        null,
                           dt_build             timestamp(0) without time zone             null,
                           ch_often             char(1)              not null default 'N',
                           num_dish_point       numeric(10,2)        null,
                           vch_dcb_code         varchar(5)           null,
                           ch_itemflag          char(1)              not null default 'N',
                           ch_materialno        varchar(7)              null,
                           ch_halfflag          char(1)              not null DEFAULT 'N',
                           num_outprice         numeric(18, 2)       null,
                           ch_electscale        char(1)              not null default 'N',
                           ch_downpoint         char(1)              not null default 'N',
                           shelf_state          char(1)              not null default '0',
                           constraint PK_SELROFEN_BT_DISH primary key (ch_dishno)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_dish_suititem'");
                    if (recordCount == 0)
                    {
                        // num_num is numeric(10) with no scale, so it stores whole numbers only:
                        // 1.5 is rounded to 2 and 2.4 to 2. The key is item number together with
                        // suit number, so the same item number can be used in different suits.
                        db.Execute(@"create table  selrofen_bt_dish_suititem (
                           int_suititem         int                  not null,
                           ch_suitno            varchar(7)              not null,
                           vch_suititemname     varchar(30)          null,
                           num_num              numeric(10)          null,
                           constraint PK_selrofen_bt_dish_suititem primary key (int_suititem, ch_suitno)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_dish_suit'");
                    if (recordCount == 0)
                    {
                        // int_flowID is a plain int key, so inserts must supply it. ch_suitno and
                        // ch_dishno are required, and ch_default is NOT NULL with 'N' as default.
                        // The change columns, the added price and the suit item may be null.
                        db.Execute(@"create table  selrofen_bt_dish_suit (
                           int_flowID           int                  not null,
                           ch_suitno            varchar(7)              not null,
                           ch_dishno            varchar(7)              not null,
                           vch_spec             varchar(20)          null,
                           num_num              numeric(10,2)        null,
                           ch_dishno_change     varchar(7)              null,
                           vch_spec_change      varchar(20)          null,
                           num_num_change       numeric(10,2)        null,
                           num_price_add        numeric(10,2)        null,
                           int_suititem         int                  null,
                           ch_default           char(1)              not null default 'N',
                           constraint PK_SELROFEN_BT_DISH_SUIT primary key (int_flowID)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_cp_memo_type'");
                    if (recordCount == 0)
                    {
                        // ch_sheetmemo defaults to 'N'. ch_multiselect is added by the ALTER after
                        // this block, so that ALTER must stay below this CREATE.
                        db.Execute(@"create table  selrofen_cp_memo_type (
                           ch_typeno            varchar(2)              not null,
                           vch_typename         varchar(16)          not null,
                           ch_sheetmemo         char(1)              null default 'N',
                           constraint PK_SELROFEN_CP_MEMO_TYPE primary key (ch_typeno)
                        )");
                    }
                    // Whether a memo type's memos may be chosen together, which the practice dialogs read.
                    db.Execute("alter table selrofen_cp_memo_type add column if not exists ch_multiselect char(1) null default 'N'");

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_cp_memo'");
                    if (recordCount == 0)
                    {
                        // ch_no is the key. vch_spell holds four characters and vch_py fifteen.
                        // num_price defaults to 0, and ch_qtyflag is required with 'N' as default.
                        db.Execute(@"create table  selrofen_cp_memo (
                           ch_no                varchar(4)              not null,
                           vch_print_memo       varchar(40)          not null,
                           ch_typeno            varchar(2)              null,
                           num_price            numeric(10,2)        null default 0,
                           vch_spell            varchar(4)           null,
                           ch_qtyflag           char(1)              not null default 'N',
                           vch_py               varchar(15)             null,
                           constraint PK_SELROFEN_CP_MEMO primary key (ch_no)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_cp_dish_memo'");
                    if (recordCount == 0)
                    {
                        // The key is dish, memo type and memo number, so one dish may carry the
                        // same memo number under different types. All key columns and vch_memo are
                        // required, and num_price may be null.
                        db.Execute(@"create table  selrofen_cp_dish_memo (
                           ch_dishno            varchar(7)              not null,
                           vch_memo             varchar(40)          not null,
                           num_price            numeric(10,2)        null,
                           ch_memono            varchar(4)              not null,
                           ch_type              varchar(4)            not  null,
                           constraint PK_SELROFEN_CP_DISH_MEMO primary key (ch_dishno, ch_type, ch_memono) 
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_dish_special'");
                    if (recordCount == 0)
                    {
                        // A SERIAL-keyed special price for a dish and spec, with a date range, a
                        // time range and one flag column for each weekday. num_price1 and
                        // dt_operdate are required without defaults. num_m_price1 falls back to
                        // 0.00, ch_state and the two member flags to 'N', and MemberDay to 1.
                        // IsMemberDay, MemberBirthday and MemberDay are stored in lower case.
                        db.Execute(@"CREATE TABLE  selrofen_bt_dish_special(
                    int_flowID SERIAL primary key ,
                    ch_dishno varchar(7) NOT NULL,
                    vch_spec varchar(20) NULL,
                    num_price1 numeric(10, 2) NOT NULL,
                    num_m_price1 numeric(10, 2) NOT NULL DEFAULT(0.00),
                    dt_begin timestamp(0) without time zone NOT NULL,
                    dt_end timestamp(0) without time zone NOT NULL,
                    dt_starttime timestamp(0) without time zone NOT NULL,
                    dt_endtime timestamp(0) without time zone NOT NULL,
                    ch_sun char(1) NULL,
                    ch_mon char(1) NULL,
                    ch_tues char(1) NULL,
                    ch_wed char(1) NULL,
                    ch_thurs char(1) NULL,
                    ch_friday char(1) NULL,
                    ch_sat char(1) NULL,
                    ch_no varchar(12) NULL,
                    ch_m_typeno varchar(12) NULL,
                    ch_state char(1) NOT NULL DEFAULT ('N'),
                    vch_operid varchar(6) NULL,
                    dt_operdate timestamp(0) without time zone NOT NULL,
                      IsMemberDay CHAR(1) DEFAULT ('N'), 
                      MemberBirthday CHAR(1) DEFAULT ('N'), 
                      MemberDay INT DEFAULT 1
                )");
                    }
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_reason'");
                    if (recordCount == 0)
                    {
                        // Reasons are SERIAL-keyed with a required text and type. Nothing is
                        // unique apart from the key, so the same reason can be stored twice under
                        // one type.
                        db.Execute(@"create table  selrofen_bt_reason (
                           int_flowID           SERIAL primary key ,
                           vch_reason           varchar(50)          not null,
                           vch_type             varchar(20)          not null
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_stbr_material'");
                    if (recordCount == 0)
                    {
                        // ch_materialno is the key. The name and the series, type and unit codes
                        // are required, and most flags are NOT NULL with 'N' as default, so an
                        // insert can leave them out. num_material_unit_rate defaults to 1, and
                        // num_max, num_min and num_price to 0. num_price, stock_price and
                        // num_lastprice keep four decimals.
                        db.Execute(@"
            CREATE TABLE  t_stbr_material
            (
                ch_materialno varchar(7) NOT NULL,
                vch_subno varchar(20) NULL,
                vch_materialname varchar(30) NOT NULL,
                vch_spell varchar(15) NULL,
                vch_spec varchar(20) NULL,
                ch_material_seriesno varchar(2) NOT NULL,
                ch_material_typeno varchar(4) NOT NULL,
                ch_material_unitno varchar(3) NOT NULL,
                ch_material_stock_unitno varchar(3) NULL,
                ch_material_sales_unitno varchar(3) NULL,
                num_material_unit_rate numeric(10, 2) NOT NULL DEFAULT (1),
                num_max numeric(10, 2) NOT NULL DEFAULT (0),
                num_min numeric(10, 2) NOT NULL DEFAULT (0),
                ch_store2_flag char(1) NOT NULL DEFAULT ('N'),
                ch_auto_subtract char(1) NOT NULL DEFAULT ('N'),
                ch_half char(1) NOT NULL DEFAULT ('N'),
                ch_stopflag varchar(1) NOT NULL DEFAULT ('N'),
                num_price numeric(18, 4) NOT NULL DEFAULT (0),
                ch_providerno varchar(4) NULL,
                ch_downflag char(1) NOT NULL DEFAULT ('N'),
                ch_stock char(1) NOT NULL DEFAULT ('N'),
                ch_backnum char(1)NOT NULL DEFAULT ('N'),
                ch_ygyh char(1) NOT NULL DEFAULT ('N'),
                ch_planflag char(1) NOT NULL DEFAULT ('N'),
                ch_kiloflag char(1) NOT NULL DEFAULT ('N'),
                ch_transflag char(1) NOT NULL DEFAULT ('N'),
                ch_stockselfflag char(1) NOT NULL DEFAULT ('N'),
                ch_send_unitno varchar(4) NULL,
                num_send_rate numeric(10, 2) NULL,
                ch_min_unitno varchar(3) NULL,
                num_min_rate numeric(10, 2) NULL,
                ch_deptno varchar(2) NULL,
                stock_price numeric(10, 4) NULL,
                ch_defaultdept varchar(2) NULL,
                num_lastprice numeric(12,4) null,
                constraint PK_t_stbr_material primary key (ch_materialno)
            )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_stbr_material_unit'");
                    if (recordCount == 0)
                    {
                        // Material units: a three-character key with a required name of up to six
                        // characters.
                        db.Execute(@"CREATE TABLE  t_stbr_material_unit
              (
	            ch_material_unitno varchar(3) NOT NULL PRIMARY KEY,
	            vch_material_unitname varchar(6) NOT NULL
              ) ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_stbr_material_series'");
                    if (recordCount == 0)
                    {
                        // Material series: a two-character key with a required name of up to 20
                        // characters.
                        db.Execute(@"CREATE TABLE  t_stbr_material_series(
                ch_material_seriesno varchar(2) NOT NULL PRIMARY KEY,
                vch_material_seriesname varchar(20) NOT NULL)");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_stbr_material_type'");
                    if (recordCount == 0)
                    {
                        // Material types carry their series code, which is required. The
                        // four-character type code is the key.
                        db.Execute(@"CREATE TABLE  t_stbr_material_type
            (
            ch_material_typeno varchar(4) NOT NULL PRIMARY KEY,
            vch_material_typename varchar(20) NOT NULL,
            ch_material_seriesno varchar(2) NOT NULL
            )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_dish_warn'");
                    if (recordCount == 0)
                    {
                        // SERIAL-keyed, with ch_dishno, dt_operdate and dt_end required. num_awoke
                        // starts at 0 and ch_typeflag at 'N'. num_warn and num_sale keep two
                        // decimals.
                        db.Execute(@"create table  selrofen_u_dish_warn (
                           int_flowID           SERIAL primary key ,
                           ch_dishno            varchar(7)              not null,
                           vch_spec             varchar(20)          null,
                           num_warn             numeric(10,2)        null,
                           num_sale             numeric(10,2)        null,
                           vch_operID           varchar(6)           null,
                           dt_operdate          timestamp(0) without time zone             not null,
                           dt_end               timestamp(0) without time zone             not null,
                           ch_state             char(1)              null,
                           vch_cancel           varchar(6)           null,
                           dt_cancel            timestamp(0) without time zone             null,
                           ch_typeflag          char(1)              null default 'N',
                           vch_memo             varchar(200)         null,
                           num_awoke            numeric(10, 2)       NULL DEFAULT 0,
                            dt_update            timestamp(0) without time zone             null
                        )");
                    }

                    // If selrofen_u_table already exists, the CREATE is skipped and only the ALTER
                    // after it runs, which gives an older table the four extra columns.
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_table'");
                    if (recordCount == 0)
                    {
                        // vch_memo here is 500 characters, while the temporary copy
                        // selrofen_u_tmp_table allows 40. Moving a row from this table into the
                        // temporary one can fail on long memos.
                        db.Execute(@"create table  selrofen_u_table (
                           ch_billno            varchar(15)             not null,
                           ch_tableno           varchar(4)              not null,
                           ch_state             char(1)              null,
                           int_person           int                  null,
                           vch_memo             varchar(500)          null,
                           vch_operID           varchar(6)           null,
                           dt_operdate          timestamp(0) without time zone             null,
                           vch_cancel           varchar(6)           null,
                           dt_cancel            timestamp(0) without time zone             null,
                           int_print            int                  null,
                           num_cost             numeric(10,2)        null,
                           ch_payno             varchar(15)             null,
                           num_deposit          numeric(10,2)        null,
                           ch_continue          varchar(15)             null,
                           ch_workno            varchar(20)          null,
                           ch_wayno            varchar(2)          null,
                           ch_upflag            char(1)              null default 'N',
                           UUID                 uuid     not null,
                            ch_origin varchar(2) null DEFAULT 'XX',
                           constraint PK_SELROFEN_U_TABLE primary key (ch_billno, ch_tableno)
                        )");
                    }
                    // The columns the bill's table entity (OrderTable) writes beside the table's own.
                    db.Execute("alter table selrofen_u_table add column if not exists vch_markid varchar(6) null, add column if not exists vch_waiter varchar(6) null, add column if not exists billnomemo varchar(100) null, add column if not exists vch_banquettypeno varchar(2) null");

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_master'");
                    if (recordCount == 0)
                    {
                        // ch_billno is the key, and UUID is required without a default. ch_busmode
                        // and ch_business default to '1', ch_upflag to 'N', and int_flowNo to 0,
                        // while ch_bustype must be given. The ALTER after this block adds the
                        // online bill number and discount memo.
                        db.Execute(@"create table  selrofen_u_master (
                           ch_billno            varchar(15)             not null,
                           ch_state             char(1)              null,
                           ch_workno            varchar(20)          null,
                           vch_operID           varchar(6)           null,
                           dt_operdate          timestamp(0) without time zone             null,
                           vch_cancel           varchar(6)           null,
                           dt_cancel            timestamp(0) without time zone             null,
                           int_hangbillno       int                  null,
                           vch_disproject       varchar(40)          null,
                           ch_main_tableno      varchar(4)              null,
                           ch_busmode           char(1)              not null default '1',
                           ch_bustype           varchar(2)              not null,
                           ch_upflag            char(1)              not null default 'N',
                           int_flowNo           int                  null default 0,
                           ch_business          char(1)              null default '1',
                           UUID                 uuid     not null,
                           constraint PK_SELROFEN_U_MASTER primary key (ch_billno)
                        )");
                    }
                    // The columns the bill entity (OrderMaster) writes beside the table's own.
                    db.Execute("alter table selrofen_u_master add column if not exists ch_billnoonline varchar(50) null, add column if not exists vch_discountmemo varchar(500) null");

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_orderdish'");
                    if (recordCount == 0)
                    {
                        // The lines of bills, with a SERIAL int_flowID. Only ch_billno, ch_tableno
                        // and int_id are required. num_amount, num_changamt, num_mcount and
                        // num_allowance default to 0, and ch_alreadypay, ch_upflag and several
                        // special flags to 'N'. The columns after ch_pageflag, and those added by
                        // the ALTER below, are not part of v_u_orderdish.
                        db.Execute(@"create table  selrofen_u_orderdish (
                            int_flowID           SERIAL primary key ,
                            ch_billno            varchar(15)             not null,
                            ch_tableno           varchar(4)              not null,
                            int_id               int                  not null,
                            ch_dishno            varchar(7)              null,
                            vch_spec             varchar(20)          null,
                            num_num              numeric(10,2)        null,
                            num_back             numeric(10,2)        null,
                            num_price            numeric(10,2)        null,
                            num_price_org        numeric(10,2)        null,
                            num_price_add        numeric(10,2)        null,
                            int_discount         int                  null,
                            vch_memberno         varchar(20)          null,
                            ch_consult           char(1)              null,
                            ch_suitflag          char(1)              null,
                            ch_suitno            varchar(7)              null,
                            ch_specialflag       char(1)              null,
                            ch_faviurable        char(1)              null,
                            ch_presentflag       char(1)              null,
                            ch_hungflag          char(1)              null,
                            vch_operID           varchar(6)           null,
                            dt_operdate          timestamp(0) without time zone             null,
                            vch_computer         varchar(30)          null,
                            ch_payno             varchar(15)             null,
                            wirless_no           varchar(10)          null,
                            vch_orspe            varchar(20)          null,
                            ch_ordishno          varchar(7)              null,
                            ch_saveflag          char(1)              null,
                            ch_alreadypay        char(1)              null default 'N',
                            parent_flowid        int                  null,
                            ch_upflag            char(1)              null default 'N',
                            int_suititem         int                  null,
                            num_price_add_suit   decimal(18,2)        null,
                            ch_dishflag          varchar(1)           null,
                            vch_table_print      char(1)              null,
                            ch_hand              char(1)              null,
                            ch_orderstate        char(1)              NULL,
                            dt_orderdate         timestamp(0) without time zone             NULL,
                            vch_chktext          varchar(200)         NULL,
                            num_amount           numeric(10, 2)       NULL DEFAULT (0),
                            ch_specialflag_m     char(1)              NULL DEFAULT ('N'),
                            ch_mcountflag        char(1)              NULL DEFAULT ('N'),
                            num_mcount           numeric(18, 2)       NULL DEFAULT (0.00),
                            ch_allowanceflag     char(1)              NULL DEFAULT ('N'),
                            ch_allowanceno       varchar(20)             NULL,
                            num_allowance        numeric(18, 2)       NULL DEFAULT (0.00),
                            int_oldid            int NULL,
                            num_changamt         decimal(18, 2)       NULL DEFAULT (0),
                            num_price_org1       numeric(10, 2)       NULL,
                            ch_pageflag          char(1)              NULL,
                            vch_posno varchar(30) null,
                            vch_reason varchar(60) null,
                            UUID uuid NOT NULL DEFAULT ('00000000-0000-0000-0000-000000000000'),
                            ch_kitchenPrintFlag  char(1)              NULL DEFAULT ('0')
                        )");
                    }
                    // The columns the dish line entity (OrderDish) writes beside the table's own.
                    db.Execute("alter table selrofen_u_orderdish add column if not exists num_weight numeric(18, 3) null, add column if not exists num_imbalance numeric(18, 2) null, add column if not exists vch_lscseriesno varchar(2) null, add column if not exists kz_flowid varchar(50) null, add column if not exists num_price_suit numeric(18, 2) null, add column if not exists int_barcode int null, add column if not exists num_received numeric(18, 2) null, add column if not exists num_suit_received numeric(18, 2) null, add column if not exists is_replenish char(1) null, add column if not exists cook_batch_mark_no varchar(30) null, add column if not exists is_tea_fee char(1) null");

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_orderdish_memo'");
                    if (recordCount == 0)
                    {
                        // The key and defaults match selrofen_u_tmp_orderdish_memo, except that
                        // num_price_add is numeric(10,2) rather than (12,2), ch_type is missing
                        // and UUID is required. A temp row with a num_price_add of 100000000.00 or
                        // more cannot be copied here.
                        db.Execute(@"create table  selrofen_u_orderdish_memo (
                ch_billno varchar(15) NOT NULL,
                ch_tableno varchar(4) NOT NULL,
                int_id smallint NOT NULL,
                int_pm_id smallint NOT NULL,
                vch_print_memo varchar(50) NULL,
                num_price_add numeric(10, 2) NOT NULL DEFAULT (0),
                num_num numeric(10, 2) NOT NULL DEFAULT (1),
                num_back numeric(10, 2) NOT NULL DEFAULT (0),
                ch_hand char(1) NOT NULL DEFAULT ('N'),
                ch_qtyflag char(1) NOT NULL DEFAULT ('N'),
                ch_no varchar(4) NULL,
                ch_upflag char(1) NULL DEFAULT ('N'),
                ch_materialflag char(1) NOT NULL DEFAULT ('N'),
                UUID uuid NOT NULL ,
                constraint PK_selrofen_u_orderdish_memo primary key (ch_billno,ch_tableno,int_id,int_pm_id)
            )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_orderdish_log'");
                    if (recordCount == 0)
                    {
                        // SERIAL-keyed, with ch_type required. OrderDishId and UUID are both uuid
                        // columns without defaults, so every insert must supply both. num_qty and
                        // num_amt start at 0, and ch_upflag at 'N'.
                        db.Execute(@"CREATE TABLE  selrofen_u_orderdish_log
                (
                int_flowID SERIAL primary key ,
                ch_type varchar (4) NOT NULL,
                vch_impower varchar (6) NULL,
                vch_reason varchar (60) NULL,
                vch_operID varchar (6) NULL,
                dt_operdate timestamp(0) without time zone NULL,
                vch_memberno varchar (30) NULL,
                ch_hqflag char (1) NULL,
                vch_memo varchar (80) NULL,
                int_orderflow int NULL,
                int_backflow int NULL,
                num_qty numeric(10, 2) NULL DEFAULT (0),
                num_amt numeric(10, 2) NULL DEFAULT (0),
                ch_upflag char(1) NULL DEFAULT ('N'),
                OrderDishId uuid NOT NULL ,
                UUID                 uuid     not null
                )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_checkout_master'");
                    if (recordCount == 0)
                    {
                        // ch_payno is the key, so each payment number has one header, and
                        // ch_billno and ch_tableno are required. The amounts default to 0 and
                        // ch_upflag to 'N'. num_allowance is NOT NULL with 0 as default. vch_posno
                        // is 32 characters here, while selrofen_u_orderdish keeps 30. UUID is
                        // required.
                        db.Execute(@"create table   selrofen_u_checkout_master (
                           ch_payno             varchar(15)             not null,
                           ch_billno            varchar(15)             not null,
                           ch_tableno           varchar(4)              not null,
                           num_cost             numeric(10,2)        null default 0,
                           num_discount         numeric(10,2)        null default 0,
                           num_present          numeric(10,2)        null default 0,
                           num_pay_discount     numeric(10,2)        null default 0,
                           ch_state             char(1)              null,
                           vch_operID           varchar(6)           null,
                           dt_operdate          timestamp(0) without time zone             null,
                           vch_cancel           varchar(6)           null,
                           dt_cancel            timestamp(0) without time zone             null,
                           vch_computer         varchar(40)          null,
                           num_gift             numeric(10,2)        null default 0,
                           num_invoice          numeric(10,2)        null default 0,
                           ch_bustype           varchar(2)              null,
                           ch_giftflag          char(1)              null,
                           ch_upflag            char(1)              null default 'N',
                           dt_date              timestamp(0) without time zone             null,
                           vch_memberno         varchar(30)          NULL,
                           ch_hq                char(1)              NULL,
                           ch_unpayno           varchar(30)          NULL,
                           UUID uuid NOT NULL ,
                           num_allowance        NUMERIC(12,2)        not null default 0,
                           vch_posno varchar(32) null, 
                            ch_getfoodno         varchar(10)           null,
                           constraint PK_SELROFEN_U_CHECKOUT_MASTER primary key (ch_payno)
                        )");
                    }
                    // The columns the checkout entity (CheckoutMaster) writes beside the table's own.
                    db.Execute("alter table selrofen_u_checkout_master add column if not exists num_service numeric(18, 2) null, add column if not exists vch_reason varchar(500) null, add column if not exists kztradeno varchar(100) null, add column if not exists sx_id varchar(100) null, add column if not exists num_received numeric(18, 2) null");

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_checkout_detail'");
                    if (recordCount == 0)
                    {
                        // Pay lines are SERIAL-keyed and tied to a header only through ch_payno,
                        // which is required together with ch_paymodeno. ch_payno is not unique
                        // here, so one payment can have several lines, one for each pay mode used.
                        // UUID is required. num_rate keeps four decimals and num_buyamt four.
                        db.Execute(@"create table  selrofen_u_checkout_detail (
                           int_flowID           SERIAL primary key ,
                           ch_payno             varchar(15)             not null,
                           ch_paymodeno         varchar(2)              not null,
                           num_rate             numeric(18,4)        null,
                           num_payamount        numeric(10,2)        null,
                           num_change           numeric(10,2)        null,
                           num_change_rmb       numeric(10,2)        null,
                           num_amount_diff      numeric(10,2)        null,
                           num_realamount       numeric(10,2)        null,
                           num_face             numeric(10,2)        null,
                           vch_voucherno        varchar(30)          null,
                           num_card_remain      numeric(10,2)        null,
                           num_card_point       numeric(10,2)        null,
                           num_point            numeric(10,2)        null,
                           ch_hqflag            char(1)              null,
                           vch_operID           varchar(6)           null,
                           dt_operdate          timestamp(0) without time zone             null,
                           vch_computer         varchar(40)          null,
                           ch_upflag            char(1)              null default 'N',
                           ch_errordeal         char(1)              null,
                           vch_no               varchar(20)          null,
                           vch_cardno           varchar(30)          NULL,
                           vch_memo             varchar(60)          NULL,
                           ch_kind              char(1)              NULL,
                           vch_alitoken         varchar(255)         NULL DEFAULT (''),
                           ch_offline_wxpayflag char(1)              NULL,
                           UUID uuid NOT NULL,
                           num_payrealamount NUMERIC(18,2)  NULL ,
                            vch_vouchername varchar(36) null,
                            num_buyamt numeric(12,4) null,
                           vch_posno varchar(32) null
                        )");
                    }
                    // The columns the pay line entity (CheckoutDetail) writes beside the table's own.
                    db.Execute("alter table selrofen_u_checkout_detail add column if not exists wx_sub_openid varchar(100) null, add column if not exists kztradeno varchar(100) null, add column if not exists num_received numeric(18, 2) null");

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_cp'");
                    if (recordCount == 0)
                    {
                        // int_print_id is the only required column besides the SERIAL key.
                        // ch_nocomplete defaults to '0', num_dinner to 1, and ch_trans and
                        // ch_finishflag to 'N'. vch_tablename holds up to 255 characters, while
                        // vch_tablename_master holds 20.
                        db.Execute(@"create table  selrofen_u_cp (
                           int_flowID           SERIAL              primary key ,
                           int_print_id         int                  not null,
                           vch_name             varchar(20)          null,
                           vch_type             varchar(16)          null,
                           ch_billno            varchar(15)             null,
                           ch_tableno           varchar(4)              null,
                           vch_tablename        varchar(255)         null,
                           vch_tablename_master varchar(20)          null,
                           int_table            int                  null,
                           vch_waitid           varchar(10)          null,
                           vch_waiter           varchar(20)          null,
                           vch_operID           varchar(10)          null,
                           vch_opername         varchar(20)          null,
                           int_person           int                  null,
                           num_amount           numeric(10,2)        null,
                           ch_tablename_out     varchar(40)          null,
                           int_space            int                  null,
                           dt_operdate          timestamp(0) without time zone             null,
                           ch_flag              char(1)              null,
                           dt_printdate         timestamp(0) without time zone             null,
                           ch_nocomplete        char(1)              null default '0',
                           dt_orderdate         timestamp(0) without time zone             null,
                           int_count            int                  null,
                           int_print_id_renbenor     int                  null,
                           vch_sheetmemo        varchar(200)         null,
                           vch_memo             varchar(40)          null,
                           num_dinner           int                  null default 1,
                           ch_trans             char(1)              NULL DEFAULT 'N',
                           ch_finishflag        char(1)              NULL DEFAULT 'N',
                           ch_workno            varchar(20)          NULL
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_cp_detail'");
                    if (recordCount == 0)
                    {
                        // The key is int_flowID with int_id, both plain ints without sequences, so
                        // inserts supply both. ch_dishno is also required. The suit amounts
                        // default to 0. The flags default to 'N', except ch_consult, which
                        // defaults to '0'.
                        db.Execute(@"create table   selrofen_u_cp_detail (
                           int_flowID           int                  not null,
                           int_id               int                  not null,
                           int_orderid          int                  null,
                           ch_billno            varchar(15)          null,
                           ch_tableno           varchar(10)          null,
                           ch_dishno            varchar(7)              not null,
                           vch_dishname         varchar(30)          null,
                           vch_english          varchar(40)          null,
                           vch_spec             varchar(20)          null,
                           vch_unit             varchar(6)           null,
                           num_num              numeric(10,2)        null,
                           num_price            numeric(10,2)        null,
                           int_barcode          int                  null,
                           num_price_add        numeric(10,2)        null,
                           ch_suitflag          char(1)              null,
                           ch_presentflag       char(1)              null,
                           cp_suit_name         varchar(60)          null,
                           vch_serice           varchar(30)          null,
                           vch_type             varchar(30)          null,
                           vch_waitid           varchar(10)          null,
                           vch_waiter           varchar(20)          null,
                           int_flowid_master    int                  null,
                           suitname             varchar(60)          null,
                           vch_memo             varchar(50)          null,
                           num_suitflag         numeric(10,2)        null default 0,
                           num_suitflag_price   numeric(10,2)        null default 0,
                           num_suitflag_amt     numeric(10,2)        null default 0,
                           dt_orderdate         timestamp(0) without time zone             null,
                           vch_chktext          varchar(200)         null,
                           vch_dinname          varchar(60)          null,
                           cp_suit_name_english varchar(40)          null,
                           suitname_english     varchar(40)          null,
                           vch_dinname_english  varchar(40)          null,
                           suit_unitname        varchar(6)           NULL,
                           ch_faviurable        char(1)              NULL default 'N',
                           ch_specialflag       char(1)              NULL default 'N',
                           ch_consult           char(1)              NULL default '0',
                           ch_allowanceflag     char(1)              NULL default 'N',
                           ch_mcountflag        char(1)              NULL default 'N',
                           constraint PK_SELROFEN_U_CP_DETAIL primary key (int_flowID, int_id)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_bt_dish_promotion_master'");
                    if (recordCount == 0)
                    {
                        // ch_sheetno is the key, so each sheet names one dish and spec. num_amt is
                        // required with 0 as default. dt_begin and dt_end are required, while
                        // dt_begintime and dt_endtime may be null. ch_state, ch_stop and ch_trans
                        // default to 'N'.
                        db.Execute(@"CREATE TABLE  t_bt_dish_promotion_master
                                (
                                  ch_sheetno VARCHAR(16) NOT NULL ,
                                  ch_dishno VARCHAR(7) NOT NULL ,
                                  vch_spec VARCHAR(20) NULL ,
                                  num_amt NUMERIC(10, 2) NOT NULL DEFAULT ( 0 ) ,
                                  dt_begintime timestamp(0) without time zone NULL ,
                                  dt_endtime timestamp(0) without time zone NULL ,
                                  dt_begin timestamp(0) without time zone NOT NULL ,
                                  dt_end timestamp(0) without time zone NOT NULL ,
                                  ch_state CHAR(1) NULL DEFAULT ( 'N' ) ,
                                  vch_audit VARCHAR(6) NULL ,
                                  dt_audit timestamp(0) without time zone NULL ,
                                  vch_operid VARCHAR(6) NULL ,
                                  dt_operdate timestamp(0) without time zone NULL ,
                                  ch_stop CHAR(1) NULL DEFAULT ( 'N' ) ,
                                  ch_trans CHAR(1) NULL DEFAULT ( 'N' ) ,
                                  ch_sun CHAR(1) NULL ,
                                  ch_mon CHAR(1) NULL ,
                                  ch_tues CHAR(1) NULL ,
                                  ch_wed CHAR(1) NULL ,
                                  ch_thurs CHAR(1) NULL ,
                                  ch_friday CHAR(1) NULL ,
                                  ch_sat CHAR(1) NULL ,
                                  CONSTRAINT PK_T_BT_DISH_PROMOTION_MASTER PRIMARY KEY ( ch_sheetno )
                                )    ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_bt_dish_promotion_detail'");
                    if (recordCount == 0)
                    {
                        // The key is the sheet number with a line id, so a sheet can list several
                        // dishes. ch_dishno is not in the key, so the same dish can appear on two
                        // lines of one sheet.
                        db.Execute(@"CREATE TABLE  t_bt_dish_promotion_detail(
	                                ch_sheetno varchar(16) NOT NULL,
	                                int_id int NOT NULL,
	                                ch_dishno varchar(7)  NOT NULL,
	                                vch_spec varchar(20)  NULL,
	                                num_num numeric(10, 2) NULL,
                                 CONSTRAINT PK_T_BT_DISH_PROMOTION_DETAIL PRIMARY KEY  
                                (
	                                ch_sheetno ,
	                                int_id 
                                ) 
                                ) ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_project'");
                    if (recordCount == 0)
                    {
                        // The project number is the key. The name, both date bounds and both time
                        // bounds are required, and the weekday flags may be null.
                        db.Execute(@"CREATE TABLE  selrofen_bt_project(
                ch_projectno varchar(16) NOT NULL PRIMARY KEY,
                vch_projectname varchar(30) NOT NULL,
                dt_begin timestamp(0) without time zone NOT NULL,
                dt_end timestamp(0) without time zone NOT NULL,
                dt_begintime timestamp(0) without time zone NOT NULL,
                dt_endtime timestamp(0) without time zone NOT NULL,
                ch_dishflag char(1) NULL,
                ch_sun char(1) NULL,
                ch_mon char(1) NULL,
                ch_tues char(1) NULL,
                ch_wed char(1) NULL,
                ch_thurs char(1) NULL,
                ch_friday char(1) NULL,
                ch_sat char(1) NULL) ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_project_detail'");
                    if (recordCount == 0)
                    {
                        // One discount for each project and dish type pair, given as a required
                        // int.
                        db.Execute(@"CREATE TABLE  selrofen_bt_project_detail(
                ch_projectno varchar(16) NOT NULL,
                ch_typeno varchar(4) NOT NULL,
                int_discount int NOT NULL,
                CONSTRAINT pk_selrofen_bt_project_detail PRIMARY KEY (ch_projectno, ch_typeno)
            )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_togo'");
                    if (recordCount == 0)
                    {
                        // ch_billno is the key, and UUID is required without a default.
                        // num_allowance and ws_flag are NOT NULL but fall back to 0 and 'N'. The
                        // money columns default to 0 and ch_origin to 'XX'. The ALTER after this
                        // block adds the online number, discount memo, forecast change amount and
                        // takeaway and print flags.
                        db.Execute(@" CREATE TABLE  selrofen_u_togo
                                (
                                  ch_billno VARCHAR(15)  NOT NULL ,
                                  num_cost NUMERIC(10, 2) NULL DEFAULT ( 0 ) ,
                                  num_discount NUMERIC(10, 2) NULL DEFAULT ( 0 ) ,
                                  num_present NUMERIC(10, 2) NULL DEFAULT ( 0 ) ,
                                  num_blotout NUMERIC(10, 2) NULL DEFAULT ( 0 ) ,
                                  num_intend NUMERIC(10, 2) NULL DEFAULT ( 0 ) ,
                                  vch_togo_operID VARCHAR(6) NULL ,
                                  vch_address VARCHAR(500) NULL ,
                                  vch_person VARCHAR(50) NULL ,
                                  vch_tel VARCHAR(20) NULL ,
                                  vch_operID VARCHAR(6) NULL ,
                                  dt_operdate timestamp(0) without time zone NULL ,
                                  dt_deliver timestamp(0) without time zone NULL ,
                                  ch_payflag CHAR(1) NULL DEFAULT ( 'N' ) ,
                                  ch_payno VARCHAR(15) NULL ,
                                  ch_upflag CHAR(1) NULL DEFAULT ( 'N' ) ,
                                  vch_memo VARCHAR(200) NULL ,
                                  ch_wxpayno VARCHAR(100) NULL ,
                                  ch_state CHAR(1) NULL ,
                                  UUID                 uuid     not null,
                                  num_allowance NUMERIC(12,2) not null default 0,
                                  ws_flag char(1) not null default 'N',
                                    ch_origin varchar(2) NULL DEFAULT 'XX',
                                    ch_getfoodno varchar(10) NULL,
                                    daySeq varchar(50) NULL,
                                    vch_sm_sp_type varchar(20) DEFAULT '',
                                    dt_OrderDate timestamp(0) without time zone null,
                                    dt_diningtime timestamp(0) without time zone null,
                                  CONSTRAINT PK_selrofen_u_togo PRIMARY KEY ( ch_billno )
                                )");
                    }
                    // The columns the takeaway entity (UTogo) writes beside the table's own.
                    db.Execute("alter table selrofen_u_togo add column if not exists ch_billnoonline varchar(50) null, add column if not exists vch_discountmemo varchar(500) null, add column if not exists num_ForecastChangeAmt numeric(12,2) not null default 0, add column if not exists isTakeout char(1) null, add column if not exists is_print char(1) null");
                    // The deliveries of takeaway bills (ch_orderType 'DD' courier, 'CD' aggregator, 'WX'
                    // WeChat; ch_state '0' asked, '1' dispatched, '-1' failed), which the delivery
                    // services write and the takeaway screens read.
                    db.Execute("create table if not exists t_bt_dada_deliver_master (ch_billno varchar(15) not null, ch_payno varchar(15) null, num_deliverFee numeric(12,2) null default 0, num_fee numeric(12,2) null default 0, ch_deliveryNo varchar(50) null, ch_state varchar(2) null, dt_operdate timestamp(0) without time zone null, ch_errorMessage varchar(200) null, num_orderamount numeric(12,2) null default 0, ch_receiver_name varchar(50) null, ch_receiver_address varchar(500) null, ch_receiver_phone varchar(30) null, ch_upflag char(1) null default 'N', ch_branchNo varchar(20) null, ch_orderType varchar(4) null, ch_extOrderId varchar(100) null, ch_deliverSysType varchar(20) null, ch_deliverSysName varchar(50) null, order_status varchar(10) null, order_status_txt varchar(50) null, transporter_name varchar(50) null, transporter_phone varchar(30) null)");

                    // The online orders of the order queue (070's UTmpOrderdishQu columns and the
                    // branch of each, as the takeaway host's queue keeps them), which the branch
                    // server's queue service (035 UTmpOrderdishQuService) lists for the pads.
                    db.Execute(@"create table if not exists selrofen_u_tmp_orderdish_qu (
                                  int_flowID SERIAL primary key, ch_billno varchar(15) not null, ch_tableno varchar(4) not null,
                                  int_id int not null, ch_dishno varchar(20), vch_spec varchar(50), num_num numeric(18, 2),
                                  num_back numeric(18, 2), num_price numeric(18, 2), num_price_org numeric(18, 2),
                                  num_price_add numeric(18, 2), int_discount int, vch_memberno varchar(20), ch_consult varchar(1),
                                  ch_suitflag varchar(1), ch_suitno varchar(7), ch_specialflag varchar(1), ch_faviurable varchar(1),
                                  ch_presentflag varchar(1), ch_hungflag varchar(1), vch_operID varchar(6),
                                  dt_operdate timestamp(0) without time zone, vch_computer varchar(30), ch_payno varchar(15),
                                  wirless_no varchar(500), vch_orspe varchar(20), ch_ordishno varchar(7), ch_saveflag varchar(1),
                                  ch_alreadypay varchar(1), parent_flowid int, ch_upflag varchar(1), int_suititem int,
                                  num_price_add_suit numeric(18, 2), ch_dishflag varchar(1), vch_table_print varchar(1),
                                  ch_hand varchar(1), ch_orderstate varchar(1), dt_orderdate timestamp(0) without time zone,
                                  vch_chktext varchar(200), num_amount numeric(18, 2), ch_specialflag_m varchar(1), int_oldid int,
                                  num_changamt numeric(18, 2), ch_mcountflag varchar(1), num_mcount numeric(18, 2),
                                  ch_allowanceflag varchar(1), ch_allowanceno varchar(10), num_allowance numeric(18, 2),
                                  ch_bookno varchar(15), orderid varchar(50), status int not null default 0, mobile varchar(50),
                                  vch_dish_memo varchar(400), note varchar(400), vch_memo varchar(500), tablenumber varchar(50),
                                  people int, ch_sendflag varchar(1) not null default 'N', ch_billno_old varchar(20),
                                  ch_print varchar(1) not null default 'N', ch_deal varchar(1) not null default 'N', contact varchar(50),
                                  diningtime timestamp(0) without time zone, vch_address varchar(200), ch_payflag varchar(1),
                                  ch_wxpayno varchar(100), ch_paymode varchar(1), ch_state varchar(1), orderno varchar(50),
                                  ch_isread varchar(1), ch_memberno varchar(20), num_card_remain numeric(18, 2),
                                  num_card_point numeric(18, 2), num_point numeric(18, 2), back_reason varchar(100),
                                  DaySeq varchar(50), isTakeout varchar(50), num_disamt numeric(18, 2), ch_branchno varchar(20)
                                )");
                    // A refund the customer asks for, as the KB queue keeps it (RefundStatus, isUserCancel).
                    db.Execute("alter table selrofen_u_tmp_orderdish_qu add column if not exists RefundStatus int null, add column if not exists isUserCancel varchar(4) null");

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_dish_allowance'");
                    if (recordCount == 0)
                    {
                        // ch_allowanceno and ch_dishno are CHAR, which pads with spaces to the
                        // full width: 'A1' is stored as 'A1' followed by eight spaces. Comparisons
                        // between char values ignore that padding. vch_spec is part of the key and
                        // NOT NULL, with a default for inserts that leave it out.
                        db.Execute(@"CREATE TABLE  selrofen_bt_dish_allowance
                                    (
                                        ch_allowanceno CHAR(10) NOT NULL ,
                                        vch_allowancename VARCHAR(60) NULL ,
                                        ch_dishno CHAR(7) NOT NULL ,
                                        vch_spec VARCHAR(20) NOT NULL
                                                            DEFAULT ( '' ) ,
                                        dt_begin timestamp(0) without time zone NULL ,
                                        dt_end timestamp(0) without time zone NULL ,
                                        dt_starttime timestamp(0) without time zone NULL ,
                                        dt_endtime timestamp(0) without time zone NULL ,
                                        num_amount NUMERIC(18, 2) NULL ,
                                        num_send NUMERIC(18, 2) NULL ,
                                        ch_sun CHAR(1) NULL ,
                                        ch_mon CHAR(1) NULL ,
                                        ch_tues CHAR(1) NULL ,
                                        ch_wed CHAR(1) NULL ,
                                        ch_thurs CHAR(1) NULL ,
                                        ch_friday CHAR(1) NULL ,
                                        ch_sat CHAR(1) NULL ,
                                        ch_stopflag CHAR(1) NULL
                                                            DEFAULT ( 'N' ) ,
                                        vch_operID VARCHAR(6) NULL ,
                                        dt_operdate timestamp(0) without time zone NULL ,
                                        CONSTRAINT PK_SELROFEN_BT_DISH_ALLOWANCE_DETAIL PRIMARY KEY ( ch_allowanceno , ch_dishno , vch_spec  )
                                    )     
                                ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_dish_favourable'");
                    if (recordCount == 0)
                    {
                        // SERIAL-keyed, with no unique constraint on dish and spec, so one dish
                        // can carry several price rows with different date or time ranges.
                        // int_flowId_hq defaults to 0, and dt_operdate is required.
                        db.Execute(@"CREATE TABLE  selrofen_bt_dish_favourable
                                    (
                                      int_flowID SERIAL primary key  ,
                                      ch_dishno CHAR(7) NOT NULL ,
                                      vch_spec VARCHAR(20) NULL ,
                                      num_price1 NUMERIC(10, 2) NULL ,
                                      dt_begin timestamp(0) without time zone NULL ,
                                      dt_end timestamp(0) without time zone NULL ,
                                      dt_begintime timestamp(0) without time zone NULL ,
                                      dt_endtime timestamp(0) without time zone NULL ,
                                      ch_sun CHAR(1) NULL ,
                                      ch_mon CHAR(1) NULL ,
                                      ch_tues CHAR(1) NULL ,
                                      ch_wed CHAR(1) NULL ,
                                      ch_thurs CHAR(1) NULL ,
                                      ch_friday CHAR(1) NULL ,
                                      ch_sat CHAR(1) NULL ,
                                      int_flowId_hq INT NULL DEFAULT ( 0 ) ,
                                      ch_state CHAR(1) NULL,
                                      vch_operid varchar(6) NULL,
                                      dt_operdate timestamp(0) without time zone NOT NULL
                                    ) ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'cyhq_bt_dish_special'");
                    if (recordCount == 0)
                    {
                        // The same columns as selrofen_bt_dish_special up to ch_state, without its
                        // operator, operation date and member columns.
                        db.Execute(@"
                CREATE TABLE  cyhq_bt_dish_special(
                    int_flowID SERIAL primary key ,
                    ch_dishno varchar(7) NOT NULL,
                    vch_spec varchar(20) NULL,
                    num_price1 numeric(10, 2) NOT NULL,
                    num_m_price1 numeric(10, 2) NOT NULL DEFAULT(0.00),
                    dt_begin timestamp(0) without time zone NOT NULL,
                    dt_end timestamp(0) without time zone NOT NULL,
                    dt_starttime timestamp(0) without time zone NOT NULL,
                    dt_endtime timestamp(0) without time zone NOT NULL,
                    ch_sun char(1) NULL,
                    ch_mon char(1) NULL,
                    ch_tues char(1) NULL,
                    ch_wed char(1) NULL,
                    ch_thurs char(1) NULL,
                    ch_friday char(1) NULL,
                    ch_sat char(1) NULL,
                    ch_no varchar(12) NULL,
                    ch_m_typeno varchar(12) NULL,
                    ch_state char(1) NOT NULL DEFAULT ('N')
                )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_hangbill'");
                    if (recordCount == 0)
                    {
                        // int_id is a plain int key. ch_hangbillno and ch_tableno are CHAR, so
                        // they are padded with spaces to 15 and 4 characters.
                        db.Execute(@"CREATE TABLE  selrofen_u_hangbill
                                    (
                                      int_id INT NOT NULL ,
                                      ch_hangbillno CHAR(15) NOT NULL ,
                                      dt_operdate timestamp(0) without time zone NULL ,
                                      vch_operID VARCHAR(6) NULL ,
                                      ch_tableno CHAR(4) NULL ,
                                      ch_mode CHAR(1) NULL ,
                                      CONSTRAINT PK_SELROFEN_U_HANGBILL PRIMARY KEY ( int_id  )
                                    ) 
                                ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_m_parameter'");
                    if (recordCount == 0)
                    {
                        // A parameter table of the same shape as t_hq_m_parameter below: a
                        // 20-character key with a 30-character value and explanation.
                        db.Execute(@"create table  t_m_parameter (
                            vch_parameter      Varchar(20)              not null,
                            vch_value    Varchar(30)          null,
                            vch_explain  Varchar(30)          null, 
                            constraint PK_T_M_PARAMETER primary key (vch_parameter)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_hq_m_parameter'");
                    if (recordCount == 0)
                    {
                        // The same columns as t_m_parameter, kept in a separate table with its own
                        // constraint name.
                        db.Execute(@"create table  t_hq_m_parameter (
                            vch_parameter      Varchar(20)              not null,
                            vch_value    Varchar(30)          null,
                            vch_explain  Varchar(30)          null, 
                            constraint PK_t_hq_m_parameter primary key (vch_parameter)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_mhq_point'");
                    if (recordCount == 0)
                    {
                        // SERIAL-keyed point rows. vch_memberno and ch_type are required, and
                        // num_point keeps two decimals.
                        db.Execute(@"create table  t_mhq_point (
                           int_flowID SERIAL primary key ,
	                        vch_memberno varchar(20) NOT NULL,
	                        ch_type char(1) NOT NULL,
	                        ch_payno varchar(15) NULL,
	                        num_point numeric(10, 2) NULL,
	                        vch_memo varchar(50) NULL,
	                        vch_operID varchar(6) NULL,
	                        dt_operdate timestamp(0) without time zone NULL,
	                        vch_cardno varchar(25) NULL,
	                        ch_branchno varchar(4) NULL,
	                        ch_upflag char(1) NULL
                           
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_mhq_deposit'");
                    if (recordCount == 0)
                    {
                        // SERIAL-keyed deposit rows in which only vch_memberno is required besides
                        // the key. num_deposit and num_realamount keep two decimals.
                        db.Execute(@"create table  t_mhq_deposit (
                           int_flowID SERIAL primary key ,
	                        vch_memberno VARCHAR(20) NOT NULL,
	                        num_deposit NUMERIC(10, 2) NULL,
	                        num_realamount NUMERIC(10, 2) NULL,
	                        ch_deposit_mode CHAR(1) NULL,
	                        ch_pay_mode VARCHAR(2) NULL,
	                        vch_operID VARCHAR(6) NULL,
	                        dt_operdate timestamp(0) without time zone NULL,
	                        vch_memo VARCHAR(60) NULL,
	                        vch_cardno VARCHAR(25) NULL,
	                        ch_branchno VARCHAR(4) NULL,
	                        ch_upflag CHAR(1) NULL,
                            vch_computer varchar(30) null
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_guest'");
                    if (recordCount == 0)
                    {
                        // ch_guestid is the key, and vch_name is required with at most 16
                        // characters.
                        db.Execute(@"CREATE TABLE  selrofen_u_guest(
	                                ch_guestid varchar(20)  NOT NULL,
	                                vch_name varchar(16)  NOT NULL,
	                                ch_sex varchar(2)  NULL,
	                                vch_tel varchar(16)  NULL,
	                                vch_handtel varchar(16)  NULL,
	                                dt_birthday timestamp(0) without time zone NULL,
	                                vch_address varchar(60)  NULL,
	                                vch_memo1 varchar(50)  NULL,
	                                vch_memo2 varchar(50)  NULL,
	                                vch_memo3 varchar(50)  NULL,
	                                vch_spec varchar(20)  NULL,
	                                vch_liking varchar(50)  NULL,
                                 CONSTRAINT PK_SELROFEN_U_GUEST PRIMARY KEY  (ch_guestid ) 
                                ) ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_guest_address'");
                    if (recordCount == 0)
                    {
                        // One row for each address of a guest under a SERIAL key, so a guest can
                        // have any number of addresses.
                        db.Execute(@"CREATE TABLE  selrofen_u_guest_address(
                                    int_ID           SERIAL primary key ,
	                                ch_guestid varchar(20)  NOT NULL,
	                                vch_address varchar(60)  NULL
                                ) ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_expens'");
                    if (recordCount == 0)
                    {
                        // Expense codes of two characters with a required name.
                        db.Execute(@"create table  selrofen_bt_expens (
                           ch_no VARCHAR(2) NOT NULL,
	                        vch_expens VARCHAR(20) NOT NULL,
                            constraint PK_selrofen_bt_expens primary key (ch_no)
                        )");
                    }
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_expens_flow'");
                    if (recordCount == 0)
                    {
                        // vch_expens here is varchar(20), the same type as vch_expens in
                        // selrofen_bt_expens, not its two-character ch_no. SERIAL-keyed, with UUID
                        // NOT NULL but defaulted.
                        db.Execute(@"create table  selrofen_u_expens_flow (
                            int_flowID SERIAL primary key ,
	                        vch_expens VARCHAR(20) NOT NULL,
	                        ch_deptno VARCHAR(2) NULL,
	                        num_amount NUMERIC(10, 2) NULL,
	                        dt_date timestamp(0) without time zone NULL,
	                        vch_audit VARCHAR(6) NULL,
	                        vch_operID VARCHAR(6) NULL,
	                        dt_operdate timestamp(0) without time zone NULL,
	                        vch_memo VARCHAR(50) NULL,
	                        ch_upflag CHAR(1) NULL,
                            UUID uuid NOT NULL DEFAULT ('00000000-0000-0000-0000-000000000000')
                          
                        )");
                    }
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_sys_dept'");
                    if (recordCount == 0)
                    {
                        // The same key and name columns as t_sys_dept above, without ch_stockflag.
                        db.Execute(@"create table  selrofen_sys_dept (
                          ch_deptno varchar(2) NOT NULL,
	                        vch_deptname varchar(12) NULL,
                            constraint PK_selrofen_sys_dept primary key (ch_deptno)
                        )");
                    }
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_other'");
                    if (recordCount == 0)
                    {
                        // SERIAL-keyed, with ch_type and UUID required. ch_upflag is NOT NULL with
                        // 'N' as default.
                        db.Execute(@"create table  selrofen_u_other (
                            int_flowID SERIAL primary key ,
	                        ch_type char(1) NOT NULL,
	                        num_amount numeric(10, 2) NULL,
	                        vch_receiver varchar(6) NULL,
	                        vch_memo varchar(50) NULL,
	                        vch_operID varchar(6) NULL,
	                        dt_operdate timestamp(0) without time zone NULL,
                            UUID                 uuid     not null,
	                        ch_upflag char(1) NOT NULL DEFAULT ('N')
                        )");
                    }
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_gift_extend'");
                    if (recordCount == 0)
                    {
                        // SERIAL-keyed rows carrying ch_payno, which is required along with
                        // ch_type and UUID. ch_upflag is NOT NULL with 'N' as default.
                        db.Execute(@"create table  selrofen_u_gift_extend (
                            int_flowID SERIAL primary key ,
	                       ch_payno varchar(15) NOT NULL,
	                        ch_type char(1) NOT NULL,
	                        num_base numeric(10, 2) NULL,
	                        num_balance numeric(10, 2) NULL,
	                        num_real numeric(10, 2) NULL,
	                        vch_operID varchar(6) NULL,
	                        dt_operdate timestamp(0) without time zone NULL,
	                        vch_memo varchar(50) NULL,
                            UUID                 uuid     not null,
	                        ch_upflag char(1) NOT NULL DEFAULT ('N')
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_standby_money'");
                    if (recordCount == 0)
                    {
                        // SERIAL-keyed. num_money falls back to 0 and ch_flag to 'N'.
                        db.Execute(@"create table  selrofen_standby_money (
                            int_flowID SERIAL primary key ,
	                        vch_operid varchar(6) NULL,
	                        dt_operdate timestamp(0) without time zone NULL,
	                        num_money numeric(12, 2) NULL DEFAULT (0),
	                        ch_flag char(1) NULL DEFAULT ('N')
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_cp_project'");
                    if (recordCount == 0)
                    {
                        // int_id is a plain int key, so inserts must give each print project its
                        // number. ch_cp_print and ch_out_print are NOT NULL and default to 'N'.
                        // ch_prnstate and ch_dot default to '0' and prn_speed to 0. ch_ipaddress
                        // is 15 characters, enough for a dotted IPv4 address of four three-digit
                        // parts.
                        db.Execute(@"create table  selrofen_cp_project (
                           int_id INT NOT NULL,
	                        vch_name VARCHAR(20) NOT NULL,
	                        ch_deptno VARCHAR(2) NULL,
	                        ch_print_mode CHAR(1) NULL,
	                        ch_bill_type CHAR(1) NULL,
	                        int_cpnum INT NULL,
	                        int_outnum INT NULL,
	                        int_printer INT NULL,
	                        ch_printer_mode CHAR(1) NULL,
	                        vch_printer1 VARCHAR(50) NULL,
	                        vch_printer2 VARCHAR(50) NULL,
	                        vch_printer3 VARCHAR(50) NULL,
	                        vch_port_printer VARCHAR(50) NULL,
	                        vch_port VARCHAR(10) NULL,
	                        vch_sheep VARCHAR(10) NULL,
	                        ch_printcut CHAR(1) NULL,
	                        int_space INT NULL,
	                        ch_prnstate VARCHAR(20) NULL default '0',
	                        int_baksolu INT NULL,
	                        handshaking INT NULL,
	                        solu_valid INT NULL,
	                        comm_parm VARCHAR(20) NULL,
	                        prn_speed INT NULL default 0,
	                        ch_ipaddress VARCHAR(15) NULL,
	                        int_outtime INT NULL,
	                        bt_cp_code int NULL,
	                        ch_cp_print CHAR(1) NOT NULL default 'N',
	                        ch_out_print CHAR(1) NOT NULL default 'N',
	                        ch_repno VARCHAR(4) NULL,
	                        ch_repno1 VARCHAR(4) NULL,
	                        ch_dot CHAR(1) NULL default '0',
	                        vch_printtruename VARCHAR(30) NULL,
	                        int_baksolu1 INT NULL,
	                        int_font INT NULL,
	                        ch_alarm CHAR(1) NULL,
	                        ch_color CHAR(1) NULL,
	                        vch_alarmorder VARCHAR(20) NULL,
	                        ch_gsorder CHAR(1) NULL,
	                        ch_print_name CHAR(1) NULL,
	                        ch_cp_code CHAR(1) NULL,
	                        int_apnum INT NULL,
	                        int_bpnum INT NULL,
	                        ch_repno2 VARCHAR(4) NULL,
	                        ch_repno3 VARCHAR(4) NULL,
	                        ch_bp_print CHAR(1) NULL,
	                        ch_ap_print CHAR(1) NULL,
                            constraint PK_selrofen_cp_project primary key (int_id)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_cp_dish_print'");
                    if (recordCount == 0)
                    {
                        // The key is dish and ch_kind, and ch_kind defaults to '1'. An insert that
                        // leaves it out stores the dish under kind '1', and a second such insert
                        // for the same dish fails. vch_outMachineNo and vch_outMachineNo2 default
                        // to '0'.
                        db.Execute(@"create table  selrofen_cp_dish_print (
                           ch_dishno varchar(7) NOT NULL,
	                        ch_kind char(1) NOT NULL DEFAULT '1',
	                        ch_cpmode char(1) NULL,
	                        int_id int NULL,
	                        int_id2 int NULL,
	                        int_id3 int NULL,
	                        int_areaid int NULL,
	                        int_areaid2 int NULL,
	                        int_areaid3 int NULL,
	                        ch_outmode char(1) NULL,
	                        int_outid1 int NULL,
	                        int_outid2 int NULL,
	                        int_outid3 int NULL,
	                        int_areaout1 int NULL,
	                        int_areaout2 int NULL,
	                        int_areaout3 int NULL,
	                        int_outminute int NULL,
	                        int_outminute2 int NULL,
	                        ch_outflag char(1) NULL,
                            vch_outMachineNo varchar(20) DEFAULT '0',
  vch_outMachineNo2 varchar(20) DEFAULT '0',
constraint PK_selrofen_cp_dish_print primary key (ch_dishno, ch_kind)
                        )");
                    }

                    // Views are rows of pg_class too, so this count finds v_bt_dish once it
                    // exists, and the CREATE VIEW runs only the first time. A later change to the
                    // view's text reaches only databases that do not have the view yet.
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'v_bt_dish'");
                    // UNION drops rows that are identical in every column. Each dish therefore
                    // appears once with its own spec and prices, and once more for each of its
                    // rows in selrofen_bt_dish_spec. A dish with two spec rows gives three rows,
                    // unless its own row equals one of them exactly. The first half reports
                    // int_material_rate as the constant 100, and the second half takes it from the
                    // spec row.
                    if (recordCount == 0)
                    {
                        // Views must be created after the tables they read, so this must stay
                        // below selrofen_bt_dish and selrofen_bt_dish_spec. If an existing selrofen_bt_dish
                        // lacks any listed column, the CREATE fails and the whole run rolls back.
                        db.Execute(@"CREATE VIEW  v_bt_dish AS 
                SELECT ch_dishno, vch_subno, vch_dishname, vch_spell, ch_seriesno, ch_typeno, ch_unitno, vch_spec, vch_english, num_price1, num_m_price1, ch_stopflag, ch_suitflag, ch_curflag, ch_discount, ch_downflag, ch_hqflag, 100 AS int_material_rate,num_outprice,ch_downpoint ,shelf_state ,ch_electscale,vch_dcb_code,ch_halfflag,ch_itemflag
                FROM selrofen_bt_dish
                UNION
                SELECT a.ch_dishno, a.vch_subno, a.vch_dishname, a.vch_spell, a.ch_seriesno, a.ch_typeno, a.ch_unitno, b.vch_spec, a.vch_english, b.num_price1, b.num_m_price1, a.ch_stopflag, a.ch_suitflag, a.ch_curflag, a.ch_discount, a.ch_downflag, a.ch_hqflag, b.int_material_rate,b.num_outprice,a.ch_downpoint,a.shelf_state,a.ch_electscale,a.vch_dcb_code,a.ch_halfflag,a.ch_itemflag
                FROM selrofen_bt_dish a, selrofen_bt_dish_spec b
                WHERE a.ch_dishno = b.ch_dishno");
                    }

                    // Both halves list the same 50 columns, ending at ch_pageflag. UNION ALL needs
                    // the same count and compatible types on both sides. ch_allowanceno is
                    // varchar(20) in one table and varchar(10) in the other, so it comes out as
                    // plain varchar. Columns added later, such as vch_reason or those from the
                    // ALTERs, are not in the view.
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'v_u_orderdish'");
                    // PostgreSQL keeps a view bound to the columns it reads. While v_u_orderdish
                    // exists, an ALTER ... TYPE on any of these 50 columns in either table fails
                    // until the view is dropped.
                    if (recordCount == 0)
                    {
                        // UNION ALL keeps every row from both tables without removing duplicates.
                        // The same int_flowID can therefore appear twice, once from
                        // selrofen_u_orderdish and once from selrofen_u_tmp_orderdish, because each table
                        // has its own sequence.
                        db.Execute(@"CREATE VIEW  v_u_orderdish AS 
               SELECT int_flowID
      ,ch_billno
      ,ch_tableno
      ,int_id
      ,ch_dishno
      ,vch_spec
      ,num_num
      ,num_back
      ,num_price
      ,num_price_org
      ,num_price_add
      ,int_discount
      ,vch_memberno
      ,ch_consult
      ,ch_suitflag
      ,ch_suitno
      ,ch_specialflag
      ,ch_faviurable
      ,ch_presentflag
      ,ch_hungflag
      ,vch_operID
      ,dt_operdate
      ,vch_computer
      ,ch_payno
      ,wirless_no
      ,vch_orspe
      ,ch_ordishno
      ,ch_saveflag
      ,ch_alreadypay
      ,parent_flowid
      ,ch_upflag
      ,int_suititem
      ,num_price_add_suit
      ,ch_dishflag
      ,vch_table_print
      ,ch_hand
      ,ch_orderstate
      ,dt_orderdate
      ,vch_chktext
      ,num_amount
      ,ch_specialflag_m
      ,ch_mcountflag
      ,num_mcount
      ,ch_allowanceflag
      ,ch_allowanceno
      ,num_allowance
      ,int_oldid
      ,num_changamt
      ,num_price_org1
      ,ch_pageflag
  FROM selrofen_u_orderdish
  UNION ALL
SELECT int_flowID
      ,ch_billno
      ,ch_tableno
      ,int_id
      ,ch_dishno
      ,vch_spec
      ,num_num
      ,num_back
      ,num_price
      ,num_price_org
      ,num_price_add
      ,int_discount
      ,vch_memberno
      ,ch_consult
      ,ch_suitflag
      ,ch_suitno
      ,ch_specialflag
      ,ch_faviurable
      ,ch_presentflag
      ,ch_hungflag
      ,vch_operID
      ,dt_operdate
      ,vch_computer
      ,ch_payno
      ,wirless_no
      ,vch_orspe
      ,ch_ordishno
      ,ch_saveflag
      ,ch_alreadypay
      ,parent_flowid
      ,ch_upflag
      ,int_suititem
      ,num_price_add_suit
      ,ch_dishflag
      ,vch_table_print
      ,ch_hand
      ,ch_orderstate
      ,dt_orderdate
      ,vch_chktext
      ,num_amount
      ,ch_specialflag_m
      ,ch_mcountflag
      ,num_mcount
      ,ch_allowanceflag
      ,ch_allowanceno
      ,num_allowance
      ,int_oldid
      ,num_changamt
      ,num_price_org1
      ,ch_pageflag
  FROM selrofen_u_tmp_orderdish ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_handover'");
                    if (recordCount == 0)
                    {
                        // int_id is a plain int key without a sequence, so each hand-over must be
                        // given its number. ch_delflag is NOT NULL with 'N' as default. The
                        // hand-over amounts default to 0.00, ch_type to '0' and num_spare to 0.
                        // UUID is required.
                        db.Execute(@"create table   selrofen_u_handover (
                            int_id               int                  not null,
                            vch_operid           varchar(6)           not null,
                            dt_begin             timestamp(0) without time zone             not null,
                            dt_end               timestamp(0) without time zone             not null,
                            num_spare            numeric(10,2)        null default 0,
                            ch_flag              char(1)              null default 'N',
                            vch_accept_operID    varchar(6)           null,
                            vch_opername    varchar(30)           null,
                            vch_accept_opername    varchar(30)           null,
                            vch_memo             varchar(100)         null,
                            num_money            numeric(10,2)        null,
                            ch_upflag            char(1)              null,
                            ch_delflag char(1) NOT NULL DEFAULT ('N'),
                            num_reserve numeric(18, 2) NULL DEFAULT (0.00),
                            num_handtotal numeric(18, 2) NULL DEFAULT (0.00),
                            num_handalready numeric(18, 2) NULL DEFAULT (0.00),
                            num_handmoney numeric(18, 2) NULL DEFAULT (0.00),
                            num_diffmoney numeric(18, 2) NULL DEFAULT (0.00),
                            ch_type char(1) NULL DEFAULT ('0'),
                            UUID                 uuid     not null,
                            vch_computer varchar(30) null,
                            constraint pk_selrofen_u_handover primary key (int_id)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_handover_total'");
                    if (recordCount == 0)
                    {
                        // num_amount and num_amount2 are varchar(20), not numeric, so amounts are
                        // stored as text, and num_amount defaults to the string '0.00'. Summing or
                        // comparing them as numbers needs a cast, since text order puts '10.00'
                        // before '9.00'. The key is int_id with a row number.
                        db.Execute(@"create table  selrofen_u_handover_total (
                           int_id               int                  not null,
                           int_row              int                  not null,
                           vch_item             varchar(20)          null,
                           num_amount           varchar(20)          null default '0.00',
                           vch_item2            varchar(20)          null,
                           num_amount2          varchar(20)          null,
                           int_height           int                  null default 84,
                           ch_upflag            char(1)              null,
                            UUID                 uuid     not null,
                           vch_computer varchar(30) null,
                           constraint pk_selrofen_u_handover_total primary key (int_id, int_row)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_handover_detail'");
                    if (recordCount == 0)
                    {
                        // vch_membertype is written as null but belongs to the primary key, and
                        // PostgreSQL makes every primary key column NOT NULL. An insert without a
                        // member type fails. The key is int_id, pay mode and member type, so one
                        // pay mode is summed separately for each member type.
                        db.Execute(@"create table  selrofen_u_handover_detail (
                           int_id               int                  not null,
                           vch_paymode          varchar(20)          not null,
                           int_count            int                  null default 0,
                           num_amount           numeric(18,2)        null default 0,
                           num_original         numeric(18,2)        null default 0,
                           ch_upflag            char(1)              null,
                           UUID                 uuid                 not null,
                           vch_computer         varchar(30)          null,
                           vch_membertype       varchar(120)         null, 
                           constraint pk_selrofen_u_handover_detail primary key (int_id, vch_paymode, vch_membertype)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_handin'");
                    if (recordCount == 0)
                    {
                        // SERIAL-keyed, with vch_powerid and vch_operid both required
                        // six-character operator ids.
                        db.Execute(@"create table   selrofen_u_handin (
                                        int_flowid   SERIAL primary key ,
                                        vch_powerid          varchar(6)                             not null,
                                        dt_operdate          timestamp(0) without time zone         null,
                                        num_amount           numeric(10,2)                          null,
                                        ch_flag              char(1)                                null,
                                        vch_operid           varchar(6)                             not null
                                    )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_cp_material_type'");
                    if (recordCount == 0)
                    {
                        // Keyed by a two-character type code. ch_sheetmemo is NOT NULL with 'N' as
                        // default. The columns match selrofen_cp_memo_type, but the flag is
                        // varchar(1) rather than char(1).
                        db.Execute(@"CREATE TABLE  selrofen_cp_material_type(
                ch_typeno varchar(2) NOT NULL PRIMARY KEY,
                vch_typename varchar(16) NOT NULL,
                ch_sheetmemo varchar(1) NOT NULL DEFAULT ('N')
            )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_cp_material'");
                    if (recordCount == 0)
                    {
                        // The first columns match selrofen_cp_memo, but here ch_typeno and
                        // num_price are required and ch_qtyflag defaults to 'Y' rather than 'N'.
                        // ch_materialno, ch_deptno and num_rate are extra, and num_rate keeps four
                        // decimals.
                        db.Execute(@"CREATE TABLE  selrofen_cp_material(
                ch_no varchar(4) NOT NULL PRIMARY KEY,
                vch_print_memo varchar(40) NOT NULL,
                ch_typeno varchar(2) NOT NULL,
                num_price numeric(10, 2) NOT NULL DEFAULT (0),
                vch_spell varchar(4) NULL,
                ch_qtyflag varchar(1) NOT NULL DEFAULT ('Y'),
                vch_py varchar(15) NULL,
                ch_materialno varchar(7) NULL,
                ch_deptno varchar(4) NULL,
                num_rate numeric(18, 4) NULL
            ) ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_dish_present'");
                    if (recordCount == 0)
                    {
                        // SERIAL-keyed rows pairing a dish and spec with ch_presentno and
                        // vch_pre_spec. num_base, num_num, all four date and time bounds and
                        // dt_operdate are required.
                        db.Execute(@"CREATE TABLE  selrofen_bt_dish_present
            (
                int_flowID SERIAL primary key ,
                ch_dishno varchar(7) NOT NULL,
                vch_spec varchar(20) NULL,
                ch_presentno varchar(7) NOT NULL,
                vch_pre_spec varchar(20) NULL,
                num_base numeric(10, 2) NOT NULL,
                num_num numeric(10, 2) NOT NULL,
                dt_begin timestamp(0) without time zone NOT NULL,
                dt_end timestamp(0) without time zone NOT NULL,
                dt_begintime timestamp(0) without time zone NOT NULL,
                dt_endtime timestamp(0) without time zone NOT NULL,
                ch_sun varchar(1) NULL,
                ch_mon varchar(1) NULL,
                ch_tues varchar(1) NULL,
                ch_wed varchar(1) NULL,
                ch_thurs varchar(1) NULL,
                ch_friday varchar(1) NULL,
                ch_sat varchar(1) NULL,
                ch_state varchar(1) NULL,
                vch_operid varchar(6) NULL,
                dt_operdate timestamp(0) without time zone NOT NULL
            ) ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_hq_dish_download'");
                    if (recordCount == 0)
                    {
                        // One flag for each branch, dish and spec, the three together forming the
                        // key. ch_flag defaults to 'N', and vch_spec is required.
                        db.Execute(@" CREATE TABLE  t_hq_dish_download(
	                ch_branchno varchar(4)   NOT NULL,
	                ch_dishno varchar(7)   NOT NULL,
	                vch_spec varchar(20)   NOT NULL,
	                ch_flag char(1)   NOT NULL DEFAULT ('N'),
                    CONSTRAINT PK_T_HQ_DISH_DOWNLOAD PRIMARY KEY  (ch_branchno ,ch_dishno ,vch_spec ) 
                ) ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_u_short_cut'");
                    if (recordCount == 0)
                    {
                        // vch_btnname is the key. ch_funcdesc and the current and default shortcut
                        // columns are required, while their companion values and useType may be
                        // null.
                        db.Execute(@" CREATE TABLE  selrofen_u_short_cut(
	                vch_btnname varchar(40) NOT NULL,
	                ch_funcdesc varchar(20) NOT NULL,
                    ch_currentshortcut varchar(20) NOT NULL,
                    int_currentchortcutv varchar(20) NULL,
                    ch_defaultshortcut varchar(20) NOT NULL,
                    int_defaultshortcutv varchar(20) NULL,
                    useType varchar(20) null,
                    constraint PK_selrofen_u_short_cut primary key (vch_btnname)
                ) ");
                    }

                    // The count compares base_billno, the folded form of the base_BillNo spelled
                    // in the CREATE.
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'base_billno'");
                    if (recordCount == 0)
                    {
                        // The key pairs NumType with CreateDate, which is text of up to 20
                        // characters. Each type keeps one CurrentIndex row for each distinct
                        // CreateDate string, so two spellings of the same day make two separate
                        // rows.
                        db.Execute(@"CREATE TABLE  base_BillNo(
                        NumType varchar(2) not null ,
                        CreateDate varchar(20) not null ,
                        CurrentIndex int not null,
                        CONSTRAINT PK_Base_BillNo PRIMARY KEY ( NumType,CreateDate )
                    )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_mobilepos_paymode'");
                    if (recordCount == 0)
                    {
                        // The same columns as the CREATE of selrofen_bt_paymode plus
                        // ch_validflag_pos. It lacks the three columns the ALTER adds to
                        // selrofen_bt_paymode. The count uses the folded name of
                        // selrofen_bt_mobilePos_paymode.
                        db.Execute(@"CREATE TABLE  selrofen_bt_mobilePos_paymode (
                            ch_paymodeno varchar(2) NOT NULL,
                            vch_paymode varchar(12) NOT NULL,
                            ch_type char(1) NOT NULL,
                            num_rate numeric(18, 4) NULL,
                            ch_shortcut char(1) NULL,
                            num_maxface numeric(10, 2) NOT NULL DEFAULT (0),
                            ch_pointflag char(1) NULL DEFAULT ('N'),
                            ch_check char(1) NOT NULL DEFAULT ('N'),
                            ch_ticketno varchar(4) NULL,
                            ch_validflag char(1) NULL DEFAULT ('N'),
                            ch_hang char(1) NULL DEFAULT ('N'),
                            ch_member char(1) NULL DEFAULT ('N'),
                            ch_bus char(1) NULL DEFAULT ('N'),
                            ch_incomeflag char(1) NULL DEFAULT ('Y'),
                            ch_ctrl char(1) NULL DEFAULT ('N'),
                            ch_free char(1) NULL DEFAULT ('N'),
                            ch_receivedflag char(1) NULL DEFAULT ('N'), ch_validflag_pos varchar(1),
                           constraint PK_selrofen_bt_mobilePos_paymode primary key (ch_paymodeno)
                        )");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_sys_system'");
                    if (recordCount == 0)
                    {
                        // sys_var_id is the key and sys_var_name is required. Values hold up to 80
                        // characters and descriptions up to 100.
                        db.Execute(@"CREATE TABLE  t_sys_system (
                sys_var_id varchar(20) not null,
                sys_var_name varchar(40) not null,
                sys_var_value varchar(80) null,
                sys_var_desc varchar(100) null,
                constraint PK_t_sys_system primary key (sys_var_id))");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_promotion'");
                    if (recordCount == 0)
                    {
                        // SBegin and Send are TIME columns, a time of day without a date, unlike
                        // the timestamp bounds of the other promotion tables, and DBegin and DEnd
                        // carry the dates. Every flag and Day are NOT NULL with no defaults, so
                        // each insert must list them all. OperatorId and Auditor are seven
                        // characters wide.
                        db.Execute(@" CREATE TABLE  selrofen_bt_promotion(
	               PromotionNo VARCHAR(16) NOT NULL, 
                  SaleName VARCHAR(50) NOT NULL, 
                  Remark VARCHAR(50), 
                  Type CHAR(1) NOT NULL, 
                  Mflag CHAR(1) NOT NULL, 
                  DBegin timestamp(0) without time zone NOT NULL, 
                  DEnd timestamp(0) without time zone NOT NULL, 
                  SBegin TIME NOT NULL, 
                  Send TIME NOT NULL, 
                  Sun CHAR(1) NOT NULL, 
                  Mon CHAR(1) NOT NULL, 
                  Tue CHAR(1) NOT NULL, 
                  Wed CHAR(1) NOT NULL, 
                  Thu CHAR(1) NOT NULL, 
                  Fri CHAR(1) NOT NULL, 
                  Sat CHAR(1) NOT NULL, 
                  Member CHAR(1) NOT NULL, 
                  Day INT NOT NULL, 
                  Birthday CHAR(1) NOT NULL, 
                  StopFlag CHAR(1) NOT NULL, 
                  MemberTypeNo VARCHAR(6), 
                  Fav CHAR(1) NOT NULL, 
                  More CHAR(1) NOT NULL, 
                  State CHAR(1) NOT NULL, 
                  OperatorId VARCHAR(7) NOT NULL, 
                  OperateDate timestamp(0) without time zone NOT NULL, 
                  Auditor VARCHAR(7), 
                  AuditDate timestamp(0) without time zone, 
                  CONSTRAINT PK_selrofen_bt_promotion  PRIMARY KEY (PromotionNo)
                ) ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_promotion_pro'");
                    if (recordCount == 0)
                    {
                        // The key is promotion number with a line id. Each line has a required
                        // Amount and Minus with two decimals, and an optional ProjectNo and Memo.
                        db.Execute(@" CREATE TABLE  selrofen_bt_promotion_pro(
                  PromotionNo VARCHAR(16) NOT NULL , 
                  Id INT NOT NULL, 
                  Amount NUMERIC(18, 2) NOT NULL, 
                  Minus NUMERIC(18, 2) NOT NULL, 
                  ProjectNo VARCHAR(16), 
                Memo varchar(200) NULL,
                  CONSTRAINT PK_selrofen_bt_promotion_pro PRIMARY KEY (PromotionNo, Id)
                ) ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_promotion_type'");
                    if (recordCount == 0)
                    {
                        // Dish types of a promotion, keyed by the pair. TypeNo is CHAR(4), so a
                        // shorter code is padded with spaces to four characters.
                        db.Execute(@" CREATE TABLE  selrofen_bt_promotion_type(
                  PromotionNo VARCHAR(16) NOT NULL, 
                  TypeNo CHAR(4) NOT NULL, 
                  CONSTRAINT PK_selrofen_bt_promotion_type PRIMARY KEY (PromotionNo, TypeNo)
                ) ");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_ipad_register_info'");
                    if (recordCount == 0)
                    {
                        // iPadUid, up to 64 characters, is the key. hasRight is NOT NULL and
                        // defaults to 'N'.
                        db.Execute(@"CREATE TABLE  t_ipad_register_info(
                iPadUid              varchar(64)          not null,
                iPadName             varchar(64)          null,
                devType              varchar(64)          null,
                operId               varchar(6)           null,
                lastDate             timestamp(0) without time zone             null,
                hasRight			 varchar(1)			  not null default('N'),
                constraint PK_T_IPAD_REGISTER_INFO primary key  (iPadUid))");
                    }

                    // the pads' settings (012's SystemConfigSettingServices: mobileShopConfig)
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_sys_mobile_shop_config'");
                    if (recordCount == 0)
                    {
                        // There is no primary key, so two rows with the same sys_var_name can
                        // coexist. dt_date is a plain timestamp, which keeps microseconds, unlike
                        // the timestamp(0) columns elsewhere. sys_var_value can hold 8000
                        // characters.
                        db.Execute(@"CREATE TABLE t_sys_mobile_shop_config(
                sys_var_name         varchar(100)         null,
                sys_var_value        varchar(8000)        null,
                sys_var_desc         varchar(100)         null,
                dt_date              timestamp            null)");
                    }

                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 'selrofen_bt_disproject_master'");
                    if (recordCount == 0)
                    {
                        // The string ends with a semicolon, which PostgreSQL takes as the end of
                        // the single statement. Ch_projectno and Vch_projectname are stored in
                        // lower case. The weekday flags and ch_dishflag default to 'Y',
                        // ch_stopflag, ch_mstart and EnableBirthday to 'N', and ch_mday to 0.
                        db.Execute(@"CREATE TABLE selrofen_bt_disproject_master(
	Ch_projectno VARCHAR(16) NOT NULL,
	Vch_projectname VARCHAR(30) NULL,
	dt_begin timestamp(0) without time zone NULL,
	dt_end timestamp(0) without time zone NULL,
	ch_sun CHAR(1) NULL DEFAULT ('Y'),
	ch_mon CHAR(1) NULL DEFAULT ('Y'),
	ch_tues CHAR(1) NULL DEFAULT ('Y'),
	ch_wed CHAR(1) NULL DEFAULT ('Y'),
	ch_thurs CHAR(1) NULL DEFAULT ('Y'),
	ch_friday CHAR(1) NULL DEFAULT ('Y'),
	ch_sat CHAR(1) NULL DEFAULT ('Y'),
	ch_stopflag CHAR(1) NULL DEFAULT ('N'),
	ch_m_typeno VARCHAR(4) NULL,
	ch_dishflag CHAR(1) NULL DEFAULT ('Y'),
	vch_operid VARCHAR(7) NULL,
	dt_operdate timestamp(0) without time zone NULL,
	ch_mstart CHAR(1) NOT NULL DEFAULT ('N'),
	ch_mday INT NULL DEFAULT (0),
	EnableBirthday CHAR(1) NOT NULL DEFAULT ('N'),
 CONSTRAINT PK_selrofen_bt_disproject_master PRIMARY KEY (Ch_projectno)
);");
                    }

                    // This check passes CommandType.Text to the helper, the only use of
                    // System.Data's short names in the method; the other checks call the overload
                    // without it.
                    recordCount = db.ExecuteScalar<int>("select count(*) from pg_class where relname = 't_kb_u_tmp_orderdish_qu'", CommandType.Text);
                    if (recordCount == 0)
                    {
                        dbParameters.Add(@"CREATE TABLE  t_kb_u_tmp_orderdish_qu(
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
                    // 把事情落盘了
                    db.CompleteTransaction();
                }
                catch (System.Exception ex)
                {
                    // Logs the failure together with the exception before the abort, so the
                    // message is written even if AbortTransaction itself throws. The exception is
                    // not rethrown, so the method returns normally and the caller is not told.
                    SLogger.Error("初始化表结构失败", ex);
                    // Aborting ends the transaction that the error left open. Until it ends,
                    // PostgreSQL refuses further statements on that connection. If the helper ran
                    // the steps on this transaction, the objects created in this run are taken
                    // back as well.
                    db.AbortTransaction();
                }
                db.Dispose();
            }
        }
    }
}
