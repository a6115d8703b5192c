/*
 * Looks up the add-on-price promotions that ordering a given dish and spec unlocks, reading the
 * local item database with PostgreSQL or SQLite SQL chosen by ClientConfig.Current.IsSqlite. Each
 * result row is one offered item from a promotion sheet that is approved, not stopped, keyed to
 * the ordered dish, open to the ordered spec and enabled for today's weekday. The row carries the
 * extra amount, quantity, prices and a display text. Rows come back as a DataTable, are converted
 * to DishPromotionDetailModel, and are then kept only inside their date range and daily time
 * window.
 */
using Npgsql;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 品项特价服务类
    /// </summary>
    public class DishPromotionMasterService : IDishPromotionMasterService
    {
        private IRepository<DishPromotionMaster> _masterRepository = null;
        private CommonService _commonService = null;
        public DishPromotionMasterService()
        {
            _commonService = new CommonService();
            _masterRepository = new LocalRepository<DishPromotionMaster>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }
        /// <summary>
        /// 获取品项特价明细
        /// </summary>
        /// <param name="dishno">品项编号</param>
        /// <param name="spec">规格</param>
        /// <returns></returns>
        public IList<DishPromotionDetailModel> GetDishPromotionDetail(string dishno,string spec)
        {
            // A null or empty dish number returns null, not an empty list. A null spec is sent as
            // an empty string, so it then matches only promotions that apply to every spec.
            if (string.IsNullOrEmpty(dishno)) return null;
            string sql = string.Empty;
            DbParameter[] dbParameters = null;
            // Both branches run the same query. In it, a is the promotion sheet, b its offered
            // items, c the offered item's dish and d that item's spec price. Although c is
            // left-joined, the upper(c.ch_stopflag) = 'N' test drops items whose dish is missing
            // or stopped, in either letter case. A sheet with a null or blank vch_spec applies to
            // every ordered spec; otherwise its trimmed spec must equal @vch_spec. DISTINCT
            // removes duplicate rows the joins can produce.
            if (!ClientConfig.Current.IsSqlite)
            {
                // OrgPrice is the dish's own c.num_price1 when the offered item's spec equals the
                // dish's default spec (trimmed, null as empty), and otherwise the spec price
                // d.num_price1. For example, an item with spec '' on a dish whose spec is '' takes
                // c's price, while spec 'Large' takes the 'Large' row's price, or null if that row
                // is missing. Memo builds the shown text from the extra amount, quantity, dish
                // name, the spec in parentheses when non-blank, and that price in square brackets
                // with null as 0. SpecPrice is always d's price or 0.
                sql = @"SELECT DISTINCT COALESCE(d.num_price1,0) as SpecPrice,a.ch_sheetno as Sheetno,
                                    trim(b.ch_dishno) as Dishno,        
                                    a.num_amt as NumAmt ,
                                    b.num_num as Num
                                    ,a.dt_begintime as Begintime,a.dt_endtime as Endtime,a.dt_begin as BeginDate,a.dt_end as EndDate,
                                    --cast(strftime('%Y-%m-%d','now','localtime') as datetime) as LocalDate,
                                    --date('now','localtime') as LocalDate,
                                    c.vch_spell as DishSpell,   
                                    '加' || cast(a.num_amt as VARCHAR(10)) || '元即购' || cast(b.num_num as VARCHAR(10)) ||
                                    '份' || c.vch_dishname || CASE WHEN b.vch_spec IS NULL
                                                  OR trim(b.vch_spec) = '' THEN ''
                                              ELSE '(' || b.vch_spec || ')'
                                    END  || '[' ||
                                    
                                    cast( case when trim(COALESCE(b.vch_spec,'')) = trim(COALESCE(c.vch_spec,''))
                                                                         then COALESCE(c.num_price1,0) else COALESCE(d.num_price1,0) end  as varchar(10)) || ']' as Memo,                                    
                                    case when trim(COALESCE(b.vch_spec,'')) = trim(COALESCE(c.vch_spec,'')) then c.num_price1 else d.num_price1 end as OrgPrice,
                                    c.ch_suitflag as ChSuitflag,
                                    COALESCE(b.vch_spec,'') as Spec
                            FROM    t_bt_dish_promotion_master a 
                                    left join t_bt_dish_promotion_detail b on a.ch_sheetno = b.ch_sheetno
                                    left join selrofen_bt_dish c on trim(b.ch_dishno) = trim(c.ch_dishno)                             
                                    left join selrofen_bt_dish_spec d on trim(b.vch_spec)=trim(d.vch_spec) and trim(c.ch_dishno) = trim(d.ch_dishno) 
                            WHERE    a.ch_state = 'Y'
                                    AND a.ch_stop = 'N'
                                    AND upper(c.ch_stopflag) = 'N'
                                    AND trim(a.ch_dishno) = @ch_dishno           
                                    and (COALESCE(a.vch_spec,'')='' or trim(a.vch_spec)='' or trim(COALESCE(a.vch_spec,''))=@vch_spec)                    
                                    AND (substring(COALESCE(ch_sun, 'N') || COALESCE(ch_mon, 'N')
                                         || COALESCE(ch_tues, 'N') || COALESCE(ch_wed, 'N')
                                         || COALESCE(ch_thurs, 'N') || COALESCE(ch_friday, 'N')
                                         || COALESCE(ch_sat, 'N') from cast(EXTRACT(DOW FROM now())+1 as int) for 1) = 'Y')  ";
                // The weekday test at the end of the query reads the character at DOW+1 of the
                // Sunday-to-Saturday flag string, null counting as 'N'; Sunday (DOW 0) reads
                // ch_sun.
                dbParameters = new DbParameter[] {
                                 new NpgsqlParameter("@ch_dishno", dishno.Trim()),
                                 new NpgsqlParameter("@vch_spec", spec == null ? "" : spec.Trim())
                         };
            }
            else
            {
                // SQLite form of the same query: ifnull for COALESCE, substr for substring, and
                // the local weekday from strftime('%w'), whose text '0'..'6' becomes a number
                // through +1.
                sql = @"SELECT DISTINCT ifnull(d.num_price1,0) as SpecPrice,a.ch_sheetno as Sheetno,
                                    trim(b.ch_dishno) as Dishno,        
                                    a.num_amt as NumAmt ,
                                    b.num_num as Num
                                    ,a.dt_begintime as Begintime,a.dt_endtime as Endtime,a.dt_begin as BeginDate,a.dt_end as EndDate,
                                    --cast(strftime('%Y-%m-%d','now','localtime') as datetime) as LocalDate,
                                    --date('now','localtime') as LocalDate,
                                    c.vch_spell as DishSpell,   
                                    '加' || cast(a.num_amt as VARCHAR(10)) || '元即购' || cast(b.num_num as VARCHAR(10)) ||
                                    '份' || c.vch_dishname || CASE WHEN b.vch_spec IS NULL
                                                  OR trim(b.vch_spec) = '' THEN ''
                                              ELSE '(' || b.vch_spec || ')'
                                    END  || '[' ||
                                    
                                    cast( case when trim(ifnull(b.vch_spec,'')) = trim(ifnull(c.vch_spec,''))
                                                                         then ifnull(c.num_price1,0) else ifnull(d.num_price1,0) end  as varchar(10)) || ']' as Memo,                                    
                                    case when trim(ifnull(b.vch_spec,'')) = trim(ifnull(c.vch_spec,'')) then c.num_price1 else d.num_price1 end as OrgPrice,
                                    c.ch_suitflag as ChSuitflag,
                                    ifnull(b.vch_spec,'') as Spec
                            FROM    t_bt_dish_promotion_master a 
                                    left join t_bt_dish_promotion_detail b on a.ch_sheetno = b.ch_sheetno
                                    left join selrofen_bt_dish c on trim(b.ch_dishno) = trim(c.ch_dishno)                             
                                    left join selrofen_bt_dish_spec d on trim(b.vch_spec)=trim(d.vch_spec) and trim(c.ch_dishno) = trim(d.ch_dishno) 
                            WHERE    a.ch_state = 'Y'
                                    AND a.ch_stop = 'N'
                                    AND upper(c.ch_stopflag) = 'N'
                                    AND trim(a.ch_dishno) = @ch_dishno           
                                    and (ifnull(a.vch_spec,'')='' or trim(a.vch_spec)='' or trim(ifnull(a.vch_spec,''))=@vch_spec)                    
                                    AND (substr(ifnull(ch_sun, 'N') || ifnull(ch_mon, 'N')
                                         || ifnull(ch_tues, 'N') || ifnull(ch_wed, 'N')
                                         || ifnull(ch_thurs, 'N') || ifnull(ch_friday, 'N')
                                         || ifnull(ch_sat, 'N'),strftime('%w','now','localtime')+1,1) = 'Y')     ";
                dbParameters = new DbParameter[] {
                                 new SQLiteParameter("@ch_dishno", dishno.Trim()),
                                 new SQLiteParameter("@vch_spec", spec == null ? "" : spec.Trim())
                         };
            }
           
            DataTable dt = _masterRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, dbParameters);

            IList<DishPromotionDetailModel> models = dt.ToList<DishPromotionDetailModel>();
            if (models != null && models.Count > 0)
            {
                // Date range and daily time window are checked against DateTime.Now in memory. A
                // sheet enabled for today's weekday therefore still yields nothing before its
                // start time or after its end time.
                models = models.Where(x => DateTime.Now.IsBetweenDate(x.BeginDate, x.EndDate) && DateTime.Now.IsBetweenTime(x.BeginTime, x.EndTime)).ToList();
            }
            return models;
        }
    }
}
