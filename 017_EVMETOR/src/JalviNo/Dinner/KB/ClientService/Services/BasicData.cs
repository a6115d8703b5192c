/*
 * Reads dish, category, spec, package, practice and stock-warning data from the local database and
 * shapes it into the Kb* transfer objects; it also stores and reads a helper config row. Most
 * readers build a SQL string and pass it to QueryDataSource, which rewrites ISNULL/IFNULL/RTRIM
 * for the configured database dialect, runs it on the shared _dbHelper and turns the DataTable
 * into the requested list through a JSON round trip. The composite readers GetKbdishInfos and
 * GetKbdishSkuInfos call GetDishInfo first, then the SKU, package-detail, package-SKU-id and
 * practice readers for each dish, so one call runs several queries per dish. Text values are
 * spliced into the SQL after EscapeSqlValue doubles their single quotes. Query failures are caught
 * and come back as null or empty results rather than exceptions.
 */
using EVMETOR.Core.Data;
using EVMETOR.Mobile.Common;
using EVMETOR.KBOrderServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalviNo.Dinner.KB.SocketMiddleware.Interface;
using JalviNoKB = Aop.Api.Domain;

using ESDS;
using Aop.Api.Domain;
using JALVINO.BCP;
using EVMETOR.Client.Common;
using Newtonsoft.Json;

namespace JalviNo.Dinner.KB.ClientService.Services
{
    /// <summary>
    /// Holds one database helper for its whole lifetime, and every query in the class runs through
    /// it.
    /// </summary>
    public class BasicData : BaseService, IBasicData, ISocketServiceBase
    {
        #region 获取基础数据
        /// <summary>
        /// Shared by the query helpers and by the methods that call it directly
        /// (CheckPackageTihuan, GetPackageSkuId, GetTempCookId, SaveKBConfigToDB). The direct calls
        /// skip the dialect rewrite in QueryDataSource, so their SQL must already suit the target
        /// database.
        /// </summary>
        IDatabaseHelper _dbHelper;


        public BasicData()
        {
            // The helper is created once here; no method creates another one.
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }


        /// <summary>
        /// 获取计量单位
        /// </summary>
        /// <returns></returns>
        public List<DishUnit> GetDishUnit()
        {
            // Column aliases must match the DishUnit property names, because QueryDataSource maps
            // them by name through JSON.
            string sql = @"SELECT ch_unitno AS UninNo,vch_unitname AS UninName,ch_numtype AS NumType,num_default AS NumDefault FROM selrofen_bt_dish_unit";
            return QueryDataSource<List<DishUnit>>(sql);
        }
        /// <summary>
        /// 获取菜品分类
        /// </summary>
        /// <returns></returns>
        public List<KbdishDictionary> GetCatetory()
        {
            // The LEFT JOIN keeps series that have no Kb dictionary entry yet, and ISNULL turns
            // their DictionaryId into an empty string instead of null. ExtInfo carries the trimmed
            // local series number.
            string sql = @"SELECT RTRIM(LTRIM(ch_seriesno)) AS ExtInfo, ISNULL(b.kb_dictionary_id,'')AS DictionaryId,vch_seriesname AS Name FROM selrofen_bt_dish_series AS a
                            LEFT JOIN kb_dish_series AS b ON a.ch_seriesno = b.series_no";
            return QueryDataSource<List<KbdishDictionary>>(sql);
        }

        /// <summary>
        /// 获取出品部门
        /// </summary>
        /// <returns></returns>
        public List<KbdishDictionary> GetCatetoryCook()
        {
            // Same shape as GetCatetory, but the dictionary id comes from the cook (production
            // department) mapping table, so one series can map to different ids in the two tables.
            string sql = @"SELECT RTRIM(LTRIM(ch_seriesno)) AS ExtInfo, ISNULL(b.kb_dictionary_id,'')AS DictionaryId,vch_seriesname AS Name FROM selrofen_bt_dish_series AS a
                            LEFT JOIN kb_dish_series_cook AS b ON a.ch_seriesno = b.series_no";
            return QueryDataSource<List<KbdishDictionary>>(sql);
        }

        /// <summary>
        /// 获取菜品规格
        /// </summary>
        /// <returns></returns>
        public List<KbdishDictionary> GetDishSpec()
        {
            // Builds the list of spec names that are not registered yet: dish specs (null or empty
            // becomes '份') are unioned with the spec table, names already in kb_dish_spec are
            // dropped, and DISTINCT removes duplicates. For example, two dishes with blank spec
            // and one with '大' give '份' and '大', unless either one is already registered.
            string sql = @" select DISTINCT(ISNULL(NAME,'份')) as NAME from (
                            SELECT " + " case when vch_spec is null or vch_spec='' then '份' else vch_spec end AS NAME FROM selrofen_bt_dish" + @"   
                            union all
                            select " + " vch_spec" + @" from selrofen_bt_dish_spec)t where name not in(select spec_name From kb_dish_spec)";
            return QueryDataSource<List<KbdishDictionary>>(sql);
        }

        /// <summary>
        /// 获取菜品信息
        /// </summary>
        /// <returns></returns>     
        public List<KbdishInfo> GetDishInfo()
        {
            
            // DISTINCT applies to the whole selected row, not only to the dish name in
            // parentheses, so two dish numbers with the same name both come back. TypeBig maps
            // suit flag 'Y' to 'packages' and anything else to 'single'. Status is 'open' only
            // when the stop flag is 'N'.
            string sql = @"SELECT
                            DISTINCT(vch_dishname) AS DishName,
                            c.dish_id AS DishId,
                            RTRIM(LTRIM(ch_dishno)) AS OutDishId,
                            vch_spell AS EnRememberCode,
                            b.kb_dictionary_id AS CatetoryBigId,
                            CASE ch_suitflag WHEN 'Y' THEN 'packages' ELSE 'single' END AS TypeBig,
                            'N' AS CurPriceFlag,
                            '1' AS MinServing,
                            case when a.ch_stopflag='N' then 'open' else 'stop' end AS Status
                            FROM v_bt_dish AS a
                            LEFT JOIN kb_dish_series AS b ON a.ch_seriesno = b.series_no
                            LEFT JOIN kb_dish_info AS c ON RTRIM(a.ch_dishno) = c.out_dish_id";
            // When the download table has any rows, the query is narrowed to those dish numbers.
            // If the table is empty or the lookup fails, QueryDataSourceToTable returns null or no
            // rows, and all dishes are returned.
            var context = QueryDataSourceToTable("select RTRIM(ch_dishno) From t_hq_dish_download");
            if (context != null && context.Rows.Count > 0)
            {
                // Same columns as the default query, with a filter that keeps only dish numbers
                // listed in t_hq_dish_download.
                sql = @"SELECT
                            DISTINCT(vch_dishname) AS DishName,
                            c.dish_id AS DishId,
                            RTRIM(LTRIM(ch_dishno)) AS OutDishId,
                            vch_spell AS EnRememberCode,
                            b.kb_dictionary_id AS CatetoryBigId,
                            CASE ch_suitflag WHEN 'Y' THEN 'packages' ELSE 'single' END AS TypeBig,
                            'N' AS CurPriceFlag,
                            '1' AS MinServing,
                            case when a.ch_stopflag='N' then 'open' else 'stop' end AS Status
                            FROM v_bt_dish AS a
                            LEFT JOIN kb_dish_series AS b ON a.ch_seriesno = b.series_no
                            LEFT JOIN kb_dish_info AS c ON RTRIM(a.ch_dishno) = c.out_dish_id  where RTRIM(a.ch_dishno) in (select RTRIM(ch_dishno) From t_hq_dish_download)";
            }

            return QueryDataSource<List<KbdishInfo>>(sql);
        }

        /// <summary>
        /// 获取菜单数据2（仅供 套餐菜下载 时调用）
        /// </summary>
        /// <returns></returns>     
        public List<KbdishInfo> GetPackageDishInfo()
        {
            // Same as GetDishInfo, but every branch also keeps only suit dishes (ch_suitflag =
            // 'Y'), so TypeBig is always 'packages' here.
            string sql = @"SELECT
                            DISTINCT(vch_dishname) AS DishName,
                            c.dish_id AS DishId,
                            RTRIM(LTRIM(ch_dishno)) AS OutDishId,
                            vch_spell AS EnRememberCode,
                            b.kb_dictionary_id AS CatetoryBigId,
                            CASE ch_suitflag WHEN 'Y' THEN 'packages' ELSE 'single' END AS TypeBig,
                            'N' AS CurPriceFlag,
                            '1' AS MinServing,
                            case when a.ch_stopflag='N' then 'open' else 'stop' end AS Status
                            FROM v_bt_dish AS a
                            LEFT JOIN kb_dish_series AS b ON a.ch_seriesno = b.series_no
                            LEFT JOIN kb_dish_info AS c ON RTRIM(a.ch_dishno) = c.out_dish_id
                            where ch_suitflag='Y' ";
            // The download-table narrowing works as in GetDishInfo, and the suit filter is kept in
            // both branches.
            var context = QueryDataSourceToTable("select RTRIM(ch_dishno) From t_hq_dish_download");
            if (context != null && context.Rows.Count > 0)
            {
                sql = @"SELECT
                            DISTINCT(vch_dishname) AS DishName,
                            c.dish_id AS DishId,
                            RTRIM(LTRIM(ch_dishno)) AS OutDishId,
                            vch_spell AS EnRememberCode,
                            b.kb_dictionary_id AS CatetoryBigId,
                            CASE ch_suitflag WHEN 'Y' THEN 'packages' ELSE 'single' END AS TypeBig,
                            'N' AS CurPriceFlag,
                            '1' AS MinServing,
                            case when a.ch_stopflag='N' then 'open' else 'stop' end AS Status
                            FROM v_bt_dish AS a
                            LEFT JOIN kb_dish_series AS b ON a.ch_seriesno = b.series_no
                            LEFT JOIN kb_dish_info AS c ON RTRIM(a.ch_dishno) = c.out_dish_id
                            where ch_suitflag='Y' and  RTRIM(a.ch_dishno) in (select RTRIM(ch_dishno) From t_hq_dish_download)";
            }
            return QueryDataSource<List<KbdishInfo>>(sql);
        }

        /// <summary>
        /// 获取菜单数据3（仅供 菜品下载 时调用）
        /// </summary>
        /// <returns></returns>     
        public List<KbdishInfo> GetDishInfoOne()
        {
            // The CASE yields 'single' on both branches, so every row is typed 'single' even for
            // suit dishes. Callers that branch on "packages" therefore treat none of these rows as
            // packages.
            string sql = @"SELECT
                            DISTINCT(vch_dishname) AS DishName,
                            c.dish_id AS DishId,
                            RTRIM(LTRIM(ch_dishno)) AS OutDishId,
                            vch_spell AS EnRememberCode,
                            b.kb_dictionary_id AS CatetoryBigId,
                            CASE ch_suitflag WHEN 'Y' THEN 'single' ELSE 'single' END AS TypeBig,
                            'N' AS CurPriceFlag,
                            '1' AS MinServing,
                            case when a.ch_stopflag='N' then 'open' else 'stop' end AS Status
                            FROM v_bt_dish AS a
                            LEFT JOIN kb_dish_series AS b ON a.ch_seriesno = b.series_no
                            LEFT JOIN kb_dish_info AS c ON RTRIM(a.ch_dishno) = c.out_dish_id
                            ";
            // Narrows to the download table in the same way as GetDishInfo.
            var context = QueryDataSourceToTable("select RTRIM(ch_dishno) From t_hq_dish_download");
            if (context != null && context.Rows.Count > 0)
            {
                sql = @"SELECT
                            DISTINCT(vch_dishname) AS DishName,
                            c.dish_id AS DishId,
                            RTRIM(LTRIM(ch_dishno)) AS OutDishId,
                            vch_spell AS EnRememberCode,
                            b.kb_dictionary_id AS CatetoryBigId,
                            CASE ch_suitflag WHEN 'Y' THEN 'single' ELSE 'single' END AS TypeBig,
                            'N' AS CurPriceFlag,
                            '1' AS MinServing,
                            case when a.ch_stopflag='N' then 'open' else 'stop' end AS Status
                            FROM v_bt_dish AS a
                            LEFT JOIN kb_dish_series AS b ON a.ch_seriesno = b.series_no
                            LEFT JOIN kb_dish_info AS c ON RTRIM(a.ch_dishno) = c.out_dish_id  where  RTRIM(a.ch_dishno) in (select RTRIM(ch_dishno) From t_hq_dish_download)";
            }

            return QueryDataSource<List<KbdishInfo>>(sql);
        }


        /// <summary>
        /// 获取菜品sku信息
        /// </summary>
        /// <returns></returns>     
        public List<KbdishSkuInfo> GetDishSku(string dish_no)
        {
            // The first half of the union returns one row per entry in the spec table and the
            // second half returns the base dish row, so a dish with two extra specs yields three
            // SKU rows. A spec that is null, empty or blank after RTRIM is normalized to '份'
            // before it is matched to kb_dish_spec and kb_dish_sku. Only dishes that already have
            // a Kb dish_id are returned. dish_no must not be null, because Trim is called on it.
            var sql = string.Format(@"SELECT
                            d.sku_id AS SkuId,
                            c.dish_id AS DishId, 
                           (select kb_dictionary_id From kb_dish_spec where rtrim(spec_name)=(case when COALESCE(RTRIM(x.vch_spec),'份')='' then '份' else  COALESCE(RTRIM(x.vch_spec),'份') end ))  AS SpecCode01,
                            x.num_price1 AS SellPrice,
                            x.num_m_price1 AS MemberPrice,
                            '0.00' AS BoxPrice,
                             case when a.ch_stopflag='N' then 'open' else 'stop' end AS STATUS,
                            '1' SkuSort
                            FROM selrofen_bt_dish_spec x 
                            left join selrofen_bt_dish AS a on x.ch_dishno=a.ch_dishno
                            LEFT JOIN kb_dish_info AS c ON RTRIM(a.ch_dishno) = c.out_dish_id
                            LEFT JOIN kb_dish_sku AS d ON RTRIM(a.ch_dishno)= d.out_dish_id and (case when COALESCE(RTRIM(x.vch_spec),'份')='' then '份' else  COALESCE(RTRIM(x.vch_spec),'份') end )=COALESCE(RTRIM(d.vch_spec),'')
                            WHERE " + " c.dish_id IS NOT NULL" + @"
                            AND RTRIM(a.ch_dishno)='{0}' 
                            union all
                            SELECT
                            d.sku_id AS SkuId,
                            c.dish_id AS DishId, 
                             (select kb_dictionary_id From kb_dish_spec where rtrim(spec_name)=(case when COALESCE(RTRIM(a.vch_spec),'份')='' then '份' else  COALESCE(RTRIM(a.vch_spec),'份') end ))  AS SpecCode01,
                            a.num_price1 AS SellPrice,
                            a.num_m_price1 AS MemberPrice,
                            '0.00' AS BoxPrice,
                            case when a.ch_stopflag='N' then 'open' else 'stop' end AS STATUS,
                            '1' SkuSort
                            FROM selrofen_bt_dish AS a 
                            LEFT JOIN kb_dish_info AS c ON RTRIM(a.ch_dishno) = c.out_dish_id
                            LEFT JOIN kb_dish_sku AS d ON RTRIM(a.ch_dishno)= d.out_dish_id and (case when COALESCE(RTRIM(a.vch_spec),'份')='' then '份' else  COALESCE(RTRIM(a.vch_spec),'份') end )=COALESCE(RTRIM(d.vch_spec),'')
                            WHERE " + " c.dish_id IS NOT NULL" + @"
                            AND RTRIM(a.ch_dishno)='{0}'

                            ", EscapeSqlValue(dish_no.Trim()));

            // Rows are mapped by hand here rather than through QueryDataSource, so the raw SQL
            // below skips the ISNULL/RTRIM dialect rewrite.
            List<KbdishSkuInfo> skuList = new List<KbdishSkuInfo>();

            // A query failure gives null, and the method then returns an empty list instead of
            // throwing.
            var dt = QueryDataSourceToTable(sql);
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // DataRow lookups such as "skuid" find the "SkuId" alias because DataTable
                    // column names match case-insensitively when there is no exact match. DBNull
                    // columns turn into empty strings through ToString. BoxPrice and SkuSort are
                    // fixed values here, whatever the SQL selected.
                    skuList.Add(new KbdishSkuInfo()
                    {
                        SkuId = row["skuid"].ToString(),
                        DishId = row["dishid"].ToString(),
                        //规格信息为空时置为null
                        SpecCode01 = string.IsNullOrEmpty(row["speccode01"].ToString()) ? null : row["speccode01"].ToString(),
                        SellPrice = row["sellprice"].ToString(),
                        MemberPrice = row["memberprice"].ToString(),
                        BoxPrice = "0.00",
                        Status = row["status"].ToString(),
                        SkuSort = "1"
                    });

                }

            }

            return skuList;
        }

        /// <summary>
        ///  获取菜品sku信息(套餐菜sku下载时调用)
        /// </summary>
        /// <returns></returns>     
        public List<KbdishSkuInfo> GetDishSku_NoDishId(string dish_no)
        {
            // Same two-part union as GetDishSku, but without the dish_id IS NOT NULL filter, so
            // suit dishes not yet registered in kb_dish_info still return rows, and their DishId
            // and SkuId are empty strings.
            var sql = string.Format(@"SELECT
                            d.sku_id AS SkuId,
                            c.dish_id AS DishId, 
                             (select kb_dictionary_id From kb_dish_spec where rtrim(spec_name)=(case when COALESCE(RTRIM(x.vch_spec),'份')='' then '份' else  COALESCE(RTRIM(x.vch_spec),'份') end ))  AS SpecCode01,
                            x.num_price1 AS SellPrice,
                            x.num_m_price1 AS MemberPrice,
                            '0' AS BoxPrice,
                             case when a.ch_stopflag='N' then 'open' else 'stop' end AS STATUS,
                            '1' SkuSort
                            FROM selrofen_bt_dish_spec x 
                            left join selrofen_bt_dish AS a on x.ch_dishno=a.ch_dishno
                            LEFT JOIN kb_dish_info AS c ON RTRIM(a.ch_dishno) = c.out_dish_id
                            LEFT JOIN kb_dish_sku AS d ON RTRIM(a.ch_dishno)= d.out_dish_id and  (case when COALESCE(RTRIM(x.vch_spec),'份')='' then '份' else  COALESCE(RTRIM(x.vch_spec),'份') end )=COALESCE(RTRIM(d.vch_spec),'')
                            WHERE " + " " + @"
                            RTRIM(a.ch_dishno)='{0}' 
                            union all
                            SELECT
                            d.sku_id AS SkuId,
                            c.dish_id AS DishId, 
                            (select kb_dictionary_id From kb_dish_spec where rtrim(spec_name)=(case when COALESCE(RTRIM(a.vch_spec),'份')='' then '份' else  COALESCE(RTRIM(a.vch_spec),'份') end ))  AS SpecCode01,
                            a.num_price1 AS SellPrice,
                            a.num_m_price1 AS MemberPrice,
                            '0' AS BoxPrice,
                             case when a.ch_stopflag='N' then 'open' else 'stop' end AS STATUS,
                            '1' SkuSort
                            FROM selrofen_bt_dish AS a 
                            LEFT JOIN kb_dish_info AS c ON RTRIM(a.ch_dishno) = c.out_dish_id
                            LEFT JOIN kb_dish_sku AS d ON RTRIM(a.ch_dishno)= d.out_dish_id and (case when COALESCE(RTRIM(a.vch_spec),'份')='' then '份' else  COALESCE(RTRIM(a.vch_spec),'份') end )=COALESCE(RTRIM(d.vch_spec),'')
                            WHERE " + " " + @"
                            RTRIM(a.ch_dishno)='{0}' ", EscapeSqlValue(dish_no.Trim()));


            // Runs without the dialect rewrite, as in GetDishSku.
            List<KbdishSkuInfo> skuList = new List<KbdishSkuInfo>();

            var dt = QueryDataSourceToTable(sql);
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Unlike GetDishSku, an empty SpecCode01 stays an empty string rather than
                    // null. BoxPrice is set to "0.00" even though the SQL selected '0'.
                    skuList.Add(new KbdishSkuInfo()
                    {
                        SkuId = row["skuid"].ToString(),
                        DishId = row["dishid"].ToString(),
                        SpecCode01 = row["speccode01"].ToString(),
                        SellPrice = row["sellprice"].ToString(),
                        MemberPrice = row["memberprice"].ToString(),
                        BoxPrice = "0.00",
                        Status = row["status"].ToString(),
                        SkuSort = "1"
                    });

                }

            }

            return skuList;
        }


        /// <summary>
        /// 获取菜品销售做法
        /// </summary>
        /// <returns></returns>     
        public List<KbdishPracticeInfo> GetDishPractice(string dish_id, string dish_no)
        {
            // Two query shapes are used: without a dish_id the DishId column is left out, so
            // DishId stays at its default on the mapped objects.
            string sql = null;

            // dish_no must not be null in either branch, because Trim is called on it.
            if (string.IsNullOrEmpty(dish_id))
            {
                sql = string.Format(@"SELECT 
                            'add' as IncreaseMode,
                            vch_memo as PracticeName,
                            num_price as IncreasePrice
                            FROM selrofen_cp_dish_memo
                            WHERE RTRIM(ch_dishno)='{0}'", EscapeSqlValue(dish_no.Trim()));
            }
            else
            {
                // The dish_id is escaped and embedded as a literal column, so every practice row
                // carries the caller's DishId.
                sql = string.Format(@"SELECT 
                            '{0}' AS DishId,
                            'add' as IncreaseMode,
                            vch_memo as PracticeName,
                            num_price as IncreasePrice
                            FROM selrofen_cp_dish_memo
                            WHERE RTRIM(ch_dishno)='{1}'", EscapeSqlValue(dish_id), EscapeSqlValue(dish_no.Trim()));
            }
            return QueryDataSource<List<KbdishPracticeInfo>>(sql);
        }


        /// <summary>
        /// 获取菜品套餐详情
        /// </summary>
        /// <returns></returns>     
        public List<KbdishPackagesDetailInfo> GetPackageDetail(string dish_no)
        {
            // Starts from the suit's item rows, finds each item's Kb dish by local number, then
            // its SKU by normalized spec ('份' when blank), then any package link for that SKU. The
            // WHERE keeps rows whose package link is missing (the ISNULL falls back to the suit
            // number) or belongs to this suit. Only default items (ch_default = 'Y') are kept, so
            // DetailIsSelect, which inverts that flag, is always 'N' here.
            string sql = string.Format(@" 
                            select 
                            sku.sku_id as DetailSkuId,
                            su.num_num as DetailCount,
                            case when su.ch_default='Y' then 'N' else 'Y' end DetailIsSelect,
                            'dish' as DetailType,
                            sku.member_price as DetailMemberPrice,
                            sku.sell_price as DetailSellPrice,pa.packageid as PackagesSkuId
                            From selrofen_bt_dish_suit as su
                            left join kb_dish_info kdi on RTRIM(kdi.out_dish_id)=RTRIM(su.ch_dishno)
                            left join kb_dish_sku sku on RTRIM(kdi.dish_id)=RTRIM(sku.dish_id) and (case when RTRIM(ISNULL(su.vch_spec,'份'))='' then '份' else RTRIM(ISNULL(su.vch_spec,'份')) end) =RTRIM(sku.vch_spec)
                            left join kb_dish_package pa on sku.sku_id=pa.skuid and RTRIM(su.ch_suitNo)=rtrim(COALESCE(pa.out_dish_id,'{0}'))
                            where RTRIM(su.ch_suitNo)='{0}' and rtrim(ISNULL(pa.out_dish_id,'{0}'))='{0}' and su.ch_default='Y' ", EscapeSqlValue(dish_no));
            // The SQL mixes upper-case RTRIM, which the rewrite turns into trim on non-"1"
            // clients, with lower-case rtrim, which String.Replace (case-sensitive) leaves as it
            // is.
            return QueryDataSource<List<KbdishPackagesDetailInfo>>(sql);
        }

        /// <summary>
        /// 判断该套餐是否需要替换
        /// </summary>
        /// <returns></returns>     
        public bool CheckPackageTihuan(string dish_no, string skuId)
        {

            // Returns true when the suit has a non-default item in the same int_suititem group as
            // the item whose dish is the given SKU's dish, that is, when that item has
            // alternatives. Runs directly on _dbHelper without the dialect rewrite.
            string sqlstr = string.Format(@"select *From selrofen_bt_dish_suit where  RTRIM(ch_suitNo)='{0}' and ch_default='N' 
                             and int_suititem in (  select int_suititem From selrofen_bt_dish_suit  where  RTRIM(ch_suitNo)='{0}' and RTRIM(ch_dishno) 
                             in(select RTRIM(out_dish_id) From kb_dish_sku where RTRIM(sku_id)='{1}'))", EscapeSqlValue(dish_no), EscapeSqlValue(skuId));
            var dt = _dbHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text, null);

            // Any matching row, even one, gives true; no rows give false.
            return dt.Rows.Count > 0 ? true : false;
        }


        /// <summary>
        /// 获取菜品做法（菜品详情）
        /// </summary>
        /// <returns></returns>     
        public List<KbdishCookDetailInfo> GetDishCook()
        {
            // Returns only dishes that already have a Kb dish_id and are not stopped. CookId uses
            // the dish's own cook_id and falls back to the cook_id from kb_dish_cook, while Flag
            // keeps the raw value, so a null Flag marks a dish that received the fallback id.
            string sql = @"SELECT
                            DISTINCT(vch_dishname) AS DishName,
                            c.dish_id AS DishId,
                            RTRIM(LTRIM(ch_dishno)) AS OutDishId,
                            vch_spell AS EnRememberCode,
                            b.kb_dictionary_id AS CatetoryBigId,
                            CASE ch_suitflag WHEN 'Y' THEN 'packages' ELSE 'single' END AS TypeBig,
                            case when a.ch_stopflag='N' then 'open' else 'stop' end AS Status,
                            ISNULL(c.cook_id,(SELECT cook_id FROM kb_dish_cook)) AS CookId,
                            c.cook_id AS Flag
                            FROM v_bt_dish AS a
                            LEFT JOIN kb_dish_series_cook AS b ON a.ch_seriesno = b.series_no
                            LEFT JOIN kb_dish_info AS c ON RTRIM(a.ch_dishno) = c.out_dish_id
                            WHERE " + " c.dish_id IS NOT null and a.ch_stopflag='N'";

            // QueryDataSource returns null on any failure, and that null is passed on to the
            // caller unchanged.
            var result = QueryDataSource<List<KbdishCookDetailInfo>>(sql);
            if (result == null)
            {
                return null;
            }
            // Sort numbers follow the order the rows came back in and start at 1, so the third
            // dish gets "3".
            for (int i = 0; i < result.Count; i++)
            {
                result[i].Sort = (i + 1).ToString();
            }
            // Runs one extra SKU query per dish. The captured sql variable is reused on each pass,
            // which is fine because each query is built and run before the next one.
            result.ForEach(item =>
            {
                sql = string.Format(@"SELECT
                    ISNULL(cook_id,(SELECT cook_id FROM kb_dish_cook)) AS CookId,
                    dish_id AS DishId,
                    sku_id AS SkuId,
                    sell_price AS SellPrice,
                    member_price AS MemberPrice 
                    FROM kb_dish_sku
                    WHERE RTRIM(dish_id) = '{0}'", EscapeSqlValue(item.DishId.Trim()));
                // DishId is not null here because the main query filters on it, so the Trim above
                // does not throw. A failed SKU query leaves this list null for that dish only.
                item.KbCookSkuPriceList = QueryDataSource<List<KbdishCookPriceInfo>>(sql);
            });
            return result;
        }

        /// <summary>
        /// 获取菜单数据
        /// </summary>
        /// <returns></returns>        
        public List<KbdishInfo> GetKbdishInfos()
        {
            // The empty list is replaced right away; the null-coalesce keeps the loop safe when
            // GetDishInfo fails.
            List<KbdishInfo> kbdishInfoList = new List<KbdishInfo>();

            //菜品信息
            kbdishInfoList = GetDishInfo() ?? new List<KbdishInfo>();
            // Each dish follows one of two paths: packages get SKUs with package details, and all
            // other dishes get their practices.
            foreach (KbdishInfo item in kbdishInfoList)
            {
                //菜品类型为套餐
                if (item.TypeBig == "packages")
                {
                    // The no-dish-id variant is used here, so suit dishes that are not yet
                    // registered still get SKU rows. It never returns null, so the null check
                    // below always passes.
                    item.DishSkuList = GetDishSku_NoDishId(item.OutDishId);
                    if (item.DishSkuList != null)
                    {
                        item.DishSkuList.ForEach(m =>
                        {
                            // The details depend only on the suit number, so every SKU of the same
                            // package gets the same detail list, loaded again once per SKU.
                            m.DishPackagesDetailList = GetPackageDetail(item.OutDishId);
                            int index = 1; decimal memberPrice = 0; decimal sellPrice = 0;
                            if (m.DishPackagesDetailList != null)
                            {
                                m.DishPackagesDetailList.ForEach(pack =>
                                {
                                    memberPrice += Convert.ToDecimal(string.IsNullOrEmpty(pack.DetailMemberPrice) ? "0.00" : pack.DetailMemberPrice);
                                    sellPrice += Convert.ToDecimal(string.IsNullOrEmpty(pack.DetailSellPrice) ? "0.00" : pack.DetailSellPrice);

                                    // Detail rows are numbered 1, 2, 3 in the order the query
                                    // returned them, and the count restarts for each SKU.
                                    pack.DetailSort = index.ToString();
                                    // Formats the count with no decimals, so "2.00" becomes "2"
                                    // and "1.5" rounds to "2". A null count converts to 0 and
                                    // becomes "0". Parsing uses the current culture.
                                    pack.DetailCount = Convert.ToDecimal(pack.DetailCount).ToString("0");
                                    index++;
                                });
                            }

                            // Replaces each SKU id with the first kb_dish_sku id found for the
                            // suit number, so all SKUs of a package end up sharing one id, or ""
                            // when none is registered.
                            m.SkuId = GetPackageSkuId(item.OutDishId);
                            m.BoxPrice = "0.00";
                        });
                        // Set only when the SKU list is not null, which the no-dish-id reader
                        // always returns.
                        item.TypeSmall = "fixed";
                    }
                }
                else
                {
                    // Non-package dishes get practices only, no SKU list; an empty DishId selects
                    // the query shape without a DishId column.
                    item.DishPracticeList = GetDishPractice(item.DishId, item.OutDishId);
                }
            }
            return kbdishInfoList;
        }



        /// <summary>
        /// 获取菜单数据
        /// </summary>
        /// <returns></returns>        
        public List<KbdishInfo> GetKbdishSkuInfos()
        {
            // The first list is replaced right away by GetDishInfo's result. Every dish is then
            // copied into the second list, so the second list ends up with the same items as the
            // first.
            List<KbdishInfo> kbdishInfoList = new List<KbdishInfo>();
            List<KbdishInfo> kbdishInfoList2 = new List<KbdishInfo>();

            //菜品信息
            kbdishInfoList = GetDishInfo() ?? new List<KbdishInfo>();
            foreach (KbdishInfo item in kbdishInfoList)
            {
                // Every dish, package or not, gets SKUs from GetDishSku, which drops dishes with
                // no Kb dish_id, so unregistered dishes get an empty SKU list. Unlike
                // GetKbdishInfos, this path loads no practices.
                item.DishSkuList = GetDishSku(item.OutDishId);

                //菜品类型为套餐
                if (item.TypeBig == "packages")
                {
                    if (item.DishSkuList != null)
                    {
                        item.DishSkuList.ForEach(m =>
                        {
                            m.DishPackagesDetailList = GetPackageDetail(item.OutDishId);
                            int index = 1; decimal memberPrice = 0; decimal sellPrice = 0;
                            if (m.DishPackagesDetailList != null)
                            {
                                m.DishPackagesDetailList.ForEach(pack =>
                                {
                                    memberPrice += Convert.ToDecimal(string.IsNullOrEmpty(pack.DetailMemberPrice) ? "0.00" : pack.DetailMemberPrice);
                                    sellPrice += Convert.ToDecimal(string.IsNullOrEmpty(pack.DetailSellPrice) ? "0.00" : pack.DetailSellPrice);

                                    pack.DetailSort = index.ToString();
                                    pack.DetailCount = Convert.ToDecimal(pack.DetailCount).ToString("0");
                                    index++;
                                });
                            }

                            m.SkuId = GetPackageSkuId(item.OutDishId);
                            m.BoxPrice = "0.00";
                        });
                        item.TypeSmall = "fixed";
                    }
                    // Package dishes go through the same detail numbering, count formatting and
                    // SKU-id overwrite as in GetKbdishInfos before they are added.
                    kbdishInfoList2.Add(item);
                }
                else
                {
                    kbdishInfoList2.Add(item);
                }
            }

            return kbdishInfoList2;
        }

        /// <summary>
        /// 获取数字化菜品催单提醒
        /// </summary>
        /// <returns></returns>     
        public List<KbdishEstimatedInfo> GetDishWarn()
        {
            try
            {
                // Any exception inside, including a bad date setting or a null query result, ends
                // in the catch and returns an empty list.
                string sql = "";
                DateTime nowDate = DateTime.Now;
                // Holds the time of the last warning upload. Its value picks a full query or an
                // incremental one.
                var lastUpdatetime = ClientConfig.Current.GetSetting("UpLoad_KBDishWarnData");

                // A missing setting, or one from an earlier day, gives a full reload of all
                // warnings still running at today 00:00:01. DateTime.Parse throws on an unparsable
                // value, and the catch then returns an empty list.
                if (string.IsNullOrEmpty(lastUpdatetime) || ((DateTime.Parse(lastUpdatetime)).Date != System.DateTime.Now.Date))
                {
                    // Status is '0' when ch_state is '0'. Otherwise it is '1' when num_sale minus
                    // num_warn is at least zero; for example, 5 sold against a warn level of 3
                    // gives 2, so '1'. The SKU join compares specs with a missing or empty value
                    // treated as '份'.
                    sql = string.Format(@"SELECT  
                                          ks.dish_id as DsId,
                                          'dishid' DsType,
                                          CASE WHEN ch_state = '0' THEN '0' ELSE CASE WHEN num_sale - num_warn >= 0 THEN  '1' ELSE '0' END  END AS Status,
                                          0 as Inventory
                                          FROM selrofen_u_dish_warn AS a
                                          inner join kb_dish_sku as ks on rtrim(a.ch_dishno)=rtrim(ks.out_dish_id) and IFNULL(ks.vch_spec, '份') = IFNULL(case when a.vch_spec='' then '份' else a.vch_spec end, '份')
                                          WHERE  " + " a.dt_end >= '{0}' ", nowDate.ToString("yyyy-MM-dd 00:00:01"));
                }
                else if (!string.IsNullOrEmpty(lastUpdatetime))
                {
                    // When reached this condition is always true, because the first branch took
                    // every empty value. This path adds the filter on rows updated since the last
                    // upload time, so only changes from the same day are sent again.
                    sql = string.Format(@"SELECT  
                                          ks.dish_id as DsId,
                                          'dishid' DsType,
                                          CASE WHEN ch_state = '0' THEN '0' ELSE CASE WHEN num_sale - num_warn >= 0 THEN  '1' ELSE '0' END  END AS Status,
                                          0 as Inventory
                                          FROM selrofen_u_dish_warn AS a
                                          inner join kb_dish_sku as ks on rtrim(a.ch_dishno)=rtrim(ks.out_dish_id) and IFNULL(ks.vch_spec, '份') = IFNULL(case when a.vch_spec='' then '份' else a.vch_spec end, '份')
                                          WHERE  " + " a.dt_end >= '{1}' and a.dt_update >= '{0}'", lastUpdatetime, nowDate.ToString("yyyy-MM-dd 00:00:01"));
                }
                // A failed query gives null, and the ForEach below then throws into the catch, so
                // the caller receives an empty list.
                var result = QueryDataSource<List<KbdishEstimatedInfo>>(sql);
                // Each row gets a fixed literal as UpdateUser and the shop id from the order
                // config.
                result.ForEach(item =>
                {
                    item.UpdateUser = "张三";
                    item.ShopId = KBOrderConfig.Current.ShopId;
                    // Turns the SQL's '1' into "open"; every other value, including '0', becomes
                    // "stop".
                    if (item.Status == "1")
                    {
                        item.Status = "open";
                    }
                    else
                    {
                        item.Status = "stop";
                    }
                });
                return result;
            }
            catch (Exception)
            {
                return new List<KbdishEstimatedInfo>();
            }
        }

        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <returns></returns>
        public string GetKBConfig()
        {
            // Aliases map the columns onto the KBConfig properties through QueryDataSource.
            string kbConfigSql = "select aliuserid as AliUserId,username as UserName,pass as Pass  from kb_helper_cfg";
            var result = QueryDataSource<List<JalviNo.Dinner.KB.ClientMiddleWare.Config.KBConfig>>(kbConfigSql);
            // Serializes only the first config row, and gives the JSON text "null" when the table
            // is empty.
            return JsonConvert.SerializeObject(result.FirstOrDefault());
        }

        /// <summary>
        /// 获取菜品SkuId
        /// </summary>
        /// <param name="outDishId"></param>
        /// <returns></returns>
        public string GetPackageSkuId(string outDishId)
        {
            // limit 1 with no ORDER BY returns whichever matching row the database gives first.
            // This runs directly on _dbHelper, so upper-case RTRIM is not rewritten here.
            var sql = string.Format("select sku_id From kb_dish_sku where RTRIM(out_dish_id)='{0}' limit 1", EscapeSqlValue(outDishId));
            string rtn = string.Empty;
            // A null scalar (no row) leaves the result as an empty string.
            var result = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, null);
            if (result != null)
            {
                rtn = result.ToString();
            }
            return rtn;
        }

        /// <summary>
        /// 保存配置到本地数据库
        /// </summary>
        /// <returns></returns>
        public bool SaveKBConfigToDB(string aliUserId, string userName, string pass)
        {
            var kb_helper_cfg = new JalviNo.Dinner.KB.ClientMiddleWare.Config.KBConfig();
            kb_helper_cfg.AliUserId = aliUserId;
            kb_helper_cfg.UserName = userName;
            kb_helper_cfg.Pass = pass;

            string insertSql = "";

            // Deleting before inserting keeps one row per aliuserid and username pair, so saving
            // the same pair twice replaces the password. The two statements run separately, not
            // inside one transaction.
            insertSql = string.Format("delete  from kb_helper_cfg where aliuserid='{0}' and username='{1}'", EscapeSqlValue(aliUserId), EscapeSqlValue(userName));
            _dbHelper.ExecuteNonQuery(insertSql, CommandType.Text, null);

            // All three values are escaped, so a quote in a password such as a'b is stored as
            // written.
            insertSql = string.Format("insert into kb_helper_cfg(aliuserid,username,pass)values('{0}','{1}','{2}')", EscapeSqlValue(aliUserId), EscapeSqlValue(userName), EscapeSqlValue(pass));
            var result = _dbHelper.ExecuteNonQuery(insertSql, CommandType.Text, null);
            // Only the insert's affected-row count decides the result; the delete's count is
            // ignored.
            return result > 0;
        }

        /// <summary>
        /// 获取WCT账户
        /// </summary>
        /// <returns></returns>
        public string GetWCTAccount()
        {
            // The account is always a null reference, so this method always returns the JSON text
            // "null".
            JalviNo.Dinner.KB.ClientMiddleWare.Config.WCTAccount kB_Helper_Wct_Account = null;
            return JsonConvert.SerializeObject(kB_Helper_Wct_Account);
        }
        #endregion


        #region 辅助方法

        /// <summary>
        /// 获取临时做法
        /// </summary>
        /// <returns></returns>
        public string GetTempCookId()
        {

            // Takes the first cook id the database returns from kb_dish_cook, or an empty string
            // when there are none. The query skips the dialect rewrite.
            var result = _dbHelper.ExecuteQueryAsSingle("select  cook_id from kb_dish_cook limit 1", CommandType.Text, null);
            if (result != null)
            {
                return result.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// 执行查询语句并返回指定泛型数据源
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <returns></returns>
        T QueryDataSource<T>(String sql)
        {
            // Catches every exception from the rewrite, the query and the JSON conversion, and
            // returns default(T), which is null for the list types used here.
            try
            {
                // Client type "1" gets COALESCE in place of both ISNULL and IFNULL. Every other
                // type gets IFNULL for ISNULL and trim for RTRIM. The replace is plain text and
                // case-sensitive, so "RTRIM(LTRIM(x))" becomes "trim(LTRIM(x))", lower-case
                // "rtrim" stays as written, and any text containing these words, even inside a
                // literal, is changed as well.
                if (KBOrderConfig.Current.ClientType == "1")
                {
                    sql = sql.Replace("ISNULL", "COALESCE").Replace("IFNULL", "COALESCE");
                }
                else
                {
                    sql = sql.Replace("ISNULL", "IFNULL").Replace("RTRIM", "trim");
                }
                var dt = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, null);
                if (dt != null)
                {
                    // The DataTable serializes to an array of row objects keyed by the column
                    // aliases, and deserializing it into T fills properties whose names match
                    // those aliases.
                    string jsonString = JsonConvert.SerializeObject(dt);
                    return (T)JsonConvert.DeserializeObject(jsonString, typeof(T));
                }
                // A null table from the helper gives default(T) rather than an empty list, so
                // callers must check for null.
                return default(T);
            }
            catch (Exception)
            {
                return default(T);
            }

        }


        /// <summary>
        /// 执行查询语句并返回DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        DataTable QueryDataSourceToTable(String sql)
        {
            // Applies the same dialect rewrite as QueryDataSource but returns the raw table, so
            // callers read columns by name themselves.
            try
            {
                if (KBOrderConfig.Current.ClientType == "1")
                {
                    sql = sql.Replace("ISNULL", "COALESCE").Replace("IFNULL", "COALESCE");
                }
                else
                {
                    sql = sql.Replace("ISNULL", "IFNULL").Replace("RTRIM", "trim");
                }
                var dt = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, null);

                return dt;
            }
            catch (Exception)
            {
                // Returning null on failure lets the GetDishInfo-style callers fall back to their
                // unfiltered query.
                return null;
            }

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        static string EscapeSqlValue(string value)
        {
            // Doubles every single quote so the value stays inside a quoted SQL literal; for
            // example, a'b becomes a''b. Null passes through as null, and string.Format then
            // inserts it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion



    }
}
