/*
 * Reads catalogue and configuration data from a PostgreSQL point-of-sale database and maps the
 * rows into model lists: dishes and specs, special prices, set meals, cooking methods and add-ons,
 * tables, business periods, promotions, gift rules and tea fees. It also uploads dish sell-out
 * warnings to a web API in batches. Most readers build one SQL string and pass it to
 * GetDataSource, which runs it, converts the DataTable to JSON and deserializes that JSON into the
 * target list. The warning upload shares the nowDate and warnCheckpoint fields across its steps.
 * UploadWran calls GetItemWarn, which sets both fields, then UploadData, which calls
 * SetItemWarnState for each accepted flow id and restores the checkpoint if any batch fails.
 */
using Newtonsoft.Json;
using JalviNo.Dinner.KZClient;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientService.Services;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Utility;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Linq;
using EVMETOR.PGSQLServer;
using EVMETOR.Client.Common;
using EVMETOR.Middleware.Services.Pos;
using JalviNo.Dinner.KZSocketMiddleware;
using Model = JalviNo.Dinner.KZSocketMiddleware.Model;
using TableInfo = JalviNo.Dinner.KZSocketMiddleware.TableInfo;
using PGLogger = EVMETOR.Middleware.Logger;

namespace EVMETOR.KZService.Service
{
    /// <summary>
    /// Every reader returns a fresh list built from the database on each call. The instance holds
    /// only the two warning-upload fields below, so calls to the warning methods from different
    /// threads share that state.
    /// </summary>
    public class UploadDataServiceForKZ : BaseService, JalviNo.Dinner.KZSocketMiddleware.Interface.IUploadDataService
    {
        /// <summary>
        /// GetItemWarn and UploadWran both reset this field. SetItemWarnState writes it into
        /// dt_update and into the checkpoint setting, so every row marked in one upload gets the
        /// time the warning query was built, not the time of its own update.
        /// </summary>
        private DateTime nowDate = DateTime.Now;
        /// <summary>
        /// Holds the checkpoint setting as GetItemWarn read it, before SetItemWarnState overwrites
        /// the setting. UploadData writes it back after a failed batch. It is null until
        /// GetItemWarn has run, and in that case the restored value is an empty string.
        /// </summary>
        private string warnCheckpoint;
        /// <summary>
        /// 获取菜品信息
        /// </summary>
        public List<ItemInfo> GetItemInfo_ALl()
        {
            // This is the same query and the same post-processing as GetItemInfo. No extra rows
            // are added.
            List<ItemInfo> items = GetItemInfo();
            return items;
        }

        /// <summary>
        /// 获取菜品信息
        /// </summary>
        public List<ItemInfo> GetItemInfo()
        {
            // Three queries are combined with UNION. The first gives each active dish with its own
            // base spec and price, with isdefault 1. The second adds each extra spec of an active
            // dish whose spec text differs from the base spec, with isdefault 0. The third adds
            // the listed fixed codes even when they are stopped ('Y'), and marks only DIS0001 with
            // isFixed '1'. UNION drops rows that are identical in every column. isWeight and
            // isCurrentPrice are 0 or 1 from the 'Y' flags, and isFixed is text.
            string sql = string.Format(@"SELECT  a.ch_dishno item_no ,
                a.vch_dishname as item_name,
                a.ch_typeno as typeno,
                b.vch_typename as typename,
                c.vch_unitname as item_unit,
                a.vch_spec as item_spec,
                a.num_price1 as item_price,
                a.num_m_price1 as item_m_price,
                a.num_price1 as item_oldprice,
                1 as istangshi,
                1 as isdefault,
                case when a.ch_electscale='Y' then 1 else 0 end as isWeight,case when a.ch_curflag='Y' then 1 else 0 end as isCurrentPrice,'0' as isFixed
        FROM    selrofen_bt_dish a
                INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                INNER JOIN selrofen_bt_dish_unit c ON c.ch_unitno = a.ch_unitno
        WHERE  a.ch_stopflag = 'N'
        UNION
        SELECT  a.ch_dishno item_no,
                a.vch_dishname item_name,
                a.ch_typeno typeno,
                b.vch_typename typename,
                c.vch_unitname item_unit,
                d.vch_spec item_spec,
                d.num_price1 item_price,
                d.num_m_price1 item_m_price,
                d.num_price1 item_oldprice,
                1 istangshi,
                0 isdefault,
                case when a.ch_electscale='Y' then 1 else 0 end as isWeight,case when a.ch_curflag='Y' then 1 else 0 end as isCurrentPrice,'0' as isFixed
        FROM    selrofen_bt_dish a
                INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                INNER JOIN selrofen_bt_dish_unit c ON c.ch_unitno = a.ch_unitno
                INNER JOIN selrofen_bt_dish_spec d ON d.ch_dishno = a.ch_dishno
        WHERE  a.ch_stopflag = 'N'and d.vch_spec!=a.vch_spec
        UNION
        SELECT  a.ch_dishno item_no ,
                a.vch_dishname as item_name,
                a.ch_typeno as typeno,
                b.vch_typename as typename,
                c.vch_unitname as item_unit,
                a.vch_spec as item_spec,
                a.num_price1 as item_price,
                a.num_m_price1 as item_m_price,
                a.num_price1 as item_oldprice,
                1 as istangshi,
                1 as isdefault,
                case when a.ch_electscale='Y' then 1 else 0 end as isWeight,
                case when a.ch_curflag='Y' then 1 else 0 end as isCurrentPrice,case  when rtrim(a.ch_dishno)='DIS0001' then '1' else '0' end as isFixed
        FROM    selrofen_bt_dish a
                INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                INNER JOIN selrofen_bt_dish_unit c ON c.ch_unitno = a.ch_unitno
        WHERE  rtrim(a.ch_dishno)in('DIS0000','DIS0001','DIS0002','DIS0000','LSC99','88888') and  a.ch_stopflag = 'Y'
");
            // GetDataSource returns an empty list rather than null when the query fails. The Any
            // check below therefore always has a list to test.
            List<ItemInfo> itemList = GetDataSource<List<ItemInfo>>(sql);
            // Dish numbers can come back padded, so the check trims them. When no DIS0001 row
            // exists, a seat-fee item is added with only its number, its name and isFixed "1". As
            // a result, the list handed on is never empty.
            if (!itemList.Any(m => m.item_no.Trim().Equals("DIS0001")))
            {
                itemList.Add(new ItemInfo() 
                { 
                    item_no = "DIS0001", 
                    item_name = "餐位费",  
                    isFixed = "1"
                });
                
            }
            itemList.ForEach(item =>
            {
                // Unlike the Trim check above, this comparison is exact. Only an item_no that is
                // exactly "DIS0001", such as the added one, takes the type of the list's first
                // item.
                if(item.item_no == "DIS0001")
                {
                    // The list always holds at least the DIS0001 item, so FirstOrDefault is not
                    // null here. If DIS0001 is itself first, it copies its own type values, which
                    // stay null for the added item.
                    item.typeno = itemList.ToList().FirstOrDefault().typeno;
                    item.typename = itemList.ToList().FirstOrDefault().typename;
                }
                // A null spec or unit becomes an empty string. This always happens for the added
                // DIS0001 item, which is created without either.
                if (item.item_spec == null)
                    item.item_spec = "";
                if (item.item_unit == null)
                    item.item_unit = "";
            });

            return itemList;
        }
        /// <summary>
        /// 获取菜品特价信息
        /// </summary>
        public List<ItemSpecialPrice> GetItemSpecialPrice()
        {
            // Only special prices with no member type are selected, because the blank check on
            // ch_m_typeno becomes COALESCE in GetDataSource. The text after "--" is an SQL
            // comment, so no ch_type filter applies. The {0} placeholder receives the cutoff time.
            string sql = @"SELECT  ch_dishno ItemNo ,
                vch_spec Spec ,
                num_price1 Price ,
                dt_begin DBegin ,
                dt_end DEnd ,
                dt_starttime SBegin ,
                dt_endtime SEnd ,
                ch_sun Sun ,
                ch_mon Mon ,
                ch_tues Tue ,
                ch_wed Wed ,
                ch_thurs Thu ,
                ch_friday Fri ,
                ch_sat Sat,
				dt_operdate OperDate
                FROM    selrofen_bt_dish_special
                WHERE ISNULL(ch_m_typeno,'') = '' AND dt_end>= '{0}' -- and  ch_type=1";
            // The cutoff is the current clock time one day earlier. For example, a call at 10:30
            // keeps every special whose dt_end is at or after 10:30 the previous day. Specials
            // that ended earlier than that are left out.
            string _sql = string.Format(sql, DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"));

            List<ItemSpecialPrice> lstitemSpecialPrice = GetDataSource<List<ItemSpecialPrice>>(_sql);

            return lstitemSpecialPrice;

        }

        /// <summary>
        /// 获取套菜信息
        /// </summary>
        public List<ItemInfo> GetItemSuit()
        {
            // The inner query lists every dish, stopped ones included, once with its base spec and
            // once for each extra spec. The outer query joins these to set-meal rows on dish
            // number and on spec, with a null spec treated as an empty one. The join to the
            // suit-item table keeps only rows whose suit and item numbers exist there. isdefault
            // is taken from ch_default ('Y' gives 1), which replaces the inner isdefault, and
            // priceadd is the extra charge.
            string sql = string.Format(@"SELECT  a.item_no ,
                                                         a.item_name ,
                                                         a.typeno ,
                                                         a.typename ,
                                                         a.item_unit ,
                                                         a.item_spec ,
                                                         a.item_price ,
                                                         a.item_m_price ,
                                                         a.item_oldprice ,
                                                         b.ch_suitno suitno,
                                                         b.int_suititem ,
                                                         b.num_num ,
                                                         a.istangshi ,
                                                         isdefault = CASE b.ch_default
                                                         WHEN 'Y' THEN 1
                                                         ELSE 0
                                                         END ,
                                                         b.num_price_add priceadd
                                                         FROM    ( SELECT    a.ch_dishno item_no ,
                                                         a.vch_dishname item_name ,
                                                         a.ch_typeno typeno ,
                                                         b.vch_typename typename ,
                                                         c.vch_unitname item_unit ,
                                                         a.vch_spec item_spec ,
                                                         a.num_price1 item_price ,
                                                         a.num_m_price1 item_m_price ,
                                                         a.num_price1 item_oldprice ,
                                                         1 istangshi ,
                                                         1 isdefault
                                                         FROM      selrofen_bt_dish a
                                                         INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                                                         INNER JOIN selrofen_bt_dish_unit c ON c.ch_unitno = a.ch_unitno
                                                         UNION
                                                         SELECT    a.ch_dishno item_no ,
                                                         a.vch_dishname item_name ,
                                                         a.ch_typeno typeno ,
                                                         b.vch_typename typename ,
                                                         c.vch_unitname item_unit ,
                                                         d.vch_spec item_spec ,
                                                         d.num_price1 item_price ,
                                                         d.num_m_price1 item_m_price ,
                                                         d.num_price1 item_oldprice ,
                                                         1 istangshi ,
                                                         0 isdefault
                                                         FROM      selrofen_bt_dish a
                                                         INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                                                         INNER JOIN selrofen_bt_dish_unit c ON c.ch_unitno = a.ch_unitno
                                                         INNER JOIN selrofen_bt_dish_spec d ON d.ch_dishno = a.ch_dishno
                                                         ) a
                                                         INNER JOIN selrofen_bt_dish_suit b ON a.item_no = b.ch_dishno
                                                                       AND ISNULL(a.item_spec, '') = ISNULL(b.vch_spec, '')
                                                         INNER JOIN selrofen_bt_dish_suititem c ON b.ch_suitno = c.ch_suitno
                                                         AND b.int_suititem = c.int_suititem;");

            List<ItemInfo> itemSuitInfoList = GetDataSource<List<ItemInfo>>(sql);

            return itemSuitInfoList;
        }
        /// <summary>
        /// 获取菜品操作信息
        /// </summary>
        public List<ItemOperationMethod> GetItemOperationMethod()
        {
            // Two sources are combined with UNION. Cooking methods ('做法') are joined to the memo
            // tables, and add-ons ('加料') are joined to the material tables. Both include only
            // dishes that are not weighed, not stopped and not current-price. In the first part c
            // is already limited to cooking rows, so fCookSign is '1' there, and fCookSingle is
            // '1' unless the memo type allows multiple selection. Add-ons always carry '2' in both
            // fields. The outer select sorts by item_no.
            string sql = string.Format(@"
select * from (
SELECT a.ch_dishno item_no,
       a.vch_dishname item_name,
       a.ch_typeno ch_typeno,
       b.vch_typename ch_typename,
       c.ch_memono ch_memono,
       c.vch_memo vch_memo,
       c.num_price num_price,
       CASE
           WHEN c.ch_type = '做法' THEN
               '1'
           ELSE
               '2'
       END AS fCookSign,
       a.ch_dishtype ch_type,
       d.ch_qtyflag qtyflag,
       e.ch_typeno ch_memotypeno,
       e.vch_typename ch_memotypename,
       CASE
           WHEN c.ch_type = '做法' THEN
               CASE
                   WHEN e.ch_multiselect = 'Y' THEN
                       '2'
                   ELSE
                       '1'
               END
           ELSE
               '2'
       END AS fCookSingle
FROM
(SELECT * FROM selrofen_cp_dish_memo WHERE ch_type = '做法') AS c
    INNER JOIN selrofen_bt_dish a
        ON c.ch_dishno = a.ch_dishno
    INNER JOIN selrofen_bt_dish_type b
        ON b.ch_typeno = a.ch_typeno
    INNER JOIN selrofen_cp_memo d
        ON d.ch_no = c.ch_memono
    INNER JOIN selrofen_cp_memo_type e
        ON e.ch_typeno = d.ch_typeno
WHERE a.ch_electscale = 'N'
      AND a.ch_stopflag = 'N'
      AND a.ch_curflag = 'N'

UNION 

SELECT a.ch_dishno item_no,
       a.vch_dishname item_name,
       a.ch_typeno ch_typeno,
       b.vch_typename ch_typename,
       c.ch_memono ch_memono,
       c.vch_memo vch_memo,
       c.num_price num_price,
       '2'AS fCookSign,
       a.ch_dishtype ch_type,
       d.ch_qtyflag qtyflag,
       e.ch_typeno ch_memotypeno,
       e.vch_typename ch_memotypename,
       '2' AS fCookSingle
FROM
(SELECT * FROM selrofen_cp_dish_memo WHERE ch_type = '加料') AS c
    INNER JOIN selrofen_bt_dish a
        ON c.ch_dishno = a.ch_dishno
    INNER JOIN selrofen_bt_dish_type b
        ON b.ch_typeno = a.ch_typeno
    INNER JOIN selrofen_cp_material d
        ON d.ch_no = c.ch_memono
    INNER JOIN selrofen_cp_material_type e
        ON e.ch_typeno = d.ch_typeno
WHERE a.ch_electscale = 'N'
      AND a.ch_stopflag = 'N'
      AND a.ch_curflag = 'N'
) a

order by item_no");
            List<ItemOperationMethod> itemOperationList = GetDataSource<List<ItemOperationMethod>>(sql);
            return itemOperationList;
        }
        /// <summary>
        /// 获取分店信息
        /// </summary>
        public BranchInfo GetBranchInfo()
        {
            // The result is created before the try block. A failure partway through returns an
            // object with only the fields set so far, and the exception is only logged.
            BranchInfo result = new BranchInfo();
            try
            {
                using (PGSqlHelper sqlHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    // Business periods come from selrofen_bt_bustype sorted by dt_begin. The 1st
                    // start becomes beginTime1. The 2nd start ends period 1 and begins period 2,
                    // and the 3rd ends period 2 and begins period 3. The 4th start ends period 3,
                    // or, when there is none, the 1st start is used. With starts 06:00, 11:00 and
                    // 17:00, the periods come out as 06–11, 11–17 and 17–06.
                    object beginTime1 = sqlHelper.ExecuteQueryAsSingle(@"SELECT  a.dt_begin FROM  ( SELECT * FROM  selrofen_bt_bustype order by dt_begin asc) a limit 1", CommandType.Text);
                    // A missing or empty value leaves the property at its default. The following
                    // steps still run.
                    if (beginTime1 != null && !string.IsNullOrEmpty(beginTime1.ToString()))
                    {
                        result.beginTime1 = Convert.ToDateTime(beginTime1.ToString());
                    }
                    object endTime1 = sqlHelper.ExecuteQueryAsSingle(@"SELECT a.dt_begin FROM (SELECT ROW_NUMBER() OVER ( ORDER BY dt_begin ASC ) rownum ,*FROM selrofen_bt_bustype) a WHERE a.rownum = 2", CommandType.Text);
                    if (endTime1 != null && !string.IsNullOrEmpty(endTime1.ToString()))
                    {
                        result.EndTime1 = Convert.ToDateTime(endTime1.ToString());
                    }
                    // The copy is made unconditionally. With fewer than two rows, beginTime2 gets
                    // whatever default EndTime1 kept.
                    result.beginTime2 = result.EndTime1;
                    object endTime2 = sqlHelper.ExecuteQueryAsSingle(@"SELECT a.dt_begin FROM (SELECT ROW_NUMBER() OVER ( ORDER BY dt_begin ASC ) rownum ,*FROM selrofen_bt_bustype) a WHERE a.rownum = 3", CommandType.Text);
                    if (endTime2 != null && !string.IsNullOrEmpty(endTime2.ToString()))
                    {
                        result.EndTime2 = Convert.ToDateTime(endTime2.ToString());
                    }
                    result.beginTime3 = result.EndTime2;
                    object endTime3 = sqlHelper.ExecuteQueryAsSingle(@"SELECT a.dt_begin FROM (SELECT ROW_NUMBER() OVER ( ORDER BY dt_begin ASC ) rownum ,*FROM selrofen_bt_bustype) a WHERE a.rownum = 4", CommandType.Text);
                    // The null check is separate because only a missing fourth row triggers the
                    // wrap to the first start. A row whose value converts to an empty string
                    // leaves EndTime3 unset and does not wrap.
                    if (endTime3 != null)
                    {
                        if (!string.IsNullOrEmpty(endTime3.ToString()))
                        {
                            result.EndTime3 = Convert.ToDateTime(endTime3.ToString());
                        }
                    }
                    else
                    {
                        // When there is no fourth row, period 3 ends at the first period's start.
                        // This closes the cycle past midnight.
                        endTime3 = sqlHelper.ExecuteQueryAsSingle(@"SELECT a.dt_begin FROM (SELECT ROW_NUMBER() OVER ( ORDER BY dt_begin ASC ) rownum ,*FROM selrofen_bt_bustype) a WHERE a.rownum = 1", CommandType.Text);
                        if (endTime3 != null && !string.IsNullOrEmpty(endTime3.ToString()))
                        {
                            result.EndTime3 = Convert.ToDateTime(endTime3.ToString());
                        }
                    }

                    // These fields do not come from the database. stop_flag is always "N". Branch
                    // and shop ids come from ClientContext, and name, address and phone become
                    // empty strings when KZAppContext.BranchInfo is null.
                    result.stop_flag = "N";
                    result.branch_no = ClientContext.Current.BranchNo;
                    result.branch_name = KZAppContext.BranchInfo == null ? "" : KZAppContext.BranchInfo.VchCompany;
                    result.branch_address = KZAppContext.BranchInfo == null ? "" : KZAppContext.BranchInfo.VchAddress;
                    result.tel = KZAppContext.BranchInfo == null ? "" : KZAppContext.BranchInfo.VchTel;
                    result.shopid = ClientContext.Current.ShopId;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The stack trace is not kept.
                PGLogger.Error(ex.Message);
            }
            return result;

        }
        /// <summary>
        /// 获取菜品类型
        /// </summary>
        public List<ItemType> GetItemType()
        {
            // All dish types are read without any filter. Each one is then stamped with the
            // current branch number and shop id.
            string sql = string.Format(@"SELECT  ch_typeno type_no ,vch_typename type_name FROM selrofen_bt_dish_type");
            List<ItemType> itemTypeList = GetDataSource<List<ItemType>>(sql);
            itemTypeList.ForEach(item =>
            {
                item.branch_no = ClientContext.Current.BranchNo;
                item.shopid = ClientContext.Current.ShopId;
            });
            return itemTypeList;
        }
        /// <summary>
        /// 获取台位类型信息
        /// </summary>
        public List<TableType> GetTableType()
        {

            // All table types are read. Each one gets the same branch and shop stamp as the dish
            // types.
            string sql = string.Format(@"SELECT ch_typeno typeno ,vch_typename typename FROM selrofen_bt_table_type");
            List<TableType> itemTypeList = GetDataSource<List<TableType>>(sql);
            itemTypeList.ForEach(item =>
            {
                item.branch_no = ClientContext.Current.BranchNo;
                item.shopid = ClientContext.Current.ShopId;
            });
            return itemTypeList;
        }
        /// <summary>
        /// 获取台位信息
        /// </summary>
        public List<TableInfo> GetTableInfo()
        {

            // RTRIM removes padding from number and name. Tables whose stop flag is null or
            // anything but 'Y' are kept. This list is returned without the branch and shop stamp
            // the other lists get.
            string sql = string.Format(@"SELECT  RTRIM(ch_tableno) tableno ,RTRIM(vch_tablename) tablename , ch_typeno typeno FROM  selrofen_bt_table WHERE   ch_stopflag IS NULL OR ch_stopflag <> 'Y'");
            List<TableInfo> itemTypeList = GetDataSource<List<TableInfo>>(sql);
            return itemTypeList;
        }
        /// <summary>
        /// 获取促销方案
        /// </summary>
        public List<Promotion> GetPromotion()
        {

            // Only promotions whose state is 'Y' are read. Column names already match the model,
            // so no aliases are needed.
            string sql = string.Format(@"SELECT  PromotionNo,SaleName ,Remark ,Type ,Mflag ,DBegin ,DEnd ,SBegin ,SEnd ,Sun ,Mon ,Tue ,Wed ,Thu ,Fri ,
                                                        Sat ,Member ,Day ,Birthday ,StopFlag ,MemberTypeNo ,Fav ,More ,State ,OperatorId ,OperateDate ,Auditor ,AuditDate
                                                        FROM selrofen_bt_promotion where state='Y'");
            List<Promotion> itempromotion = GetDataSource<List<Promotion>>(sql);
            itempromotion.ForEach(item =>
            {
                item.BranchNo = ClientContext.Current.BranchNo;
                item.ShopId = ClientContext.Current.ShopId;

            });
            return itempromotion;
        }
        /// <summary>
        /// 促销方案营业类型关系
        /// </summary>
        public List<PromotionOmType> GetPromotionOmType()
        {

            // All links between promotions and business types are read, including links of
            // promotions that GetPromotion leaves out.
            string sql = string.Format(@"SELECT PromotionNo,TypeNo FROM selrofen_bt_promotion_type ");
            List<PromotionOmType> itempromotion = GetDataSource<List<PromotionOmType>>(sql);
            itempromotion.ForEach(item =>
            {
                item.BranchNo = ClientContext.Current.BranchNo;
                item.ShopId = ClientContext.Current.ShopId;

            });
            return itempromotion;
        }
        /// <summary>
        /// 促销方案菜品信息
        /// </summary>
        public List<PromotionPro> GetPromotionPro()
        {

            // The id column is renamed to IntId to match the model. Amount, Minus and ProjectNo
            // pass through under their own names.
            string sql = string.Format(@"SELECT  PromotionNo ,id as  IntId , Amount , Minus, ProjectNo FROM selrofen_bt_promotion_pro");
            List<PromotionPro> itempromotion = GetDataSource<List<PromotionPro>>(sql);
            itempromotion.ForEach(item =>
            {
                item.BranchNo = ClientContext.Current.BranchNo;
                item.ShopId = ClientContext.Current.ShopId;

            });
            return itempromotion;
        }
        /// <summary>
        /// 下载菜品赠送主表
        /// </summary>
        public List<ItemPromotionMaster> GetItemPromotionMaster()
        {
            // Two gift sources are combined. Approved, non-stopped promotion master rows get
            // PrompotionType 2 and NumBase 1. Present rows with num_base of at least 1 and
            // ch_state 'N' get PrompotionType 1, NumAmt 0, state 'Y' and the current time as audit
            // date. For present rows the sheet number is the flow id as text, cut to its first 16
            // characters, so flow id 12345 gives '12345'.
            string sql = @"SELECT ch_sheetno SheetNo ,
                           ch_dishno ItemNo,
                           vch_spec ItemSpec ,
                           num_amt NumAmt,
                           dt_begin DBegin ,
                           dt_end DEnd,
                           ch_state State ,
                           vch_audit Auditor,
                           dt_audit AuditDate ,
                           vch_operid OperatorId,
                           dt_operdate OperateDate ,
                           ch_stop StopFlag,
                           ch_trans Trans ,
                           dt_begintime SBegin,
                           dt_endtime SEnd ,
                           ch_sun Sun,
                           ch_mon Mon ,
                           ch_tues Tue,
                           ch_wed Wed ,
                           ch_thurs Thu,
                           ch_friday Fri ,
                           ch_sat Sat,
                            1 as NumBase,
                           2 PrompotionType
                  FROM  t_bt_dish_promotion_master where ch_state='Y' and  ch_stop='N'
                           UNION

SELECT substr(CAST (int_flowID AS varchar), 1,16) SheetNo ,
                           ch_dishno ItemNo ,
                           vch_spec ItemSpec ,
                           0 NumAmt ,
                           dt_begin DBegin ,
                           dt_end DEnd ,
                           'Y' State ,
                           '' Auditor ,
                           now() AuditDate ,
                           vch_operid OperatorId ,
                           dt_operdate OperateDate ,
                           'N' StopFlag ,
                           'Y' Trans ,
                           dt_begintime SBegin ,
                           dt_endtime SEnd ,
                           ch_sun Sun ,
                           ch_mon Mon ,
                           ch_tues Tue ,
                           ch_wed Wed ,
                           ch_thurs Thu ,
                           ch_friday Fri ,
                           ch_sat Sat ,
                           cast(num_base as int) as NumBase,
                           1 PrompotionType
                           FROM  selrofen_bt_dish_present
                           WHERE   num_base >= 1 and ch_state='N' ";
            // Each gift master row is stamped with the current branch and shop. An empty list
            // comes back when the query fails.
            List<ItemPromotionMaster> itempromotion = GetDataSource<List<ItemPromotionMaster>>(sql);
            itempromotion.ForEach(item =>
            {
                item.BranchNo = ClientContext.Current.BranchNo;
                item.ShopId = ClientContext.Current.ShopId;

            });
            return itempromotion;
        }
        /// <summary>
        /// 下载菜品赠送子表
        /// </summary>
        public List<ItemPromotionDetail> GetItemPromotionDetail()
        {

            // Three detail sources are combined, each joined to v_bt_dish on dish number and spec,
            // with a null spec treated as empty. The first is promotion detail rows. The second is
            // present rows, where the gift dish and gift spec form the detail with IntId 1. The
            // third is present detail rows linked by flow id, with the dish numbers trimmed before
            // matching. The present sources build SheetNo the same way as GetItemPromotionMaster,
            // so details line up with their master rows.
            string sql = string.Format(@"SELECT  ch_sheetno SheetNo ,
                                         a.int_id IntId ,
                                         a.ch_dishno ItemNo ,
                                         a.vch_spec ItemSpec ,
                                         a.num_num Num_Num ,
                                         b.vch_dishname ItemName
                                         FROM  t_bt_dish_promotion_detail a
                                         INNER JOIN v_bt_dish b ON a.ch_dishno = b.ch_dishno
                                         AND IFNULL(a.vch_spec, '') = IFNULL(b.vch_spec,
                                         '')
                                         UNION
                                         SELECT  substr(CAST (int_flowID AS varchar),1,16) SheetNo ,
                                         1 IntId ,
                                         a.ch_presentno ItemNo ,
                                         a.vch_pre_spec ItemSpec ,
                                         a.num_num Num_Num ,
                                         b.vch_dishname ItemName
                                         FROM  selrofen_bt_dish_present a
                                         INNER JOIN v_bt_dish b ON a.ch_presentno = b.ch_dishno
                                         AND IFNULL(a.vch_pre_spec, '') = IFNULL(b.vch_spec,'')
                                         WHERE   a.num_base >= 1
                                         UNION
                                         SELECT  substr(CAST (a.int_flowID AS varchar),1,16) SheetNo ,
                                         1 IntId ,
                                         a.ch_dishno ItemNo ,
                                         a.vch_spec ItemSpec ,
                                         a.num_qty Num_Num ,
                                         c.vch_dishname ItemName
                                         FROM   cyhq_bt_dish_present_details a
                                         INNER  JOIN selrofen_bt_dish_present b ON a.int_flowid = b.int_flowID
                                         INNER JOIN v_bt_dish c ON trim( a.ch_dishno) = trim( c.ch_dishno)
                                         AND IFNULL(a.vch_spec, '') = IFNULL(c.vch_spec,'')
                                         WHERE   b.num_base >= 1");
            // Each detail row is stamped with the current branch and shop. The IFNULL calls in the
            // query have already become COALESCE in GetDataSource.
            List<ItemPromotionDetail> itempromotion = GetDataSource<List<ItemPromotionDetail>>(sql);
            itempromotion.ForEach(item =>
            {
                item.BranchNo = ClientContext.Current.BranchNo;
                item.ShopId = ClientContext.Current.ShopId;

            });
            return itempromotion;
        }
        /// <summary>
        /// Reads dish sell-out warnings. A full read is used when there is no checkpoint for today,
        /// and otherwise only rows updated after the checkpoint are read. Each row is stamped with
        /// branch and shop, and is_sell and the warning times are set from warn_status.
        /// </summary>
        public List<Model.ItemWarn> GetItemWarn()
        {
            // This time, not the time of each later update, is what SetItemWarnState stamps on the
            // rows it marks.
            nowDate = DateTime.Now;
            string sql = string.Empty;
            List<Model.ItemWarn> list = new List<Model.ItemWarn>();
            try
            {
                // The saved checkpoint is read here. A copy stays in warnCheckpoint so UploadData
                // can put it back if a batch fails.
                string dt = ClientConfig.Current.GetSetting("UpLoad_KZDishWarnData");
                warnCheckpoint = dt;
                // A full read happens when there is no checkpoint or its date is not today. A
                // checkpoint that cannot be parsed makes DateTime.Parse throw, and the catch then
                // returns the empty list without running any query.
                if (string.IsNullOrEmpty(dt) || DateTime.Parse(dt).Date != DateTime.Now.Date)
                {
                    // The full read takes every warning ending at or after 00:00:01 today.
                    // warn_status is '0' when ch_state is '0' or when sale minus warn is below
                    // zero, and '1' otherwise. With num_sale 5 and num_warn 3, the difference is
                    // 2, so the status is '1'. If either value is null, the SQL difference is
                    // null, the comparison is not true, and the status is '0'.
                    sql = string.Format(
                                           @"SELECT  
                                                int_flowID as flowid,
                                                ch_dishno as dishno,
                                                IFNULL(vch_spec, '') as spec,
                                                cast(IFNULL(num_sale, 0) AS INT ) as num_sale,
                                                 cast(IFNULL(num_warn, 0) AS INT )  as num_warn,
                                                dt_operdate as warn_begin,
                                                dt_end as warn_end,
                                                case when IFNULL(num_sale, 0) - IFNULL(num_warn, 0) <=0 then 2 else 1 end as is_sell,
                                                 CASE
                                                       WHEN ch_state = '0' THEN
                                                           '0'
                                                       ELSE
                                                           CASE
                                                               WHEN num_sale - num_warn >= 0 THEN
                                                                   '1'
                                                               ELSE
                                                                   '0'
                                                           END
                                                   END AS warn_status
                                                FROM    selrofen_u_dish_warn AS a
                                                WHERE   dt_end >= '{0}' order by dt_operdate asc ",
                                             nowDate.ToString("yyyy-MM-dd 00:00:01")
                                             );
                }
                else if (!string.IsNullOrEmpty(dt))
                {
                    // This is the incremental read. {0} is the checkpoint and {1} is today's
                    // 00:00:01 cutoff. Marked rows get dt_update equal to nowDate, which also
                    // becomes the checkpoint, so the strict ">" leaves them out next time unless
                    // they change again.
                    sql = string.Format(
                                           @"SELECT  
                                                int_flowID as flowid,
                                                ch_dishno as dishno,
                                                IFNULL(vch_spec, '') as spec,
                                                cast(IFNULL(num_warn, 0) AS INT )  as num_warn,
                                                cast(IFNULL(num_sale, 0) AS INT ) as num_sale,
                                                dt_operdate as warn_begin,
                                                dt_end as warn_end,
                                                case when IFNULL(num_sale, 0) - IFNULL(num_warn, 0) <=0 then 2 else 1 end as is_sell,
                                                CASE
                                                   WHEN ch_state = '0' THEN
                                                       '0'
                                                   ELSE
                                                       CASE
                                                           WHEN num_sale - num_warn >= 0 THEN
                                                               '1'
                                                           ELSE
                                                               '0'
                                                       END
                                               END AS warn_status
                                                FROM    selrofen_u_dish_warn AS a
                                                WHERE   dt_end >= '{1}' and dt_update > '{0}' order by dt_operdate asc ",
                                              DateTime.Parse(dt).ToString("yyyy-MM-dd HH:mm:ss"), nowDate.ToString("yyyy-MM-dd 00:00:01"));
                }
                // sql is never empty here, because the incremental branch runs whenever the
                // full-read condition is false. GetDataSource gives an empty list when the query
                // fails.
                list = GetDataSource<List<Model.ItemWarn>>(sql);
                list.ForEach(item =>
                {
                    item.BranchNo = ClientContext.Current.BranchNo;
                    item.ShopId = ClientContext.Current.ShopId;
                    // is_sell from the query is always replaced here. Status '0' gives is_sell "1"
                    // and clears both warning times. Any other status gives "2". In the 5/3
                    // example, status '1' gives "2".
                    if (item.warn_status == "0")
                    {
                        item.is_sell = "1";
                        item.warn_begin = "";
                        item.warn_end = "";
                    }
                    else
                        item.is_sell = "2";

                });
                
                return list;
            }
            catch (Exception ex)
            {

                // The full exception is logged. The caller gets whatever list was assigned before
                // the failure, which is the empty initial list if the failure came before the
                // query returned.
                Logger.KZLog("GetItemWarn:" + ex);
            }
            return list;

        }


        /// <summary>
        /// 获取茶水费
        /// </summary>
        public List<Model.WaterFeeModel> GetWaterFee()
        {
            // Only the first table returned by the dining-table service is used. Its fields fill
            // an order model, the order-temp service is asked for tea and water charge dishes with
            // "0", and each returned dish becomes a fee entry of type "0". With no tables or no
            // charge dishes, the list is empty.
            List<Model.WaterFeeModel> teaList = new List<Model.WaterFeeModel>();
            IOrderTempService orderTempService = ServiceProxy.Create<IOrderTempService>();
            var table = ServiceProxy.Create<EVMETOR.Middleware.Services.BaseData.IDiningTableService>().GetAllTables().FirstOrDefault();
            if (table != null)
            {
                Middleware.Models.Pos.OrderTempTableModel model = new Middleware.Models.Pos.OrderTempTableModel
                {
                    TableNo = table.Tableno,
                    TableName = table.Tablename,
                    Person = table.CurrentPerson,
                    Billno = table.Billno,
                    Memo = table.Memo,
                    MarkId = table.MarkId,
                    Waiter = table.Waiter,
                    OperID = table.OperID,
                    DtOperdate = table.DtOperdate,
                    WayNo = table.Wayno
                };

                // The count check handles both a null and an empty result. In either case nothing
                // is added.
                List<Middleware.Models.Pos.OrderDishModel> teaDishs = orderTempService.GetTeaWaterChargeDishes(model, "0");              
                if (teaDishs != null && teaDishs.Count>0)
                {
                    teaDishs.ForEach(dishTea =>
                    {
                        teaList.Add(new Model.WaterFeeModel()
                        {
                            fGoodsNum = dishTea.ChDishno,
                            fGoodsName = dishTea.ChDishName,
                            fSizeName = dishTea.Dish.VchSpec,
                            fTeaFeeType = "0"
                        });
                    });
                }
            }
            return teaList;
        }
        /// <summary>
        /// 设置估清状态
        /// </summary>
        public void SetItemWarnState(int flowId)
        {
            try
            {
                // The row is marked with ch_typeflag 'Y' and a dt_update taken from the nowDate
                // field, not from the current clock. This keeps each row's dt_update equal to the
                // checkpoint saved next. A new connection is opened for each id.
                string sql = string.Format(@"update  selrofen_u_dish_warn set ch_typeflag='Y',dt_update='{1}' where int_flowID={0}", flowId, nowDate.ToString("yyyy-MM-dd HH:mm:ss"));
                using (PGSqlHelper pos = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    pos.ExecuteNonQuery(sql, CommandType.Text);
                    // The checkpoint is saved after each marked row; UploadData puts back the
                    // earlier one when any batch is not accepted.
                    ClientConfig.Current.SaveSetting("UpLoad_KZDishWarnData", nowDate.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. One failed mark does not stop UploadData
                // from marking the remaining ids of the batch, but that row keeps its old
                // dt_update.
                Logger.KZLog("微餐厅3数据下载估清状态更新:" + ex);
            }

        }
        /// <summary>
        /// 上传估清，沽出方法
        /// </summary>
        public void UploadWran()
        {
            // The upload runs on a background thread, so the caller returns at once and the thread
            // does not keep the process alive. Nobody waits for it, and its only output is the
            // logged count. Overlapping calls share the nowDate and warnCheckpoint fields.
            Thread thread = new Thread(() =>
            {
                nowDate = DateTime.Now;
                var result = this.GetItemWarn();
                // TrimEnd removes any trailing slashes from the base URL. A base with or without a
                // final '/' then gives exactly one slash before "api/uploaddata/".
                string url = JalviNoEnv.Wct_Url.TrimEnd('/') + "/api/uploaddata/";
                // The count passed in starts at zero, and UploadData adds each batch size, so the
                // logged figure is the rows taken.
                int t = UploadData<Model.ItemWarn>(url + "UploadItemWarn", 150, 0, result, nowDate);
                Logger.KZLog("上传估清数量：" + t);
            });
            thread.IsBackground = true;
            thread.Start();

        }
        /// <summary>
        /// 上传套餐，估清数据
        /// </summary>
        public int UploadData<T>(string url, int uploadSize, int uploadCount, List<T> list, DateTime nowDate)
        {
            // An empty list posts nothing and returns the count unchanged. Because no batch fails,
            // the checkpoint is also left as SetItemWarnState may have saved it.
            if (list.Count == 0)
            {
                return uploadCount;
            }
            int i = 0;
            bool failed = false;
            // Loop runs while the start offset i*uploadSize is before the end, so every batch
            // has at least one row; e.g. 300 rows at size 150 gives batches of 150 and 150.
            while (i * uploadSize < list.Count)
            {
                // Batch i covers rows i*uploadSize to i*uploadSize+uploadSize-1. The last batch
                // holds whatever rows remain.
                var subList = list.Skip(i * uploadSize).Take(uploadSize).ToList(); //每次取N条
                i++;
                string json = JsonConvert.SerializeObject(subList);
                try
                {
                    // If the API answers with State false, the payload is logged and the run is
                    // marked failed. The batch is then skipped without counting or marking, and
                    // the loop moves on to the next batch.
                    var response = Utils.Post<APIResult>(url, json, true);
                    if (!response.State)
                    {
                        Logger.KZLog(string.Format("url:{0}||data:{1}", url, json));
                        failed = true;
                        continue;
                    }
                    // Take never returns more than uploadSize rows, so both branches add the
                    // batch's real size. For example, 320 rows at size 150 add 150, 150 and 20,
                    // for a total of 320.
                    if (subList.Count < uploadSize)
                    {
                        uploadCount += subList.Count;
                    }
                    else
                    {
                        uploadCount += uploadSize;
                    }
                    // Data is read as a JSON array of integer flow ids, and each id is marked
                    // through SetItemWarnState. The count has already been increased. If parsing
                    // fails, or Data is null so that ToString throws, the catch below marks the
                    // run failed while the batch stays counted.
                    JsonConvert.DeserializeObject<List<int>>(response.Data.ToString()).ForEach(d =>
                    {
                        SetItemWarnState(d);
                    });

                }
                catch (Exception ex)
                {
                    // The URL, the payload and the exception are logged. The run is marked failed
                    // and the loop continues with the next batch.
                    Logger.KZLog(string.Format("url:{0}||data:{1}  \r\n异常：", url, json) + ex);
                    failed = true;
                }
            }
            // After any failed batch, the checkpoint read by GetItemWarn is saved again, which
            // undoes the saves made by SetItemWarnState even for accepted batches. Rows that were
            // marked keep a dt_update later than that older checkpoint, so the next incremental
            // read selects them again.
            if (failed)
            {
                ClientConfig.Current.SaveSetting("UpLoad_KZDishWarnData", warnCheckpoint ?? "");
            }
            return uploadCount;
        }



        /// <summary>
        /// The SQL text is rewritten first, so queries can use ISNULL or IFNULL. The replacement is
        /// plain text and also changes any other occurrence of those letters. The DataTable is
        /// serialized by Json.NET as an array of objects keyed by column name and then deserialized
        /// into T, so column aliases must match the model's property names. Json.NET matches those
        /// names without regard to case.
        /// </summary>
        private T GetDataSource<T>(string sql)
        {
            try
            {
                using (PGSqlHelper pos = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    sql = sql.Replace("ISNULL", "COALESCE").Replace("IFNULL", "COALESCE");
                    DataTable dt = pos.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    if (dt != null)
                    {
                        // Each row becomes one element of T. Columns with no matching property are
                        // ignored during deserialization.
                        return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(dt));
                    }
                    else
                    {
                        // A null table gives a new, empty instance of T, so list callers can call
                        // ForEach without a null check.
                        return Activator.CreateInstance<T>();
                    }
                }
            }
            catch (Exception ex)
            {
                // The message goes to one logger and the full exception to the other. The method
                // then returns an empty T instead of throwing.
                PGLogger.Error(ex.Message);
                Logger.KZLog("微餐厅3数据下载异常:" + ex);
                return Activator.CreateInstance<T>();
            }
        }
        /// <summary>
        /// Returns true only when the first date is strictly later, so equal dates return false. A
        /// null string converts to DateTime.MinValue, and text that cannot be parsed throws
        /// FormatException. Parsing uses the current culture.
        /// </summary>
        public bool CompanyDate(string dateStr1, string dateStr2)
        {
            DateTime dt1 = Convert.ToDateTime(dateStr1);
            DateTime dt2 = Convert.ToDateTime(dateStr2);
            if (DateTime.Compare(dt1, dt2) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 检查，是否可以上传数据
        /// </summary>
        public bool CheckIsCanUploadData()
        {
            // Returns true on every call and does no check of its own.
            return true;
        }

        public void UpdateUploadDataState()
        {
        }

        public List<Model.BusTypeModel> GetBusType()
        {
            // to_char turns dt_begin into text with a 24-hour clock, such as "... 17:00:00". The
            // model therefore receives a string, and no date parsing happens during JSON
            // deserialization.
            return GetDataSource<List<Model.BusTypeModel>>("SELECT ch_bustype,vch_name,to_char(dt_begin, 'YYYY-MM-DD HH24:MI:SS')  as dt_begin  FROM selrofen_bt_bustype");
        }
    }
}
