using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:BDItemInfoDal (table t_bd_item_info, key item_no)
    /// </summary>
    public class BDItemInfoDal : TableDal
    {
        public BDItemInfoDal()
            : base(typeof(t_bd_item_info), "item_no")
        {
        }

        #region 商品查询（单据选商品）

        /// <summary>
        /// 单据选商品的共用查询：商品档案与类别名称，附加列 extraColumns 与联接 joins；itemNo 非空时只取该商品，
        /// 否则按查询界面给出的条件（selectModel.StrWhere）、数据权限与附加条件，IsSelectTop 时取前 100 条。
        /// </summary>
        private DataTable QueryItems(string extraColumns, string joins, string itemNo, t_bd_item_info_select selectModel, params SqlParameter[] parms)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("select ");
            if (selectModel != null && selectModel.IsSelectTop && string.IsNullOrEmpty(itemNo))
                sql.Append("top 100 ");
            sql.Append("i.*, c.item_clsname");
            if (!string.IsNullOrEmpty(extraColumns))
                sql.Append(", ").Append(extraColumns);
            sql.Append(" from t_bd_item_info i left join t_bd_item_cls c on c.item_clsno = i.item_clsno ").Append(joins ?? string.Empty).Append(" where 1 = 1 ");
            List<SqlParameter> all = new List<SqlParameter>(parms);
            if (!string.IsNullOrEmpty(itemNo))
            {
                sql.Append(" and i.item_no = @item_no ");
                all.Add(new SqlParameter("@item_no", itemNo));
            }
            else if (selectModel != null)
            {
                if (selectModel.IsSelectWhere && !string.IsNullOrEmpty(selectModel.StrWhere))
                    sql.Append(" and (").Append(selectModel.StrWhere).Append(") ");
                if (!string.IsNullOrEmpty(selectModel.FixedValue))
                {
                    sql.Append(" and i.item_no = @fixed_item_no ");
                    all.Add(new SqlParameter("@fixed_item_no", selectModel.FixedValue));
                }
            }
            if (selectModel != null)
            {
                if (!string.IsNullOrEmpty(selectModel.ItemClsDataGrant))
                    sql.Append(" and i.item_clsno in (").Append(selectModel.ItemClsDataGrant.TrimEnd(',')).Append(") ");
                if (!string.IsNullOrEmpty(selectModel.ItemBrandDataGrant))
                    sql.Append(" and i.item_brand in (").Append(selectModel.ItemBrandDataGrant.TrimEnd(',')).Append(") ");
                if (!string.IsNullOrEmpty(selectModel.LastWhereSql))
                    sql.Append(" ").Append(selectModel.LastWhereSql).Append(" ");
            }
            sql.Append(" order by i.item_no");
            return DBHelper.GetData(sql.ToString(), all.ToArray());
        }

        private const string BranchPriceJoin = " left join t_pc_branch_price p on p.item_no = i.item_no and p.branch_no = @branch_no ";
        private const string StockJoin = " left join t_im_branch_stock s on s.item_no = i.item_no and s.branch_no = @stock_no ";
        private const string PriceColumns = "isnull(p.sale_price, i.sale_price) as branch_sale_price, isnull(p.price, i.price) as branch_price";
        // 成本价 cost_price：档案进价
        private const string StockColumns = "isnull(s.stock_qty, 0) as stock_qty, isnull(s.avg_cost, 0) as avg_cost, i.price as cost_price";

        /// <summary>
        /// 库存仓：六位的仓库编码，三位的分店编码取其主仓（分店编码 + 001）
        /// </summary>
        private static string StockOf(string branchNo)
        {
            string b = (branchNo ?? string.Empty).Trim();
            return b.Length == 3 ? b + "001" : b;
        }

        /// <summary>
        /// 批发价列：系统参数 bi_wm_price_h（批发单优先取批发价）为 1 时取批发价 base_price，否则取售价
        /// </summary>
        private static string PriceColumn(string wmPrice)
        {
            return (wmPrice ?? string.Empty).Trim() == "1" ? "base_price" : "sale_price";
        }

        /// <summary>
        /// 基本资料用：商品、分店价格与库存
        /// </summary>
        public DataTable GetItemInfoByBas(string branchNo, string itemNo, t_bd_item_info_select selectModel)
        {
            return QueryItems(PriceColumns + ", " + StockColumns, BranchPriceJoin + StockJoin, itemNo, selectModel,
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()),
                new SqlParameter("@stock_no", StockOf(branchNo)));
        }

        /// <summary>
        /// 要货：商品与要货仓的库存
        /// </summary>
        public DataTable GetItemInfoByOO(string branchNo, string stockNo, string itemNo, t_bd_item_info_select selectModel)
        {
            return QueryItems(PriceColumns + ", " + StockColumns, BranchPriceJoin + StockJoin, itemNo, selectModel,
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()),
                new SqlParameter("@stock_no", string.IsNullOrEmpty(stockNo) ? StockOf(branchNo) : stockNo.Trim()));
        }

        /// <summary>
        /// 批发调价：商品与分店价格
        /// </summary>
        public DataTable GetItemInfoByPX(string branchNo, string itemNo, t_bd_item_info_select selectModel)
        {
            return QueryItems(PriceColumns, BranchPriceJoin, itemNo, selectModel,
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()));
        }

        /// <summary>
        /// 盘点：盘点批次所在仓有库存记录的商品，带账面库存
        /// </summary>
        public DataTable GetItemInfoByPDBas(string pdSheetNo, string branchNo, t_bd_item_info_select selectModel)
        {
            // 盘点范围：类别（含下级）、品牌，或库存大于零的商品
            if (selectModel.SelectType == ItemSelectType.STP_ITEM_ANY_CLS)
                selectModel.LastWhereSql = " and i.item_clsno like @sel_like ";
            else if (selectModel.SelectType == ItemSelectType.STP_ITEM_BRAND)
                selectModel.LastWhereSql = " and i.item_brand = @sel_value ";
            else if (selectModel.SelectType == ItemSelectType.STP_GREATERTHANZERO)
                selectModel.LastWhereSql = " and s.stock_qty > 0 ";
            return QueryItems(PriceColumns + ", " + StockColumns, BranchPriceJoin + StockJoin.Replace("left join", "inner join"), string.Empty, selectModel,
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()),
                new SqlParameter("@stock_no", StockOf(branchNo)),
                new SqlParameter("@sel_value", (selectModel.StrSelect ?? string.Empty).Trim()),
                new SqlParameter("@sel_like", (selectModel.StrSelect ?? string.Empty).Trim() + "%"));
        }

        /// <summary>
        /// 采购：供应商经营的商品（主供应商或供应商商品表中的），带进价与仓库库存
        /// </summary>
        public DataTable GetItemInfoByPur(string branchNo, string stockNo, string supcustNo, string itemNo, t_bd_item_info_select selectModel)
        {
            string joins = BranchPriceJoin + StockJoin;
            if (!string.IsNullOrEmpty(supcustNo))
                joins += " inner join (select item_no from t_bd_item_info where main_supcust = @supcust_no union select item_no from t_bd_supcust_item where supcust_no = @supcust_no) sp on sp.item_no = i.item_no ";
            return QueryItems(PriceColumns + ", " + StockColumns, joins, itemNo, selectModel,
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()),
                new SqlParameter("@stock_no", string.IsNullOrEmpty(stockNo) ? StockOf(branchNo) : stockNo.Trim()),
                new SqlParameter("@supcust_no", (supcustNo ?? string.Empty).Trim()));
        }

        /// <summary>
        /// 采购：按编码前缀找供应商的商品
        /// </summary>
        public DataTable GetSingleInfoByPurLike(string branchNo, string supcustNo, string itemNo, t_bd_item_info_select selectModel)
        {
            t_bd_item_info_select like = new t_bd_item_info_select { IsSelectTop = true, IsSelectWhere = false, LastWhereSql = " and (i.item_no like @like_no or i.item_subno like @like_no) " };
            string joins = BranchPriceJoin + StockJoin;
            if (!string.IsNullOrEmpty(supcustNo))
                joins += " inner join (select item_no from t_bd_item_info where main_supcust = @supcust_no union select item_no from t_bd_supcust_item where supcust_no = @supcust_no) sp on sp.item_no = i.item_no ";
            if (selectModel != null)
            {
                like.ItemClsDataGrant = selectModel.ItemClsDataGrant;
                like.ItemBrandDataGrant = selectModel.ItemBrandDataGrant;
            }
            return QueryItems(PriceColumns + ", " + StockColumns, joins, string.Empty, like,
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()),
                new SqlParameter("@stock_no", StockOf(branchNo)),
                new SqlParameter("@supcust_no", (supcustNo ?? string.Empty).Trim()),
                new SqlParameter("@like_no", (itemNo ?? string.Empty).Trim() + "%"));
        }

        /// <summary>
        /// 批发：商品与所选价格列作为批发价（客户价 valid_price 同批发价），主供应商名称 sup_name，带仓库库存
        /// </summary>
        public DataTable GetItemInfoByWsm(string branchNo, string supcustNo, string itemNo, string wmPrice, t_bd_item_info_select selectModel)
        {
            return QueryItems("i." + PriceColumn(wmPrice) + " as wm_price, i." + PriceColumn(wmPrice) + " as valid_price, sup.sup_name, " + PriceColumns + ", " + StockColumns,
                BranchPriceJoin + StockJoin + " left join t_bd_supcust_info sup on sup.supcust_no = i.main_supcust and sup.supcust_flag = 'S' ", itemNo, selectModel,
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()),
                new SqlParameter("@stock_no", StockOf(branchNo)));
        }

        /// <summary>
        /// 配送调拨：调出机构的库存与调入机构的价格（进价为调拨价 valid_price）
        /// </summary>
        public DataTable GetItemInfoByDcm(string tobranchNo, string frombranchNo, string loginbranchNo, string itemNo, t_bd_item_info_select selectModel, string transNo)
        {
            return QueryItems(PriceColumns + ", isnull(p.price, i.price) as valid_price, " + StockColumns, BranchPriceJoin + StockJoin, itemNo, selectModel,
                new SqlParameter("@branch_no", (string.IsNullOrEmpty(tobranchNo) ? loginbranchNo ?? string.Empty : tobranchNo).Trim()),
                new SqlParameter("@stock_no", StockOf(string.IsNullOrEmpty(frombranchNo) ? loginbranchNo : frombranchNo)));
        }

        /// <summary>
        /// 冲红：原单中的商品
        /// </summary>
        public DataTable GetItemInfoByCR(string branchNo, string stockNo, string sheetNo, string itemNo, t_bd_item_info_select selectModel)
        {
            return QueryItems(PriceColumns + ", " + StockColumns,
                BranchPriceJoin + StockJoin + " inner join (select distinct item_no from t_im_check_detail where sheet_no = @sheet_no) cd on cd.item_no = i.item_no ",
                itemNo, selectModel,
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()),
                new SqlParameter("@stock_no", string.IsNullOrEmpty(stockNo) ? StockOf(branchNo) : stockNo.Trim()),
                new SqlParameter("@sheet_no", (sheetNo ?? string.Empty).Trim()));
        }

        private static string InList(List<string> items, List<SqlParameter> parms)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < items.Count; i++)
            {
                names.Add("@in" + i);
                parms.Add(new SqlParameter("@in" + i, items[i]));
            }
            return names.Count == 0 ? "''" : string.Join(",", names);
        }

        /// <summary>
        /// 批发单刷新：单中商品的最新批发价与库存
        /// </summary>
        public DataTable GetRefreshInfoByWsm(string branchNo, string supcustNo, string wmPrice, List<string> strWhere)
        {
            List<SqlParameter> parms = new List<SqlParameter> { new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()), new SqlParameter("@stock_no", StockOf(branchNo)) };
            string sql = "select i.*, i." + PriceColumn(wmPrice) + " as wm_price, i." + PriceColumn(wmPrice) + " as valid_price, " + PriceColumns + ", " + StockColumns
                + " from t_bd_item_info i " + BranchPriceJoin + StockJoin + " where i.item_no in (" + InList(strWhere ?? new List<string>(), parms) + ")";
            return DBHelper.GetData(sql, parms.ToArray());
        }

        /// <summary>
        /// 采购单刷新：单中商品的最新进价与库存
        /// </summary>
        public DataTable GetRefreshInfoByPur(string branchNo, string supcustNo, List<string> strWhere)
        {
            List<SqlParameter> parms = new List<SqlParameter> { new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()), new SqlParameter("@stock_no", StockOf(branchNo)) };
            string sql = "select i.*, " + PriceColumns + ", " + StockColumns
                + " from t_bd_item_info i " + BranchPriceJoin + StockJoin + " where i.item_no in (" + InList(strWhere ?? new List<string>(), parms) + ")";
            return DBHelper.GetData(sql, parms.ToArray());
        }

        #endregion

        #region 单个商品

        public DataTable GetItemInfoLikeItemNo(string branchNo, string itemNo)
        {
            return DBHelper.GetData("select top 100 i.*, " + PriceColumns + " from t_bd_item_info i " + BranchPriceJoin + " where i.item_no like @item_no order by i.item_no",
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()),
                new SqlParameter("@item_no", (itemNo ?? string.Empty).Trim() + "%"));
        }

        private decimal StockValue(string column, string branchNo, string itemNo)
        {
            object v = DBHelper.GetSingle("select " + column + " from t_im_branch_stock where branch_no = @branch_no and item_no = @item_no",
                new SqlParameter("@branch_no", StockOf(branchNo)), new SqlParameter("@item_no", itemNo ?? string.Empty));
            return v == null || v == System.DBNull.Value ? 0m : System.Convert.ToDecimal(v);
        }

        /// <summary>
        /// 库存平均成本
        /// </summary>
        public decimal GetAvgPrice(string branchNo, string itemNo)
        {
            return StockValue("avg_cost", branchNo, itemNo);
        }

        public decimal GetItemStock(string branchNo, string itemNo)
        {
            return StockValue("stock_qty", branchNo, itemNo);
        }

        /// <summary>
        /// 进价：分店价格中的进价，没有时取商品档案
        /// </summary>
        public decimal GetItemInPrice(string branchNo, string itemNo)
        {
            object v = DBHelper.GetSingle("select isnull(p.price, i.price) from t_bd_item_info i " + BranchPriceJoin + " where i.item_no = @item_no",
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()), new SqlParameter("@item_no", itemNo ?? string.Empty));
            return v == null || v == System.DBNull.Value ? 0m : System.Convert.ToDecimal(v);
        }

        /// <summary>
        /// 各分店售价中最低的一个（没有分店价时为档案售价）
        /// </summary>
        public decimal GetItemISaleMinPrice(string itemNo)
        {
            object v = DBHelper.GetSingle(@"select min(price) from (select sale_price as price from t_bd_item_info where item_no = @item_no
                                            union all select sale_price from t_pc_branch_price where item_no = @item_no) t",
                new SqlParameter("@item_no", itemNo ?? string.Empty));
            return v == null || v == System.DBNull.Value ? 0m : System.Convert.ToDecimal(v);
        }

        /// <summary>
        /// 商品在分店的经营状态（分店价格表的 sale_flag，没有时取档案的 status）
        /// </summary>
        public string IsItemNomal(string branchNo, string itemNo)
        {
            object v = DBHelper.GetSingle("select isnull(p.sale_flag, i.status) from t_bd_item_info i " + BranchPriceJoin + " where i.item_no = @item_no",
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()), new SqlParameter("@item_no", itemNo ?? string.Empty));
            return v == null || v == System.DBNull.Value ? string.Empty : v.ToString().Trim();
        }

        public string CheckItemStatus(string item_no)
        {
            object v = DBHelper.GetSingle("select status from t_bd_item_info where item_no = @item_no", new SqlParameter("@item_no", item_no ?? string.Empty));
            return v == null || v == System.DBNull.Value ? string.Empty : v.ToString().Trim();
        }

        /// <summary>
        /// 该分店该类单据中最近一张含此商品的单号
        /// </summary>
        public string GetSheetNoByItem(string branchNo, string transNo, string itemNo)
        {
            object v = DBHelper.GetSingle(@"select top 1 m.sheet_no from t_pm_sheet_master m inner join t_pm_sheet_detail d on d.sheet_no = m.sheet_no
                                            where m.branch_no like @branch_no and m.trans_no = @trans_no and d.item_no = @item_no
                                            order by m.oper_date desc",
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim() + "%"),
                new SqlParameter("@trans_no", transNo ?? string.Empty),
                new SqlParameter("@item_no", itemNo ?? string.Empty));
            return v == null || v == System.DBNull.Value ? string.Empty : v.ToString().Trim();
        }

        /// <summary>
        /// 供应商经营的商品
        /// </summary>
        public DataTable GetSupcustItemInfo(string supcustNo)
        {
            return DBHelper.GetData(@"select i.* from t_bd_item_info i
                                      where i.main_supcust = @supcust_no or i.item_no in (select item_no from t_bd_supcust_item where supcust_no = @supcust_no)
                                      order by i.item_no",
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty));
        }

        /// <summary>
        /// 供应商经营的商品类别
        /// </summary>
        public DataTable GetSupcustYhInfoCls(string supcustNo)
        {
            return DBHelper.GetData(@"select distinct c.item_clsno, c.item_clsname from t_bd_item_info i inner join t_bd_item_cls c on c.item_clsno = i.item_clsno
                                      where i.main_supcust = @supcust_no order by c.item_clsno",
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty));
        }

        /// <summary>
        /// 供应商经营的商品品牌
        /// </summary>
        public DataTable GetSupcustYhInfoPp(string supcustNo)
        {
            return DBHelper.GetData(@"select distinct b.item_brandno, b.item_brandname from t_bd_item_info i inner join t_bd_item_brand b on b.item_brandno = i.item_brand
                                      where i.main_supcust = @supcust_no order by b.item_brandno",
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty));
        }

        private const string LikeWhere = " (item_no like @like or item_subno like @like or item_name like @like_any) ";

        /// <summary>
        /// 按编码、自编码或品名模糊找商品的个数；只找到一个时给出其编码
        /// </summary>
        public int GetItemNumByLike(string query_data, string trans_no, out string item_no)
        {
            DataTable dt = DBHelper.GetData("select top 2 item_no from t_bd_item_info where " + LikeWhere,
                new SqlParameter("@like", (query_data ?? string.Empty).Trim() + "%"),
                new SqlParameter("@like_any", "%" + (query_data ?? string.Empty).Trim() + "%"));
            item_no = dt.Rows.Count == 1 ? dt.Rows[0]["item_no"].ToString().Trim() : string.Empty;
            object n = DBHelper.GetSingle("select count(1) from t_bd_item_info where " + LikeWhere,
                new SqlParameter("@like", (query_data ?? string.Empty).Trim() + "%"),
                new SqlParameter("@like_any", "%" + (query_data ?? string.Empty).Trim() + "%"));
            return System.Convert.ToInt32(n);
        }

        public DataTable GetItemListByLike(string query_data, string trans_no, string branch_no)
        {
            return DBHelper.GetData("select top 100 i.*, " + PriceColumns + " from t_bd_item_info i " + BranchPriceJoin + " where " + LikeWhere.Replace("item_", "i.item_") + " order by i.item_no",
                new SqlParameter("@branch_no", (branch_no ?? string.Empty).Trim()),
                new SqlParameter("@like", (query_data ?? string.Empty).Trim() + "%"),
                new SqlParameter("@like_any", "%" + (query_data ?? string.Empty).Trim() + "%"));
        }

        /// <summary>
        /// 编码、自编码或条码对应的商品编码
        /// </summary>
        public string GetItemNo(string itemNo)
        {
            object v = DBHelper.GetSingle(@"select top 1 item_no from t_bd_item_info where item_no = @no or item_subno = @no
                                            union select top 1 item_no from t_bd_item_barcode where item_barcode = @no",
                new SqlParameter("@no", (itemNo ?? string.Empty).Trim()));
            return v == null || v == System.DBNull.Value ? string.Empty : v.ToString().Trim();
        }

        /// <summary>
        /// 编码完全相同的商品个数
        /// </summary>
        public int GetItemNoAccurate(string itemNo)
        {
            return System.Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_bd_item_info where item_no = @no", new SqlParameter("@no", (itemNo ?? string.Empty).Trim())));
        }

        /// <summary>
        /// 商品编码与其自编码
        /// </summary>
        public DataTable GetItemNoAndOthNo()
        {
            return DBHelper.GetData("select item_no, item_subno from t_bd_item_info");
        }

        /// <summary>
        /// 商品编码与其自编码；whereIn 为调用方给出的编码列表（已加引号，逗号分隔）
        /// </summary>
        public DataTable GetItemNoAndOthNo(string whereIn)
        {
            if (string.IsNullOrEmpty(whereIn))
                return GetItemNoAndOthNo();
            return DBHelper.GetData("select item_no, item_subno from t_bd_item_info where item_no in (" + whereIn + ")");
        }

        /// <summary>
        /// 称重商品（计价方式为称重）
        /// </summary>
        public DataTable GetItemInfoByAllWeight(string branchNo)
        {
            return DBHelper.GetData("select i.*, " + PriceColumns + " from t_bd_item_info i " + BranchPriceJoin + " where i.measure_flag in ('1','2') order by i.item_no",
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()));
        }

        private DataTable StockTarget(string branchNo, string cls, string brand, string condition)
        {
            return DBHelper.GetData(@"select i.*, isnull(s.stock_qty, 0) as stock_qty, t.min_qty, t.max_qty
                                      from t_bd_item_info i inner join t_im_stock_target t on t.item_no = i.item_no and t.branch_no = @stock_no
                                      left join t_im_branch_stock s on s.item_no = i.item_no and s.branch_no = @stock_no
                                      where i.item_clsno like @cls and isnull(i.item_brand, '') like @brand and " + condition + " order by i.item_no",
                new SqlParameter("@stock_no", StockOf(branchNo)),
                new SqlParameter("@cls", (cls ?? string.Empty).Trim() + "%"),
                new SqlParameter("@brand", (brand ?? string.Empty).Trim() + "%"));
        }

        /// <summary>
        /// 自动补货：库存低于下限的商品
        /// </summary>
        public DataTable GetItemInfoByAutoStock(string branchNo, string cls, string brand)
        {
            return StockTarget(branchNo, cls, brand, "isnull(s.stock_qty, 0) < t.min_qty");
        }

        /// <summary>
        /// 安全库存：库存在上下限之外的商品
        /// </summary>
        public DataTable GetItemInfoBySafeStock(string branchNo, string cls, string brand)
        {
            return StockTarget(branchNo, cls, brand, "(isnull(s.stock_qty, 0) < t.min_qty or isnull(s.stock_qty, 0) > t.max_qty)");
        }

        /// <summary>
        /// 捆绑商品（有成份商品的）
        /// </summary>
        public DataTable GetTransItem()
        {
            return DBHelper.GetData("select * from t_bd_item_info where item_no in (select comb_item_no from t_bd_item_combsplit) order by item_no");
        }

        /// <summary>
        /// 捆绑商品与其成份
        /// </summary>
        public DataTable GetCombItem()
        {
            return DBHelper.GetData("select * from t_bd_item_combsplit order by comb_item_no, item_no");
        }

        /// <summary>
        /// 选商品时是否按自编码（系统参数）
        /// </summary>
        public bool GetSelectItemSubNo()
        {
            object v = DBHelper.GetSingle("select sys_var_value from t_sys_system where sys_var_id = 'select_item_subno'");
            return v != null && v != System.DBNull.Value && v.ToString().Trim() == "1";
        }

        public DataTable GetItemNoByItemSubNo(string itemSubNo)
        {
            return DBHelper.GetData("select item_no from t_bd_item_info where item_subno = @item_subno", new SqlParameter("@item_subno", itemSubNo ?? string.Empty));
        }

        /// <summary>
        /// 成份商品所属的主（捆绑）商品
        /// </summary>
        public DataTable GetMainItem(string itemNo, string branchNo)
        {
            return DBHelper.GetData("select i.*, c.item_qty from t_bd_item_combsplit c inner join t_bd_item_info i on i.item_no = c.comb_item_no where c.item_no = @item_no",
                new SqlParameter("@item_no", itemNo ?? string.Empty));
        }

        #endregion
    }
}
