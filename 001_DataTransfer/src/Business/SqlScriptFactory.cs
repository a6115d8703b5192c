/*
 * Builds the T-SQL SELECT text used to read one named table from the server, either as a full copy
 * or as the changes made after a begin date. GetServerSelectSqlScript switches on the table name,
 * then on TransferType, and returns the script as a string; nothing is executed here. Full scripts
 * read the live table and label every row 'I' in change_type. Incremental scripts read the table's
 * _breakpoint change log, keep the latest log row per key and join it back to the live table.
 * Values from AppGlobal are written in as quoted literals through EscapeSqlLiteral, while the
 * begin date stays as the parameter name @BeginDate for the caller to bind.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
namespace DataTransfer.Business
{
    /// <summary>
    /// Holds no state of its own; each call reads AppGlobal.BranchNo or AppGlobal.PosId again, so a
    /// change to those values shows up in the next script built.
    /// </summary>
    public class SqlScriptFactory
    {
        /// <summary>
        /// The incremental scripts embed this exact name, including the @, in their WHERE clause,
        /// so the command that runs them must carry a parameter with the same name or SQL Server
        /// rejects the batch as using an undeclared variable.
        /// </summary>
        public const string BEGIN_DATE_ARGUMENT_NAME = "@BeginDate";

        /// <summary>
        /// Doubles each single quote so the value can sit between quotes in a T-SQL literal; for
        /// example a'b becomes a''b, which the server reads back as a'b. Null returns null, which
        /// string.Format writes as nothing, so the literal becomes ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the script for tableName and type, or an empty string when the name matches no
        /// case. For tables that have both kinds of script, it also returns an empty string when
        /// type is neither TransferType.全部 nor TransferType.增量. Names are matched exactly and
        /// case-sensitively. Tables without a breakpoint branch return their full script whatever
        /// type is passed.
        /// </summary>
        public static string GetServerSelectSqlScript(string tableName, TransferType type)
        {
            // Stays empty unless a case below assigns it, so an empty result is how an unsupported
            // table or type shows up to the caller.
            string sql = "";
            switch (tableName)
            {

                case "t_bd_item_info":
                    //根据类别，获得全部数据脚本，还是增量数据脚本
                    if (type == TransferType.全部)
                    {
                        // Reads every row with no filter; the literal 'I' fills change_type so
                        // full and incremental results start with the same column.
                        sql = "SELECT 'I' as change_type, item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,combine_sta,status,display_flag,en_dis,change_price,item_supcust,main_supcust,item_stock,item_rem,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,valid_days,sale_min_price,com_flag,vip_ralvibex_flag,vip_ralvibex_num,sale_flag,measure_flag,base_price1,en_gift,base_price2,base_price3,base_price4,base_price5,base_price6,base_price7,base_price8,dpfm_type,return_rate,print_1,print_2,print_3,print_4,sup_rate from t_bd_item_info";
                    }
                    else if (type == TransferType.增量)
                    {
                        
                        // The breakpoint table logs one row per change with an increasing com_no.
                        // The subquery keeps only the latest com_no for each item changed after
                        // the begin date. For example, if an item was logged with com_no 5, 8 and
                        // 12, only row 12 and its change_type is returned. The LEFT JOIN keeps log
                        // rows whose item no longer exists in t_bd_item_info; item_no comes from
                        // the log row, their other item columns come back null.
                        sql = string.Format(@"SELECT a.change_type,a.item_no,item_subno, b.item_name, b.item_subname, b.item_clsno, b.item_brand, b.item_brandname, b.unit_no, b.item_size, b.price, b.base_price, b.sale_price, b.combine_sta, b.status, b.display_flag, b.en_dis, b.change_price, b.item_supcust, b.main_supcust, b.item_stock, b.item_rem, b.vip_price, b.vip_price2, b.vip_price3, b.vip_price4, b.vip_price5, b.valid_days, b.sale_min_price, b.com_flag, b.vip_ralvibex_flag, b.vip_ralvibex_num, b.sale_flag, b.measure_flag, b.base_price1, b.en_gift, b.base_price2, b.base_price3, b.base_price4, b.base_price5, b.base_price6, b.base_price7, b.base_price8, b.dpfm_type, b.return_rate, b.print_1, b.print_2, b.print_3, b.print_4, b.sup_rate FROM t_bd_item_info_breakpoint  a
                            LEFT JOIN dbo.t_bd_item_info b ON a.item_no = b.item_no 
                            WHERE a.com_no IN(
                            SELECT MAX(com_no) FROM t_bd_item_info_breakpoint
                            WHERE update_date > {0}
                            GROUP BY item_no)", BEGIN_DATE_ARGUMENT_NAME);
                    }
                    break;
                case "t_pc_branch_price":
                    //根据类别，获得全部数据脚本，还是增量数据脚本
                    if (type == TransferType.全部)
                    {
                        // Only this store's prices are read: AppGlobal.BranchNo is escaped and
                        // placed in quotes as {0}.
                        sql = string.Format(@"SELECT 'I' as change_type, branch_no,item_no,price,base_price,sale_price,vip_price,com_flag,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,sale_flag FROM t_pc_branch_price where t_pc_branch_price.branch_no = '{0}'", EscapeSqlLiteral(AppGlobal.BranchNo));
                    }
                    else if (type == TransferType.增量)
                    {
                       // The latest change per item and branch, as in the item query, limited to
                       // this store's branch_no.
                       sql = string.Format(@"SELECT a.change_type,a.item_no, b.branch_no, b.price, b.base_price, b.sale_price, b.vip_price, b.com_flag, b.scheme_price, b.vip_price2, b.vip_price3, b.vip_price4, b.vip_price5, b.sale_flag FROM t_pc_branch_price_breakpoint  a
                            LEFT JOIN dbo.t_pc_branch_price b ON a.item_no = b.item_no AND a.branch_no = b.branch_no 
                            WHERE a.com_no IN(
                            SELECT MAX(com_no) FROM t_pc_branch_price_breakpoint
                            WHERE update_date > {0}
                            GROUP BY item_no,branch_no) AND b.branch_no = '{1}'", BEGIN_DATE_ARGUMENT_NAME, EscapeSqlLiteral(AppGlobal.BranchNo));
                    }
                    break;
                case "t_bd_item_cls":
                  //根据类别，获得全部数据脚本，还是增量数据脚本
                    if (type == TransferType.全部)
                    {
                        // Every class row is read with no branch or date filter.
                        sql = "SELECT 'I' as change_type, item_clsno,item_clsname,item_flag,cls_parent,display_flag,return_rate,comp_rate,trans_flag,item_type from t_bd_item_cls";
                    }
                    else if (type == TransferType.增量)
                    {
                        // The filter is update_date > @BeginDate, so it is strict. With @BeginDate
                        // at 10:00, a log row stamped exactly 10:00 is skipped and one at 10:00:01
                        // is kept. The same comparison is used in every incremental script here.
                        sql = string.Format(@"SELECT a.change_type,b.item_clsno,b.item_clsname,b.item_flag,b.cls_parent,b.display_flag,b.return_rate,b.comp_rate,b.trans_flag,b.item_type FROM t_bd_item_cls_breakpoint  a
                            LEFT JOIN dbo.t_bd_item_cls b ON a.item_clsno = b.item_clsno 
                            WHERE a.com_no IN(
                            SELECT MAX(com_no) FROM t_bd_item_cls_breakpoint
                            WHERE update_date > {0}
                            GROUP BY item_clsno)", BEGIN_DATE_ARGUMENT_NAME);
                    }
                    break;
                case "t_bd_item_combsplit":
                    //根据类别，获得全部数据脚本，还是增量数据脚本
                    if (type == TransferType.全部)
                    {
                        // The whole table is read; each row is one component line of a combined
                        // item.
                        sql = "SELECT 'I' as change_type, comb_item_no,item_no,item_qty,memo,relation_px from t_bd_item_combsplit";
                    }
                    else if (type == TransferType.增量)
                    {
                        // The log is keyed by the pair comb_item_no and item_no, and both come
                        // from the log row. A pair that no longer exists in t_bd_item_combsplit
                        // therefore still returns its keys, with item_qty, memo and relation_px
                        // null.
                        sql = string.Format(@"SELECT a.change_type,a.item_no,a.comb_item_no,b.item_qty,b.memo,b.relation_px FROM t_bd_item_combsplit_breakpoint  a
                            LEFT JOIN dbo.t_bd_item_combsplit b ON a.item_no = b.item_no AND a.comb_item_no = b.comb_item_no
                            WHERE a.com_no IN(
                            SELECT MAX(com_no) FROM t_bd_item_combsplit_breakpoint
                            WHERE update_date > {0}
                            GROUP BY comb_item_no,item_no)", BEGIN_DATE_ARGUMENT_NAME);
                    }
                    break;
                case "t_bd_payment_info":
                    //根据类别，获得全部数据脚本，还是增量数据脚本
                    if (type == TransferType.全部)
                    {
                        // Every payment row is read, with no branch filter.
                        sql = "SELECT 'I' as change_type, pay_way,pay_flag,pay_name,rate,default_amt,ralvibex_flag,jf_flag,pay_memo from t_bd_payment_info";
                    }
                    else if (type == TransferType.增量)
                    {
                        // Log rows are matched to the per-key maximum by com_no alone, across all
                        // keys. The result therefore has one row per pay_way and pay_flag as long
                        // as com_no values are distinct within the log table.
                        sql = string.Format(@"SELECT a.change_type,a.pay_way,a.pay_flag,b.pay_name,b.rate,b.default_amt,b.ralvibex_flag,b.jf_flag,b.pay_memo FROM t_bd_payment_info_breakpoint  a
                            LEFT JOIN dbo.t_bd_payment_info b ON a.pay_way = b.pay_way AND a.pay_flag = b.pay_flag
                            WHERE a.com_no IN(
                            SELECT MAX(com_no) FROM t_bd_payment_info_breakpoint
                            WHERE update_date > {0}
                            GROUP BY pay_way,pay_flag)", BEGIN_DATE_ARGUMENT_NAME);
                    }
                    break;
                case "t_rm_vip_info":
                    //根据类别，获得全部数据脚本，还是增量数据脚本
                    if (type == TransferType.全部)
                    {
                        // Every card of every branch is read; no branch_no filter is applied,
                        // although branch_no is among the columns returned.
                        sql = "SELECT 'I' as change_type, card_id,card_no,card_type,vip_name,vip_sex,vip_add,vip_zip,vip_tel,vip_email,vip_tax,card_status,oper_id,oper_date,vip_start_date,vip_end_date,use_num,birthday,social_id,save_amt,residual_amt,consum_amt,consum_count,company,duty,degree,mobile,homeplace,reg_place,live_place,marriage,salary_level,nation,height,weight,blood_type,favor,now_ralvibex_num,ralvibex_num,dec_num,pass,modify_date,com_flag,photo,memo,father_card,item_amt,branch_no,sav_start_date,sav_end_date,source_card_id,vip_add1,vip_add2,annex_property1,annex_property2,annex_property3,annex_property4,annex_property5,annex_property6,annex_property7,annex_property8,annex_property9,annex_property10,picture_type,vip_spec_date1,vip_spec_date2,vip_spec_date3,bth_flag,vip_credentials,vip_work,vip_intent,pur_hobbies,characteristics,vip_trade,vip_rem,oper_id_make,oper_date_make,oper_date_gi,oper_id_gi,is_makecard from t_rm_vip_info";
                    }
                    else if (type == TransferType.增量)
                    {
                        // The log is keyed by card_id alone, which is taken from the log row, so
                        // the latest change for each card is returned even when the card row is
                        // gone.
                        sql = string.Format(@"SELECT a.change_type,a.card_id, b.card_no, b.card_type, b.vip_name, b.vip_sex, b.vip_add, b.vip_zip, b.vip_tel, b.vip_email, b.vip_tax, b.card_status, b.oper_id, b.oper_date, b.vip_start_date, b.vip_end_date, b.use_num, b.birthday, b.social_id, b.save_amt, b.residual_amt, b.consum_amt, b.consum_count, b.company, b.duty, b.degree, b.mobile, b.homeplace, b.reg_place, b.live_place, b.marriage, b.salary_level, b.nation, b.height, b.weight, b.blood_type, b.favor, b.now_ralvibex_num, b.ralvibex_num, b.dec_num, b.pass, b.modify_date, b.com_flag, b.photo, b.memo, b.father_card, b.item_amt, b.branch_no, b.sav_start_date, b.sav_end_date, b.source_card_id, b.vip_add1, b.vip_add2, b.annex_property1, b.annex_property2, b.annex_property3, b.annex_property4, b.annex_property5, b.annex_property6, b.annex_property7, b.annex_property8, b.annex_property9, b.annex_property10, b.picture_type, b.vip_spec_date1, b.vip_spec_date2, b.vip_spec_date3, b.bth_flag, b.vip_credentials, b.vip_work, b.vip_intent, b.pur_hobbies, b.characteristics, b.vip_trade, b.vip_rem, b.oper_id_make, b.oper_date_make, b.oper_date_gi, b.oper_id_gi, b.is_makecard FROM t_rm_vip_info_breakpoint  a
                            LEFT JOIN t_rm_vip_info b ON a.card_id = b.card_id
                            WHERE a.com_no IN(
                            SELECT MAX(com_no) FROM t_rm_vip_info_breakpoint
                            WHERE update_date > {0}
                            GROUP BY card_id)", BEGIN_DATE_ARGUMENT_NAME);
                    }
                    break;
                case "t_bd_item_barcode":
                        // There is no breakpoint branch here, so the whole barcode table is
                        // returned for either type.
                        sql = "SELECT 'I' as change_type, item_no,item_barcode from t_bd_item_barcode";
                    break;
                case "t_sys_system":
                    // The three conditions are ORed, so rows for this branch, for this POS from
                    // AppGlobal.PosId and for branch_no '000' all come back in one result.
                    sql = string.Format(@"SELECT 'I' as change_type,sys_var_id,sys_var_name,sys_var_value,is_changed,sys_var_desc,sys_ver_flag,sys_inited,memo,branch_no FROM t_sys_system 
                                        WHERE (branch_no = '{0}' OR branch_no = '{1}' OR branch_no='000') "
                                            ,EscapeSqlLiteral(AppGlobal.BranchNo), EscapeSqlLiteral(AppGlobal.PosId));
                    break;
                case "t_rm_vip_type":
                        sql = "SELECT 'I' as change_type,type_id,type_name,sale_way,discount,oper_id,oper_date,ralvibex_flag,ralvibex_amt,sale_amt,limit_times,card_type,ic_type,saving_flag,memo,price_type,item_flag,update_ralvibex,update_amt FROM t_rm_vip_type";
                    break;
                case "t_rm_vip_discount":
                        sql = "SELECT 'I' as change_type,vip_type,ralvibex_num,ralvibex_disc,memo FROM t_rm_vip_discount";
                    break;
                case "t_sys_plukey":
                        // Key assignments are limited to this store's branch_no, with no shared
                        // '000' rows, unlike the t_rm_function case below.
                        sql = string.Format("SELECT 'I' as change_type,item_no,plu_key,memo FROM t_sys_plukey where  branch_no = '{0}'",EscapeSqlLiteral(AppGlobal.BranchNo));
                    break;
                case "t_rm_function":
                        // Rows for branch_no '000' are read together with this branch's own rows.
                        sql = string.Format(@"SELECT 'I' as change_type,branch_no,func_id,func_name,func_udname,pos_key,flag,type,memo FROM t_rm_function WHERE (branch_no = '000' or branch_no = '{0}')",EscapeSqlLiteral(AppGlobal.BranchNo));
                    break;
                case "t_bd_item_brand":
                        // Brands come from t_bd_base_code rows whose type_no is 'PP'. code_id and
                        // code_name are renamed item_brandno and item_brandname, so the result
                        // uses those column names. string.Format has no arguments here and returns
                        // the text unchanged.
                        sql = string.Format(@"SELECT 'I' as change_type,code_id as item_brandno,code_name as item_brandname FROM t_bd_base_code WHERE type_no='PP'");
                    break;
                case "t_rm_spec_price":
                        // Converting getdate(), start_date and end_date with style 121 to char(10)
                        // keeps only the yyyy-mm-dd part. The window is therefore compared by day
                        // and is inclusive at both ends: a price whose end_date is today still
                        // matches all day, whatever time end_date holds. {0} is the column list
                        // and {1} is the branch.
                        sql = string.Format(@"SELECT 'I' as change_type,{0} FROM t_rm_spec_price WHERE (convert(char(10),getdate(),121) between convert(char(10),start_date,121) and convert(char(10),end_date,121))  and branch_no ='{1}'",
                            @"flow_no,item_no,branch_no,special_type,sheet_no,pro_des,sort_no,old_price,spe_price,discount,sale_qty,limited_qty,sold_qty,start_date,end_date,begin_time,end_time,week,dec_rate,reach_val,add_val,gift_item,gift_qty,modify_date,com_flag,gift_price,reach_vip,vip_type,cls_list,cls_flag",EscapeSqlLiteral(AppGlobal.BranchNo));
                    break;
                case "t_sys_pos_display":
                        // The column list is passed in as {0}, and there is no WHERE clause, so
                        // every display device row is returned.
                        sql = string.Format(@" SELECT 'I' as change_type,{0} FROM t_sys_pos_display ",
                            "dev_name,dev_std,port_type,baudrate,parity,databit,stopbit,flag_dtr,flag_rts,disp_lines,disp_lang,disp_length,init_cmd,disp_cmd_10,disp_cmd_11,disp_cmd_12,disp_cmd_20,disp_cmd_21,disp_cmd_22,disp_light,disp_black,disp_price,disp_total,disp_paid,disp_chge,func_sound,sound_cmd1,sound_cmd2,sound_cmd3");
                    break;
                case "t_sys_pos_printer":
                        // As with the display table, the column list is {0} and every printer row
                        // is returned.
                        sql = string.Format(@" SELECT 'I' as change_type,{0} FROM t_sys_pos_printer ", 
                            @"dev_name,dev_std,port_type,baudrate,parity,databit,stopbit,flag_dtr,flag_rts,printer_hz,printer_type,printer_delay,printer_init,printer_big,printer_cut");
                    break;
                case "t_rm_saleman":
                    //根据类别，获得全部数据脚本，还是增量数据脚本
                    if (type == TransferType.全部)
                    {
                        // Reads salesmen of this branch, those with branch_no 'ALL' and the row
                        // with sale_id '9999', whatever their branch.
                        sql = string.Format(@"SELECT 'I' as change_type, branch_no ,sale_id ,sale_name ,sale_status ,memo ,return_rate ,sale_duty ,sale_duty_rate from t_rm_saleman where (branch_no='{0}' or branch_no='ALL' or sale_id='9999')",EscapeSqlLiteral(AppGlobal.BranchNo));
                    }
                    else if (type == TransferType.增量)
                    {
                        // Here the branch literal is {0} and @BeginDate is {1}, the reverse of the
                        // other incremental scripts, so the argument order below must match the
                        // placeholders if either one is edited.
                        sql = string.Format(@"SELECT a.change_type, b.branch_no ,b.sale_id ,b.sale_name ,b.sale_status ,b.memo ,b.return_rate ,b.sale_duty ,b.sale_duty_rate FROM t_rm_saleman_breakpoint  a
                            LEFT JOIN t_rm_saleman b ON a.branch_no = b.branch_no AND a.sale_id = b.sale_id 
                            WHERE (b.branch_no='{0}' or b.branch_no='ALL' or b.sale_id='9999') and a.com_no IN(
                            SELECT MAX(com_no) FROM t_rm_saleman_breakpoint
                            WHERE update_date > {1}
                            GROUP BY branch_no,sale_id)",EscapeSqlLiteral(AppGlobal.BranchNo) ,BEGIN_DATE_ARGUMENT_NAME);
                    }
                    break;
                case "t_rm_vip_set":
                    // string.Format is given no arguments, so the text is returned as written. A
                    // brace added to this text would then be parsed as a format item.
                    sql = string.Format(@"SELECT 'I' as change_type,vip_type ,jf_type ,vip_item_cls ,low_amt ,high_amt ,vip_amt ,vip_num ,memo from t_rm_vip_set"
                                            );
                    break;
                case "t_rm_vip_reference":
                    // As above, the text passes through string.Format unchanged and every row is
                    // read.
                    sql = string.Format(@"SELECT 'I' as change_type,vip_type ,sys_var_id ,sys_var_name ,sys_var_value ,memo from t_rm_vip_reference"
                                            );
                    break;
                case "t_bd_base_code":
                    // Every base-code row of every type_no is read, including the 'PP' rows that
                    // the t_bd_item_brand case also returns.
                    sql = string.Format(@"SELECT 'I' as change_type,type_no ,code_id ,code_name ,english_name ,code_type ,memo from t_bd_base_code"
                                            );
                    break;
               case "t_rm_protion_rule":
                        // Only this branch's rules are read. Unlike the t_rm_spec_price case, no
                        // date window is applied, so rules with any start_date and end_date are
                        // returned.
                        sql = string.Format(@"SELECT 'I' as change_type,flow_no ,branch_no ,special_type ,sheet_no ,pro_des ,discount ,limit_amt ,limit_qty ,give_type ,start_date ,end_date ,dec_rate ,oper_id ,oper_date ,approve_flag ,approve_id ,approve_time ,modify_date ,com_flag ,item_clsno ,clspp_flag from t_rm_protion_rule where branch_no = '{0}'" ,EscapeSqlLiteral(AppGlobal.BranchNo));
                    break;
                case "t_sys_operator":
                    //根据类别，获得全部数据脚本，还是增量数据脚本
                    if (type == TransferType.全部)
                    {
                        // Every operator of every branch is read; branch_no is returned as a
                        // column but not filtered on.
                        sql = "SELECT 'I' as change_type, oper_id,oper_name,oper_pw,oper_status,oper_type,last_time,output_rate,branch_no,data_grant,confirm_pw,cash_grant,limit_discount,save_discount,contral_center,price_grant from t_sys_operator";
                    }
                    else if (type == TransferType.增量)
                    {
                        // The log is keyed by oper_id alone, which comes from the log row, so the
                        // latest change for each operator is returned.
                        sql = string.Format(@"SELECT a.change_type,a.oper_id, b.oper_name, b.oper_pw, b.oper_status, b.oper_type, b.last_time, b.output_rate, b.branch_no, b.data_grant, b.confirm_pw, b.cash_grant, b.limit_discount, b.save_discount, b.contral_center, b.price_grant FROM t_sys_operator_breakpoint  a
                            LEFT JOIN t_sys_operator b ON a.oper_id = b.oper_id 
                            WHERE a.com_no IN(
                            SELECT MAX(com_no) FROM t_sys_operator_breakpoint
                            WHERE update_date > {0}
                            GROUP BY oper_id)", BEGIN_DATE_ARGUMENT_NAME);
                    }
                    break;
                // Unknown table names land here and leave sql as the empty string.
                default:
                    break;
            }
            // Only the text is returned. Running it, binding @BeginDate and acting on change_type
            // are left to the code that calls this method.
            return sql;
        }
    }
}
