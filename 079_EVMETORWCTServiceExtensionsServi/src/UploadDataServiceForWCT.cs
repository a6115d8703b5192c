/*
 * Reads a store's point-of-sale data from PostgreSQL through PGSqlHelper and turns it into upload
 * models: dishes with their specs and PLUS member prices, set meal members, cooking methods and
 * add-ons, categories, table types, tables, gift and promotion rules, special prices, branch
 * details and sold-out records. Most readers pass SQL to GetDataSource, which maps the result
 * table to the model list through a JSON round-trip, and then stamp every row with the branch
 * number and shop id from ClientContext. The sold-out path runs in a fixed order: UploadWran sets
 * the shared nowDate, GetItemWarn picks a full or an incremental query from a saved last-upload
 * time, and UploadData posts the rows in batches. For each flow id the server returns, UploadData
 * calls SetItemWarnState, which flags the record and saves the time again. Several interface
 * members return a fixed value, and two hand their work to UpLoadDataMgr.
 */
using AutoMapper;
using Newtonsoft.Json;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Utils;
using EVMETOR.PGSQLServer;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Utility;
using JalviNo.Dinner.WCT3.ClientService;
using JalviNo.Dinner.WCT3.ClientService.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

using TableType = JalviNo.Dinner.SocketMiddleware.TableType;
using TableInfo = JalviNo.Dinner.SocketMiddleware.TableInfo;
namespace EVMETOR.WCTServiceExtensions.Service
{
    /// <summary>
    /// Implements IUploadDataService on BaseService. Its only mutable state is the nowDate field,
    /// which the sold-out methods share; the other methods keep nothing between calls and read the
    /// branch and shop from ClientContext each time they run.
    /// </summary>
    public class UploadDataServiceForWCT : BaseService, IUploadDataService
    {
        /// <summary>
        /// 获取菜品信息(全量)
        /// </summary>
        /// <returns></returns>
        public List<ItemInfo> GetItemInfo_ALl()
        {
            // No separate full-load query exists: this name and GetItemInfo give the same list,
            // built by the same steps.
            return GetItemInfo();
        }

        /// <summary>
        /// 获取菜品信息
        /// </summary>
        /// <returns></returns>
        public List<ItemInfo> GetItemInfo()
        {
            
            // The query is a UNION of two parts. The first gives each dish at its own default spec
            // (isdefault 1). The second gives its extra specs from selrofen_bt_dish_spec (isdefault
            // 0); a spec equal to the dish's own spec is left out there, so it is not listed
            // twice. Only dishes listed in t_hq_dish_download, not stopped, and not flagged 'N'
            // for upload are returned. The {0} slot takes an optional extra filter and must end
            // with "AND " or be blank.
            string sql= @" SELECT  RTRIM(a.ch_dishno) item_no ,
                                    a.vch_dishname as item_name,
                                    RTRIM(a.vch_subno) as subno,
                                    a.vch_spell as spell,
                                    a.ch_typeno as typeno,
                                    b.vch_typename as typename,
                                    c.vch_unitname as item_unit,
                                    c.ch_numtype numtype,
                                    a.vch_spec as item_spec,
                                    a.num_price1 as item_price,
                                    a.num_m_price1 as item_m_price,
                                    a.num_price1 as item_oldprice,
                                    1 as istangshi,
                                    1 as isdefault,
                                    CASE WHEN COALESCE(f.ch_dishno, '') != ''
                                         THEN 'true'
                                         else 'false'
                                    END AS dish_tj,
                                    ser.ch_seriesno as seriesno,
                                    ser.vch_seriesname as seriesname,
                                    case when COALESCE(a.num_outprice,0)>0 then a.num_outprice else a.num_price1 end  as outprice,
                                    case when pc.ch_dishno is null then 0 else pc.num_num end as num_packnum,
                                    case when pc.ch_dishno is null then 0.00 else pc.num_cost end as num_packprice,
                                    a.ch_time1,
                                    a.ch_time2,
                                    case when COALESCE(a.ladu, '') = '' then '0'else a.ladu end as ladu,
                                    COALESCE(a.bind_table_typenos, '') AS TableTypeFilter,
                                    case when COALESCE(a.ch_discount, 'N') = 'Y' THEN 'false' else 'true' END AS UnDiscount
                            FROM    selrofen_bt_dish a
                                    INNER JOIN t_hq_dish_download G ON trim(a.ch_dishno) = trim(G.ch_dishno) 
                                                                   AND trim(COALESCE(a.vch_spec, '')) = trim(COALESCE(G.vch_spec, '')) 
                                    INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                                    inner join selrofen_bt_dish_series ser on ser.ch_seriesno=b.ch_seriesno
                                    INNER JOIN selrofen_bt_dish_unit c ON c.ch_unitno = a.ch_unitno
                                    LEFT JOIN selrofen_bt_dish_self f ON trim(f.ch_dishno) = trim(a.ch_dishno) and f.vch_spec = a.vch_spec
                                    left join selrofen_bt_dish_packaged_cost pc on trim(a.ch_dishno) = trim(pc.ch_dishno)
                            WHERE   {0} a.ch_stopflag = 'N'
                                    AND a.ch_curflag = 'N'
                                    AND COALESCE(a.ch_UploadWCTFlag,'Y')='Y'
                            UNION
                            SELECT  RTRIM(a.ch_dishno) item_no,
                                    a.vch_dishname item_name,
                                    RTRIM(a.vch_subno) as subno,
                                    a.vch_spell as spell,
                                    a.ch_typeno typeno,
                                    b.vch_typename typename,
                                    c.vch_unitname item_unit,
                                    c.ch_numtype numtype, 
                                    d.vch_spec item_spec,
                                    d.num_price1 item_price,
                                    d.num_m_price1 item_m_price,
                                    d.num_price1 item_oldprice,
                                    1 istangshi,
                                    0 isdefault,
                                    CASE WHEN COALESCE(f.ch_dishno, '') != ''
                                         THEN 'true'
                                         else 'false'
                                    END AS dish_tj,
                                    ser.ch_seriesno as seriesno,
                                    ser.vch_seriesname as seriesname,
                                    case when COALESCE(d.num_outprice,0)>0 then d.num_outprice else d.num_price1 end  as outprice,
                                    case when pc.ch_dishno is null then 0 else pc.num_num end as num_packnum,
                                    case when pc.ch_dishno is null then 0.00 else pc.num_cost end as num_packprice,
                                    a.ch_time1,
                                    a.ch_time2,
                                    case when COALESCE(a.ladu, '') = '' then '0'else a.ladu end as ladu,
                                    COALESCE(d.bind_table_typenos, '') AS TableTypeFilter,
                                    case when COALESCE(a.ch_discount, 'N') = 'Y' THEN 'false' else 'true' END AS UnDiscount
                            FROM    selrofen_bt_dish a
                                    INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                                    inner join selrofen_bt_dish_series ser on ser.ch_seriesno=b.ch_seriesno
                                    INNER JOIN selrofen_bt_dish_unit c ON c.ch_unitno = a.ch_unitno
                                    INNER JOIN selrofen_bt_dish_spec d ON trim(d.ch_dishno) = trim(a.ch_dishno)
                                    INNER JOIN t_hq_dish_download G  ON trim(d.ch_dishno) = trim(G.ch_dishno)
                                                                    AND trim(COALESCE(d.vch_spec, '')) = trim(COALESCE(G.vch_spec, '')) 
                                    LEFT  JOIN selrofen_bt_dish_self f ON trim(f.ch_dishno) = trim(d.ch_dishno) and f.vch_spec = d.vch_spec
                                    left join selrofen_bt_dish_packaged_cost pc on trim(a.ch_dishno) = trim(pc.ch_dishno)
                            WHERE   {0} a.ch_stopflag = 'N'
                                    AND a.ch_curflag = 'N' AND COALESCE(a.ch_UploadWCTFlag,'Y')='Y' and d.vch_spec!=a.vch_spec ";
        
            // The new instance is used only to read its LocalSettingName. The next line replaces
            // it with the stored local setting, and the as-cast gives null when that setting is
            // missing or of another type, which the null check below handles.
            ScaleSetting setting = new ScaleSetting();
            setting = ClientConfig.Current.GetLocalSetting(setting.LocalSettingName) as ScaleSetting;

            // string.Format fills both {0} slots, one in each UNION half, with the same text. When
            // the after-weighing option is on, a blank goes in and electronic-scale dishes stay in
            // the list. Otherwise "a.ch_electscale = 'N' AND " goes in, so both halves drop scale
            // dishes. The trailing "AND " is needed because the slot sits in front of the first
            // condition of each WHERE.
            if (setting != null && setting.IsAfterWeighing.IsTrue())
            {
                sql = string.Format(sql, " ");
            }
            else
            {
                sql = string.Format(sql, " a.ch_electscale = 'N' AND ");
            }
            // On a query error GetDataSource logs and returns a new empty list, so retList is
            // never null here. An empty menu still reaches the fee-item step below.
            List<ItemInfo> retList = GetDataSource<List<ItemInfo>>(sql);

            //餐位费、配送费、餐盒费不存在时，补充对应的菜品信息。
            if (!retList.Any(m => m.item_no.Trim().Equals("DIS0001")))
            {
                // The seat fee (DIS0001), delivery fee (DIS0000) and box fee (DIS0002) are added
                // only when the query did not return them. A match compares the trimmed item_no.
                // The added rows carry just a number, a name and UnDiscount false; the loop below
                // fills type, dine-in flag and times, and their prices stay at the model defaults.
                retList.Add(new ItemInfo() { item_no = "DIS0001", item_name = "餐位费", UnDiscount = false });
            }
            if (!retList.Any(m => m.item_no.Trim().Equals("DIS0000")))
            {
                retList.Add(new ItemInfo() { item_no = "DIS0000", item_name = "配送费", UnDiscount = false});
            }
            if (!retList.Any(m => m.item_no.Trim().Equals("DIS0002")))
            {
                retList.Add(new ItemInfo() { item_no = "DIS0002", item_name = "餐盒费", UnDiscount = false});
            }
            // Runs over every row, including any fee rows just added, so all rows get the branch,
            // the shop, the must-order reset and default sale times.
            retList.ForEach(item =>
            {
                item.branch_no = ClientContext.Current.BranchNo;
                item.shopid = ClientContext.Current.ShopId;
                // A fee row takes the type number and name of the list's first row. The list holds
                // at least the three fee rows, so FirstOrDefault is never null here. If the query
                // returned dishes, the first dish's type is used; if it returned none, the first
                // row is a fee row and its type stays empty. The comparison is exact, with no
                // Trim, and relies on the query's RTRIM of item_no.
                if (item.item_no == "DIS0001" || item.item_no == "DIS0002" || item.item_no == "DIS0000")
                {
                    item.typeno = retList.ToList().FirstOrDefault().typeno;
                    item.typename = retList.ToList().FirstOrDefault().typename;
                    item.istangshi = true;
                }
                // dish_must is cleared on every row, so the must-order step further down only ever
                // sets it to true for the dishes that match.
                item.dish_must = false;
                // A dish with no sale window gets one spanning today, from 00:00:00 to 23:59:00,
                // so it counts as on sale all day. The date text is built with the yyyy-MM-dd
                // pattern and parsed back by Convert.ToDateTime.
                item.ch_time1 = item.ch_time1 ?? Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00");
                item.ch_time2 = item.ch_time2 ?? Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:00");

            });

            #region 上传加入PLUS会员价格信息
            // Any exception inside this block is logged and the method goes on with the menu. Plus
            // prices already set before the failure keep their values, and the rest stay unset.
            try//有异常不影响数据下载
            {
                //获取当前登录会员的PLUS参考价
                PlusMemberTypeModel mem = CommonService.GetPMReference();
                //计算优惠价后价格，上传API
                if (mem != null)
                {
                    var ditem = retList.Where(s => s.item_no.Trim() == "1234");

                    // Type "1" treats FixedDiscount as a percentage of both prices for every row.
                    // For example, item_price 28 and outprice 30 with FixedDiscount 85 give
                    // plus_price 28 × 85 / 100 = 23.8 and plus_wmprice 25.5. The cast to decimal
                    // keeps the arithmetic in decimal.
                    if (mem.preferentialType == "1")//折扣方式对所有菜品生效
                    {
                        retList.ForEach(item =>
                        {
                            item.plus_price = item.item_price * (decimal)mem.FixedDiscount / 100;
                            item.plus_wmprice = item.outprice * (decimal)mem.FixedDiscount / 100;
                        });

                    }
                    else if (mem.preferentialType == "2")//适用于折扣方式对某菜品类型
                    {
                        // Type "2" loads the discount entries of the member's marketing number.
                        // Each row takes the first entry whose DishTypeNO equals its trimmed
                        // typeno and is priced the same way as type "1". Rows whose type has no
                        // entry keep no plus price, and a null entry list skips the step.
                        var di = CommonService.GetPMDisProject(mem.MarketingNO);
                        if (di != null)//表示PLUS类型是折扣方式--对菜品类型进行折扣
                        {
                            retList.ForEach(item =>//foreach所有菜品，依次查看是否是指定折扣的菜品
                            {
                                var p = di.Where(s => s.DishTypeNO.Equals(item.typeno.Trim())).FirstOrDefault();
                                if (p != null)
                                {
                                    item.plus_price = item.item_price * (decimal)p.Discount / 100;
                                    item.plus_wmprice = item.outprice * (decimal)p.Discount / 100;
                                }
                            });
                        }
                    }
                    else if (mem.preferentialType == "3")//适用于特价
                    {
                        // Type "3" matches special-price entries on the trimmed dish number and
                        // the trimmed spec, with a null spec read as empty. The matched
                        // SpecialPrice goes into both the dine-in and the takeout plus price, so
                        // the two are equal. Rows without an entry keep no plus price.
                        var di = CommonService.GetPMSpeProject(mem.MarketingNO);
                        if (di != null)//当前为特价，所有的菜品有改特价
                        {
                            retList.ForEach(item =>
                            {
                                var p = di.Where(s => s.DishNO.Trim().Equals(item.item_no.Trim())).Where(s => (s.Spec ?? "").Trim().Equals((item.item_spec ?? "").Trim())).FirstOrDefault();
                                if (p != null)
                                {
                                    item.plus_price = p.SpecialPrice;
                                    item.plus_wmprice = p.SpecialPrice;
                                }
                            });
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.WriteWCT3Log("获取PLUS参考价发生异常：" + ex.ToString());
            }
            #endregion
            //必点菜设置信息
            List<EVMETOR.Middleware.Entities.BaseData.Dish> mustDihsList = CommonService.GetWct3MustDishList(ClientContext.Current.BranchNo);
            // This step sits outside the PLUS try block, so an exception from it leaves
            // GetItemInfo. A row is a dine-in must-order dish when the branch list holds its
            // trimmed dish number and its spec. The list's spec is trimmed and null becomes empty;
            // item_spec is only null-mapped.
            if (mustDihsList != null && mustDihsList.Count() > 0)
            {
                retList.ForEach(item =>
                {
                    var dish = mustDihsList.FirstOrDefault(o => o.ChDishno.Trim() == item.item_no.Trim() && (o.VchSpec == null ? "" : o.VchSpec.Trim()) == (item.item_spec == null ? "" : item.item_spec));
                    if (dish != null)
                    {
                        item.dish_must = true;
                    }
                });
            }
            //外卖必点菜设置信息
            List<EVMETOR.Middleware.Entities.BaseData.Dish> wmMustOrderDishList = CommonService.GetWct3WmMustDishList(ClientContext.Current.BranchNo);
            // Matching works as in the dine-in step but sets dish_must_wm. The loop above does not
            // reset that flag, so rows with no match keep the value the model gave them.
            if (wmMustOrderDishList != null && wmMustOrderDishList.Count() > 0)
            {
                retList.ForEach(item =>
                {
                    var dish = wmMustOrderDishList.FirstOrDefault(o => o.ChDishno.Trim() == item.item_no.Trim() && (o.VchSpec == null ? "" : o.VchSpec.Trim()) == (item.item_spec == null ? "" : item.item_spec));
                    if (dish != null)
                    {
                        item.dish_must_wm = true;
                    }
                });
            }
            // The whole menu is written to the log as JSON on every call, so the log entry grows
            // with the number of dishes and specs.
            Logger.WriteWCT3Log("上传菜品：" + Newtonsoft.Json.JsonConvert.SerializeObject(retList));
            return retList;
        }

        /// <summary>
        /// 获取指定菜品特价
        /// </summary>
        /// <returns></returns>
        public List<ItemSpecialPrice> GetItemSpecialPrice()
        {
            // Selects special prices with no member type and state 'N' that end at or after the
            // cutoff below. The text after "--" is a SQL comment, so no ch_type filter applies.
            // ISNULL is turned into COALESCE in GetDataSource before the query runs.
            string sql = @"SELECT  RTRIM(ch_dishno) ItemNo ,
                vch_spec Spec ,
                num_price1 Price ,
                num_price2 WMPrice ,--外卖特价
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
                WHERE ISNULL(ch_m_typeno,'') = '' AND dt_end>= '{0}' and ch_state='N' -- and  ch_type=1";
            // The cutoff is exactly one day before now. Run at 10:30, it keeps prices whose dt_end
            // is at or after 10:30 of the previous day. It is written as yyyy-MM-dd HH:mm:ss text,
            // which the SQL compares with dt_end.
            var now = DateTime.Now.AddDays(-1);
            sql = string.Format(sql, now.ToString("yyyy-MM-dd HH:mm:ss"));
            List<ItemSpecialPrice> specialPricelist = GetDataSource<List<ItemSpecialPrice>>(sql);
            specialPricelist.ForEach(item =>
            {
                item.BranchNo = ClientContext.Current.BranchNo;
                item.ShopId = ClientContext.Current.ShopId;
            });
            return specialPricelist;
        }

        /// <summary>
        /// 获取指定套餐信息
        /// </summary>
        /// <returns></returns>
        public List<ItemInfo> GetItemSuit()
        {
            // Every failure here, in the query, in a group_info parse or in a conversion, is
            // logged, and the method returns an empty list rather than a partial one.
            try
            {
                // The inner subquery lists each dish at its own spec and at each extra spec, with
                // no stop-flag filter. Joining selrofen_bt_dish_suit on dish number and spec keeps
                // only dishes that are set meal members, and suitno is the owning set meal. The
                // WHERE on bd columns discards rows where the LEFT JOIN found no dish, so only set
                // meals with suit flag 'Y' that are not marked 'N' for upload remain. ch_default
                // 'Y' becomes isdefault 1.
                string sql = string.Format(@"SELECT RTRIM(a.item_no) AS item_no ,
                                                a.item_name ,
                                                a.typeno ,
                                                a.typename ,
                                                a.item_unit ,
                                                a.item_spec ,
                                                a.item_price ,
                                                a.item_m_price ,
                                                a.item_oldprice ,
                                                RTRIM(b.ch_suitno) suitno ,
                                                b.int_suititem ,
                                                b.num_num ,
                                                a.istangshi ,
                                                CASE b.ch_default WHEN 'Y' THEN 1
                                                     ELSE 0
                                                END as isdefault ,
                                                b.num_price_add priceadd ,
                                                a.seriesno ,
                                                a.seriesname ,
                                                a.outprice ,
                                                CASE WHEN pc.ch_dishno IS NULL THEN 0
                                                     ELSE pc.num_num
                                                END AS num_packnum ,
                                                CASE WHEN pc.ch_dishno IS NULL THEN 0.00
                                                     ELSE pc.num_cost
                                                END AS num_packprice,
                                                a.ch_time1,
				                                a.ch_time2,
                                                b.group_info
                                        FROM    ( SELECT    RTRIM(a.ch_dishno) item_no ,
                                                            a.vch_dishname item_name ,
                                                            a.ch_typeno typeno ,
                                                            b.vch_typename typename ,
                                                            c.vch_unitname item_unit ,
                                                            a.vch_spec item_spec ,
                                                            a.num_price1 item_price ,
                                                            a.num_m_price1 item_m_price ,
                                                            a.num_price1 item_oldprice ,
                                                            1 istangshi ,
                                                            1 isdefault ,
                                                            ser.ch_seriesno AS seriesno ,
                                                            ser.vch_seriesname AS seriesname ,
                                                            CASE WHEN COALESCE(a.num_outprice, 0) > 0
                                                                 THEN a.num_outprice
                                                                 ELSE a.num_price1
                                                            END AS outprice,
                                                            a.ch_time1,
										                    a.ch_time2
                                                  FROM      selrofen_bt_dish a
                                                            INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                                                            INNER JOIN selrofen_bt_dish_series ser ON ser.ch_seriesno = b.ch_seriesno
                                                            INNER JOIN selrofen_bt_dish_unit c ON c.ch_unitno = a.ch_unitno
                                                  UNION
                                                  SELECT    RTRIM(a.ch_dishno) item_no ,
                                                            a.vch_dishname item_name ,
                                                            a.ch_typeno typeno ,
                                                            b.vch_typename typename ,
                                                            c.vch_unitname item_unit ,
                                                            d.vch_spec item_spec ,
                                                            d.num_price1 item_price ,
                                                            d.num_m_price1 item_m_price ,
                                                            d.num_price1 item_oldprice ,
                                                            1 istangshi ,
                                                            0 isdefault ,
                                                            ser.ch_seriesno AS seriesno ,
                                                            ser.vch_seriesname AS seriesname ,
                                                            CASE WHEN COALESCE(d.num_outprice, 0) > 0
                                                                 THEN d.num_outprice
                                                                 ELSE d.num_price1
                                                            END AS outprice,
                                                            a.ch_time1,
										                    a.ch_time2
                                                  FROM      selrofen_bt_dish a
                                                            INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                                                            INNER JOIN selrofen_bt_dish_series ser ON ser.ch_seriesno = b.ch_seriesno
                                                            INNER JOIN selrofen_bt_dish_unit c ON c.ch_unitno = a.ch_unitno
                                                            INNER JOIN selrofen_bt_dish_spec d ON rtrim(d.ch_dishno) = rtrim(a.ch_dishno)
                                                ) a
                                                INNER JOIN selrofen_bt_dish_suit b ON  rtrim(a.item_no) = rtrim(b.ch_dishno) 
                                                                                  AND COALESCE(a.item_spec, '') = COALESCE(b.vch_spec,'')
                                                LEFT JOIN selrofen_bt_dish_packaged_cost pc ON trim(b.ch_dishno) = trim(pc.ch_dishno)
                                                LEFT JOIN selrofen_bt_dish bd ON rtrim(bd.ch_dishno) = rtrim(b.ch_suitno)
                                        WHERE   bd.ch_suitflag = 'Y' AND COALESCE(bd.ch_UploadWCTFlag,'Y')='Y';");
                // Rows are first read as SuitItemInfo so that group_info and the grouping fields
                // can be handled before they are turned into ItemInfo.
                List<SuitItemInfo> retList = GetDataSource<List<SuitItemInfo>>(sql);
                List<ItemInfo> resultList = new List<ItemInfo>();
                var groupList = new List<SuitItemInfo>();
                retList.ForEach(item =>
                {
                    item.ch_time1 = item.ch_time1 ?? Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00");
                    item.ch_time2 = item.ch_time2 ?? Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:00");
                    item.branch_no = ClientContext.Current.BranchNo;
                    item.shopid = ClientContext.Current.ShopId;
                    // A row with group_info is read as a JSON SuitItemInfo, and its id, change_num
                    // and order_num are copied onto the row. min_num takes change_num cast to int,
                    // which drops any fraction. If the JSON reads as null, the row still joins
                    // groupList without those fields. Invalid JSON throws and reaches the outer
                    // catch.
                    if (!string.IsNullOrEmpty(item.group_info))
                    {
                        SuitItemInfo groupObj = JsonConvert.DeserializeObject<SuitItemInfo>(item.group_info);
                        if (groupObj != null)
                        {
                            item.id = groupObj.id;
                            //菜品份数
                            item.change_num = groupObj.change_num;
                            item.order_num = groupObj.order_num;
                            //将数量赋值为最低值
                            item.min_num = (int)item.change_num;
                        }
                        groupList.Add(item);
                    }
                    else
                    {
                        // A row without group info is converted by serializing it and reading it
                        // back as ItemInfo. Only properties whose JSON names ItemInfo shares carry
                        // over; Newtonsoft ignores the rest by default.
                        resultList.Add(JsonConvert.DeserializeObject<ItemInfo>(JsonConvert.SerializeObject(item)));
                    }
                });
                //处理特定套餐信息序列化问题
                if (groupList.Count > 0)
                {
                    //获取套餐编号
                    groupList.GroupBy(x => x.suitno).Select(x => x.Key).ToList().ForEach(suit =>
                    {
                        // GroupBy keeps the order in which each suitno first appears. OrderBy is
                        // stable, so members with the same order_num keep their query order. All
                        // grouped rows are added after every ungrouped row. For example, ungrouped
                        // A and B come first, then set meal S1's members sorted by order_num, then
                        // S2's.
                        List<SuitItemInfo> suitList = groupList.Where(m => m.suitno == suit).ToList();
                        if (suitList != null)
                        {
                            suitList = suitList.OrderBy(x => x.order_num).ToList();
                            string resultStr = JsonConvert.SerializeObject(suitList);
                            //根据排列顺序赋值排序字段
                            resultList.AddRange(JsonConvert.DeserializeObject<List<ItemInfo>>(resultStr));
                        }
                    });
                }
                // The full result is logged as JSON before it is returned.
                Logger.WriteWCT3Log("微餐厅 上传套餐明细：" + Newtonsoft.Json.JsonConvert.SerializeObject(resultList));
                return resultList;
            }
            catch (Exception ex)
            {
                Logger.ErrorLog("微餐厅 上传套餐明细 发生异常！", ex);
                return new List<ItemInfo>();
            }
        }
        /// <summary>
        /// 获取菜品做法加料信息
        /// </summary>
        /// <returns></returns>
        public List<ItemOperationMethod> GetItemOperationMethod()
        {
            // The first half lists cooking methods: '做法' memo rows joined to selrofen_cp_memo,
            // with ch_type 'A', multiflag from the memo type's multi-select flag and isdefault
            // from the memo's default flag. The second half lists add-ons: '加料' rows joined to the
            // material tables, with ch_type 'B', multiflag 1 and isdefault 0. Only dishes that are
            // not set meals, not stopped and have ch_curflag 'N' count. UNION ALL keeps duplicate
            // rows, and rows are sorted by dish then memo number.
            string sql = string.Format(@"   SELECT  *
                                            FROM    ( SELECT    RTRIM(a.ch_dishno) item_no ,
                                                                a.vch_dishname item_name ,
                                                                RTRIM(a.ch_typeno) ch_typeno ,
                                                                b.vch_typename ch_typename ,
                                                                RTRIM(c.ch_memono) ch_memono ,
                                                                RTRIM(c.vch_memo) vch_memo ,
                                                                c.num_price num_price ,
                                                                'A' as ch_type , -- A ：做法   B：加料
                                                                d.ch_qtyflag qtyflag ,
                                                                RTRIM(e.ch_typeno) ch_memotypeno ,
                                                                e.vch_typename ch_memotypename ,
                                                                CASE WHEN COALESCE(e.ch_multiselect, 'N') = 'Y' THEN 1
                                                                        ELSE 0
                                                                END AS multiflag,CASE WHEN COALESCE(d.ch_default,'N')='Y' then 1 else 0 end as isdefault
                                                        FROM      selrofen_bt_dish a
                                                                INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                                                                INNER JOIN selrofen_cp_dish_memo c ON trim(c.ch_dishno) = trim(a.ch_dishno)
                                                                INNER JOIN selrofen_cp_memo d ON d.ch_no = c.ch_memono
                                                                INNER JOIN selrofen_cp_memo_type e ON e.ch_typeno = d.ch_typeno
                                                        WHERE   COALESCE(a.ch_suitflag,'N') != 'Y'
                                                                AND a.ch_stopflag = 'N'
                                                                AND a.ch_curflag = 'N'
                                                                AND c.ch_type = '做法'
                                                        UNION ALL
                                                        SELECT    RTRIM(a.ch_dishno) item_no ,
                                                                a.vch_dishname item_name ,
                                                                RTRIM(a.ch_typeno) ch_typeno ,
                                                                b.vch_typename ch_typename ,
                                                                RTRIM(c.ch_memono) ch_memono ,
                                                                RTRIM(c.vch_memo) vch_memo ,
                                                                c.num_price num_price ,
                                                                 'B' as ch_type ,  -- A ：做法   B：加料
                                                                d.ch_qtyflag qtyflag ,
                                                                RTRIM(e.ch_typeno) ch_memotypeno ,
                                                                e.vch_typename ch_memotypename ,
                                                                1 multiflag,0 as isdefault
                                                        FROM      selrofen_bt_dish a
                                                                INNER JOIN selrofen_bt_dish_type b ON b.ch_typeno = a.ch_typeno
                                                                INNER JOIN selrofen_cp_dish_memo c ON trim(c.ch_dishno) = trim(a.ch_dishno)
                                                                INNER JOIN selrofen_cp_material d ON d.ch_no = c.ch_memono
                                                                INNER JOIN selrofen_cp_material_type e ON e.ch_typeno = d.ch_typeno
                                                        WHERE   COALESCE(a.ch_suitflag,'N') != 'Y'
                                                                AND a.ch_stopflag = 'N'
                                                                AND a.ch_curflag = 'N'
                                                                AND c.ch_type = '加料'
                                                    ) P
                                            ORDER BY P.item_no, p.ch_memono asc ");
            // Each row is a single dish and option pair, so a dish with several methods or add-ons
            // appears once for each of them.
            List<ItemOperationMethod> retList = GetDataSource<List<ItemOperationMethod>>(sql);
            retList.ForEach(item =>
            {
                item.branch_no = ClientContext.Current.BranchNo;
                item.shopid = ClientContext.Current.ShopId;
            });
            return retList;
        }

        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <returns></returns>
        public BranchInfo GetBranchInfo()
        {
            // The object is created before the try, so the method returns it even after a failure.
            // Fields set before the exception keep their values, and the rest stay at their
            // defaults.
            BranchInfo branchInfo = new BranchInfo();

            try
            {


                // The using block closes the connection after the period queries and the company
                // lookup, including when an exception leaves the block.
                using (PGSqlHelper data = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    // Business periods come from selrofen_bt_bustype ordered by start time. Period n
                    // starts at row n and ends where row n+1 starts.
                    object firstBegin = data.ExecuteQueryAsSingle("SELECT  a.dt_begin FROM  ( SELECT * FROM  selrofen_bt_bustype order by dt_begin asc) a limit 1", CommandType.Text);
                    // The value is tested for null and then for empty text. DBNull.ToString()
                    // gives an empty string, so a database null is skipped as well, and beginTime1
                    // stays at its default.
                    if (firstBegin != null && !string.IsNullOrEmpty(firstBegin.ToString()))
                    {
                        branchInfo.beginTime1 = Convert.ToDateTime(firstBegin.ToString());
                    }

                    object firstEnd = data.ExecuteQueryAsSingle("SELECT a.dt_begin FROM (SELECT ROW_NUMBER() OVER ( ORDER BY dt_begin ASC ) rownum ,*FROM selrofen_bt_bustype) a WHERE a.rownum = 2", CommandType.Text);
                    if (firstEnd != null && !string.IsNullOrEmpty(firstEnd.ToString()))
                    {
                        branchInfo.EndTime1 = Convert.ToDateTime(firstEnd.ToString());
                    }
                    // beginTime2 copies EndTime1 even when no second row exists, in which case
                    // both keep the DateTime default. beginTime3 copies EndTime2 the same way.
                    branchInfo.beginTime2 = branchInfo.EndTime1;
                    object secondEnd = data.ExecuteQueryAsSingle("SELECT a.dt_begin FROM (SELECT ROW_NUMBER() OVER ( ORDER BY dt_begin ASC ) rownum ,*FROM selrofen_bt_bustype) a WHERE a.rownum = 3", CommandType.Text);
                    if (secondEnd != null && !string.IsNullOrEmpty(secondEnd.ToString()))
                    {
                        branchInfo.EndTime2 = Convert.ToDateTime(secondEnd.ToString());
                    }

                    branchInfo.beginTime3 = branchInfo.EndTime2;

                    object thirdEnd = data.ExecuteQueryAsSingle("SELECT a.dt_begin FROM (SELECT ROW_NUMBER() OVER ( ORDER BY dt_begin ASC ) rownum ,*FROM selrofen_bt_bustype) a WHERE a.rownum = 4", CommandType.Text);
                    // With rows starting 06:00, 11:00 and 17:00, the periods are 06:00–11:00,
                    // 11:00–17:00 and 17:00 onward. Because there is no fourth row, EndTime3 falls
                    // back to the first start, 06:00, so the last period runs into the next day's
                    // first one. The fallback runs only when the query returns null; a non-null
                    // empty value leaves EndTime3 unset.
                    if (thirdEnd != null)
                    {
                        if (!string.IsNullOrEmpty(thirdEnd.ToString()))
                        {
                            branchInfo.EndTime3 = Convert.ToDateTime(thirdEnd.ToString());
                        }
                    }
                    else
                    {//没有第四个时间段,则time3取表中第一个结束时间
                        thirdEnd = data.ExecuteQueryAsSingle("SELECT a.dt_begin FROM (SELECT ROW_NUMBER() OVER ( ORDER BY dt_begin ASC ) rownum ,*FROM selrofen_bt_bustype) a WHERE a.rownum = 1", CommandType.Text);
                        if (thirdEnd != null && !string.IsNullOrEmpty(thirdEnd.ToString()))
                        {
                            branchInfo.EndTime3 = Convert.ToDateTime(thirdEnd.ToString());
                        }
                    }

                    EVMETOR.Middleware.Models.Sys.SysCompanyModel companyInfo = null;
                    // GetSystemCompanyModel is called as a delegate when it is set; otherwise the
                    // stored WCT3AppContext.BranchInfo is used. Either way the result can be null,
                    // which the assignments below handle.
                    if (WCT3AppContext.GetSystemCompanyModel != null)
                    {
                        companyInfo = WCT3AppContext.GetSystemCompanyModel();
                    }
                    else
                    {
                        companyInfo = WCT3AppContext.BranchInfo;
                    }

                    // stop_flag is fixed to "N". When there is no company model, the name, address
                    // and phone are empty strings rather than null.
                    branchInfo.stop_flag = "N";
                    branchInfo.branch_no = ClientContext.Current.BranchNo;
                    branchInfo.branch_name = companyInfo == null ? "" : companyInfo.VchCompany;
                    branchInfo.branch_address = companyInfo == null ? "" : companyInfo.VchAddress;
                    branchInfo.tel = companyInfo == null ? "" : companyInfo.VchTel;
                    branchInfo.shopid = ClientContext.Current.ShopId;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged here, not the stack trace.
                Logger.Error(ex.Message);
            }
            return branchInfo;
        }

        /// <summary>
        /// 获取菜单分类
        /// </summary>
        /// <returns></returns>
        public List<ItemType> GetItemType()
        {
            try
            {
                // Dish types get ch_type '1' and dish series get '2'. Sorting by ch_type
                // descending puts all series before all types, each sorted by number. UNION drops
                // rows that are identical in all three columns.
                var list = GetDataSource<List<ItemType>>(@" SELECT  ch_typeno type_no 
                                                                    ,vch_typename type_name
                                                                    ,'1' ch_type
                                                            FROM    selrofen_bt_dish_type
                                                            UNION 
                                                            SELECT  ch_seriesno type_no 
                                                                    ,vch_seriesname type_name
                                                                    ,'2' ch_type
                                                            FROM    selrofen_bt_dish_series
                                                            order by ch_type desc, type_no asc ");
                list.ForEach(item =>
                {
                    item.branch_no = ClientContext.Current.BranchNo;
                    item.shopid = ClientContext.Current.ShopId;
                });
                return list;
            }
            catch (Exception ex)
            {
                // Unlike most readers in this class, this one returns null on failure, not an
                // empty list, so callers must check for null.
                Logger.Error(ex, true);
                return null;
            }
        }

        /// <summary>
        /// 获取消费场景类别信息
        /// </summary>
        /// <returns></returns>
        public List<TableType> GetTableType()
        {
            // Each table type gets the branch and shop stamps; the query has no filter, so every
            // row of selrofen_bt_table_type is returned.
            List<TableType> list = GetDataSource<List<TableType>>(@"SELECT ch_typeno typeno ,vch_typename typename FROM selrofen_bt_table_type");
            list.ForEach(item =>
            {
                item.branch_no = ClientContext.Current.BranchNo;
                item.shopid = ClientContext.Current.ShopId;

            });
            return list;
        }
        /// <summary>
        /// 获取台位信息
        /// </summary>
        /// <returns></returns>
        public List<TableInfo> GetTableInfo()
        {
            // The explicit IS NULL test is needed because in SQL "NULL <> 'Y'" is not true.
            // Without it, tables with no stop flag would be dropped. Names and numbers are
            // right-trimmed.
            List<TableInfo> retList = GetDataSource<List<TableInfo>>(@"SELECT  RTRIM(ch_tableno) tableno ,RTRIM(vch_tablename) tablename , ch_typeno typeno FROM  selrofen_bt_table WHERE   ch_stopflag IS NULL OR ch_stopflag <> 'Y'");
            retList.ForEach(item =>
            {
                item.branch_no = ClientContext.Current.BranchNo;
                item.shopid = ClientContext.Current.ShopId;
            });
            return retList;
        }
        /// <summary>
        /// 获取赠送配置信息
        /// </summary>
        /// <returns></returns>
        public List<Promotion> GetPromotion()
        {
            // Active promotions have state 'Y' and stop flag 'N', with today's yyyy-MM-dd between
            // dbegin and dend. The same date fills both {0} slots. A null Day becomes '0' and then
            // 0, and an empty Day becomes 0. Other text is cast to int, and if that cast fails the
            // query fails and GetDataSource returns an empty list.
            var retList = GetDataSource<List<Promotion>>(string.Format(@"SELECT  PromotionNo,SaleName ,Remark ,Type ,Mflag ,DBegin ,DEnd ,SBegin ,SEnd ,Sun ,Mon ,Tue ,Wed ,Thu ,Fri ,
                                                        Sat ,Member ,case when  COALESCE( Day,'0') = '' then 0 else cast(COALESCE( Day,'0') as int) end as Day ,Birthday ,StopFlag ,MemberTypeNo ,Fav ,More ,State ,OperatorId ,OperateDate ,Auditor ,AuditDate
                                                        FROM selrofen_bt_promotion where state='Y' and stopflag='N' and '{0}'>=dbegin and '{0}'<=dend", DateTime.Now.ToString("yyyy-MM-dd")));
            retList.ForEach(item =>
            {
                item.BranchNo = ClientContext.Current.BranchNo;
                item.ShopId = ClientContext.Current.ShopId;
            });
            return retList;
        }
        /// <summary>
        /// 获取赠送消费类型
        /// </summary>
        /// <returns></returns>
        public List<PromotionOmType> GetPromotionOmType()
        {
            // Gives every promotion and consumption type pair with no filter; these link to the
            // promotions above through PromotionNo.
            var retList = GetDataSource<List<PromotionOmType>>("SELECT PromotionNo,TypeNo FROM selrofen_bt_promotion_type ");
            retList.ForEach(item =>
            {
                item.BranchNo = ClientContext.Current.BranchNo;
                item.ShopId = ClientContext.Current.ShopId;
            });
            return retList;
        }
        /// <summary>
        /// 获取促销信息
        /// </summary>
        /// <returns></returns>
        public List<PromotionPro> GetPromotionPro()
        {
            // The id column is renamed IntId so that it maps to that property in the JSON mapping.
            var retList = GetDataSource<List<PromotionPro>>("SELECT  PromotionNo ,id as  IntId , Amount , Minus, ProjectNo FROM selrofen_bt_promotion_pro");
            retList.ForEach(item =>
            {
                item.BranchNo = ClientContext.Current.BranchNo;
                item.ShopId = ClientContext.Current.ShopId;
            });
            return retList;
        }
        /// <summary>
        /// 上传微商城商品属性
        /// </summary>
        /// <returns></returns>
        public List<WxSimProductAttrModel> GetWxSimProductAttr()
        {
            // Returns null rather than a list, so a caller must check before iterating.
            return null;
        }
        /// <summary>
        /// 微商城所有商品类型
        /// </summary>
        /// <returns></returns>
        public List<WxSimProductCategoryModel> GetWxSimProductCategory()
        {
            // Returns null rather than a list, so a caller must check before iterating.
            return null;
        }
        /// <summary>
        /// 上传微商城商品Spu
        /// </summary>
        /// <returns></returns>
        public List<WxSimProductSpuModel> GetWxSimProductSpu()
        {
            // Returns null rather than a list, so a caller must check before iterating.
            return null;
        }
        /// <summary>
        /// 获取菜品促销信息
        /// </summary>
        /// <returns></returns>
        public List<ItemPromotionMaster> GetItemPromotionMaster()
        {
            // Two sources are merged. Audited, unstopped promotion sheets are type 2 with base 1.
            // Gift rules from selrofen_bt_dish_present are type 1; these use the flow id, cut to 16
            // characters, as the sheet number and always count as audited and unstopped.
            string sql = @"SELECT RTRIM(ch_sheetno) SheetNo ,
                           RTRIM(ch_dishno) ItemNo,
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
                           RTRIM(ch_dishno) ItemNo ,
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

            // Column aliases, including PrompotionType as spelled, must match ItemPromotionMaster
            // property names, because GetDataSource fills the models by JSON name. UNION also
            // drops rows that are identical in every column.
            List<ItemPromotionMaster> retList = GetDataSource<List<ItemPromotionMaster>>(sql);
            retList.ForEach(item =>
            {
                item.BranchNo = ClientContext.Current.BranchNo;
                item.ShopId = ClientContext.Current.ShopId;
            });
            return retList;
        }
        /// <summary>
        /// 获取菜品促销明细信息
        /// </summary>
        /// <returns></returns>
        public List<ItemPromotionDetail> GetItemPromotionDetail()
        {
            // Three sources are merged. The first gives promotion sheet details, named from
            // v_bt_dish and limited to unstopped dishes. The second gives each gift rule's gift
            // item and spec. The third gives the gift rule detail rows from
            // cyhq_bt_dish_present_details. Gift rows use the same 16-character flow id as the
            // master query, so they link to their master rows, and their IntId is fixed at 1.
            string sql = string.Format(@"SELECT  RTRIM(ch_sheetno) SheetNo ,
                                         a.int_id IntId ,
                                         RTRIM(a.ch_dishno) ItemNo ,
                                         a.vch_spec ItemSpec ,
                                         a.num_num Num_Num ,
                                         b.vch_dishname ItemName
                                         FROM  t_bt_dish_promotion_detail a
                                         INNER JOIN v_bt_dish b ON a.ch_dishno = b.ch_dishno
                                         AND ISNULL(a.vch_spec, '') = ISNULL(b.vch_spec,'')
                                         where b.ch_stopflag='N'
                                         UNION
                                         SELECT  substr(CAST (int_flowID AS varchar),1,16) SheetNo ,
                                         1 IntId ,
                                         a.ch_presentno ItemNo ,
                                         a.vch_pre_spec ItemSpec ,
                                         a.num_num Num_Num ,
                                         b.vch_dishname ItemName
                                         FROM  selrofen_bt_dish_present a
                                         INNER JOIN v_bt_dish b ON a.ch_presentno = b.ch_dishno
                                         AND ISNULL(a.vch_pre_spec, '') = ISNULL(b.vch_spec,'')
                                         WHERE   a.num_base >= 1 and ch_state='N'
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
                                         AND ISNULL(a.vch_spec, '') = ISNULL(c.vch_spec,'')
                                         WHERE   b.num_base >= 1 and b.ch_state='N' and  c.ch_stopflag='N'");
            // ISNULL in this query is turned into COALESCE by GetDataSource before it reaches
            // PostgreSQL.
            List<ItemPromotionDetail> retList = GetDataSource<List<ItemPromotionDetail>>(sql);
            retList.ForEach(item =>
            {
                item.BranchNo = ClientContext.Current.BranchNo;
                item.ShopId = ClientContext.Current.ShopId;
            });
            return retList;

        }
        /// <summary>
        /// 获取菜品估清信息
        /// </summary>
        /// <returns></returns>
        public List<JalviNo.Dinner.SocketMiddleware.Model.ItemWarn> GetItemWarn()
        {
            string sql = string.Empty;
            List<JalviNo.Dinner.SocketMiddleware.Model.ItemWarn> retList = new List<JalviNo.Dinner.SocketMiddleware.Model.ItemWarn>();
            try
            {
                // The setting holds the last upload time. The full query sends the latest record
                // (highest flow id) of each dish and spec that ends after today 00:00:01. Normal
                // records get status 1 once sales reach the warn count, and pre-sold-out records
                // get 0. The incremental query sends only records updated since that time, and
                // normal records only once sales reach the count. For example, warn 20 with sale
                // 20 gives 20 − 20 = 0 ≥ 0, so status 1; sale 15 gives 0.
                string lastTime = ClientConfig.Current.GetSetting("UpLoad_Wct3DishWarnData");
                // Text that Convert.ToDateTime cannot parse throws into the catch below, and the
                // method returns the empty list. nowDate is the field value: UploadWran sets it
                // just before calling, and otherwise it holds the time the instance was created.
                if (string.IsNullOrEmpty(lastTime) || Convert.ToDateTime(lastTime).Date != DateTime.Now.Date)//当天首次上传估清
                {
                    //ch_state为0-预估清，为1或为空-正常估清
                    sql = string.Format(@"  SELECT  int_flowID AS flowid ,
                                                    RTRIM(ch_dishno) AS dishno ,
                                                    ISNULL(vch_spec, '') AS spec ,
                                                    CAST(ISNULL(num_sale, 0) AS INT) AS num_sale ,
                                                    CAST(ISNULL(num_warn, 0) AS INT) AS num_warn ,
                                                    dt_operdate AS warn_begin ,
                                                    dt_end AS warn_end ,
                                                    CASE WHEN ( num_sale - num_warn ) >= 0 THEN 1
                                                         ELSE 0
                                                    END AS warn_status
                                            FROM    selrofen_u_dish_warn AS a
                                            WHERE   dt_end >= '{0}'
                                                    AND ISNULL(ch_state, '1') = '1'
                                                    AND a.int_flowID IN ( SELECT    MAX(int_flowID) AS int_flowID
                                                                          FROM      selrofen_u_dish_warn
                                                                          WHERE     dt_end >= '{0}'
                                                                          GROUP BY  RTRIM(ch_dishno) ,
                                                                                    ISNULL(vch_spec, '') )
                                            UNION ALL
                                            SELECT  int_flowID AS flowid ,
                                                    RTRIM(ch_dishno) AS dishno ,
                                                    ISNULL(vch_spec, '') AS spec ,
                                                    CAST(ISNULL(num_sale, 0) AS INT) AS num_sale ,
                                                    CAST(ISNULL(num_warn, 0) AS INT) AS num_warn ,
                                                    dt_operdate AS warn_begin ,
                                                    dt_end AS warn_end ,
                                                    '0' AS warn_status
                                            FROM    selrofen_u_dish_warn AS a
                                            WHERE   dt_end >= '{0}'
                                                    AND ISNULL(ch_state, '1') = '0'
                                                    AND a.int_flowID IN ( SELECT    MAX(int_flowID) AS int_flowID
                                                                          FROM      selrofen_u_dish_warn
                                                                          WHERE     dt_end >= '{0}'
                                                                          GROUP BY  RTRIM(ch_dishno) ,
                                                                                    ISNULL(vch_spec, '') ) ", nowDate.ToString("yyyy-MM-dd 00:00:01"));
                }
                else if(!string.IsNullOrEmpty(lastTime))
                {
                    //上次上传之后有更新的估清记录
                    sql = string.Format(@"  SELECT  int_flowID AS flowid ,
                                                    RTRIM(ch_dishno) AS dishno ,
                                                    ISNULL(vch_spec, '') AS spec ,
                                                    CAST(ISNULL(num_warn, 0) AS INT) AS num_warn ,
                                                    CAST(ISNULL(num_sale, 0) AS INT) AS num_sale ,
                                                    dt_operdate AS warn_begin ,
                                                    dt_end AS warn_end ,
                                                    '1' AS warn_status
                                              FROM    selrofen_u_dish_warn AS a
                                              WHERE   dt_end >= '{1}'
                                                    AND dt_update >= '{0}'
                                                    AND (num_sale-num_warn)>=0
                                                    AND ISNULL(ch_state, '1') = '1'
                                                    AND a.int_flowID IN ( SELECT    MAX(int_flowID) AS int_flowID
                                                                          FROM      selrofen_u_dish_warn
                                                                          WHERE     dt_end >= '{1}'
                                                                          GROUP BY  RTRIM(ch_dishno) ,
                                                                                    ISNULL(vch_spec, '') )
                                              UNION ALL
                                              SELECT  int_flowID AS flowid ,
                                                      RTRIM(ch_dishno) AS dishno ,
                                                      ISNULL(vch_spec, '') AS spec ,
                                                      CAST(ISNULL(num_warn, 0) AS INT) AS num_warn ,
                                                      CAST(ISNULL(num_sale, 0) AS INT) AS num_sale ,
                                                      dt_operdate AS warn_begin ,
                                                      dt_end AS warn_end ,
                                                      '0' AS warn_status
                                              FROM    selrofen_u_dish_warn AS a
                                              WHERE   dt_end >= '{1}'
                                                    AND dt_update >= '{0}'
                                                    AND ISNULL(ch_state, '1') = '0'
                                                    AND a.int_flowID IN ( SELECT    MAX(int_flowID) AS int_flowID
                                                                          FROM      selrofen_u_dish_warn
                                                                          WHERE     dt_end >= '{1}'
                                                                          GROUP BY  RTRIM(ch_dishno) ,
                                                                                    ISNULL(vch_spec, '') )", Convert.ToDateTime(lastTime).ToString("yyyy-MM-dd HH:mm:ss"), nowDate.ToString("yyyy-MM-dd 00:00:01"));
                }

                // Each {0} slot gets the same value; in the incremental query {0} is the last
                // upload time and {1} is today's 00:00:01 from nowDate.
                retList = GetDataSource<List<JalviNo.Dinner.SocketMiddleware.Model.ItemWarn>>(sql);
                retList.ForEach(item =>
                {
                    item.BranchNo = ClientContext.Current.BranchNo;
                    item.ShopId = ClientContext.Current.ShopId;
                });

                // The time is saved only when rows came back. After an empty result the stored
                // time stays the same, and the next run queries from that older point again.
                if (retList != null && retList.Count > 0)
                {
                    // Saving nowDate minus 20 seconds makes the next incremental run overlap this
                    // one. Run at 14:00:00, it stores 13:59:40, and the next query takes dt_update
                    // ≥ 13:59:40, which catches records written just before this read.
                    // SetItemWarnState later writes nowDate itself once the server accepts ids.
                    ClientConfig.Current.SaveSetting("UpLoad_Wct3DishWarnData", nowDate.AddSeconds(-20).ToString("yyyy-MM-dd HH:mm:ss"));
                    Logger.WriteWCT3Log("######上传沽清数据！######");
                }
                return retList;
            }
            catch (Exception ex)
            {
                Logger.ErrorLog("GetItemWarn 发生异常！", ex);
            }
            return retList;
        }
        /// <summary>
        /// 更新估清状态
        /// </summary>
        /// <param name="flowId"></param>
        public void SetItemWarnState(int flowId)
        {
            try
            {
                // Flags one sold-out record as sent. The COALESCE condition leaves rows already
                // flagged 'Y' untouched. flowId is an int, so only a number is formatted into the
                // statement.
                string sql = string.Format("update selrofen_u_dish_warn set ch_typeflag = 'Y' where int_flowID={0} AND COALESCE(ch_typeflag,'') <> 'Y'", flowId, nowDate.ToString("yyyy-MM-dd HH:mm:ss"));
                using (PGSqlHelper data = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    data.ExecuteNonQuery(sql, CommandType.Text);

                    // Saved after every update. When this runs after GetItemWarn, it replaces that
                    // method's value, which was 20 seconds earlier, with nowDate.
                    ClientConfig.Current.SaveSetting("UpLoad_Wct3DishWarnData", nowDate.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            catch (Exception ex)
            {
                // A failed update is only logged, and the remaining ids in the batch are still
                // processed by the caller.
                ClientLogger.Error("微餐厅3数据下载估清状态更新", ex);
            }
        }
        /// <summary>
        /// Starts as the time the instance was created. UploadWran resets it at the start of each
        /// run, and GetItemWarn and SetItemWarnState read it for their queries and saved times.
        /// </summary>
        private DateTime nowDate = DateTime.Now;

        /// <summary>
        /// Returns at once. The work runs on a Task.Factory task, and any exception is logged
        /// inside the task rather than passed to the caller.
        /// </summary>
        public void UploadWran()
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                   
                    // Must be set before GetItemWarn so that the query cutoff, the saved upload
                    // time and the time passed to UploadData all use the same moment.
                    nowDate = DateTime.Now;
                    List<JalviNo.Dinner.SocketMiddleware.Model.ItemWarn> list = GetItemWarn();
                    // Trailing slashes are trimmed from the base address before "/api/uploaddata/"
                    // is added, so a configured address with or without a final slash gives the
                    // same path.
                    string uploadHost = JalviNoEnv.Wct_Url.TrimEnd('/') + "/api/uploaddata/";
                    // Sends in batches of 150 starting from a count of 0; the return value is the
                    // number of rows in batches the server accepted.
                    int localuploadCount = UploadData(uploadHost + "UploadItemWarn", 150, 0, list, nowDate);
                    Logger.WriteWCT3Log("上传估清数量：" + localuploadCount.ToString());
                 }
                catch (Exception ex)
                {
                    Logger.WriteWCT3Log("UploadWran 异常：" + ex.ToString());
                }
            });
        }
        /// <summary>
        /// 数据上传
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="uploadSize"></param>
        /// <param name="uploadCount"></param>
        /// <param name="list"></param>
        /// <param name="nowDate"></param>
        /// <returns></returns>
        public int UploadData<T>(string url, int uploadSize, int uploadCount, List<T> list, DateTime nowDate)
        {
            Logger.WriteWCT3Log("UploadData 上传沽清数据 WCT：" + (list == null ? "" : JsonConvert.SerializeObject(list)));
            // An empty list returns the incoming count without posting anything.
            if (list.Count == 0)
            {
                return uploadCount;
            }
            int count = 0;
            // The list is sent in slices of uploadSize. For example, 320 items with size 150 go
            // out as 150, 150 and 20, and uploadCount grows only by the rows of batches
            // the server accepted.
            while (count * uploadSize < list.Count)
            {
                // Skip and Take cut the slice for the current batch. count is raised before the
                // post, so a failed or throwing batch does not stop the loop from moving on.
                List<T> itemList = list.Skip(count * uploadSize).Take(uploadSize).ToList();
                count++;
                string data = JsonConvert.SerializeObject(itemList);
                try
                {
                    APIResult result = JalviNo.Dinner.WCT3.KZClientMiddleWare.Utility.Utils.Post<APIResult>(url, data, true);

                    // A batch the server rejects is logged with its data and not retried; its rows
                    // are not counted.
                    if (!result.State)
                    {
                        Logger.WriteWCT3Log($"UploadData url:{url} 返回：结果失败！ data:{data}");
                    }
                    else
                    {
                        // Both branches add the size of the batch actually sent: for 320 rows at
                        // 150 that is 150, 150, then 20.
                        if (itemList.Count < uploadSize)
                        {
                            uploadCount += itemList.Count;
                        }
                        else
                        {
                            uploadCount += uploadSize;
                        }
                        // result.Data is read as a JSON list of flow ids, and each one is marked
                        // through SetItemWarnState, whatever T is. If the parse throws, the catch
                        // logs it after this batch's rows were already counted.
                        JsonConvert.DeserializeObject<List<int>>(result.Data.ToString()).ForEach(i =>
                        {
                            SetItemWarnState(i);
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Logs the URL and the serialized batch along with the exception, then goes on
                    // to the next batch.
                    Logger.ErrorLog($"UploadData url:{url}, data:{data}", ex);
                }
            }
            return uploadCount;
        }

        /// <summary>
        /// 执行相关操作查询结果转化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <returns></returns>
        private T GetDataSource<T>(string sql)
        {
            // Opens a new connection for each call and closes it through using.
            try
            {
                using (PGSqlHelper data = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    //将SQLServer的函数转为PostgreSQL支持的函数
                    sql = sql.Replace("ISNULL", "COALESCE").Replace("IFNULL", "COALESCE");
                    DataTable resultTable = data.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    // Newtonsoft writes a DataTable as an array of row objects keyed by column
                    // name. Reading that array back fills T's properties by name,
                    // case-insensitively, which is why the SQL aliases follow the model property
                    // names. A null table gives a new, empty T.
                    if (resultTable != null)
                        return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(resultTable));
                    else
                        return Activator.CreateInstance<T>();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                ClientLogger.Error("微餐厅3数据下载", ex);
                // Any failure is logged in two places, and the caller gets a new instance of T, an
                // empty list for list types, so a query error cannot be told apart from a query
                // with no rows.
                return Activator.CreateInstance<T>();
            }
        }
        /// <summary>
        /// 对比日期，如果日期按照（"2017-02-04 11:58:39" > "2017-02-04 10:58:39") 即返回真，反之即为假
        /// </summary>
        /// <param name="dateStr1"></param>
        /// <param name="dateStr2"></param>
        /// <returns></returns>
        public bool CompanyDate(string dateStr1, string dateStr2)
        {
            // Convert.ToDateTime throws on text it cannot parse and turns a null string into
            // DateTime.MinValue.
            DateTime firstDate = Convert.ToDateTime(dateStr1);
            DateTime secondDate = Convert.ToDateTime(dateStr2);

            // Only a strictly later first date gives true; equal times give false.
            if (DateTime.Compare(firstDate, secondDate) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Has no body; calling it has no effect.
        /// </summary>
        public void SaveLastUpLoadTime()
        {
        }

        /// <summary>
        /// Has no body; calling it has no effect.
        /// </summary>
        public void ExecHavePriceEffect()
        {

        }

        public bool GetHavePriceEffect()
        {
            // Gives true on every call without checking anything.
            return true;
        }

        /// <summary>
        /// Has no body; calling it has no effect.
        /// </summary>
        public void DishPriceFlowEffect()
        {

        }

        /// <summary>
        /// 上传积分商城数据(同助手的 UpLoadDataMgr)
        /// </summary>
        public APIResult UploadJFSCData()
        {
            UpLoadDataMgr.UploadJFSCData();
            // Reports success once UpLoadDataMgr returns, whatever that call did. An exception
            // from it is not caught here and reaches the caller.
            return new APIResult { State = true };
        }

        /// <summary>
        /// 上传门店基础数据(同助手的 UpLoadDataMgr)
        /// </summary>
        public APIResult UploadBranchData()
        {
            UpLoadDataMgr.UploadBranchData();
            // Reports success once UpLoadDataMgr returns, whatever that call did. An exception
            // from it is not caught here and reaches the caller.
            return new APIResult { State = true };
        }

        /// <summary>
        /// 估清菜品销量查询:SQL Server 助手的存储过程 pr_wct_saledish_query,门店 PostgreSQL 没有
        /// </summary>
        public APIResult SaleDishQuery(string branchno, string vch_begin, string vch_end, string sign, string type)
        {
            // All parameters are ignored, and every call returns State false with the message that
            // the store cashier system does not support this feature.
            return new APIResult { State = false, Msg = "门店收银系统不支持此功能" };
        }
    }
}
