using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 商品档案（t_bd_item_info）：共用查询在线 A 的 BDItemInfoDal（同一张表）；这里是线 B 的写法
    /// （采购、批发不带仓库与价格列，退货同进货/批发）与线 A 没有的查询
    /// </summary>
    public class BDItemInfoDal : EVMETOR.Renbenor.DAL.BDItemInfoDal
    {
        public DataTable GetItemInfoByPur(string branchNo, string supcustNo, string itemNo, t_bd_item_info_select selectModel)
        {
            return WithUnitAndClass(GetItemInfoByPur(branchNo, string.Empty, supcustNo, itemNo, selectModel));
        }

        /// <summary>
        /// 线 B 单据明细要的商品列：类别名称，首个多包装单位（code_order 1）作辅助单位 unit_no2，其换算 unit_spec（无则 1）与单位条码 item_unitcode
        /// </summary>
        private static DataTable WithUnitAndClass(DataTable items)
        {
            if (items == null || items.Columns.Contains("unit_no2"))
            {
                return items;
            }
            items.Columns.Add("unit_no2", typeof(string));
            items.Columns.Add("unit_spec", typeof(decimal));
            items.Columns.Add("item_unitcode", typeof(string));
            if (!items.Columns.Contains("item_clsname"))
            {
                items.Columns.Add("item_clsname", typeof(string));
            }
            foreach (DataRow row in items.Rows)
            {
                DataTable extra = DBHelper.GetData(@"select c.item_clsname, u.unit_no, isnull(u.unit_spec, 1) as unit_spec, u.item_unitcode
                                                     from t_bd_item_info i left join t_bd_item_cls c on c.item_clsno = i.item_clsno
                                                     left join t_bd_item_much_unit u on u.item_no = i.item_no and u.code_order = 1
                                                     where i.item_no = @item_no", new SqlParameter("@item_no", row["item_no"]));
                if (extra != null && extra.Rows.Count > 0)
                {
                    row["item_clsname"] = extra.Rows[0]["item_clsname"];
                    row["unit_no2"] = extra.Rows[0]["unit_no"];
                    row["unit_spec"] = extra.Rows[0]["unit_spec"];
                    row["item_unitcode"] = extra.Rows[0]["item_unitcode"];
                }
            }
            return items;
        }

        /// <summary>
        /// 采购退货：供应商经营的商品，同采购
        /// </summary>
        public DataTable GetItemInfoByPurRO(string branchNo, string supcustNo, string itemNo, t_bd_item_info_select selectModel)
        {
            return GetItemInfoByPur(branchNo, supcustNo, itemNo, selectModel);
        }

        /// <summary>
        /// 批发：单据的单位列，客户价 valid_price（批发价 wm_price），成本价 cost_price（档案进价）与主供应商名称 sup_name
        /// </summary>
        public DataTable GetItemInfoByWsm(string branchNo, string supcustNo, string itemNo, t_bd_item_info_select selectModel)
        {
            DataTable items = WithUnitAndClass(GetItemInfoByWsm(branchNo, supcustNo, itemNo, string.Empty, selectModel));
            if (items == null || items.Columns.Contains("valid_price"))
            {
                return items;
            }
            items.Columns.Add("valid_price", typeof(decimal));
            items.Columns.Add("cost_price", typeof(decimal));
            items.Columns.Add("sup_name", typeof(string));
            foreach (DataRow row in items.Rows)
            {
                row["valid_price"] = row["wm_price"];
                row["cost_price"] = row["price"];
                row["sup_name"] = DBHelper.GetSingle("select sup_name from t_bd_supcust_info where supcust_no = @supcust_no and supcust_flag = 'S'",
                    new SqlParameter("@supcust_no", row["main_supcust"])) ?? System.DBNull.Value;
            }
            return items;
        }

        /// <summary>
        /// 批发退货：同批发
        /// </summary>
        public DataTable GetItemInfoByWsmRI(string branchNo, string supcustNo, string itemNo, t_bd_item_info_select selectModel)
        {
            return GetItemInfoByWsm(branchNo, supcustNo, itemNo, selectModel);
        }

        public DataTable GetItemInfoByDcm(string tobranchNo, string frombranchNo, string loginbranchNo, string itemNo, t_bd_item_info_select selectModel)
        {
            // 调拨价（valid_price）：调入分店的配送价方案
            DataTable items = WithUnitAndClass(GetItemInfoByDcm(tobranchNo, frombranchNo, loginbranchNo, itemNo, selectModel, string.Empty));
            if (items != null)
            {
                // 线 A 的查询以进价作 valid_price，线 B 的调拨价取配送价方案
                if (items.Columns.Contains("valid_price"))
                    items.Columns.Remove("valid_price");
                items.Columns.Add("valid_price", typeof(decimal));
                foreach (DataRow row in items.Rows)
                {
                    row["valid_price"] = Common.GCommonDal.GetSchemePrice(row["item_no"].ToString(), tobranchNo, frombranchNo, loginbranchNo);
                }
            }
            return items;
        }

        public DataTable GetItemInfoByCR(string branchNo, string sheetNo, string itemNo, t_bd_item_info_select selectModel)
        {
            return GetItemInfoByCR(branchNo, string.Empty, sheetNo, itemNo, selectModel);
        }

        public DataTable GetRefreshInfoByWsm(string branchNo, string supcustNo, List<string> strWhere)
        {
            return GetRefreshInfoByWsm(branchNo, supcustNo, string.Empty, strWhere);
        }

        /// <summary>
        /// 档案进价
        /// </summary>
        public decimal GetItemInPrice(string itemNo)
        {
            return GetItemInPrice(string.Empty, itemNo);
        }

        /// <summary>
        /// 商品在分店的价格记录（sale_flag 2 为淘汰）
        /// </summary>
        public DataTable GetBranchPrice(string branchNo, string itemNo)
        {
            return DBHelper.GetData("select * from t_pc_branch_price where branch_no = @branch_no and item_no = @item_no",
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()),
                new SqlParameter("@item_no", (itemNo ?? string.Empty).Trim()));
        }

        /// <summary>
        /// 计量方式（measure_flag，"1" 为称重）
        /// </summary>
        public string GetSingleMeasureByWsm(string branchNo, string itemNo)
        {
            object v = DBHelper.GetSingle("select measure_flag from t_bd_item_info where item_no = @item_no",
                new SqlParameter("@item_no", (itemNo ?? string.Empty).Trim()));
            return v == null || v == System.DBNull.Value ? string.Empty : v.ToString().Trim();
        }

        /// <summary>
        /// 组合商品的配方：成分商品与每份的数量（qty），连同其状态（sale_flag）与是否管库存（item_stock）
        /// </summary>
        public DataTable GetCombineSplit(string itemNo)
        {
            return DBHelper.GetData(@"select c.item_no, i.item_subno, i.item_name, i.unit_no, i.item_size, c.item_qty as qty, i.price, i.sale_price, i.sale_flag, i.item_stock
                                      from t_bd_item_combsplit c inner join t_bd_item_info i on i.item_no = c.item_no
                                      where c.comb_item_no = @item_no order by c.item_no",
                new SqlParameter("@item_no", (itemNo ?? string.Empty).Trim()));
        }
    }
}
