/*
 * Data access for items and the local scale table. Item queries are assembled as a SQL condition
 * string from the selection model and sent to the server through GParam.ServerBll, while the local
 * t_rm_balance table is read through the inherited dbPosItem connection. GetPublicWhereSql turns
 * the selection type, keyword and extra SQL into a chain of " and ..." fragments, doubling single
 * quotes in user values.
 */
using System;

using System.Data;
using System.Data.SQLite;
using DotNetDBF;
using EVMETOR.ElectronicScale.ApiLib;
//using EVMETOR.ElectronicScale.App_GlobalResources;
using System.Windows.Forms;

namespace EVMETOR.ElectronicScale
{
    public class MainDLL : DalSQLite
    {
        #region

        /// <summary>
        /// 从服务器端获取商品基本和门店信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="itemNo"></param>
        /// <param name="selectModel">查询条件</param>
        /// <returns></returns>
        public DataTable GetItemInfoByBasFromServer(string branchNo, string itemNo, t_bd_item_info_select selectModel)
        {
            //-----------------------------------select sql----------------------------------------
            string strSql = GetPublicWhereSql(selectModel);

            // For a single-item lookup the item number comes from StrWhere; the appended condition
            // carries a {2} placeholder rather than the value, and itemNo travels separately as
            // the last argument, so a blank one leaves the query unrestricted by item.
            if (selectModel.IsSelectSingle)
            {
                itemNo = selectModel.StrWhere;

                if (!string.IsNullOrEmpty(itemNo))
                {
                    strSql += " and t_bd_item_info.item_no = '{2}' ";
                }
            }
            strSql += " order by t_bd_item_info.item_no asc ";

            // Branch numbers are cut to their first four characters and any shorter than four
            // become "0000"; for example "000102" becomes "0001" and "01" becomes "0000".
            DataTable dt = GParam.ServerBll.GetItemInfoByBas(strSql, selectModel.IsSelectTop, branchNo.Length < 4 ? "0000" : branchNo.Substring(0, 4), itemNo);

            return dt;
        }

        #endregion

        #region 安装资料表查询

        /// <summary>
        /// 获取本地安装的商品资料列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetLocalBalanceInfo()
        {
            try
            {
                // The blank and zero columns are placeholders that MainBLL.GetBalanceBranchList
                // fills from server data, so their names must stay in step with the columns it
                // writes.
                string strSql = @"   


                                     
SELECT a.flow,
a.id,
'' as weighing,
a.partno,
a.item_no,
'' as  change_price,
'' as en_dis,   
a.usedate, 
a.bartype,
a.unit, 
a.tare, 
a.packtype,
a.packweight,
a.packerror,  
a.other1,a.other2,a.other3,a.other4,
a.account,
a.other5,a.other6,a.other7,
a.other8,
'' as item_name,
'' as item_subname,
0.00 as price,
0.00 as base_price,
0.00 as sale_price,
'' as  item_subno 
                                 

FROM t_rm_balance a
  ";

                DataTable dtb = this.dbPosItem.GetData(strSql);

                return dtb;
            }
            catch (SQLiteException ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// 获取一般查询公共where语句,部分业务可能用到
        /// </summary>
        /// <param name="selectModel">查询条件</param>
        /// <returns></returns>
        /// <summary>
        /// 供各版本数据访问类拼接商品查询条件；条件只用 t_bd_item_info 的列，与查询是否关联品牌表
        /// （joinsBrand）无关
        /// </summary>
        internal static string GetPublicWhereSql(t_bd_item_info_select selectModel, bool joinsBrand)
        {
            return GetPublicWhereSql(selectModel);
        }

        /// <summary>
        /// Every fragment starts with " and ", so the result can only follow an existing condition.
        /// Category and brand use a prefix LIKE and supplier uses equality; for example StrSelect
        /// "01" with ItemCls gives " and t_bd_item_info.item_clsno like '01%'".
        /// </summary>
        private static string GetPublicWhereSql(t_bd_item_info_select selectModel)
        {
            string strwhere = string.Empty;

            string selectVal = selectModel.StrSelect;
            string whereVal = selectModel.StrWhere;

            if (selectModel.SelectType == ItemSelectType.ItemCls)
            {
                if (!(selectVal == string.Empty || selectVal.Trim() == ""))
                {
                    strwhere = string.Format(" and t_bd_item_info.item_clsno like '{0}%'", EscapeSql(selectVal));
                }
            }
            else if (selectModel.SelectType == ItemSelectType.ItemBrand)
            {
                if (!(selectVal == string.Empty || selectVal.Trim() == ""))
                {
                    strwhere = string.Format(" and t_bd_item_info.item_brand like '{0}%'", EscapeSql(selectVal));
                }
            }
            else if (selectModel.SelectType == ItemSelectType.ItemSupcust)
            {
                if (!(selectVal == string.Empty || selectVal.Trim() == ""))
                {
                    strwhere = string.Format(" and t_bd_item_info.main_supcust = '{0}'", EscapeSql(selectVal));
                }
            }

            // The keyword is matched as a substring of six text columns; for example "12" gives
            // item_no like '%12%' or item_name like '%12%' and so on, plus price = 12 because it
            // also parses as a decimal.
            if (selectModel.IsSelectWhere && SIString.TryStr(whereVal) != string.Empty)
            {
                string likeVal = EscapeSql(whereVal);
                string strKeyOr = " t_bd_item_info.item_no like '%" + likeVal + "%'  ";
                strKeyOr += " or  t_bd_item_info.item_name like '%" + likeVal + "%'  ";
                strKeyOr += " or  t_bd_item_info.item_subno like '%" + likeVal + "%'  ";
                strKeyOr += " or  t_bd_item_info.item_clsno like '%" + likeVal + "%'  ";
                strKeyOr += " or  t_bd_item_info.item_brand like '%" + likeVal + "%'  ";
                strKeyOr += " or  t_bd_item_info.unit_no like '%" + likeVal + "%'  ";
                // The price is parsed and printed with the current culture and compared as a bare
                // number, so it needs no quoting.
                decimal price = 0;
                if (decimal.TryParse(whereVal, out price))
                {
                    strKeyOr += " or t_bd_item_info.price = " + price.ToString();
                }

                strwhere += " and (" + strKeyOr + ")";
            }

            // LastWhereSql is appended as given, with no quote doubling, so it must be a complete
            // fragment with its own leading connector.
            if (SIString.TryStr(selectModel.LastWhereSql) != string.Empty)
            {
                strwhere += selectModel.LastWhereSql;
            }

            return strwhere;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubling quotes keeps a value such as it's inside the SQL literal as it''s; null
            // stays null.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
