/*
 * Reads price-adjustment sheets and their item lines from SQL Server through DBHelper. GetData
 * builds its query from concatenated text, passing quoted values through EscapeSql, and returns
 * the matching master rows newest first, with branch and operator names added.
 * GetItemsBySheetNoForBA takes a sheet number and binds it as a parameter to list the item info
 * and branch prices of that sheet's items. The two queries keep no state between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace EVMETOR.ElectronicScale.DAL.StoreV8
{
    /// <summary>
    /// 调价单表
    /// </summary>
    public class PCPriceFlowMasterDal
    {
        #region 调价明细查询

        /// <summary>
        /// 获取调价单数据
        /// </summary>
        /// <param name="BranchNo">门店号</param>
        /// <param name="dtStart">日期查询-开始日期</param>
        /// <param name="dtEnd">日期查询-结束日期</param>
        /// <param name="sheetNo">单据编号</param>
        /// <returns>调价单数据</returns>
        public DataTable GetData(string BranchNo, string dtStart, string dtEnd, string sheetNo)
        {
            string cmdText = string.Empty;

            // The branch name subquery uses the BranchNo argument, not a column of the row, so
            // every returned row carries the same branch_name. The operator subquery is correlated
            // per row on oper_id and yields NULL when no operator matches.
            cmdText = @" select t_pc_price_flow_master.*,
                                      ( select branch_name from t_bd_branch_info where branch_no = '" + EscapeSql(BranchNo) + "' ) as branch_name," +
                          "( select oper_name from t_sys_operator where oper_id = t_pc_price_flow_master.oper_id ) as oper_name      from t_pc_price_flow_master   where   ";

            // charindex makes the branch test a substring match on branchlist, so with BranchNo
            // "01" a list containing "001" also matches. Both date bounds are inclusive string
            // comparisons. An empty sheetNo turns the pattern into '%%', which matches any sheet
            // number.
            string whereText = @"  charindex('{0}',branchlist)>0 and t_pc_price_flow_master.approve_flag='1' and t_pc_price_flow_master.trans_no='PX' 
            and t_pc_price_flow_master.oper_date>='{1}' and t_pc_price_flow_master.oper_date<='{2}' 
            and t_pc_price_flow_master.sheet_no like '%{3}%' ";
            // sheetNo gets the same quote doubling inline and must not be null. A null BranchNo,
            // dtStart or dtEnd becomes an empty literal, because EscapeSql returns null and both
            // concatenation and string.Format write null as nothing.
            cmdText = cmdText + string.Format(whereText, EscapeSql(BranchNo), EscapeSql(dtStart), EscapeSql(dtEnd), sheetNo.Replace("'", "''"));

            cmdText += " order by t_pc_price_flow_master.oper_date desc";

            return DBHelper.GetData(cmdText);
        }

        /// <summary>
        /// 通过单号获取明细
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="branchNo">门店号</param>
        /// <returns></returns>
        public DataTable GetItemsBySheetNoForBA(string sheetNo, string branchNo)
        {
            // The WHERE test on t_pc_price_flow_detail.sheet_no drops items with no detail line,
            // so only items on the sheet come back, and an item listed twice on the sheet appears
            // twice. isnull(status,'1') keeps items with no price row for the branch; their price
            // columns are then NULL. usedate is num2 truncated to an integer and returned as text:
            // num2 7.9 gives '7', and a NULL num2 gives '15'.
            string sql = @"  select 
                                t_bd_item_info.en_dis,
                                t_bd_item_info.item_no,
                                t_bd_item_info.item_name,
                                t_bd_item_info.item_subno,
                                t_bd_item_info.item_subname,
                                t_bd_item_info.item_rem,
                                t_bd_item_info.unit_no,
                                t_bd_item_info.item_size,
                                t_bd_item_info.purchase_spec,
                                t_bd_item_info.shipment_spec,
                                t_bd_item_info.item_brand,
                                t_bd_item_info.item_clsno,
                                t_bd_item_info.sale_tax,
                                t_bd_item_info.purchase_tax,
usedate = convert(varchar(10),convert(int,isnull(t_bd_item_info.num2,15))),                                  
                                t_bd_item_brand.item_brandname,
                                t_pc_branch_price.status, 
                                 t_pc_branch_price.price,
                                t_pc_branch_price.base_price,
                                t_pc_branch_price.sale_price,
                                t_pc_branch_price.vip_price,
                                t_bd_item_info.main_supcust,
                                t_bd_item_info.change_price,
                                t_bd_item_info.num3 as measure_flag
                                from t_bd_item_info left join t_pc_price_flow_detail on (t_pc_price_flow_detail.item_no=t_bd_item_info.item_no)
                                left join t_pc_branch_price on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branch_no)
                                 left join (select code_id as item_brandno,code_name as item_brandname from t_bd_base_code where type_no='PP') as t_bd_item_brand on (t_bd_item_brand.item_brandno = t_bd_item_info.item_brand )
                                 where t_pc_price_flow_detail.sheet_no=@sheet_no and isnull(t_pc_branch_price.status,'1') in ('1','0','3','4')  
                                    and ( t_bd_item_info.num3 = '1' or t_bd_item_info.num3 = '2' ) ";
            sql += " order by t_bd_item_info.item_no asc ";


            // Parameters bind by name, so this array only has to agree with the index assignments
            // below.
            SqlParameter[] _Parameter ={
										   new SqlParameter( "@branch_no",SqlDbType.VarChar),
										   new SqlParameter( "@sheet_no",SqlDbType.VarChar),
                                    };
            _Parameter[0].Value = branchNo;
            _Parameter[1].Value = sheetNo;
            return DBHelper.GetData(sql, _Parameter);
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
