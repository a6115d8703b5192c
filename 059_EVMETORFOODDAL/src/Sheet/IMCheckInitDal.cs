using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 盘点期初的两张表：正式表与备份表
    /// </summary>
    public enum IMCheckInitTbExtension
    {
        T_IM_CHECK_INIT,
        T_IM_CHECK_INIT_TMP
    }

    /// <summary>
    /// 盘点批次（主表 t_im_check_init，汇总 t_im_check_sum）
    /// </summary>
    public class IMCheckInitDal : SheetMasterDal<t_im_check_init, t_im_check_sum>
    {
        /// <summary>
        /// 分店未结束的盘点批次
        /// </summary>
        public DataTable GetInitSheetNo(string branchNo)
        {
            return DBHelper.GetData(@"select * from t_im_check_init where branch_no = @branch_no and isnull(approve_flag, '0') <> '1' order by sheet_no desc",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// 批次的盘点汇总连同差异处理单表格的列：仓库、类别、品牌的名称，自编码、品名、单位；差异原因（code_id）存在 memo
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            return DBHelper.GetData(@"select s.*, s.memo as code_id, b.branch_name, i.item_clsno, c.item_clsname, i.item_brand, r.item_brandname,
                                             i.item_subno, i.item_name, i.unit_no
                                      from t_im_check_sum s left join t_bd_item_info i on i.item_no = s.item_no
                                      left join t_bd_branch_info b on b.branch_no = s.branch_no
                                      left join t_bd_item_cls c on c.item_clsno = i.item_clsno
                                      left join t_bd_item_brand r on r.item_brandno = i.item_brand
                                      where s.sheet_no = @sheet_no", GetSheetParamete(strSheetNo));
        }

        /// <summary>
        /// 批次下的盘点单
        /// </summary>
        public DataTable GetInitCheckNo(string sheet_no)
        {
            return DBHelper.GetData("select * from t_im_check_master where check_no = @sheet_no order by sheet_no",
                new SqlParameter("@sheet_no", sheet_no ?? string.Empty));
        }

        /// <summary>
        /// 盘点批次保存后备份盘点范围内各商品的账面库存（t_im_check_renbenor）与盘点汇总（t_im_check_sum），
        /// 两者各存一份到 _tmp 备份表，完成后批次记 successFlag = 1。range 为界面的范围序号：2 类别、3 品牌
        /// （clsBrand 可用“,”分隔多个），其余为全部商品
        /// </summary>
        public void CheckInitAfterSave(string checkNo, string range, string branchNo, string clsBrand, string tempStr)
        {
            List<SqlParameter> parms = new List<SqlParameter> { new SqlParameter("@sheet_no", checkNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty) };
            string filter = string.Empty;
            if (range == "2" || range == "3")
            {
                string[] codes = (clsBrand ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                filter = " and (" + string.Join(" or ", codes.Select((c, i) => range == "2" ? "i.item_clsno like @code" + i : "i.item_brand = @code" + i)) + ")";
                parms.AddRange(codes.Select((c, i) => new SqlParameter("@code" + i, c.Trim() + (range == "2" ? "%" : string.Empty))));
            }
            DBHelper.ExecuteSql(@"delete from t_im_check_renbenor where sheet_no = @sheet_no;
                delete from t_im_check_renbenor_tmp where sheet_no = @sheet_no;
                delete from t_im_check_sum where sheet_no = @sheet_no;
                delete from t_im_check_sum_tmp where sheet_no = @sheet_no;
                insert into t_im_check_renbenor (sheet_no, branch_no, item_no, stock_qty, cost_price)
                    select @sheet_no, @branch_no, i.item_no, isnull(s.stock_qty, 0), isnull(s.avg_cost, i.price)
                    from t_bd_item_info i left join t_im_branch_stock s on s.item_no = i.item_no and s.branch_no = @branch_no where 1 = 1" + filter + @";
                insert into t_im_check_renbenor_tmp (sheet_no, branch_no, item_no, stock_qty, cost_price)
                    select sheet_no, branch_no, item_no, stock_qty, cost_price from t_im_check_renbenor where sheet_no = @sheet_no;
                insert into t_im_check_sum (sheet_no, branch_no, item_no, in_price, sale_price, stock_qty, check_qty, balance_qty, process_status)
                    select r.sheet_no, r.branch_no, r.item_no, r.cost_price, i.sale_price, r.stock_qty, 0, 0 - r.stock_qty, '0'
                    from t_im_check_renbenor r, t_bd_item_info i where r.sheet_no = @sheet_no and i.item_no = r.item_no;
                insert into t_im_check_sum_tmp (sheet_no, branch_no, item_no, in_price, sale_price, stock_qty, check_qty, balance_qty, process_status)
                    select sheet_no, branch_no, item_no, in_price, sale_price, stock_qty, check_qty, balance_qty, process_status from t_im_check_sum where sheet_no = @sheet_no;
                update t_im_check_init set successFlag = 1 where sheet_no = @sheet_no", parms.ToArray());
        }

        /// <summary>
        /// 批次的库存是否已汇总（t_im_check_sum 有记录）
        /// </summary>
        public bool CheckSumStock(string sheet_no, string branch_no)
        {
            return Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_im_check_sum where sheet_no = @sheet_no and branch_no = @branch_no",
                new SqlParameter("@sheet_no", sheet_no ?? string.Empty), new SqlParameter("@branch_no", branch_no ?? string.Empty))) > 0;
        }

        /// <summary>
        /// 正式表或备份表中批次的记录数；branch_no 为空时不分分店，sum 为 true 时数汇总表
        /// </summary>
        public int GetCount(IMCheckInitTbExtension table, string sheet_no, string branch_no, bool sum)
        {
            string name = (sum ? "t_im_check_sum" : "t_im_check_renbenor") + (table == IMCheckInitTbExtension.T_IM_CHECK_INIT_TMP ? "_tmp" : string.Empty);
            string sql = "select count(1) from " + name + " where sheet_no = @sheet_no"
                + (string.IsNullOrEmpty(branch_no) ? string.Empty : " and branch_no = @branch_no");
            return Convert.ToInt32(DBHelper.GetSingle(sql, new SqlParameter("@sheet_no", sheet_no ?? string.Empty), new SqlParameter("@branch_no", branch_no ?? string.Empty)));
        }
    }
}
