/*
 * Reads and maintains two catalogs kept in the local item database: preparation notes in
 * selrofen_cp_memo and add-ons in selrofen_cp_material, both returned as CpMemoModel rows. The two
 * list methods build one SQL string and add a type filter only when a type code is given. They map
 * columns by alias onto the model, with IsMemo set to 1 for notes and 0 for add-ons. Each add,
 * modify and delete first runs count queries as guards and throws a message exception before any
 * write when a guard fails. Only then does it run the write, whose failures are rethrown with a
 * generic save or delete message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.BaseData;
using Npgsql;
using EVMETOR.Core;

namespace EVMETOR.Client.Common.Business.BaseData
{
    /// <summary>
    /// 菜品做法及加料服务类
    /// </summary>
    public partial class CpMemoService : ICpMemoService
    {
        /// <summary>
        /// The repository typed on CpMemo supplies only its DatabaseHelper here; every query below,
        /// including those on selrofen_cp_material, runs through it against the same local database
        /// file.
        /// </summary>
        private IRepository<CpMemo> _cpMemoRepository = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CpMemoService()
        {
            // The file location and password are read from ClientConfig.Current once, when the
            // service is built, so later config changes do not reach an existing instance.
            _cpMemoRepository = new LocalRepository<CpMemo>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        /// 获取做法信息
        /// </summary>
        /// <param name="typeNo">类型编码</param>
        /// <returns>做法信息</returns>
        public IList<CpMemoModel> GetMemos(string typeNo)
        {
            // The aliases are chosen to match CpMemoModel properties, and the constant 1 AS IsMemo
            // marks every row as a note. The trailing where 1=1 lets the optional filter begin
            // with "and". The inner join leaves out any note whose type row is missing.
            var query = @"SELECT m.ch_no as ChNo,
                                  m.vch_print_memo as VchPrintMemo,
                                  m.ch_typeno as ChTypeno,
                                  m.num_price as NumPrice,
                                  m.vch_spell as VchSpell,
                                  mt.vch_typename as VchTypename,
                                  m.ch_qtyflag as ChQtyflag,
                                  m.vch_py as VchPy,
                                  1 AS IsMemo 
                            FROM selrofen_cp_memo m INNER JOIN selrofen_cp_memo_type mt ON m.ch_typeno = mt.ch_typeno where 1=1";
            var parameters = new List<DbParameter>();
            // A null or empty typeNo skips the filter and returns notes of every type. A value
            // such as "01" appends the condition and binds "01" as a parameter, so the code never
            // enters the SQL text.
            if (!string.IsNullOrEmpty(typeNo))
            {
                query += " and m.ch_typeno = @ch_typeno";
                parameters.Add(new NpgsqlParameter("@ch_typeno", typeNo));
            }
            var result = _cpMemoRepository.DatabaseHelper.ExecuteQueryAsList<CpMemoModel>(query, CommandType.Text, parameters.ToArray());
            return result;
        }

        /// <summary>
        /// 获取加料信息
        /// </summary>
        /// <param name="typeNo">类型编码</param>
        /// <returns>加料信息</returns>
        public IList<CpMemoModel> GetCps(string typeNo)
        {
            // Both inner joins drop any add-on whose type or material row is missing, so such rows
            // never appear in the list even though they still exist in selrofen_cp_material.
            var query = @"SELECT m.ch_no as ChNo,
                                  m.vch_print_memo as VchPrintMemo,
                                  m.ch_typeno as ChTypeno,
                                  m.num_price as NumPrice,
                                  m.ch_materialno as MaterialNo,
                                  mt.vch_typename as VchTypename,
                                  m.vch_py as VchPy,
                                  sm.vch_materialname as MaterialName,
                                  m.num_rate as NumRate,
                                  0 AS IsMemo 
                            FROM selrofen_cp_material m INNER JOIN selrofen_cp_material_type mt ON m.ch_typeno = mt.ch_typeno INNER JOIN t_stbr_material sm ON m.ch_materialno = sm.ch_materialno where 1=1";
            var parameters = new List<DbParameter>();
            // This is the same optional filter as in GetMemos, applied to the add-on's own type
            // code rather than a note type.
            if (!string.IsNullOrEmpty(typeNo))
            {
                query += " and m.ch_typeno = @ch_typeno";
                parameters.Add(new NpgsqlParameter("@ch_typeno", typeNo));
            }
            var result = _cpMemoRepository.DatabaseHelper.ExecuteQueryAsList<CpMemoModel>(query, CommandType.Text, parameters.ToArray());
            return result;
        }

        #region 做法信息
        /// <summary>
        /// 添加做法信息
        /// </summary>
        /// <param name="model">做法信息MODEL</param>
        public void AddMemo(CpMemoModel model)
        {
            // One query guards both keys: a match on either the trimmed stored code or the trimmed
            // stored name blocks the insert. The parameters are compared as given, so a model code
            // with surrounding spaces does not match a trimmed stored one.
            var query = "select count(1) from selrofen_cp_memo where trim(ch_no) = @ch_no or trim(vch_print_memo) = @vch_print_memo";  
            var result = _cpMemoRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_no", model.ChNo)
                , new NpgsqlParameter("@vch_print_memo", model.VchPrintMemo));
            // count(1) comes back as a single scalar and is converted with Convert.ToInt32. Any
            // count above zero, for example 1 when the code already exists, aborts with the
            // duplicate message before the insert runs.
            if (Convert.ToInt32(result) > 0)
            {
                throw new Exception("做法信息编码或名称已存在！");
            }

            try
            {
                query = @"INSERT INTO selrofen_cp_memo (ch_no ,vch_print_memo ,ch_typeno ,num_price ,vch_spell ,ch_qtyflag ,vch_py) VALUES
                            (@ch_no,@vch_print_memo,@ch_typeno,@num_price,@vch_spell,@ch_qtyflag,@vch_py)";

                // ch_qtyflag and the other fields are written exactly as the model carries them;
                // no defaults are filled in here, unlike AddCp.
                _cpMemoRepository.DatabaseHelper.ExecuteNonQuery(query, CommandType.Text
                , new NpgsqlParameter("@ch_no", model.ChNo)
                    , new NpgsqlParameter("@vch_print_memo", model.VchPrintMemo)
                    , new NpgsqlParameter("@ch_typeno", model.ChTypeno)
                    , new NpgsqlParameter("@num_price", model.NumPrice)
                    , new NpgsqlParameter("@vch_spell", model.VchSpell)
                    , new NpgsqlParameter("@ch_qtyflag", model.ChQtyflag)
                    , new NpgsqlParameter("@vch_py", model.VchPy));
            }
            catch (Exception)
            {
                // Any insert failure is replaced by a generic save message, and the caught
                // exception is not passed on as an inner exception.
                throw new Exception("保存失败！");
            }
        }
        /// <summary>
        /// 修改做法信息
        /// </summary>
        /// <param name="model">做法信息MODEL</param>
        public void ModifyMemo(CpMemoModel model)
        {
            // Only the name is checked. Another row with the same name blocks the update, while
            // the edited row itself is excluded by its ch_no, so saving a note under its current
            // name passes.
            var query = "select count(1) from selrofen_cp_memo where ch_no != @ch_no and vch_print_memo = @vch_print_memo";
            var result = _cpMemoRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_no", model.ChNo)
                , new NpgsqlParameter("@vch_print_memo", model.VchPrintMemo));
            if (Convert.ToInt32(result) > 0)
            {
                throw new Exception("做法信息编码或名称已存在！");
            }

            try
            {
                // ch_no is the key and is absent from the SET list, so a note's code cannot be
                // changed through this method, and an unknown code matches no row.
                query = @"UPDATE selrofen_cp_memo
                       SET vch_print_memo = @vch_print_memo
                          ,ch_typeno = @ch_typeno
                          ,num_price = @num_price
                          ,vch_spell = @vch_spell
                          ,ch_qtyflag = @ch_qtyflag
                          ,vch_py = @vch_py
                     WHERE trim(ch_no) = @ch_no";

                _cpMemoRepository.DatabaseHelper.ExecuteNonQuery(query, CommandType.Text
                , new NpgsqlParameter("@ch_no", model.ChNo)
                , new NpgsqlParameter("@vch_print_memo", model.VchPrintMemo)
                , new NpgsqlParameter("@ch_typeno", model.ChTypeno)
                , new NpgsqlParameter("@num_price", model.NumPrice)
                , new NpgsqlParameter("@vch_spell", model.VchSpell)
                , new NpgsqlParameter("@ch_qtyflag", model.ChQtyflag)
                , new NpgsqlParameter("@vch_py", model.VchPy));
            }
            catch (Exception)
            {
                // As in AddMemo, the update's own error is replaced by the generic save message.
                throw new Exception("保存失败！");
            }
        }
        /// <summary>
        /// 删除做法信息
        /// </summary>
        /// <param name="model">做法信息MODEL</param>
        public void DeleteMemo(CpMemoModel model)
        {
            // Existence is checked first so that a missing code gets its own message rather than
            // ending in a delete that removes nothing.
            var query = "select count(1) from selrofen_cp_memo where trim(ch_no) = @ch_no";
            var result = _cpMemoRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_no", model.ChNo));
            if (Convert.ToInt32(result) == 0)
            {
                throw new Exception("做法信息类型不存在！");
            }
            // Usage in selrofen_cp_dish_memo is told apart by ch_type; notes and add-ons share the
            // ch_memono column, so the same code may be in use as one kind and not the other.
            query = "select count(1) from selrofen_cp_dish_memo  where ch_type='做法' and ch_memono = @ch_memono";
            result = _cpMemoRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_memono", model.ChNo));
            // Any dish link of the note kind that still names this code blocks the delete, so this
            // path does not remove a note that dishes refer to.
            if (Convert.ToInt32(result) > 0)
            {
                throw new Exception("做法被使用不能删除！");
            }
            try
            {
                // This delete trims ch_no like the existence check above, so a padded stored code
                // that passes the check is removed.
                query = "DELETE FROM selrofen_cp_memo WHERE trim(ch_no) = @ch_no";

                _cpMemoRepository.DatabaseHelper.ExecuteNonQuery(query, CommandType.Text
                    , new NpgsqlParameter("@ch_no", model.ChNo));
            }
            catch (Exception)
            {
                // A failure in the delete itself surfaces only as the generic delete message.
                throw new Exception("删除失败！");
            }
        }
        #endregion 做法信息

        #region 加料信息
        /// <summary>
        /// 添加加料信息
        /// </summary>
        /// <param name="model">加料信息MODEL</param>
        public void AddCp(CpMemoModel model)
        {
            // Add-on codes and names are unique only within selrofen_cp_material; the same code may
            // also exist as a preparation note.
            var query = "select count(1) from selrofen_cp_material where trim(ch_no) = @ch_no or trim(vch_print_memo) = @vch_print_memo";
            // As in AddMemo, a trimmed match on either code or name counts, and any count above
            // zero stops the insert.
            var result = _cpMemoRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_no", model.ChNo)
                , new NpgsqlParameter("@vch_print_memo", model.VchPrintMemo));
            if (Convert.ToInt32(result) > 0)
            {
                throw new Exception("加料信息编码或名称已存在！");
            }

            try
            {
                query = @"INSERT INTO selrofen_cp_material (ch_no ,vch_print_memo ,ch_typeno ,num_price ,vch_spell ,ch_qtyflag ,vch_py ,ch_materialno ,num_rate)
                         VALUES (@ch_no,@vch_print_memo,@ch_typeno,@num_price,@vch_spell,@ch_qtyflag,@vch_py,@ch_materialno,@num_rate)";

                // ch_qtyflag is bound to the literal "Y" rather than model.ChQtyflag, so every new
                // add-on starts with that flag; ModifyCp later writes whatever the model carries.
                // The rate is taken from model.Rate, while GetCps reads the same column under the
                // alias NumRate.
                _cpMemoRepository.DatabaseHelper.ExecuteNonQuery(query, CommandType.Text
                , new NpgsqlParameter("@ch_no", model.ChNo)
                    , new NpgsqlParameter("@vch_print_memo", model.VchPrintMemo)
                    , new NpgsqlParameter("@ch_typeno", model.ChTypeno)
                    , new NpgsqlParameter("@num_price", model.NumPrice)
                    , new NpgsqlParameter("@vch_spell", model.VchSpell)
                    , new NpgsqlParameter("@ch_qtyflag", "Y")
                    , new NpgsqlParameter("@vch_py", model.VchPy)
                    , new NpgsqlParameter("@ch_materialno", model.MaterialNo)
                    , new NpgsqlParameter("@num_rate", model.Rate));
            }
            catch (Exception)
            {
                throw new Exception("保存失败！");
            }
        }

        /// <summary>
        /// 修改加料信息
        /// </summary>
        /// <param name="model">加料信息MODEL</param>
        public void ModifyCp(CpMemoModel model)
        {
            // The rule is the same as in ModifyMemo, but within selrofen_cp_material. An add-on
            // name may match a note name without blocking the update.
            var query = "select count(1) from selrofen_cp_material where ch_no != @ch_no and vch_print_memo = @vch_print_memo";
            var result = _cpMemoRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_no", model.ChNo)
                , new NpgsqlParameter("@vch_print_memo", model.VchPrintMemo));
            if (Convert.ToInt32(result) > 0)
            {
                throw new Exception("加料信息编码或名称已存在！");
            }

            try
            {
                // The material number and rate may change here, but ch_no stays fixed because it
                // is only used as the trimmed key.
                query = @"UPDATE selrofen_cp_material
                               SET vch_print_memo = @vch_print_memo
                                  ,ch_typeno = @ch_typeno
                                  ,num_price = @num_price
                                  ,vch_spell = @vch_spell
                                  ,ch_qtyflag = @ch_qtyflag
                                  ,vch_py = @vch_py
                                  ,ch_materialno = @ch_materialno
                                  ,num_rate = @num_rate
                             WHERE trim(ch_no) = @ch_no";

                _cpMemoRepository.DatabaseHelper.ExecuteNonQuery(query, CommandType.Text
                , new NpgsqlParameter("@ch_no", model.ChNo)
                , new NpgsqlParameter("@vch_print_memo", model.VchPrintMemo)
                , new NpgsqlParameter("@ch_typeno", model.ChTypeno)
                , new NpgsqlParameter("@num_price", model.NumPrice)
                , new NpgsqlParameter("@vch_spell", model.VchSpell)
                , new NpgsqlParameter("@ch_qtyflag", model.ChQtyflag)
                , new NpgsqlParameter("@vch_py", model.VchPy)
                , new NpgsqlParameter("@ch_materialno", model.MaterialNo)
                , new NpgsqlParameter("@num_rate", model.Rate));
            }
            catch (Exception)
            {
                // Update errors become the generic save message.
                throw new Exception("保存失败！");
            }
        }
        /// <summary>
        /// 删除加料信息
        /// </summary>
        /// <param name="model">加料信息MODEL</param>
        public void DeleteCp(CpMemoModel model)
        {
            var query = "select count(1) from selrofen_cp_material where trim(ch_no) = @ch_no";
            var result = _cpMemoRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_no", model.ChNo));
            if (Convert.ToInt32(result) == 0)
            {
                throw new Exception("加料信息类型不存在！");
            }
            // The literal '加料' selects dish links of the add-on kind, the counterpart of '做法' in
            // DeleteMemo.
            query = "select count(1) from selrofen_cp_dish_memo  where ch_type='加料' and ch_memono = @ch_memono";
            result = _cpMemoRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_memono", model.ChNo));
            if (Convert.ToInt32(result) > 0)
            {
                throw new Exception("加料被使用不能删除！");
            }
            try
            {
                // Like DeleteMemo, this delete trims ch_no, matching the existence check above.
                query = "DELETE FROM selrofen_cp_material WHERE trim(ch_no) = @ch_no";

                _cpMemoRepository.DatabaseHelper.ExecuteNonQuery(query, CommandType.Text
                    , new NpgsqlParameter("@ch_no", model.ChNo));
            }
            catch (Exception)
            {
                // Delete errors become the generic delete message.
                throw new Exception("删除失败！");
            }
        }
        #endregion 加料信息
    }
}
