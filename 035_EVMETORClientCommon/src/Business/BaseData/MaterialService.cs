/*
 * Reads material master data, material series and types, dish series and stock figures from the
 * database behind a LocalRepository built from the configured item data file and password. Query
 * methods assemble SQL text, append an AND clause only for each non-blank filter, swap ifnull for
 * coalesce when ClientConfig says the store is not SQLite, and pass the text with SQLiteParameter
 * values to the repository's DatabaseHelper, which maps rows to models. The two stock lookups turn
 * a null or DBNull result into zero. Dispose releases the helper as a PGSqlHelper when the client
 * type is not "0".
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.Core;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Core.Data;
using System.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Stm;
using EVMETOR.Middleware.Models.Stm;
using System.Data.Common;
using System.Data.SQLite;
using EVMETOR.Middleware.Services.BaseData;

namespace EVMETOR.Client.Common.Business.BaseData
{
    public partial class MaterialService : IMaterialService, IDisposable
    {
        /// <summary>
        /// Shared by every method; only its DatabaseHelper is used, both for queries and in
        /// Dispose.
        /// </summary>
        IRepository<Material> _materialRepository = null;

        public MaterialService()
        {
            // The file path and password are read from ClientConfig.Current once, here, and each
            // instance opens its own repository with them.
            _materialRepository = new LocalRepository<Material>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }
        #region IMaterialService 成员


        public System.Data.DataTable GetPurPricePart(string MaterialScope, string branchNo)
        {
            return null;
        }


        /// <summary>
        /// Returns non-stopped materials with their unit, purchase unit, distribution unit, series
        /// and type names; seriesNo and typeNo must match exactly, and condiction is tested with
        /// LIKE against material number, sub number and spell. No wildcards are added, so
        /// condiction "AB%" matches material number "AB01", while "AB" matches only a value equal
        /// to "AB".
        /// </summary>
        public System.Collections.Generic.IList<MaterialModel> QueryMaterial(string seriesNo, string typeNo, string condiction, string branchNo, bool isSelectByMaterialNo = false, string providerNo = "", string priceFlag1 = "", string priceFlag2 = "", bool showAllMaterial = true)
        {
            StringBuilder strSql = new StringBuilder();
            // Every join compares trim() of both sides so padded codes still match, and LEFT JOIN
            // keeps a material whose unit, series or type has no row, leaving that name NULL.
            // ifnull makes a missing spec add nothing, since NULL joined with || would make the
            // whole MaterialName NULL. Rows whose ch_stopflag is NULL also drop out, because NULL
            // <> 'Y' is not true.
            strSql.Append(@"  SELECT    
                        t_stbr_material.ch_materialno AS MaterialNo,
                        t_stbr_material.vch_subno AS Subno,
                        t_stbr_material.vch_materialname || ifnull(t_stbr_material.vch_spec,'') AS MaterialName,
                        t_stbr_material.ch_material_unitno AS MaterialUnitNo,
			                        a.vch_material_unitname AS MaterialUnitName,		--单位
            u.vch_material_unitname AS PurUnitName,		--采购单位
   t_stbr_material.ch_material_stock_unitno AS MaterialStockUnitNo,		--采购单位
 t_stbr_material.num_material_unit_rate as MaterialUnitRate,
                        t_stbr_material.ch_material_typeno AS MaterialTypeNo,
			                        y.vch_material_typename AS MaterialTypeName,
                        t_stbr_material.ch_material_seriesno AS MaterialSeriesNo,
			                        x.vch_material_seriesname AS MaterialSeriesName,
                        t_stbr_material.vch_spell AS Spell,
                        t_stbr_material.ch_store2_flag AS Store2Flag,
                        t_stbr_material.ch_auto_subtract AS AutoSubtract,
                        t_stbr_material.ch_half AS Half,
                        t_stbr_material.ch_stopflag AS StopFlag,
                        t_stbr_material.ch_downflag AS DownFlag,
                        t_stbr_material.ch_stock AS Stock,
                        t_stbr_material.ch_send_unitno AS DistributionUnitNo,
			                        b.vch_material_unitname AS DistributionUnitName,
                        t_stbr_material.vch_spec AS Spec,
                        t_stbr_material.num_price AS Price,
                        t_stbr_material.ch_transflag AS TransFlag
              FROM      t_stbr_material
              LEFT JOIN t_stbr_material_unit a ON trim(t_stbr_material.ch_material_unitno) = trim(a.ch_material_unitno)
             LEFT JOIN t_stbr_material_unit u ON trim(t_stbr_material.ch_material_stock_unitno) = trim(u.ch_material_unitno)
              LEFT JOIN t_stbr_material_unit b ON trim(t_stbr_material.ch_send_unitno) = trim(b.ch_material_unitno)
              LEFT JOIN t_stbr_material_series x ON trim(t_stbr_material.ch_material_seriesno) = trim(x.ch_material_seriesno)
              LEFT JOIN t_stbr_material_type y ON trim(t_stbr_material.ch_material_typeno) = trim(y.ch_material_typeno)
              WHERE     t_stbr_material.ch_stopflag <> 'Y'  ");

            // The base text ends in spaces and each appended clause ends in a space and a line
            // break, so conditions never run into the previous token.
            if (!string.IsNullOrWhiteSpace(seriesNo))
            {
                strSql.AppendLine("AND t_stbr_material.ch_material_seriesno = @ch_material_seriesno ");
            }

            if (!string.IsNullOrWhiteSpace(typeNo))
            {
                strSql.AppendLine("AND t_stbr_material.ch_material_typeno = @ch_material_typeno ");
            }

            if (!string.IsNullOrWhiteSpace(condiction))
            {
                // The same @No parameter appears three times, so one value filters all three
                // columns joined by OR.
                strSql.AppendLine("AND (t_stbr_material.ch_materialno LIKE @No OR t_stbr_material.vch_subno LIKE @No OR t_stbr_material.vch_spell LIKE @No) ");
            }
            // StringBuilder.Replace rewrites every lowercase ifnull in the finished text; with two
            // arguments coalesce gives the same result.
            if (!ClientConfig.Current.IsSqlite)
            {
                strSql = strSql.Replace("ifnull", "coalesce");
            }
            try
            {
                // All three parameters are bound on every call, whether or not their clause was
                // appended, as ANSI strings declared with sizes 30, 30 and 200.
                var data = _materialRepository.DatabaseHelper.ExecuteQueryAsList<MaterialModel>(strSql.ToString(), System.Data.CommandType.Text,
                new SQLiteParameter("@ch_material_seriesno", seriesNo) { DbType = DbType.AnsiString, Size = 30 },
                new SQLiteParameter("@ch_material_typeno", typeNo) { DbType = DbType.AnsiString, Size = 30 },
                new SQLiteParameter("@No", condiction) { DbType = DbType.AnsiString, Size = 200 }
                );
                return data;
            }
            catch (Exception ex)
            {
                // Any query failure is passed on to the caller with its original cause.
                throw;
            }
        }
        /// <summary>
        /// 获取物料系列
        /// </summary>
        public IList<MaterialSeriesModel> GetMaterialSeries()
        {
            // Flattens two levels into one list: series rows carry a NULL ParentNo, while each
            // type row carries its series number as ParentNo, so the level of a row can be told
            // from ParentNo alone. UNION ALL keeps every row, including a type whose number equals
            // a series number.
            string strSql = @"
            SELECT  ch_material_seriesno AS No,
                    vch_material_seriesname AS Name,
                    NULL AS ParentNo 
            FROM t_stbr_material_series
            UNION ALL
            SELECT  ch_material_typeno AS No ,
                    vch_material_typename AS Name ,
                    ch_material_seriesno AS ParentNo  
            FROM t_stbr_material_type";

            IList<MaterialSeriesModel> listMaterial_Type = _materialRepository.DatabaseHelper.ExecuteQueryAsList<MaterialSeriesModel>(strSql, System.Data.CommandType.Text);
            return listMaterial_Type;
        }


        /// <summary>
        /// 检查盘点时使用
        /// </summary>
        public IList<MaterialModel> QueryMaterialCouldCheck(string seriesNo, string typeNo, string condiction, string deptNo)
        {
            // Same filters and columns as QueryMaterial minus the purchase-unit ones, but joins
            // compare codes without trim(), and any material already on a check detail whose
            // master (same check number and branch) has state 'N' and department deptNo is left
            // out. Example: material M1 on an open 'N' check for department 01 is hidden when
            // deptNo is 01 and shown when it is 02.
            var strSql = new StringBuilder();

            // The subquery's WHERE on b.ch_state and b.ch_deptno discards detail rows that have no
            // matching master, so the LEFT JOIN there behaves as an inner join.
            strSql.Append(@"  SELECT    
                        t_stbr_material.ch_materialno AS MaterialNo,
                        t_stbr_material.vch_subno AS Subno,
                        t_stbr_material.vch_materialname || ifnull(t_stbr_material.vch_spec,'') AS MaterialName,
                        t_stbr_material.ch_material_unitno AS MaterialUnitNo,
			                        a.vch_material_unitname AS MaterialUnitName,		--单位
                        t_stbr_material.ch_material_typeno AS MaterialTypeNo,
			                        y.vch_material_typename AS MaterialTypeName,
                        t_stbr_material.ch_material_seriesno AS MaterialSeriesNo,
                        x.vch_material_seriesname AS MaterialSeriesName,
                        t_stbr_material.vch_spell AS Spell,
                        t_stbr_material.ch_store2_flag AS Store2Flag,
                        t_stbr_material.ch_auto_subtract AS AutoSubtract,
                        t_stbr_material.ch_half AS Half,
                        t_stbr_material.ch_stopflag AS StopFlag,
                        t_stbr_material.ch_downflag AS DownFlag,
                        t_stbr_material.ch_stock AS Stock,
                        t_stbr_material.ch_send_unitno AS DistributionUnitNo,
			                        b.vch_material_unitname AS DistributionUnitName,
                        t_stbr_material.vch_spec AS Spec,
                        t_stbr_material.num_price AS Price,
                        t_stbr_material.ch_transflag AS TransFlag
              FROM      t_stbr_material
              LEFT JOIN t_stbr_material_unit a ON t_stbr_material.ch_material_unitno = a.ch_material_unitno
              LEFT JOIN t_stbr_material_unit b ON t_stbr_material.ch_send_unitno = b.ch_material_unitno
              LEFT JOIN t_stbr_material_series x ON t_stbr_material.ch_material_seriesno = x.ch_material_seriesno
              LEFT JOIN t_stbr_material_type y ON t_stbr_material.ch_material_typeno = y.ch_material_typeno
              WHERE     t_stbr_material.ch_stopflag <> 'Y' 
              AND t_stbr_material.ch_materialno NOT IN
              (
				  SELECT a.ch_materialno FROM t_st_pd_detail a
				  LEFT JOIN t_st_pd_master b ON a.ch_checkno=b.ch_checkno AND a.ch_branchno=b.ch_branchno
				  WHERE b.ch_state='N' AND b.ch_deptno=@deptno
              )  ");

            if (!string.IsNullOrWhiteSpace(seriesNo))
            {
                strSql.AppendLine("AND t_stbr_material.ch_material_seriesno = @ch_material_seriesno ");
            }

            if (!string.IsNullOrWhiteSpace(typeNo))
            {
                strSql.AppendLine("AND t_stbr_material.ch_material_typeno = @ch_material_typeno ");
            }

            if (!string.IsNullOrWhiteSpace(condiction))
            {
                strSql.AppendLine("AND (t_stbr_material.ch_materialno LIKE @No OR t_stbr_material.vch_subno LIKE @No OR t_stbr_material.vch_spell LIKE @No) ");

            }

            if (!ClientConfig.Current.IsSqlite)
            {
                strSql = strSql.Replace("ifnull", "coalesce");
            }

            // @deptno is always needed by the base query; the other three parameters are bound
            // whether or not their clauses were appended.
            var data = _materialRepository.DatabaseHelper.ExecuteQueryAsList<MaterialModel>(strSql.ToString(), System.Data.CommandType.Text,
                            new SQLiteParameter("@ch_material_seriesno", seriesNo) { DbType = DbType.AnsiString, Size = 30 },
                new SQLiteParameter("@ch_material_typeno", typeNo) { DbType = DbType.AnsiString, Size = 30 },
                new SQLiteParameter("@No", condiction) { DbType = DbType.AnsiString, Size = 200 },
                new SQLiteParameter("@deptno", deptNo) { DbType = DbType.AnsiString, Size = 30 }
            );

            return data;
        }

        public EVMETOR.Middleware.Models.BaseData.MaterialModel GetMaterialByNo(string materialNo)
        {
            // Both the stored number and the argument are trimmed, so "M01  " and " M01" find the
            // same row; a null materialNo throws before the query runs.
            var sql = @"select * from t_stbr_material where trim(ch_materialno)=@ch_materialno";
            // SingleOrDefault yields null when no row matches and throws when more than one row
            // has the same trimmed number.
            var material = _materialRepository.DatabaseHelper.ExecuteQueryAsList<Material>(sql, System.Data.CommandType.Text,
                new SQLiteParameter("@ch_materialno", materialNo.Trim()) { DbType = DbType.AnsiString }
            ).SingleOrDefault();

            // The row is read as the Material entity and converted with AutoMapper's static
            // Mapper, which must already hold a Material-to-MaterialModel map.
            MaterialModel model = Mapper.Map<MaterialModel>(material);
            return model;
        }



        public decimal GetStockQty(string branchNo, string materialNo, string deptNO)
        {
            // Reads the quantity for department '00' at the given branch; a null or DBNull result
            // becomes 0, and any other value goes through Convert.ToDecimal, so a stored 12.5
            // returns 12.5m.
            var sql = @"SELECT num_num FROM dbo.t_hq_material_num WHERE ch_branchno=@ch_branchno AND ch_deptno='00' AND ch_materialno=@ch_materialno";
            var num = _materialRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, System.Data.CommandType.Text,
                new SQLiteParameter("@ch_branchno", branchNo) { DbType = DbType.AnsiString },
                new SQLiteParameter("@ch_materialno", materialNo) { DbType = DbType.AnsiString }
            );

            return num == null || num == DBNull.Value ? decimal.Zero : Convert.ToDecimal(num);
        }

        public decimal GetStockPrice(string branchNo, string materialNo)
        {
            // Same lookup and zero rule as GetStockQty, reading cost_price instead of num_num.
            var sql = @"SELECT cost_price FROM t_hq_material_num WHERE ch_branchno=@ch_branchno AND ch_deptno='00' AND ch_materialno=@ch_materialno";
            var num = _materialRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, System.Data.CommandType.Text,
                new SQLiteParameter("@ch_branchno", branchNo) { DbType = DbType.AnsiString },
                new SQLiteParameter("@ch_materialno", materialNo) { DbType = DbType.AnsiString }
            );

            return num == null || num == DBNull.Value ? decimal.Zero : Convert.ToDecimal(num);
        }

        /// <summary>
        /// 获取菜品系列
        /// </summary>
        public IList<DishSeriesModel> GetDishSeries()
        {
            // Series rows get a NULL ParentNo and empty LablePrint and TokenFlag, while each type
            // row points to its series and carries its own label-print and token flags; the
            // commented-out columns inside the SQL text are ignored by the database.
            string strSql = @"SELECT  ch_seriesno AS ChSeriesno,
                        vch_seriesname AS VchSeriesname, NULL AS ParentNo, '' AS LablePrint, '' AS TokenFlag 
                FROM selrofen_bt_dish_series
                UNION ALL
                SELECT  ch_typeno AS ChSeriesno,
                        vch_typename AS VchSeriesname,
                        ch_seriesno AS ParentNo,
                        --ch_giftflag ,
                        --num_giftunit ,
                        --num_giftamount ,
                        ch_labelprint_flag  AS LablePrint,
                        ch_tokenflag AS TokenFlag
                        --,vch_picname ,ch_order
                         FROM selrofen_bt_dish_type";

            IList<DishSeriesModel> data = _materialRepository.DatabaseHelper.ExecuteQueryAsList<DishSeriesModel>(strSql, System.Data.CommandType.Text);
            return data;
        }


        public IList<MaterialModel> GetMaterialDataZB(IList<MaterialModel> materialData, string providerNo, string branchNo)
        {
            return materialData;
        }

        public string GetStockPriceState()
        {
            return "1";
        }

        public IList<VoucherPurDetailModel> GetMaterialDataZBE(IList<VoucherPurDetailModel> materialData, string providerNo, string branchNo)
        {
            return materialData;
        }

        public IList<VoucherPurDetailModel> GetMaterialDataZBSetP(IList<VoucherPurDetailModel> materialData, string providerNo, string branchNo)
        {
            return materialData;
        }

        public void Dispose()
        {
            // The helper is disposed, cast as PGSqlHelper, only for a client type other than "0";
            // for "0" nothing is released here.
            if (ClientConfig.Current.ClientType != "0")
            {
                var dbHelper = _materialRepository.DatabaseHelper as PGSqlHelper;
                dbHelper.Dispose();
            }
        }
        #endregion
    }
}
