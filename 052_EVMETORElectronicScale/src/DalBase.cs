/*
 * Opens three local SQLite stores that sit beside the executable: item/master data, sales, and an
 * operator log. It makes sure every table each store needs exists. dbOpen must run first: it
 * builds the connection strings, opens the stores in a fixed order, and runs CREATE TABLE IF NOT
 * EXISTS for each schema. It then replays lists of ALTER TABLE statements whose failures are
 * ignored, so existing tables gain newer columns. The item and log stores go through SqlLiteHelper
 * objects, while the sales store is a bare SQLiteConnection driven by explicit commands. Any
 * failure closes all three and is rethrown as a plain Exception carrying a user-facing message;
 * dbClose and Dispose close them again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using EVMETOR.ElectronicScale;
using System.Data.SQLite;

namespace EVMETOR.ElectronicScale
{

    /// <summary>
    /// POS数据库操作基础类
    /// </summary>
    public class DalBase : IDisposable
    {
        /// <summary>
        /// Wrapper for the item and master-data store. It is opened in dbOpen by OpenLite only
        /// after the static SqlLiteHelper.ConnectionString has been assigned, so nothing should use
        /// it before dbOpen has run.
        /// </summary>
        private SqlLiteHelper _dbPosItem = new SqlLiteHelper();
        /// <summary>
        /// The sales store is a plain ADO.NET connection rather than a helper, so its schema is
        /// built with explicit SQLiteCommand objects. It has no connection string until dbOpen
        /// assigns one, which means it must not be opened or queried before that call.
        /// </summary>
        private SQLiteConnection   _dbPosSale = new SQLiteConnection();

        /// <summary>
        /// Third store, used for operator logs. dbOpen opens it last, only after the item and sales
        /// stores have been set up, and every failure path closes it again alongside the other two.
        /// </summary>
        private SqlLiteHelper _dbPosSaleLog = new SqlLiteHelper();
        /// <summary>
        /// Paths are fixed when the object is constructed, from the program's startup directory.
        /// For example, a startup folder of D:\Scale gives D:\Scale\item.db, D:\Scale\sale.db and
        /// D:\Scale\salelog.db; the three differ only in file name.
        /// </summary>
        private String _dbPosItemFileName = Application.StartupPath + "\\item.db";
        private String _dbPosSaleFileName = Application.StartupPath +"\\sale.db";
        private String _dbPosSaleLogFileName = Application.StartupPath + "\\salelog.db";


        /// <summary>
        /// The properties return the live instances held in the fields. Whatever a caller does
        /// through them, such as running statements or closing, therefore acts on the same objects
        /// that dbOpen and dbClose manage.
        /// </summary>
        public SqlLiteHelper dbPosItem
        {

            get { return _dbPosItem; }
        }

        /// <summary>
        /// Callers get the raw connection and must create their own SQLiteCommand objects against
        /// it, as dbOpen does for the sales tables. The connection is usable only between a
        /// successful dbOpen and the next dbClose.
        /// </summary>
        public SQLiteConnection dbPosSale
        {
            get { return  _dbPosSale; }
        }

        /// <summary>
        /// Same shared-instance rule as dbPosItem: the object returned is the one dbClose closes.
        /// </summary>
        public SqlLiteHelper dbPosSaleLog
        {
            get { return _dbPosSaleLog; }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
 
            // Disposal only delegates to dbClose, so disposing a DalBase and calling dbClose have
            // the same effect on the three stores.
            dbClose();
        }


        /// <summary>
        /// 打开数据库
        /// </summary>
        /// <returns></returns>
        public Boolean dbOpen()
        {
            // Set further down to true when sale.db is missing. It is written into the sales
            // connection string as NewDatabase=True or NewDatabase=False, because concatenating a
            // Boolean into a string uses its ToString.
            Boolean ExistsPosSale = false;
            // One string variable is reused for every schema statement in this method; each
            // assignment replaces the previous statement before it is executed.
            String SQLText = null;
            // Reassigned in each using block for the sales tables. Each using disposes the command
            // it just created before the next one is built, so only one command is alive at a
            // time.
            SQLiteCommand PosSaleCommand = null;
            // The whole open sequence runs inside one try. Any exception that escapes the inner
            // handlers, whichever store it comes from, reaches the two catch blocks at the end,
            // which close all three stores before rethrowing.
            try
            {
                System.IO.File.Exists(_dbPosItemFileName);
                // The negation makes the flag mean "file missing". With no sale.db present,
                // File.Exists returns false and ExistsPosSale becomes true; with the file present
                // it stays false.
                ExistsPosSale = !System.IO.File.Exists(_dbPosSaleFileName);
                System.IO.File.Exists(_dbPosSaleLogFileName);

                //创建数据库类
                SqlLiteHelper.ConnectionString = "Data Source=" + _dbPosItemFileName + ";Emulator=True;Encoding=UTF8;";
                // Worked case: with sale.db absent this produces Data
                // Source=<startup>\sale.db;NewDatabase=True;Emulator=True;Encoding=UTF8; The
                // connection is then closed if it is still open, so a second dbOpen on the same
                // object does not call Open on a connection that is already open.
                _dbPosSale.ConnectionString = @"Data Source=" + _dbPosSaleFileName + ";NewDatabase=" + ExistsPosSale + ";Emulator=True;Encoding=UTF8;";

                //如果已经打开了连接，首先关闭数据库
                if (_dbPosSale.State != System.Data.ConnectionState.Closed)
                    _dbPosSale.Close();

                //打开基础数据库
                _dbPosItem.OpenLite();

                //建立本地资料库--基础数据库表
                try
                {
                    //操作员资料表
                    SQLText = @"CREATE TABLE if not exists t_sys_operator(
                            oper_id varchar(6) NOT NULL,
                            oper_name varchar(10) NOT NULL,
                            oper_pw varchar(50) NULL,
                            oper_status varchar(4) NULL DEFAULT (0),
                            oper_type varchar(4) NULL,
                            last_time datetime NULL,
                            output_rate numeric(3, 2) NULL DEFAULT (1),
                            branch_no varchar(8) NULL,
                            cashier_flag varchar(1) NULL DEFAULT (0),
                            data_grant varchar(1) NULL DEFAULT (0),
                            confirm_pw varchar(10) NULL,
                            cashier_grant varchar(30) NULL,
                            limit_discount numeric(3, 2) NULL DEFAULT (1),
                            save_discount numeric(3, 2) NULL DEFAULT (1),
                            contral_center varchar(1) NULL DEFAULT (0),
                            price_grant varchar(10) NULL DEFAULT (11111),
                            cashier_dct_one numeric(16, 4) NULL DEFAULT (0),
                            cashier_dct_all numeric(16, 4) NULL DEFAULT (0),
                            area_no varchar(6) NULL,
                            discount_rate numeric(4, 2) NULL,
                         CONSTRAINT PK_T_SYS_OPERATOR PRIMARY KEY (oper_id)
                        ) ";

                    // Every statement uses CREATE TABLE IF NOT EXISTS. On an existing item.db, a
                    // table that is already present is left exactly as it is, even if it lacks
                    // columns listed in the definition here. The ALTER list after this block is
                    // what adds such columns.
                    _dbPosItem.ExecuteSql(SQLText);

                    // Rules are keyed by the pair rule_no and range_flag. t_rm_plan_master below
                    // carries the same two columns, so each plan refers to exactly one rule row
                    // through that pair.
                    SQLText = @"create table if not exists t_rm_plan_rule(
                            rule_no varchar(2) NOT NULL,
                            range_flag varchar(1) NOT NULL,
                            rule_describe varchar(200) NOT NULL,
                            rule_condition varchar(100) NULL,
                            rule_result varchar(100) NOT NULL,
                            plu_flag varchar(1) NOT NULL,
                            constraint PK_T_RM_PLAN_RULE primary key(rule_no,range_flag)
                            )";

                    // Calling ToString on a string returns the same string, so this behaves
                    // exactly like the plain ExecuteSql calls elsewhere.
                    _dbPosItem.ExecuteSql(SQLText.ToString());

                    SQLText = @"create table if not exists t_rm_plan_master(
                            plan_no varchar(20) NOT NULL,
                            plan_name varchar(50) NOT NULL,
                            plan_memo varchar(200) NOT NULL,
                            begin_date datetime NOT NULL,
                            end_date datetime NOT NULL,
                            week varchar(7) NOT NULL,
                            vip_type varchar(6) NULL,
                            oper_date datetime NOT NULL,
                            oper_man varchar(6) NULL,
                            confirm_date datetime NULL,
                            confirm_man varchar(6) NULL,
                            stop_date datetime NULL,
                            stop_man varchar(6) NULL,
                            approve_flag varchar(1) NOT NULL,
                            rule_no varchar(2) NOT NULL,
                            range_flag varchar(1) NOT NULL,
                            constraint PK_T_RM_PLAN_MASTER primary key(plan_no)
                            )";

                    // Plans are keyed by plan_no alone. begin_date, end_date, week, approve_flag
                    // and the rule pair are all NOT NULL, so an insert that omits any of them is
                    // rejected.
                    _dbPosItem.ExecuteSql(SQLText.ToString());

                    SQLText = @"create table if not exists t_rm_plan_detail(
                            plan_no varchar(20) NOT NULL,
                            row_id numeric(14, 0) NOT NULL,
                            rule_para varchar(10) NOT NULL,
                            rule_val varchar(50) NULL,
                            constraint PK_T_RM_PLAN_MASTER primary key(plan_no,row_id,rule_para)
                            )";
                    // Detail rows are keyed by plan_no, row_id and rule_para together. One plan
                    // can hold many rows and one row many parameters, but a given parameter can
                    // appear only once per row of a plan.
                    _dbPosItem.ExecuteSql(SQLText.ToString());


                    SQLText = @"create table if not exists t_sys_error_info(
                           flow_id int, 
                           error_no varchar(20),
                           error_info varchar(255),
                           constraint pk_t_sys_error_info primary key(flow_id))";
                    // flow_id is declared int rather than INTEGER, so SQLite does not make it the
                    // rowid alias. Its value is therefore not filled in automatically; the primary
                    // key is enforced through a separate unique index.
                    _dbPosItem.ExecuteSql(SQLText);


                    //支付方式信息表
                    SQLText = @"CREATE TABLE if not exists t_bd_payment_info(
                                pay_way varchar(3) NOT NULL,
                                pay_flag varchar(1) NOT NULL DEFAULT (0),
                                pay_name varchar(20) NOT NULL,
                                rate numeric(10, 4) NULL DEFAULT (1),
                                default_amt numeric(16, 4) NULL DEFAULT (0),
                                ralvibex_flag varchar(1) NULL,
                                jf_flag varchar(1) NULL,
                                pay_memo varchar(30) NULL,
                             CONSTRAINT PK_T_BD_PAYMENT_INFO PRIMARY KEY (pay_way,pay_flag)
                            ) ";
                    // Payment methods are keyed by pay_way together with pay_flag, so the same
                    // pay_way code may appear once for each pay_flag value. rate defaults to 1 and
                    // default_amt to 0 when an insert omits them.
                    _dbPosItem.ExecuteSql(SQLText);

                    //机器运行状态表
                    
                    SQLText = @"CREATE TABLE if not exists t_sys_pos_status(
                                flow_id integer PRIMARY KEY not null,
                                branch_no varchar(8) NOT NULL,
                                pos_id varchar(4) NULL,
                                pos_mac varchar(20) NULL,
                                pos_desc varchar(20) NULL,
                                pos_store varchar(6) NULL,
                                host_ip varchar(20) NULL,
                                host_name varchar(20) NULL,
                                oper_date varchar(8) NOT NULL,
                                amount numeric(16, 4) NULL DEFAULT (0),
                                order_qty decimal(6, 0) NULL DEFAULT (0),
                                last_time datetime NULL,
                                last_cashier varchar(10) NULL,
                                status varchar(1) NULL DEFAULT (0),
                                other varchar(20) NULL
                             )";
                    _dbPosItem.ExecuteSql(SQLText);

                    //促销导购员
                    SQLText = @"create table if not exists t_rm_saleman (
                                            branch_no varchar(8) not null,
                                            sale_id varchar(6),
                                            sale_name varchar(12),
                                            sale_status varchar(1),
                                            memo varchar(20),
                                            return_rate numeric(5,4) default(0),
                                            sale_duty varchar(4),
                                            sale_duty_rate numeric(5,4) default(0),
                                            constraint pk_t_rm_saleman primary key(sale_id) )";
                    // Salespeople are keyed by sale_id alone, so branch_no does not separate them:
                    // a sale_id can exist only once across all branches in this file.
                    _dbPosItem.ExecuteSql(SQLText);

                    //POS功能信息表
                    SQLText = @"create table if not exists t_rm_function (
                                func_id	varchar(4) not null,
                                func_name varchar(20),
                                func_udname varchar(20),
                                pos_key	varchar(10),
                                flag	varchar(1),
                                type	varchar(1),
                                memo	varchar(255),
                                constraint pk_t_rm_function primary key(func_id) )";
                    // Functions are keyed by func_id, so each function code has one row holding
                    // its name, its user-defined name and its assigned pos_key.
                    _dbPosItem.ExecuteSql(SQLText);

                    SQLText = @"create table if not exists t_sys_system (
                                        sys_var_id varchar(20) not null,
                                        sys_var_value varchar(40),
                                        constraint pk_t_sys_system primary key(sys_var_id) )";
                    // This table and t_sys_branch_option below are plain name/value stores: one
                    // row per variable id, with the value kept as text.
                    _dbPosItem.ExecuteSql(SQLText);

                    SQLText = @"create table if not exists t_sys_branch_option (
                                        var_id varchar(24) not null,
                                        var_value varchar(100),
                                        constraint pk_t_sys_branch_option primary key(var_id) )";
                    _dbPosItem.ExecuteSql(SQLText);

                    //基础代码表
                    SQLText = @"create table if not exists t_bd_base_code (
                                type_no	varchar(2) not null,
                                code_id	varchar(4) not null,
                                code_name varchar(30),
                                english_name varchar(30),
                                code_type varchar(20),
                                memo varchar(255),
                                constraint pk_t_bd_base_code primary key(type_no,code_id) )";
                    // Codes are keyed by type_no plus code_id, so the same code_id can be reused
                    // under different type numbers.
                    _dbPosItem.ExecuteSql(SQLText);


                    //机构信息表
                    SQLText = @"CREATE TABLE if not exists t_bd_branch_info(
                                branch_no varchar(8) NOT NULL,
                                branch_name varchar(30) NOT NULL,
                                branch_man varchar(16) NULL,
                                property varchar(1) NULL,
                                branch_clsno varchar(6) NULL,
                                address varchar(40) NULL,
                                zip varchar(10) NULL,
                                branch_email varchar(40) NULL,
                                branch_tel varchar(18) NULL,
                                branch_fax varchar(18) NULL,
                                area numeric(10, 2) NULL,
                                display_flag varchar(1) NOT NULL DEFAULT (1),
                                trade_type varchar(1) NULL DEFAULT (1),
                                account varchar(1) NULL DEFAULT (0),
                                indep_bal varchar(1) NULL DEFAULT (0),
                                dc_no varchar(8) NULL,
                                com_date_up datetime NULL,
                                com_date_down datetime NULL,
                                com_oper_up varchar(6) NULL,
                                com_oper_down varchar(6) NULL,
                                pi_limited numeric(18, 2) NULL,
                                dec_rate numeric(18, 4) NULL DEFAULT (0),
                                price_ratio numeric(18, 4) NULL,
                                price_option varchar(1) NULL,
                                vip_flag varchar(1) NULL,
                                vip_quota numeric(16, 4) NULL,
                                vip_type varchar(1) NULL DEFAULT (0),
                                ralvibex_flag varchar(1) NULL DEFAULT (0),
                                query_local_flag varchar(1) NULL DEFAULT (0),
                                operator_flag varchar(1) NULL DEFAULT (0),
                                zbtg_flag varchar(1) NULL DEFAULT (0),
                                com_init varchar(1) NULL DEFAULT (0),
                                init_date datetime NULL,
                                com_grant varchar(1) NULL DEFAULT (1),
                                sysBranch_no varchar(4) NULL,
                                branch_up varchar(8) NULL,
                             CONSTRAINT [PK_T_BD_BRANCH_INFO] PRIMARY KEY (branch_no)
                        ) ";

                    // Bracketed names such as [PK_T_BD_BRANCH_INFO] are quoted identifiers in
                    // SQLite, so they work the same as the unbracketed constraint names in the
                    // other statements. display_flag is the only NOT NULL column besides the key
                    // and name, and it defaults to 1.
                    _dbPosItem.ExecuteSql(SQLText);

                    //柜组(PLU类型)
                    //柜组表（PLU类型）
                    SQLText = @"create table if not exists t_bd_item_cls(
                               item_clsno varchar(12) not null,
                               item_clsname varchar(20), 
                               item_flag varchar(1),
                               cls_parent varchar(12),
                               display_flag varchar(1),
                               return_rate numeric(5,4) default(0),
                               comp_rate numeric(16,4) default(1),
                               constraint pk_t_bd_item_cls primary key(item_clsno) 
                               )";
                    // cls_parent holds another item_clsno, which lets classes form a tree inside
                    // this single table. SQLite ignores the length in varchar(n), so codes longer
                    // than the declared width are stored in full rather than cut off.
                    _dbPosItem.ExecuteSql(SQLText);

                    SQLText = @"CREATE TABLE IF NOT EXISTS t_bd_item_print_setup(
	                                item_no char(20) NOT NULL,
	                                Label_print char(1) NULL,
	                                Kitchen_print1 char(1) NULL,
	                                Kitchen_print2 char(1) NULL,
	                                Kitchen_print3 char(1) NULL,
	                                Kitchen_print4 char(1) NULL,
                                 CONSTRAINT PK_t_bd_item_print_setup PRIMARY KEY(item_no)
                                ) ";
                    // One print setup row per item_no. Each printer column is a single-character
                    // flag that may be NULL when an insert leaves it out.
                    _dbPosItem.ExecuteSql(SQLText);

                    //商品信息表
                    SQLText = @"CREATE TABLE if not exists t_bd_item_info(
                            item_no varchar(40) NOT NULL,
                            item_subno varchar(30) NOT NULL DEFAULT (0),
                            item_name varchar(60) NULL,
                            item_subname varchar(60) NULL,
                            item_clsno varchar(12),
                            item_brand varchar(6),
                            item_brandname varchar(20) NULL,
                            unit_no varchar(4) NULL,
                            item_size varchar(20) NULL,
                            price numeric(16, 4) NOT NULL DEFAULT (0),
                            base_price numeric(16, 4) NOT NULL DEFAULT (0),
                            sale_price numeric(16, 4) NULL DEFAULT (0),
                            vip_price numeric(16, 4) NULL DEFAULT (0),
                            combine_sta varchar(1) NOT NULL DEFAULT (0),
                            measure_flag varchar(1) NULL,
                            status varchar(1) NOT NULL DEFAULT (1),
                            sale_flag varchar(1) NULL DEFAULT (0),
                            display_flag varchar(1) NULL DEFAULT (1),
                            po_cycle smallint NULL DEFAULT (0),
                            so_cycle smallint NULL DEFAULT (0),
                            automin_flag varchar(1) NULL DEFAULT (1),
                            en_gift varchar(1) NULL DEFAULT (0),
                            change_price varchar(1) NULL DEFAULT (0),
                            en_dis varchar(1) NULL DEFAULT (0),
                            branch_price varchar(1) NULL DEFAULT (0),
                            item_com varchar(1) NULL DEFAULT (0),
                            purchase_tax numeric(4, 2) NULL DEFAULT (0.17),
                            sale_tax numeric(4, 2) NULL DEFAULT (0.17),
                            purchase_spec numeric(8, 2) NULL DEFAULT (1),
                            shipment_spec numeric(8, 2) NULL DEFAULT (1),
                            item_supcust varchar(60) NULL,
                            main_supcust varchar(8) NULL DEFAULT (0),
                            item_sup_flag varchar(1) NULL,
                            sup_rate numeric(16, 4) NULL,
                            item_stock varchar(1) NULL DEFAULT (0),
                            build_date datetime NULL,
                            abc varchar(1),
                            item_rem varchar(10) NULL,
                            sale_min_price numeric(16, 4) NULL DEFAULT (0),
                            vip_ralvibex_flag varchar(1) NULL,
                            vip_ralvibex_num numeric(16, 4) NULL,
                            dpfm_type varchar(1) NULL DEFAULT (0),
                            return_rate numeric(16, 4) NULL,
                            scheme_price numeric(16, 4) NULL DEFAULT (0),
                            vip_price2 numeric(16, 4) NULL,
                            vip_price3 numeric(16, 4) NULL,
                            vip_price4 numeric(16, 4) NULL,
                            vip_price5 numeric(16, 4) NULL,
                            valid_days numeric(16, 4) NULL,
                            product_area varchar(18) NULL,
                            memo varchar(200) NULL,
                            base_price1 numeric(16, 4) NULL,
                            base_price2 numeric(16, 4) NULL,
                            base_price3 numeric(16, 4) NULL,
                            base_price4 numeric(16, 4) NULL,
                            base_price5 numeric(16, 4) NULL,
                            base_price6 numeric(16, 4) NULL,
                            base_price7 numeric(16, 4) NULL,
                            base_price8 numeric(16, 4) NULL,
                            base_sn_flag varchar(1) NULL DEFAULT (0),
                            CONSTRAINT PK_T_BD_ITEM_INFO PRIMARY KEY (item_no)
                        )";

                    // The item definition already includes vip_price2 to vip_price5, valid_days
                    // and base_price1 to base_price8. On a freshly created item.db, the matching
                    // ALTER statements further down therefore fail and are ignored; they only add
                    // columns to an existing t_bd_item_info that lacks them. Defaults such as
                    // purchase_tax 0.17 apply only when an insert omits the column.
                    _dbPosItem.ExecuteSql(SQLText);

                    //物品条码表
                    SQLText = @"create table if not exists t_bd_item_barcode(
                                    item_no      varchar(40) not null,
                                    item_barcode varchar(40) not null,
                                    constraint pk_t_bd_item_barcode primary key(item_no,item_barcode) )";
                    // The key is item_no plus item_barcode. One item can carry several barcodes,
                    // and the same barcode may be recorded under more than one item.
                    _dbPosItem.ExecuteSql(SQLText);

                    //门店价格表
                    SQLText = @"create table if not exists t_pc_branch_price (
                                    branch_no  varchar(8) not null,
                                    item_no    varchar(40) not null,
                                    price      numeric(16,4) default(0),
                                    base_price numeric(16,4) default(0),
                                    sale_price numeric(16,4) default(0),
                                    vip_price  numeric(16,4) default(0),
                                    scheme_price numeric(16,4) default(0),
                                    vip_price2  numeric(16,4) default(0),
                                    vip_price3  numeric(16,4) default(0),
                                    vip_price4  numeric(16,4) default(0),
                                    vip_price5  numeric(16,4) default(0),
                                    price_list  varchar(20),
                                    sale_flag   varchar(1),
                                    constraint pk_t_pc_branch_price primary key(branch_no,item_no) )";
                    // One price row per branch and item. The price columns mirror those in
                    // t_bd_item_info, and each defaults to 0 when an insert leaves it out.
                    _dbPosItem.ExecuteSql(SQLText);

                    SQLText = @"create table if not exists t_bd_item_combsplit (
                             comb_item_no varchar(40) not null,
                             item_no varchar(40) not null,
                             item_qty numeric(16,4),
    			             relation_px varchar(1),
                             constraint pk_t_bd_item_combsplit primary key(comb_item_no,item_no) )";
                    // comb_item_no names the combined item and item_no names each component, with
                    // item_qty giving how many; the composite key allows each component to appear
                    // once per combined item.
                    _dbPosItem.ExecuteSql(SQLText);

                    //会员类型
                    SQLText = @"create table if not exists t_rm_vip_type (
                            type_id              varchar(2)          not null,
                            type_name            varchar(30)          null,
                            sale_way             varchar(1)           null,
                            discount             numeric(5,4)         null,
                            oper_id              varchar(6)           null,
                            oper_date            datetime             null,
                            ralvibex_flag             varchar(1)           null,
                            ralvibex_amt              numeric(16,4)        null,
                            sale_amt             numeric(16,4)        null,
                            limit_times          numeric(16)          null,
                            card_type            varchar(40)          null,
                            ic_type              varchar(40)          null,
                            saving_flag          varchar(1)           null,
                            memo                 varchar(60)          null,
                            price_type           integer              null,
                            item_flag            varchar(1)           null,
                            update_ralvibex           numeric(16,4)        null,
                            update_amt           numeric(16,4)        null,
                            CONSTRAINT PK_T_RM_VIP_TYPE PRIMARY KEY (type_id)
                             )";
                    // Member types are keyed by the two-character type_id. discount is declared
                    // numeric(5,4), but SQLite does not enforce precision or scale, so values
                    // outside that shape are still stored.
                    _dbPosItem.ExecuteSql(SQLText);

                    //会员类型折扣
                    SQLText = @"create table if not exists t_rm_vip_discount (
                            vip_type varchar(2) not null,
                            ralvibex_num  numeric(6) not null,
                            ralvibex_disc numeric(3,2),
                            CONSTRAINT PK_T_RM_VIP_DISCOUNT PRIMARY KEY (vip_type,ralvibex_num)
                     )";
                    // Discounts are keyed by member type plus ralvibex_num, so a type can hold one
                    // discount rate for each distinct ralvibex_num value.
                    _dbPosItem.ExecuteSql(SQLText);

                    //会员分类折扣
                    SQLText = @"create table if not exists t_rm_vip_cls_discount (
                            vip_type varchar(10) not null,
                            cls_no  varchar(10) not null,
                            cls_name varchar(50),
                            discount numeric(3,2),
                            CONSTRAINT PK_T_RM_VIP_CLS_DISCOUNT PRIMARY KEY (vip_type,cls_no)
                     )";
                    // Class discounts are keyed by member type plus cls_no, giving at most one
                    // discount per class for each member type.
                    _dbPosItem.ExecuteSql(SQLText);



                    //会员资料表
                    SQLText = @"create table if not exists t_rm_vip_info (
                            card_id              varchar(20)          not null,
                            card_no              varchar(20)          not null,
                            card_type            varchar(2)           null,
                            vip_name             varchar(8)           null,
                            vip_sex              varchar(2)           null,
                            vip_tel              varchar(20)          null,
                            mobile               varchar(20)          null,
                            vip_email            varchar(30)          null,
                            social_id            varchar(18)          null,
                            bth_flag             varchar(1)           null,
                            birthday             datetime             null,
                            vip_add              varchar(80)          null,
                            vip_zip              varchar(10)          null,
                            vip_tax              numeric(12,2)        null,
                            vip_start_date       datetime             null,
                            vip_end_date         datetime             null,
                            sav_start_date       datetime             null,
                            sav_end_date         datetime             null,
                            use_num              int                  null,
                            save_amt             numeric(12,2)        null,
                            residual_amt         varchar(40)          null,
                            consum_amt           numeric(12,2)        null,
                            consum_count         int                  null,
                            card_status          varchar(1)           null,
                            now_ralvibex_num          numeric(10,2)        null,
                            ralvibex_num              numeric(10,2)        null,
                            dec_num              numeric(10,2)        null,
                            branch_no            varchar(6)           null,
                            oper_date            datetime             null,
                            pass                 varchar(40)          null,
                            father_card          varchar(20)          null,
                            item_amt             numeric(12,2)        null,
                            source_card_id       varchar(20)          null,
                            marriage             varchar(20)          null,
                            duty                 varchar(20)          null,
                            degree               varchar(20)          null,
                            vip_credentials      varchar(1)           null,
                            vip_work             varchar(1)           null,
                            vip_intent           varchar(1)           null,
                            photo                varchar(128)         null,
                            picture_type         varchar(4)           null,
                            vip_add1             varchar(128)         null,
                            memo                 varchar(60)          null,
                            vip_add2             varchar(128)         null,
                            vip_spec_date1       datetime             null,
                            vip_spec_date2       datetime             null,
                            vip_spec_date3       datetime             null,
                            oper_id              varchar(6)           null,
                            modify_date          datetime             null,
                            com_flag             varchar(1)           null,
                			homeplace            varchar(20)          NULL,
                            reg_place            varchar(20)          NULL,
                            live_place            varchar(20)         NULL,
                            company varchar(40) NULL,
                            favor varchar(50) NULL,
                            CONSTRAINT PK_T_RM_VIP_INFO PRIMARY KEY (card_id)
                           )";

                    // Members are keyed by card_id; card_no is NOT NULL but has no unique
                    // constraint, so two rows can share a card_no. homeplace through favor are
                    // already part of this definition, which matters for the upgrade list below.
                    _dbPosItem.ExecuteSql(SQLText);

                    //会员孕妈育婴
                    SQLText = @"CREATE TABLE if not exists t_rm_vip_info_spec_mombaby(
	                           card_id varchar(20) NULL,
	                           baby_name nvarchar(50) NULL,
	                           baby_zjm varchar(100) NULL,
	                           baby_sex [varchar](1) NULL,
	                           baby_birthday datetime NULL,
	                           diaper_brand nvarchar(100) NULL,
	                           first_milk nvarchar(100) NULL,
	                           second_milk nvarchar(100) NULL,
	                           third_milk nvarchar(100) NULL,
                               CONSTRAINT PK_T_RM_VIP_INFO_SPEC_MOMBABY PRIMARY KEY (card_id)
                            )";
                    // card_id is the primary key, so each card can have at most one row here.
                    // [varchar](1) is a quoted type name and gets the same text affinity as
                    // varchar(1).
                    _dbPosItem.ExecuteSql(SQLText);

                    //POS打印机
                    SQLText = @"create table if not exists t_sys_pos_printer (
                            flowid        INTEGER primary key NOT NULL,
                            dev_name      varchar(60) not null,
                            dev_std       smallint    not null,
                            port_type     varchar(3)  not null,
                            baudrate      numeric(8)  null,
                            parity        varchar(1)  null,
                            databit       smallint null,
                            stopbit       smallint null,
                            flag_dtr      smallint null,
                            flag_rts      smallint null,
                            printer_hz    varchar(1)  null,
                            printer_type  integer  null,
                            printer_delay integer  null,
                            printer_init  varchar(40) null,
                            printer_big   varchar(40) null,
                            printer_cut   varchar(40) null )";
                    // flowid INTEGER primary key is the rowid alias, so each printer row receives
                    // an integer id automatically when none is given. The same holds for
                    // t_sys_pos_display below.
                    _dbPosItem.ExecuteSql(SQLText);

                    //显示设备
                    SQLText = @"create table if not exists t_sys_pos_display (
                                flowid      INTEGER primary key NOT NULL,
                                dev_name    varchar(60) not null,
                                dev_std     smallint  not null,
                                port_type   varchar(3) not null,
                                baudrate    numeric(8) null,
                                parity      varchar(1) null,
                                databit     smallint null,
                                stopbit     smallint null,
                                flag_dtr    smallint null,
                                flag_rts    smallint null,
                                disp_lines  smallint null,
                                disp_lang   varchar(4) null,
                                disp_length smallint null,
                                init_cmd    varchar(30) null,
                                disp_cmd_10 varchar(30) null,
                                disp_cmd_11 varchar(30) null,
                                disp_cmd_12 varchar(30) null,
                                disp_cmd_20 varchar(30) null,
                                disp_cmd_21 varchar(30) null,
                                disp_cmd_22 varchar(30) null,
                                disp_light  smallint default(0),
                                disp_black  varchar(40) null,
                                disp_price  varchar(40) null,
                                disp_total  varchar(40) null,
                                disp_paid   varchar(40) null,
                                disp_chge   varchar(40) null,
                                func_sound  smallint null,
                                sound_cmd1  varchar(40) null,
                                sound_cmd2  varchar(40) null,
                                sound_cmd3  varchar(40) null
                                )";
                    // Display devices keep their connection settings (port, baud rate, parity,
                    // data and stop bits) in the same column layout as the printer table. After
                    // those come the display and sound command strings.
                    _dbPosItem.ExecuteSql(SQLText);

                    //物品快捷键表
                    SQLText = @"create table if not exists t_sys_plukey (
                            item_no varchar(20) not null,
                            item_name varchar(50) null,
                            plu_key varchar(1) null,
                            memo varchar(50) null,
                            constraint pk_t_sys_plukey primary key(item_no)
                            )";
                    // Hot-key items are keyed by item_no, so an item can hold only one plu_key
                    // entry in this table.
                    _dbPosItem.ExecuteSql(SQLText);


                    //物品称重条码表
                    SQLText = @"CREATE TABLE if not exists t_rm_balance (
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
                            constraint pk_t_sys_plukey primary key(item_no)
                            )";
                    // Weighing settings are keyed by item_no, one row per item. Bracketed column
                    // names are quoted identifiers and behave like the unbracketed names in the
                    // other tables.
                    _dbPosItem.ExecuteSql(SQLText);


                    //消息表
                    SQLText = @"create table if not exists t_sys_mailmsg_info (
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
                    // flow_id is the rowid alias, so messages get sequential ids automatically.
                    // msg_subject, msg_type, msg_flag and oper_id are NOT NULL and must be
                    // supplied.
                    _dbPosItem.ExecuteSql(SQLText);

                    //物品品牌
                    SQLText = @"create table if not exists t_bd_item_brand (
                        item_brand varchar(6) not null,
                        item_brandname varchar(20) null,
                        item_flag varchar(1) null,
                        brand_parent varchar(6) null,
                        display_flag varchar(1) null,
                        return_rate numeric(5, 4) null,
                        comp_rate numeric(16, 4) null,
                        trans_flag varchar(1) null,
                        constraint pk_t_bd_item_brand primary key(item_brand)
                        )";
                    // Brands are keyed by item_brand; brand_parent refers to another item_brand,
                    // allowing a parent and child layout within this table.
                    _dbPosItem.ExecuteSql(SQLText);

                    //操作员数据授权明细表
                    SQLText = @"create table if not exists t_sys_oper_data_grant (
                        oper_id varchar(6) NOT NULL,
	                    data_type char(1) NOT NULL,
	                    data_no char(6) NOT NULL,
                        data_grant char(1) NOT NULL,
	                    other varchar(20) NULL,
                        constraint pk_t_bd_item_brand primary key(oper_id,data_type,data_no)
                        )";
                    // Grants are keyed by operator, data type and data number together, so each
                    // operator has at most one grant flag per data item of each type.
                    _dbPosItem.ExecuteSql(SQLText);

                    //自定义功能键
                    SQLText = @"create table if not exists  t_rm_function_diy (
                               flow_id varchar(3) not null,
                               func_id varchar(20) not null,
                               func_name varchar(20)   null,
                               pos_key varchar(20)   null,
                               flag varchar(3)   null,
                               memo varchar(40)   null,
                               type varchar(3)   null,
                             constraint pk_t_rm_function_diy primary key (flow_id)
                                           )";
                    // flow_id here is a three-character text key, not an integer rowid, so callers
                    // must supply it for every row.
                    _dbPosItem.ExecuteSql(SQLText);


                    //单门店物品快捷键表
                    SQLText = @"create table if not exists t_sys_plukey_item (
                             branch_no varchar(6) not null,
                            item_no varchar(20) not null,
                            item_name varchar(50) null,
                            memo varchar(50) null,
                            constraint pk_t_sys_plukey_item primary key(branch_no,item_no)
                            )";
                    // Per-branch hot-key items are keyed by branch and item, so the same item can
                    // appear once for each branch.
                    _dbPosItem.ExecuteSql(SQLText);

                }
                catch (SQLiteException ex)
                {
                    // Only SQLiteException is caught here. It is rewrapped as a plain Exception
                    // whose message names item.db, so the user knows which file to delete. That
                    // plain Exception is not caught by the outer SQLiteException handler; it falls
                    // to the general handler at the end, which closes all stores and wraps the
                    // message a second time.
                    throw new Exception("本地资料库创建表失败！\r\n" + ex.Message + "\r\n请退出程序删除文件：" + _dbPosItemFileName + "后再试！");
                }

                //自动升级sql

                List<String> itemUpgradeSql = new List<String>();
                // Each entry is attempted on every dbOpen, and adding a column that already exists
                // raises an error that the loop below swallows. Example: a new item.db already has
                // vip_price3 from the CREATE above, so this ALTER fails and is skipped, while an
                // older table without it gains the column and existing rows read it as 0.
                itemUpgradeSql.Add("alter table t_bd_item_info add vip_price3 numeric(16,4) default(0)");
                itemUpgradeSql.Add("alter table t_bd_item_info add vip_price4 numeric(16,4) default(0)");
                itemUpgradeSql.Add("alter table t_bd_item_info add vip_price5 numeric(16,4) default(0)");


                // t_pc_branch_price is created with vip_price2 to vip_price5 already present, so
                // these four statements change only tables that lack those columns.
                itemUpgradeSql.Add("alter table t_pc_branch_price add vip_price2 numeric(16,4) default(0)");
                itemUpgradeSql.Add("alter table t_pc_branch_price add vip_price3 numeric(16,4) default(0)");
                itemUpgradeSql.Add("alter table t_pc_branch_price add vip_price4 numeric(16,4) default(0)");
                itemUpgradeSql.Add("alter table t_pc_branch_price add vip_price5 numeric(16,4) default(0)");

                // Unlike the price columns, valid_days has no default, so rows that existed before
                // the column was added read it as NULL.
                itemUpgradeSql.Add("alter table t_bd_item_info add valid_days numeric(16,4) NULL ");

                // Of the t_rm_vip_info columns in this group, only change_amt and saleman_id are
                // missing from the CREATE statement. On a fresh item.db those two are therefore
                // the ALTERs that succeed, and the five before them fail and are skipped.
                itemUpgradeSql.Add("alter table t_rm_vip_info add homeplace varchar(20) null ");
                itemUpgradeSql.Add("alter table t_rm_vip_info add reg_place varchar(20) null ");
                itemUpgradeSql.Add("alter table t_rm_vip_info add live_place varchar(20) null ");
                itemUpgradeSql.Add("alter table t_rm_vip_info add company varchar(40) null ");
                itemUpgradeSql.Add("alter table t_rm_vip_info add favor varchar(50) null ");
                itemUpgradeSql.Add("alter table t_rm_vip_info add change_amt numeric(16,4) default(0) ");
                itemUpgradeSql.Add("alter table t_rm_vip_info add saleman_id varchar(6) null ");
                // mother_name, pre_birthdate and birth_flag are not in the mother-and-baby CREATE
                // statement, so these three ALTERs succeed on the first run against any file and
                // fail quietly on every later start.
                itemUpgradeSql.Add("alter table t_rm_vip_info_spec_mombaby add mother_name varchar(50) null ");
                itemUpgradeSql.Add("alter table t_rm_vip_info_spec_mombaby add pre_birthdate datetime ");
                itemUpgradeSql.Add("alter table t_rm_vip_info_spec_mombaby add birth_flag varchar(1) null ");
                // branch_zno appears only here, so every t_bd_branch_info table gets it the first
                // time this list runs against the file.
                itemUpgradeSql.Add("alter table t_bd_branch_info add branch_zno varchar(200) null ");

                // CREATE INDEX has no IF NOT EXISTS here. It succeeds only on the first run; on
                // every later start the index already exists, the statement fails and the empty
                // catch skips it.
                itemUpgradeSql.Add(" CREATE INDEX t_bd_item_info_index ON t_bd_item_info (item_no);");
                // Each statement gets its own try, so one failure does not stop the rest and the
                // list order does not matter. Errors of any kind are discarded here, not only
                // duplicate columns, so a new entry that fails for another reason leaves no trace.
                for (int i = 0; i < itemUpgradeSql.Count; i++)
                {
                    try
                    {
                        _dbPosItem.ExecuteSql(itemUpgradeSql[i]);
                    }
                    catch
                    {

                    }
                }

                //打开销售数据库
                _dbPosSale.Open();

                //建立本地资料库--销售数据库表
                try
                {

                    //当前交易流水表
                    SQLText = @"create table if not exists t_cur_saleflow(
                            flow_id integer primary key autoincrement,
                            flow_no varchar(20),
                            branch_no varchar(6),
                            item_no varchar(20),
                            source_price numeric(15,4) default(0),
                            sale_price numeric(15,4) default(0),
                            sale_qnty numeric(15,4) default(0),
                            sale_money numeric(16,4) default(0),
                            sell_way varchar(1),
                            oper_id varchar(6),
                            sale_man varchar(4),
                            counter_no varchar(4),
                            oper_date datetime,
                            shift_no varchar(18),
                            spec_flag varchar(4) default(''),
                            pref_amt numeric(12,2) default(0),
                            in_price numeric(15,4) default(0),
                            posid varchar(4) default(''),
                            item_name varchar(60),
                            item_flag varchar(1) default(1),
                            measure_type varchar(1),
                            combine_sta varchar(1),
                            item_subno varchar(30),
                            item_clsno varchar(6),
                            item_brand varchar(4),
                            item_status varchar(1),
                            item_stock varchar(1),
                            vip_price numeric(15,2),
                            allowdiscount varchar(1),
                            allowchgprice varchar(1),
                            pro_flag varchar(1) default (0),
                            specpriceflowno numeric(16),
                            dec_ralvibex numeric(12,2) default(0),
                            plan_no varchar(20) null,
                            memo varchar(40) null,
                            item_sn varchar(50) null
                         )";
                    // The sales store has no helper, so each statement runs through a new
                    // SQLiteCommand bound to _dbPosSale, and the returned row count is ignored.
                    // flow_id uses AUTOINCREMENT, so SQLite never reuses an id, even after the
                    // rows holding it are deleted.
                    using (PosSaleCommand = new SQLiteCommand(SQLText, _dbPosSale))
                        PosSaleCommand.ExecuteNonQuery();

                    //当前交易付款表
                    SQLText = @"create table if not exists t_cur_payflow (
                            flow_id integer primary key autoincrement,
                            flow_no varchar(20),
                            sale_amount numeric(16,2) default(0),
                            branch_no varchar(6),
                            pay_way varchar(3),
                            sell_way varchar(1),
                            card_no varchar(20),
                            vip_no varchar(20),
                            coin_no varchar(3),
                            coin_rate numeric(5,4) default(1),
                            pay_amount numeric(16,2) default(0),
                            oper_date datetime,
                            oper_id varchar(6),
                            counter_no varchar(4),
                            sale_man varchar(4),
                            memo varchar(40),
                            voucher_no varchar(20),
                            shift_no varchar(18),
                            posid varchar(4),
                            pay_name varchar(40),
                            convert_amt numeric(15,2) default(0),
                            chg_amt numeric(15,2) default(0),
                            pay_card varchar(20)
                            )";
                    // The current payment table follows the same pattern: an AUTOINCREMENT
                    // flow_id, with lines of one transaction grouped by flow_no.
                    using (PosSaleCommand = new SQLiteCommand(SQLText, _dbPosSale))
                        PosSaleCommand.ExecuteNonQuery();
                    
                    //POS挂单表
                    SQLText = @"create table if not exists t_rm_hungbill(
                            flow_no varchar(20),
                            counter_no varchar(20),
                            sale_man varchar(20),
                            vip_mode varchar(1),
                            vip_cardid varchar(20),
                            vip_saleway varchar(1),
                            vip_discount numeric(5,4) default(0),
                            constraint pk_t_rm_hungbill primary key(flow_no))";
                    // Each held bill has one header row keyed by flow_no. Its line items live in
                    // t_rm_hungflow under the same flow_no.
                    using (PosSaleCommand = new SQLiteCommand(SQLText, _dbPosSale))
                        PosSaleCommand.ExecuteNonQuery();

                    //POS挂单明细表
                    SQLText = @"create table if not exists t_rm_hungflow(
                            flow_id integer,
                            flow_no varchar(18),
                            branch_no varchar(6),
                            item_no varchar(20),
                            source_price numeric(15,4) default(0),
                            sale_price numeric(15,4) default(0),
                            sale_qnty numeric(15,4) default(0),
                            sale_money numeric(16,4) default(0),
                            sell_way varchar(1),
                            oper_id varchar(6),
                            sale_man varchar(4),
                            counter_no varchar(4),
                            oper_date datetime,
                            shift_no varchar(9),
                            spec_flag varchar(4) default(''),
                            pref_amt numeric(12,2) default(0),
                            in_price numeric(15,4) default(0),
                            posid varchar(4) default(''),
                            item_name varchar(60),
                            item_subname varchar(60),
                            item_flag varchar(1) default(1),
                            measure_type varchar(1),
                            combine_sta varchar(1),
                            item_subno varchar(30),
                            item_clsno varchar(6),
                            item_brand varchar(4),
                            item_status varchar(1),
                            item_stock varchar(1),
                            vip_price numeric(15,2),
                            allowdiscount varchar(1),
                            allowchgprice varchar(1),
                            pro_flag varchar(1) default (0),
                            specpriceflowno numeric(16),
                            dec_ralvibex numeric(12,2) default(0),                
                            constraint pk_t_cur_saleflow primary key(flow_no,flow_id) )";
                    // Held lines are keyed by flow_no plus flow_id. Because flow_id sits in a
                    // composite key it is not a rowid alias, so the caller supplies it, and the
                    // same line number can repeat across different held bills.
                    using (PosSaleCommand = new SQLiteCommand(SQLText, _dbPosSale))
                        PosSaleCommand.ExecuteNonQuery();

                    //销售流水表
                    SQLText = @"create table if not exists t_rm_saleflow (
                            com_no               integer primary key autoincrement,
                            flow_no              varchar(20)          not null,
                            flow_id              numeric(3)           not null,
                            branch_no            varchar(6)           not null,
                            item_no              varchar(20)          null,
                            sale_qnty            numeric(16,4)        null default 0,
                            source_price         numeric(16,4)        null default 0,
                            sale_price           numeric(16,4)        null default 0,
                            discount             numeric(8,4)         null default 0,
                            sale_money           numeric(16,4)        null default 0,
                            sell_way             varchar(1)              null default 'A',
                            oper_id              varchar(6)           null,
                            sale_man             varchar(6)           null,
                            sale_rate            numeric(8,4)         null default 0,
                            oper_date            datetime             null,
                            shift_no             varchar(18)          null,
                            item_flag            varchar(1)              null default '0',
                            spec_flag            varchar(10)          null default '',
                            pref_amt             numeric(16,4)        null default 0,
                            vip_price            numeric(16,4)        null,
                            in_price             numeric(16,4)        null default 0,
                            cost_price           numeric(16,4)        null default 0,
                            ralvibex_num              numeric(16,4)        null,
                            dec_rate             numeric(8,4)         null,
                            card_id              varchar(20)          null,
                            card_no              varchar(20)          null,
                            pro_id               integer                  null,
                            com_flag             varchar(1)              null default '0',
                            plan_no              varchar(20)          null,
                            memo                 varchar(40)          null,
                            item_sn varchar(50) null
                            )";
                    // com_no is the AUTOINCREMENT key. flow_no and flow_id are NOT NULL but carry
                    // no unique constraint, so the same pair can be inserted twice. Omitted
                    // columns take defaults such as sell_way 'A' and com_flag '0'.
                    using (PosSaleCommand = new SQLiteCommand(SQLText, _dbPosSale))
                        PosSaleCommand.ExecuteNonQuery();

                    //支付流水表
                    SQLText = @"create table if not exists t_rm_payflow(
                            com_no               integer primary key autoincrement,
                            flow_no              varchar(20)          not null,
                            flow_id              numeric(3)           not null,
                            branch_no            varchar(6)           not null,
                            sell_way             varchar(1)              not null default 'A',
                            sale_amount          numeric(16,4)        null default 0,
                            pay_way              varchar(3)           null,
                            pay_card             varchar(20)          null,
                            coin_no              varchar(3)           not null default 'RMB',
                            coin_rate            numeric(10,4)        null,
                            pay_amount           numeric(16,4)        null default 0,
                            card_id              varchar(20)          null,
                            card_no              varchar(20)          null,
                            oper_date            datetime             null,
                            oper_id              varchar(6)           not null,
                            counter_no           varchar(4)           null,
                            sale_man             varchar(6)           null,
                            cashier_no           varchar(4)           null,
                            memo                 varchar(40)          null,
                            voucher_no           varchar(20)          null,
                            shift_no             varchar(18)          null,
                            pay_flag             varchar(1)              null default '0',
                            com_flag             varchar(1)              null default '0'
                            )";
                     // coin_no defaults to 'RMB' and sell_way to 'A'. oper_id, flow_no, flow_id
                     // and branch_no are NOT NULL and must be supplied on every insert.
                     using (PosSaleCommand = new SQLiteCommand(SQLText, _dbPosSale))
                        PosSaleCommand.ExecuteNonQuery();

                    //操作员操作日志
                    SQLText = @"create table if not exists t_rm_operator_log (
                            flow_no              integer primary key autoincrement,
                            oper_date            datetime             not null,
                            sheet_no             varchar(20)          null,
                            item_no              varchar(20)          null,
                            cashier_no           varchar(4)           not null,
                            oper_type            varchar(3)           not null,
                            money                numeric(16,4)        not null default 0,
                            shift                varchar(9)              null,
                            vip_id               varchar(20)          null,
                            card_no              varchar(20)          null,
                            cash_no              varchar(6)           null,
                            price                numeric(16,4)        null,
                            process              varchar(1)              null,
                            com_flag             varchar(1)              null default '0',
                            memo                 varchar(200)         null,
                            award_grant          varchar(6)           null,
                            branch_no            varchar(6)           null
                            )";
                    // An operator log table with this exact definition is also created in the log
                    // store further down, so each of the two files holds its own copy of the
                    // table.
                    using (PosSaleCommand = new SQLiteCommand(SQLText, _dbPosSale))
                        PosSaleCommand.ExecuteNonQuery();

                    //pos机操作日志
                    SQLText = @"create table if not exists t_rm_log (
                            flow_id	integer primary key autoincrement,
                            shift_no varchar(9),
                            cashier_id varchar(4),
                            cashier_name varchar(20),
                            oper_date datetime,
                            cash_no varchar(2),
                            flow_no varchar(18),
                            record_type varchar(10),
                            record_descrip varchar(128),
                            other1 varchar(20),
                            com_flag varchar(1) default('0')
                            )";
                    // The terminal log gets sequential ids from AUTOINCREMENT, and com_flag starts
                    // at '0' when an insert omits it.
                    using (PosSaleCommand = new SQLiteCommand(SQLText, _dbPosSale))
                        PosSaleCommand.ExecuteNonQuery();

                    //钱箱开箱次数
                    SQLText = @"create table if not exists t_rm_opendrawer_number (
                            oper_date varchar(10),
                            cashier_id varchar(6),
                            number int,
                            constraint pk_t_rm_opendrawer_number primary key(oper_date, cashier_id)
                            )";
                    // One counter row per date string and cashier. Repeated drawer openings by the
                    // same cashier on the same day must update number rather than insert, or the
                    // primary key rejects the row.
                    using (PosSaleCommand = new SQLiteCommand(SQLText, _dbPosSale))
                        PosSaleCommand.ExecuteNonQuery();

                    //断点表
                    SQLText = @"CREATE TABLE if not exists t_sys_cm_breakpoint
                                ( branch_no   varchar(8)   not null,
                                pos_id      varchar(4)   not null,
                                com_table   varchar(40)  not null,
                                bk_sheetno  varchar(40)  null,
                                bk_date     varchar(10)  null,
                                bk_datetime datetime     null,
                                bk_flow     decimal(16)  null,
                                constraint PK_T_SYS_CM_BREAKPOINT primary key  (branch_no, pos_id, com_table))";
                    // Keyed by branch, terminal and table name, so the store keeps one breakpoint
                    // position (sheet, date, time, flow) per table for each terminal.
                    using (PosSaleCommand = new SQLiteCommand(SQLText, _dbPosSale))
                        PosSaleCommand.ExecuteNonQuery();


                    //积分流水表
                    SQLText = @"CREATE TABLE if not exists t_rm_vip_acclist
                    (
                        flow_no   varchar(20)   null,
                        card_id   varchar(20)   null,
                        ralvibex_num    numeric(16,2) NULL,
                        dec_num    numeric(16,2) NULL,
                        cur_num    numeric(16,2) NULL,
                        residual_amt numeric(16,2) NULL,
                        use_num numeric(16,2) NULL,
                        oper_date datetime null
                    )";
                    // This table has no primary key, so duplicate rows are allowed and rows can be
                    // told apart only by SQLite's implicit rowid.
                    using (PosSaleCommand = new SQLiteCommand(SQLText, _dbPosSale))
                        PosSaleCommand.ExecuteNonQuery();

                   //收银机结账表
                    SQLText = @"create table if not exists t_rm_pos_account 
                   (flow_id integer primary key autoincrement,
                   branch_no  char(6)  not null,
                   pos_no  char(4)  not null,
                   cashier_id  char(4)  not null,
                   oper_date  datetime null,
                   start_time  datetime null,
                   end_time  datetime null,
                   sale_amt  numeric(16,4) null default (0),
                   hand_amt  numeric(16,4) null default (0),
                   com_flag  char(1)  null default ('0'))";
                    // The account table gets AUTOINCREMENT ids. sale_amt and hand_amt default to 0
                    // and com_flag to '0'.
                    using (PosSaleCommand = new SQLiteCommand(SQLText, _dbPosSale))
                        PosSaleCommand.ExecuteNonQuery();

                    //POS支付宝记录表
                    SQLText = @"create table if not exists t_rm_zfb_payflow 
                   (flow_id integer primary key autoincrement,
                   branch_no  char(6)  not null,
                   pos_no  char(4)  not null,
                   flow_no varchar(40)   not null,
                   sheet_no varchar(20)    not null,
                   cashier_id  char(4)  not null,
                   oper_date  datetime null,
                   pay_amt  numeric(16,4) null default (0),
                    memo  varchar(200)  null,
                   com_flag  char(1)  null default ('0'))";
                    // flow_no and sheet_no are both NOT NULL but not unique, so the same pair can
                    // be recorded more than once; flow_id is the only key.
                    using (PosSaleCommand = new SQLiteCommand(SQLText, _dbPosSale))
                        PosSaleCommand.ExecuteNonQuery();




                }
                catch (SQLiteException ex)
                {
                    // Same rewrap as for item.db, with sale.db named in the message. This
                    // Exception is then handled by the outer general catch.
                    throw new Exception("本地资料库创建表失败！\r\n" + ex.Message + "\r\n请退出程序删除文件：" + _dbPosSaleFileName + "后再试！");
                }

                //自动升级sql

                List<String> upgradeSql = new List<String>();
                // t_rm_saleflow and t_cur_saleflow are both created with memo and item_sn, so
                // these four ALTERs fail and are skipped on a fresh sale.db. They only add the
                // columns to tables that lack them.
                upgradeSql.Add("alter table t_rm_saleflow add memo varchar(40)");
                upgradeSql.Add("alter table t_cur_saleflow add memo varchar(40)");
                upgradeSql.Add("alter table t_rm_saleflow add item_sn varchar(50)");
                upgradeSql.Add("alter table t_cur_saleflow add item_sn varchar(50)");

                // card_id, card_no and item_subname are absent from the t_cur_saleflow CREATE
                // statement, so these ALTERs succeed on a new file. pay_card is already in
                // t_cur_payflow, so that ALTER is skipped there.
                upgradeSql.Add("alter table t_cur_saleflow add card_id varchar(20) null ");
                upgradeSql.Add("alter table t_cur_saleflow add card_no varchar(20) null ");
                upgradeSql.Add("alter table t_cur_saleflow add item_subname varchar(60) null ");
                upgradeSql.Add("alter table t_cur_payflow add pay_card varchar(20) null ");

                // vip_ralvibex appears in none of the CREATE statements, so each of these three
                // tables gains it, and existing rows read 0 through the default.
                upgradeSql.Add("alter table t_rm_saleflow add vip_ralvibex numeric(16,4) null default (0)");
                upgradeSql.Add("alter table t_cur_saleflow add vip_ralvibex numeric(16,4) null default (0)");
                upgradeSql.Add("alter table t_rm_vip_acclist add vip_ralvibex numeric(16,4) null default (0)");
                // None of these t_rm_hungflow columns are in its CREATE statement, so all six are
                // added the first time the list runs against the file.
                upgradeSql.Add("alter table t_rm_hungflow add plan_no varchar(20) ");
                upgradeSql.Add("alter table t_rm_hungflow add en_gift varchar(1) ");
                upgradeSql.Add("alter table t_rm_hungflow add vip_price2 numeric(15,2) ");
                upgradeSql.Add("alter table t_rm_hungflow add vip_price3 numeric(15,2) ");
                upgradeSql.Add("alter table t_rm_hungflow add vip_price4 numeric(15,2) ");
                upgradeSql.Add("alter table t_rm_hungflow add vip_price5 numeric(15,2) ");

                // upcert_flag defaults to 1, so payment rows that existed before the column was
                // added read as 1.
                upgradeSql.Add("alter table t_cur_payflow add upcert_flag varchar(1) null default (1)");
                upgradeSql.Add("alter table t_rm_payflow add upcert_flag varchar(1) null default (1)");

                // iskz is added with default 0, so existing held-bill headers read it as 0.
                upgradeSql.Add("alter table t_rm_hungbill add iskz varchar(1) null default(0) ");
                
                // Same per-statement try and empty catch as the item list: any failure is
                // discarded, and the remaining statements still run.
                for (int i = 0; i < upgradeSql.Count;i++ )
                {
                    try
                    {
                        using (PosSaleCommand = new SQLiteCommand(upgradeSql[i],_dbPosSale))
                            PosSaleCommand.ExecuteNonQuery();
                    }
                    catch
                    {

                    }
                }
                





                //打开日志数据表
                _dbPosSaleLog.OpenLite();

                //建立本地资料库--操作日志数据库
                try
                {
                    //操作员操作日志
                    SQLText = @"create table if not exists t_rm_operator_log (
                            flow_no              integer primary key autoincrement,
                            oper_date            datetime             not null,
                            sheet_no             varchar(20)          null,
                            item_no              varchar(20)          null,
                            cashier_no           varchar(4)           not null,
                            oper_type            varchar(3)           not null,
                            money                numeric(16,4)        not null default 0,
                            shift                varchar(9)              null,
                            vip_id               varchar(20)          null,
                            card_no              varchar(20)          null,
                            cash_no              varchar(6)           null,
                            price                numeric(16,4)        null,
                            process              varchar(1)              null,
                            com_flag             varchar(1)              null default '0',
                            memo                 varchar(200)         null,
                            award_grant          varchar(6)           null,
                            branch_no            varchar(6)           null
                            )";
                    // The log store is created from a single statement using the same definition
                    // as the sales store's operator log.
                    _dbPosSaleLog.ExecuteSql(SQLText);

                }
                catch (SQLiteException ex)
                {
                    // Same rewrap pattern as the other two stores. The resulting plain Exception
                    // is handled by the outer general catch, which closes everything.
                    throw new Exception("本地资料库创建操作日志失败！\r\n" + ex.Message + "\r\n请退出程序删除文件：" + _dbPosSaleFileName + "后再试！");
                }


            }
            catch (SQLiteException ex)
            {
                // Reached by a SQLiteException raised outside the inner schema handlers, for
                // example from _dbPosSale.Open(). All three stores are closed in the same order as
                // dbClose before the error is rewrapped.
                if (_dbPosItem != null) _dbPosItem.CloseLite();
                if (_dbPosSale != null)
                    if (_dbPosSale.State != System.Data.ConnectionState.Closed)
                        _dbPosSale.Close();

                if (_dbPosSaleLog != null) _dbPosSaleLog.CloseLite();

                throw new Exception("打开本地资料库失败！请联系系统管理员！\r\n" + ex.Message);
            }
            catch (Exception ex)
            {
                // Catches everything else, including the plain Exceptions thrown by the schema
                // handlers above, so a table-creation failure also leaves every store closed. The
                // caller receives the general prefix followed by the inner message.
                _dbPosItem.CloseLite();
                if (_dbPosSale.State != System.Data.ConnectionState.Closed)
                    _dbPosSale.Close();

                if (_dbPosSaleLog != null) _dbPosSaleLog.CloseLite();

                throw new Exception("打开本地资料库失败！请联系系统管理员！\r\n" + ex.Message);
            }
            // Every failure path throws, so whenever dbOpen returns, it returns true; callers
            // learn of a failure only through the exception.
            return true;
        }



        /// <summary>
        /// 关闭数据库
        /// </summary>
        /// <returns></returns>
        public void dbClose()
        {
            // Closes in the same order as the failure handlers: the item store, then the sales
            // connection only if it is not already closed, then the log store. The field objects
            // remain in place, so dbOpen can be called again on the same instance.
            _dbPosItem.CloseLite();
            if (_dbPosSale.State != System.Data.ConnectionState.Closed)
                _dbPosSale.Close();

            _dbPosSaleLog.CloseLite();
        }



        public void Chang2OffLine()
        {

        }

        public bool Change2OnLine()
        {

            return false;
        }
    }
}
