/*
 * Reads dish category data for the client from the local item data file through a single
 * LocalRepository<DishSeries>, which the constructor opens with ClientConfig.Current.ItemDataFile
 * and LoalDbPassword. Each query is raw SQL run on the repository's DatabaseHelper, and columns
 * map onto DishSeriesModel by alias, so every alias must match a model property name.
 * Sub-categories come from selrofen_bt_dish_type and top-level categories from
 * selrofen_bt_dish_series. Some queries merge both into one flat list linked through ParentNo.
 * Dispose releases the helper as a PGSqlHelper only when ClientType is not "0".
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using AutoMapper;
using EVMETOR.Middleware.Services.BaseData;
using System.Data;
using EVMETOR.Middleware.Entities.BaseData;
using System.Linq;
using EVMETOR.Client.Common.Business.BaseData;
using System;
using EVMETOR.Core;

namespace EVMETOR.Client.Common.Business.BaseData
{
    public class ClsService : IClsService, IDisposable
    {
        /// <summary>
        /// Every query in the class shares this repository, but only its DatabaseHelper is used, so
        /// the DishSeries type argument does not shape any result here.
        /// </summary>
        IRepository<DishSeries> _dishSeriesRepository = null;

        public ClsService()
        {
            _dishSeriesRepository = new LocalRepository<DishSeries>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }
        /// <summary>
        /// 获取大类
        /// </summary>
        /// <returns></returns>
        public IList<DishSeriesModel> GetDishSeries()
        {
            // Returns sub-categories and top-level categories in one list. Type rows carry their
            // series number in ParentNo, while series rows have a NULL ParentNo, so a caller can
            // pick out the roots by their null parent. A missing gift flag on a type defaults to
            // 'N'. UNION ALL keeps every row, so a type and a series that share a number both
            // appear. Both branches must keep the same column count and order.
            var sql = @"SELECT  ch_typeno AS ChSeriesno,
                        vch_typename AS VchSeriesname,
                        ch_seriesno AS ParentNo,
                        ifnull(ch_giftflag,'N') AS ChGiftflag,
                        num_giftunit AS NumGiftunit,
                        num_giftamount AS NumGiftamount,
                        ch_labelprint_flag  AS LablePrint,
                        ch_tokenflag AS TokenFlag
                        --,vch_picname ,ch_order
                         FROM selrofen_bt_dish_type
                UNION ALL
                        SELECT  ch_seriesno AS ChSeriesno,
                        vch_seriesname AS VchSeriesname, NULL AS ParentNo, NULL AS ChGiftflag, NULL AS NumGiftunit, NULL AS NumGiftamount, '' AS LablePrint, '' AS TokenFlag 
                FROM selrofen_bt_dish_series";
            // ifnull is SQLite syntax, so for any other backend it is replaced in the text with
            // the standard coalesce. Replace hits every occurrence of the substring in the
            // statement.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }

            var result = _dishSeriesRepository.DatabaseHelper.ExecuteQueryAsList<DishSeriesModel>(sql, CommandType.Text);
            return result;
        }
        /// <summary>
        /// Unlike the other queries, this one swallows any exception and returns an empty list, so
        /// a caller cannot tell a failed read from a table with no series.
        /// </summary>
        public IList<DishSeriesModel> GetDishBigSeries()
        {
            try
            {
                var sql = @"SELECT  ch_seriesno    AS ChSeriesno,
                                vch_seriesname AS VchSeriesname
                        FROM selrofen_bt_dish_series";
                var result = _dishSeriesRepository.DatabaseHelper.ExecuteQueryAsList<DishSeriesModel>(sql, CommandType.Text);
                return result;
            }
            catch (Exception)
            {
                return new List<DishSeriesModel>();
            }
        }
        /// <summary>
        /// 获取营业点大类
        /// </summary>
        /// <returns></returns>
        public IList<DishSeriesModel> GetPositionSeries()
        {
            // Reads top-level series only. It uses the same placeholder columns as the series half
            // of GetDishSeries, so each row looks like a root with a null ParentNo and empty
            // LablePrint and TokenFlag.
            var sql = @"   SELECT   ch_seriesno AS ChSeriesno,
                                    vch_seriesname AS VchSeriesname,NULL AS ParentNo, '' AS LablePrint, '' AS TokenFlag 
                           FROM     selrofen_bt_dish_series";
            var result = _dishSeriesRepository.DatabaseHelper.ExecuteQueryAsList<DishSeriesModel>(sql, CommandType.Text);
            return result;
        }
        /// <summary>
        /// 获取营业点小类
        /// </summary>
        /// <returns></returns>
        public IList<DishSeriesModel> GetPositionType()
        {
            // Reads sub-categories only, with ParentNo set to the owning series number and empty
            // label and token flags.
            var sql = @"SELECT ch_typeno AS ChSeriesno,vch_typename AS VchSeriesname,ch_seriesno AS ParentNo, '' AS LablePrint, '' AS TokenFlag FROM   selrofen_bt_dish_type";
            var result = _dishSeriesRepository.DatabaseHelper.ExecuteQueryAsList<DishSeriesModel>(sql, CommandType.Text);
            return result;
        }

        /// <summary>
        /// 获取赠送的类别
        /// </summary>
        /// <returns></returns>
        public List<DishSeriesModel> GetGiftSeries()
        {
            // A type qualifies only with ch_giftflag 'Y' and a positive num_giftamount. A NULL
            // gift flag or amount drops the row, because comparisons with NULL are not true.
            var sql = @"
                SELECT  ch_typeno AS ChSeriesno,
                        vch_typename AS VchSeriesname,
                        ch_seriesno AS ParentNo,
                        ch_giftflag as ChGiftflag ,
                        num_giftunit as NumGiftunit,
                        num_giftamount as NumGiftamount,
                        ch_labelprint_flag as LablePrint,
                        ch_tokenflag as TokenFlag
                         FROM selrofen_bt_dish_type Where ch_giftflag = 'Y' AND num_giftamount > 0 ";
            IList<DishSeriesModel> lstDataDishSeriesModel = _dishSeriesRepository.DatabaseHelper.ExecuteQueryAsList<DishSeriesModel>(sql, CommandType.Text);
            // Returns null rather than an empty list when nothing qualifies, so callers must
            // null-check. Otherwise the rows are turned into a List to match the return type.
            if (lstDataDishSeriesModel == null || lstDataDishSeriesModel.Count == 0) return null;
            return lstDataDishSeriesModel.ToList();
        }

        public void Dispose()
        {
            // The helper is disposed, through a cast to PGSqlHelper, only when ClientType is not
            // "0". For client type "0", Dispose releases nothing.
            if (ClientConfig.Current.ClientType != "0")
            {
                (_dishSeriesRepository.DatabaseHelper as EVMETOR.Middleware.Data.PGSqlHelper).Dispose();
            }

        }
    }
}
