/*
 * Reads and writes the links between dishes and their memo or material codes in the
 * selrofen_cp_dish_memo table, through a repository created in the constructor from the client's
 * item data file and local database password. GetDataByDishNo queries by dish number and maps the
 * rows to models with AutoMapper. Add checks each model against the dish, memo and material
 * tables, skips links already stored, and inserts the rest in one call. Delete removes one exact
 * link, and Save replaces every link of a dish with a delete followed by one insert per model,
 * handed over together.
 */
using AutoMapper;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.PGSQLServer;

namespace EVMETOR.Client.Common.Business.Pos
{
    public class CpDishMemoService : ICpDishMemoService
    {
        private IRepository<CpDishMemo> _cpDishMemoRepository = null;



        public CpDishMemoService()
        {
            _cpDishMemoRepository = new LocalRepository<CpDishMemo>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        public IList<CpDishMemoModel> GetDataByDishNo(string dishNo)
        {
            // The column is trimmed, so stored values with trailing spaces still match; the dishNo
            // argument itself is not trimmed.
            string sql = "SELECT * FROM selrofen_cp_dish_memo where trim(ch_dishno) = @DishNo";
            DbParameter[] parameters = new DbParameter[] { new NpgsqlParameter("@DishNo", dishNo) };
            var result = _cpDishMemoRepository.DatabaseHelper.ExecuteQueryAsList<CpDishMemo>(sql, CommandType.Text, parameters);

            return Mapper.Map<IList<CpDishMemoModel>>(result);
        }

        public void Add(IList<CpDishMemoModel> data)
        {

            List<BaseEntity> entities = new List<BaseEntity>();
            foreach (CpDishMemoModel model in data)
            {
                // The checks run for every model before anything is written, so one bad model
                // throws and nothing from the list is inserted.
                int flag = checkExist(model.ChDishno, model.ChMemono);
                if (flag == 1)
                {
                    throw new DataException("品项已被删除，请确认!");
                }
                else if (flag == 2)
                {
                    throw new DataException("存在 做法/加料 已被删除，请重新添加做法/加料!");
                }
                // A link already stored with the same dish number, memo text and memo number is
                // skipped rather than duplicated.
                if (Exist(model))
                {
                    continue;
                }
                
                var entity = Mapper.Map<CpDishMemo>(model);
                entities.Add(entity);
            }
            // The insert runs only after the whole list has passed the checks.
            _cpDishMemoRepository.Insert(entities);
        }

        private bool Exist(CpDishMemoModel model)
        {
            // All three columns must match exactly, without trimming, for a row to count as a
            // duplicate.
            string sql = "SELECT ch_dishno as DishNo,vch_memo as Memo,num_price as Price,ch_memono as MemoNo FROM selrofen_cp_dish_memo WHERE ch_dishno = @ch_dishno AND vch_memo = @vch_memo AND ch_memono = @ch_memono";
            // Null model fields are sent as empty strings, so they match only stored empty
            // strings.
            DbParameter[] parameters = new DbParameter[] {
                new NpgsqlParameter("@ch_dishno", model.ChDishno ?? string.Empty),
                new NpgsqlParameter("@vch_memo", model.VchMemo ?? string.Empty),
                new NpgsqlParameter("@ch_memono", model.ChMemono ?? string.Empty)};
            var result = _cpDishMemoRepository.DatabaseHelper.ExecuteQueryAsList<CpDishMemoModel>(sql, CommandType.Text, parameters);
            return result.Count > 0;
        }

        /// <summary>
        /// 检查菜品基础信息和做法,加料 基础信息是否存在
        /// </summary>
        /// <param name="dishNO"></param>
        /// <param name="memoNO"></param>
        /// <returns>基础信息和做法,加料都存在返回0
        /// 基础信息存在,做法加料不存在返回2
        /// 基础信息不存在返回1
        /// </returns>
        private int checkExist(string dishNO,string memoNO)
        {
            // Any failure in the check (query error, missing result table) is passed on to the
            // caller, so Add stops before inserting anything.
            try
            {
                // The two statements return two result tables. The second counts distinct codes
                // across memo and material through UNION, so a code found in both tables counts
                // once. For example, a dish that exists plus a code found only in
                // selrofen_cp_material gives counts 1 and 1, and the method returns 0.
                string sql = "SELECT COUNT(0) FROM selrofen_bt_dish WHERE ch_dishno=@dishNO; " +
                             " SELECT COUNT(0) FROM(" +
                             " SELECT ch_no FROM selrofen_cp_memo WHERE ch_no=@memoNO" +
                             " UNION SELECT ch_no FROM selrofen_cp_material WHERE ch_no=@memoNO)A";
                DataSet ds = _cpDishMemoRepository.DatabaseHelper.ExecuteQueryAsDataSet(sql, CommandType.Text, new DbParameter[] {
                    new NpgsqlParameter("@dishNO",dishNO),new NpgsqlParameter("@memoNO",memoNO)});
                // Each count is read from the first row and column of its table and converted with
                // TryConvert<int>; only a value above zero passes.
                if (ds.Tables[0]!=null && ds.Tables[0].Rows[0][0].ToString().TryConvert<int>()>0)
                {
                    if (ds.Tables[1] != null && ds.Tables[1].Rows[0][0].ToString().TryConvert<int>() > 0)
                    {
                        return 0;
                    }
                    else
                        return 2;
                }
                return 1;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void Delete(CpDishMemoModel model)
        {
            // Only the row matching all three fields of the model is removed; model values are
            // passed as given, with no null substitution.
            string sql = "DELETE FROM selrofen_cp_dish_memo WHERE ch_dishno = @ch_dishno AND vch_memo = @vch_memo AND ch_memono = @ch_memono";
            var paramerter = new DbParameter[] { 
                new NpgsqlParameter("@ch_dishno", model.ChDishno),
                new NpgsqlParameter("@vch_memo", model.VchMemo),
                new NpgsqlParameter("@ch_memono", model.ChMemono)};

            _cpDishMemoRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text, paramerter);
        }

        public void Save(string dishNo, IList<CpDishMemoModel> data)
        {
            // Each statement's SQL text is its dictionary key, paired with that statement's
            // parameters.
            IDictionary<string, DbParameter[]> paramerDict = new Dictionary<string, DbParameter[]>();

            // The delete clears every stored link of the dish and is added first, ahead of the
            // inserts.
            string deleteSql = "DELETE FROM selrofen_cp_dish_memo WHERE ch_dishno = @ch_dishno";
            paramerDict.Add(deleteSql, new DbParameter[] { new NpgsqlParameter("@ch_dishno", dishNo) });
            // The index suffix keeps each insert's SQL text and parameter names unique; the second
            // model, for example, uses @ch_dishno_1.
            int index = 0;
            foreach (CpDishMemoModel model in data)
            {
                string insert = string.Format("INSERT INTO selrofen_cp_dish_memo(ch_dishno,vch_memo,num_price,ch_memono,ch_type)" +
                        "VALUES(@ch_dishno_{0},@vch_memo_{0},@num_price_{0},@ch_memono_{0},@ch_type_{0})", index.ToString());
                var parameters = new DbParameter[] { 
                    new NpgsqlParameter("@ch_dishno_" + index.ToString(), model.ChDishno),
                    new NpgsqlParameter("@vch_memo_" + index.ToString(), model.VchMemo),
                    new NpgsqlParameter("@num_price_" + index.ToString(), model.NumPrice),
                    new NpgsqlParameter("@ch_memono_" + index.ToString(), model.ChMemono),
                    new NpgsqlParameter("@ch_type_" + index.ToString(), model.Type)
                };
                paramerDict.Add(insert, parameters);
                index++;
            }

            _cpDishMemoRepository.DatabaseHelper.ExecuteNonQuery(paramerDict);
        }

    }
}
