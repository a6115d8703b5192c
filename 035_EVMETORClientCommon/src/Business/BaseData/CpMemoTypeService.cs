/*
 * Lists and maintains the type groupings for preparation notes and add-ons. GetCpMemoTypes merges
 * both type tables into one list, tagging each row with IsMemo 1 or 0. Add, modify and delete each
 * run one or two count queries as guards against a duplicate code or name, a missing type, or a
 * type still in use, and throw a message exception before any write. Write failures are rethrown
 * with a generic message. Unlike CpMemoService, each comparison here uses the stored code and name
 * untrimmed.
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
    /// Maintains the groupings for preparation notes (selrofen_cp_memo_type) and add-ons
    /// (selrofen_cp_material_type), which are separate tables with separate code spaces.
    /// </summary>
    public class CpMemoTypeService : ICpMemoTypeService
    {
        /// <summary>
        /// Only its DatabaseHelper is used, and queries reach both type tables through it, not only
        /// the one that matches CpMemoType.
        /// </summary>
        private IRepository<CpMemoType> _cpDishTypeRepository = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CpMemoTypeService()
        {
            // As in CpMemoService, the data file and password are captured from
            // ClientConfig.Current at construction.
            _cpDishTypeRepository = new LocalRepository<CpMemoType>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }
        /// <summary>
        /// 返回所有做法及加料类型 
        /// </summary>
        /// <returns></returns>
        public IList<CpMemoTypeModel> GetCpMemoTypes()
        {
            // UNION ALL keeps both halves even when a note type and an add-on type share a code,
            // so ChTypeno identifies a row only together with IsMemo. Both selects must have
            // matching column counts and types, which is why the add-on half supplies '' for the
            // multi-select column its table lacks.
            var result = _cpDishTypeRepository.DatabaseHelper.ExecuteQueryAsList<CpMemoTypeModel>(@"
                select  a.ch_typeno AS ChTypeno,
                        a.vch_typename AS VchTypename,
                        a.ch_sheetmemo AS ChSheetmemo,
                        a.ch_multiselect AS ChMultiSelect, 1 AS IsMemo from selrofen_cp_memo_type a 
                UNION ALL 
                select  a.ch_typeno AS ChTypeno,
                        a.vch_typename AS VchTypename,
                        a.ch_sheetmemo AS ChSheetmemo,
                        '' AS ChMultiSelect, 0 AS IsMemo from selrofen_cp_material_type a");
            return result;
        }
        #region 做法
        /// <summary>
        /// 添加做法类型
        /// </summary>
        /// <param name="typeModel">类型MODEL</param>
        public void AddMemoType(CpMemoTypeModel typeModel)
        {
            // Either an equal code or an equal name in the note-type table blocks the add. Add-on
            // types are not consulted, so the same code may exist there.
            var query = "select count(1) from selrofen_cp_memo_type where ch_typeno = @ch_typeno or vch_typename = @vch_typename";
            var result = _cpDishTypeRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_typeno", typeModel.ChTypeno)
                , new NpgsqlParameter("@vch_typename", typeModel.VchTypename));
            if (Convert.ToInt32(result) > 0)
            {
                throw new Exception("做法类型编码或名称已存在！");
            }

            try
            {
                query = @"INSERT INTO selrofen_cp_memo_type(ch_typeno,vch_typename,ch_sheetmemo,ch_multiselect)VALUES(@ch_typeno,@vch_typename,@ch_sheetmemo,@ch_multiselect)";

                // ChMultiSelect is stored only for note types; the add-on type insert has no such
                // column.
                _cpDishTypeRepository.DatabaseHelper.ExecuteNonQuery(query, CommandType.Text
                , new NpgsqlParameter("@ch_typeno", typeModel.ChTypeno)
                    , new NpgsqlParameter("@vch_typename", typeModel.VchTypename)
                    , new NpgsqlParameter("@ch_sheetmemo", typeModel.ChSheetmemo)
                    , new NpgsqlParameter("@ch_multiselect", typeModel.ChMultiSelect));
            }
            catch (Exception)
            {
                // Insert errors are replaced by the generic save message.
                throw new Exception("保存失败！");
            }
        }
        /// <summary>
        /// 修改做法类型
        /// </summary>
        /// <param name="typeModel">类型MODEL</param>
        public void ModifyMemoType(CpMemoTypeModel typeModel)
        {
            // The edited type is excluded by its code, so keeping its current name passes, and any
            // other note type with the new name blocks the update.
            var query = "select count(1) from selrofen_cp_memo_type where ch_typeno != @ch_typeno and vch_typename = @vch_typename";
            var result = _cpDishTypeRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_typeno", typeModel.ChTypeno)
                , new NpgsqlParameter("@vch_typename", typeModel.VchTypename));
            if (Convert.ToInt32(result) > 0)
            {
                throw new Exception("做法类型名称已存在！");
            }

            try
            {
                // ch_typeno is the key and is not updated, so a type code cannot be renamed here.
                query = @"UPDATE selrofen_cp_memo_type SET vch_typename = @vch_typename,ch_sheetmemo = @ch_sheetmemo,ch_multiselect = @ch_multiselect WHERE ch_typeno = @ch_typeno";

                _cpDishTypeRepository.DatabaseHelper.ExecuteNonQuery(query, CommandType.Text
                , new NpgsqlParameter("@ch_typeno", typeModel.ChTypeno)
                , new NpgsqlParameter("@vch_typename", typeModel.VchTypename)
                , new NpgsqlParameter("@ch_sheetmemo", typeModel.ChSheetmemo)
                , new NpgsqlParameter("@ch_multiselect", typeModel.ChMultiSelect));
            }
            catch (Exception)
            {
                // Update errors become the generic save message.
                throw new Exception("保存失败！");
            }
        }
        /// <summary>
        /// 删除做法类型
        /// </summary>
        /// <param name="typeModel">类型MODEL</param>
        public void DeleteMemoType(CpMemoTypeModel typeModel)
        {
            var query = "select count(1) from selrofen_cp_memo_type where ch_typeno = @ch_typeno";
            var result = _cpDishTypeRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_typeno", typeModel.ChTypeno));
            if (Convert.ToInt32(result) == 0)
            {
                throw new Exception("做法类型不存在！");
            }
            // A type that still has any note assigned cannot be removed. Otherwise GetMemos' inner
            // join would drop those notes from its list.
            query = "select count(1) from selrofen_cp_memo where ch_typeno = @ch_typeno ";
            result = _cpDishTypeRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_typeno", typeModel.ChTypeno));
            if (Convert.ToInt32(result) > 0)
            {
                throw new Exception("做法类型已使用，不能删除！");
            }

            try
            {
                query = "DELETE FROM selrofen_cp_memo_type WHERE ch_typeno = @ch_typeno";

                _cpDishTypeRepository.DatabaseHelper.ExecuteNonQuery(query, CommandType.Text
                    , new NpgsqlParameter("@ch_typeno", typeModel.ChTypeno));
            }
            catch (Exception)
            {
                // Delete errors become the generic delete message.
                throw new Exception("删除失败！");
            }
        }
        #endregion 做法

        #region 加料
        /// <summary>
        /// 添加加料类型
        /// </summary>
        /// <param name="typeModel">类型MODEL</param>
        public void AddCpType(CpMemoTypeModel typeModel)
        {
            // This guard checks only the add-on type table, independent of the note types.
            var query = "select count(1) from selrofen_cp_material_type where ch_typeno = @ch_typeno or vch_typename = @vch_typename";
            var result = _cpDishTypeRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_typeno", typeModel.ChTypeno)
                , new NpgsqlParameter("@vch_typename", typeModel.VchTypename));
            if (Convert.ToInt32(result) > 0)
            {
                throw new Exception("加料类型编码或名称已存在！");
            }

            try
            {
                query = @"INSERT INTO selrofen_cp_material_type(ch_typeno,vch_typename,ch_sheetmemo)VALUES(@ch_typeno,@vch_typename,@ch_sheetmemo)";

                // Add-on types have no multi-select column, so any ChMultiSelect value on the
                // model is ignored here.
                _cpDishTypeRepository.DatabaseHelper.ExecuteNonQuery(query, CommandType.Text
                , new NpgsqlParameter("@ch_typeno", typeModel.ChTypeno)
                    , new NpgsqlParameter("@vch_typename", typeModel.VchTypename)
                    , new NpgsqlParameter("@ch_sheetmemo", typeModel.ChSheetmemo));
            }
            catch (Exception)
            {
                throw new Exception("保存失败！");
            }
        }
        /// <summary>
        /// 修改加料类型
        /// </summary>
        /// <param name="typeModel">类型MODEL</param>
        public void ModifyCpType(CpMemoTypeModel typeModel)
        {
            // The edited row is excluded by code as in ModifyMemoType, so only a name clash with
            // another add-on type blocks the update.
            var query = "select count(1) from selrofen_cp_material_type where ch_typeno != @ch_typeno and vch_typename = @vch_typename";
            var result = _cpDishTypeRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_typeno", typeModel.ChTypeno)
                , new NpgsqlParameter("@vch_typename", typeModel.VchTypename));
            if (Convert.ToInt32(result) > 0)
            {
                throw new Exception("加料类型名称已存在！");
            }

            try
            {
                // Only the name and sheet memo change; the code stays as the key.
                query = @"UPDATE selrofen_cp_material_type SET vch_typename = @vch_typename,ch_sheetmemo = @ch_sheetmemo WHERE ch_typeno = @ch_typeno";

                _cpDishTypeRepository.DatabaseHelper.ExecuteNonQuery(query, CommandType.Text
                , new NpgsqlParameter("@ch_typeno", typeModel.ChTypeno)
                , new NpgsqlParameter("@vch_typename", typeModel.VchTypename)
                , new NpgsqlParameter("@ch_sheetmemo", typeModel.ChSheetmemo));
            }
            catch (Exception)
            {
                throw new Exception("保存失败！");
            }
        }
        /// <summary>
        /// 删除加料类型
        /// </summary>
        /// <param name="typeModel">类型MODEL</param>
        public void DeleteCpType(CpMemoTypeModel typeModel)
        {
            var query = "select count(1) from selrofen_cp_material_type where ch_typeno = @ch_typeno";
            var result = _cpDishTypeRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_typeno", typeModel.ChTypeno));
            if (Convert.ToInt32(result) == 0)
            {
                throw new Exception("加料类型不存在！");
            }
            // A type still used by any add-on is kept, since GetCps' inner join on the type table
            // would otherwise drop those add-ons.
            query = "select count(1) from selrofen_cp_material where ch_typeno = @ch_typeno ";
            result = _cpDishTypeRepository.DatabaseHelper.ExecuteQueryAsSingle(query, CommandType.Text
                , new NpgsqlParameter("@ch_typeno", typeModel.ChTypeno));
            if (Convert.ToInt32(result) > 0)
            {
                throw new Exception("加料类型已使用，不能删除！");
            }

            try
            {
                query = "DELETE FROM selrofen_cp_material_type WHERE ch_typeno = @ch_typeno";

                _cpDishTypeRepository.DatabaseHelper.ExecuteNonQuery(query, CommandType.Text
                    , new NpgsqlParameter("@ch_typeno", typeModel.ChTypeno));
            }
            catch (Exception)
            {
                // Delete errors become the generic delete message.
                throw new Exception("删除失败！");
            }
        }
        #endregion 加料
    }
}
