/*
 * Reads and saves per-branch function-key settings (t_rm_function) through the RMFunctionDal in
 * _dal, alongside the generic CRUD and queries. GetFuncKey and GetFuncKey2 turn query rows into a
 * dictionary keyed by a trimmed, lower-cased pos_key. SetFuncKey and SetFuncKey2 flatten such a
 * dictionary back into a list for a single DAL save, so the dictionary key is what is written as
 * pos_key.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.FOOD.BLL
{
    public class RMFunctionBll : IBaseBll
    {
        private RMFunctionDal _dal = new RMFunctionDal();
        /// <summary>
        /// 获取功能按键设置
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <returns>返回按键对应值（键值，功能键ID，功能键昵称）</returns>
        public Dictionary<string, t_rm_function> GetFuncKey(string branchNo)
        {
            Dictionary<string, t_rm_function> list = new Dictionary<string, t_rm_function>();
            ListParams listParams = new ListParams();
            // Filters on branch_no only and reads through Select1, whereas GetFuncKey2 adds a type
            // filter and uses Select.
            listParams.Add("branch_no", ComparOperators.Equal, ParamDataType.String, String.Format("{0}", branchNo));
            DataTable dt = _dal.Select1(listParams);
            foreach (DataRow row in dt.Rows)
            {
                t_rm_function func = new t_rm_function();
                // pos_key, func_id and func_name are trimmed and lower-cased, so dictionary
                // lookups ignore padding and case; flag is only trimmed and keeps its case.
                func.pos_key = SIString.TryStr(row["pos_key"]).Trim().ToLower();
                func.func_id = SIString.TryStr(row["func_id"]).Trim().ToLower();
                func.func_name = SIString.TryStr(row["func_name"]).Trim().ToLower();
                func.flag = SIString.TryStr(row["flag"]).Trim();
                // On duplicate keys the first row wins. For example, rows with pos_key " F1" and
                // "f1" both normalise to "f1", and only the one read first is kept.
                if (!list.ContainsKey(func.pos_key))
                {
                    list.Add(func.pos_key, func);
                }
            }
            return list;
        }

        public Dictionary<string, t_rm_function> GetFuncKey2(string branchNo, string type)
        {
            Dictionary<string, t_rm_function> list = new Dictionary<string, t_rm_function>();
            ListParams listParams = new ListParams();
            listParams.Add("branch_no", ComparOperators.Equal, ParamDataType.String, String.Format("{0}", branchNo));
            // type is added as a second equality condition alongside branch_no.
            listParams.Add("type", ComparOperators.Equal, ParamDataType.String, String.Format("{0}", type));
            DataTable dt = _dal.Select(listParams);
            foreach (DataRow row in dt.Rows)
            {
                t_rm_function func = new t_rm_function();
                func.pos_key = SIString.TryStr(row["pos_key"]).Trim().ToLower();
                func.func_id = SIString.TryStr(row["func_id"]).Trim().ToLower();
                func.func_name = SIString.TryStr(row["func_name"]).Trim().ToLower();
                func.flag = SIString.TryStr(row["flag"]).Trim();
                // Same first-row-wins rule for duplicate normalised keys as in GetFuncKey.
                if (!list.ContainsKey(func.pos_key))
                {
                    list.Add(func.pos_key, func);
                }
            }
            return list;
        }

        /// <summary>
        /// 保存功能按键设置
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="funcKeys">功能按键设置</param>
        /// <returns></returns>
        public bool SetFuncKey(string branchNo, Dictionary<string, t_rm_function> funcKeys)
        {
            List<t_rm_function> listfunc = new List<t_rm_function>();
            t_rm_function settemp;
            // Each entry's pos_key is set to its dictionary key and its branch_no to branchNo, so
            // the key, not any pos_key already on the value, is what gets saved. An empty
            // dictionary sends an empty list to SaveData.
            foreach (string p in funcKeys.Keys)
            {
                settemp = funcKeys[p];
                settemp.pos_key = p;
                settemp.branch_no = branchNo;
                listfunc.Add(settemp);
            }
            return _dal.SaveData(listfunc);
        }

        public bool SetFuncKey2(string branchNo, Dictionary<string, t_rm_function> funcKeys)
        {
            List<t_rm_function> listfunc = new List<t_rm_function>();
            t_rm_function settemp;
            foreach (string p in funcKeys.Keys)
            {
                settemp = funcKeys[p];
                settemp.pos_key = p;
                settemp.branch_no = branchNo;
                // Each entry also gets type "p" before saving, which is the value to pass as type
                // to GetFuncKey2 to filter these rows back.
                settemp.type = "p";
                listfunc.Add(settemp);
            }
            return _dal.SaveData(listfunc);
        }

        /// <summary>
        /// 检查该记录是否存在
        /// </summary>
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        /// <summary>
        /// 插入一条新录
        /// </summary>
        public bool Insert(IEntity entity)
        {
            // Returns true only for a DAL result above zero; Update and Delete follow the same
            // test.
            return _dal.Insert(entity) > 0;
        }
        /// <summary>
        /// 修改一条录
        /// </summary>
        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }
        /// <summary>
        /// 删除录
        /// </summary>
        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }
        /// <summary>
        /// 查询所有数据
        /// </summary>
        public DataTable Select()
        {
            return _dal.Select();
        }
        /// <summary>
        /// 将数据行转化成对象
        /// </summary>
        /// <param name="row">数据行</param>
        /// <returns>对象</returns>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_rm_function model = new t_rm_function();

            // Unlike GetFuncKey, this mapping keeps values as read, without trimming or
            // lower-casing, and also fills func_udname, type, memo and other1.
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.func_id = SIString.TryStr(row["func_id"]);
            model.func_name = SIString.TryStr(row["func_name"]);
            model.func_udname = SIString.TryStr(row["func_udname"]);
            model.pos_key = SIString.TryStr(row["pos_key"]);
            model.flag = SIString.TryStr(row["flag"]);
            model.type = SIString.TryStr(row["type"]);
            model.memo = SIString.TryStr(row["memo"]);
            model.other1 = SIString.TryStr(row["other1"]);

            return model;
        }
    }
}
