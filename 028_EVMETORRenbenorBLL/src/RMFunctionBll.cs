/*
 * Loads a branch's t_rm_function rows into dictionaries keyed by pos_key, and saves such
 * dictionaries back through RMFunctionDal.SaveData. GetFuncKey queries with Select1 on branch_no
 * alone. GetFuncKey2 queries with Select on both branch_no and type. Both trim and lowercase the
 * three fields they fill, and both keep the first row for each key. SetFuncKey and SetFuncKey2
 * copy each dictionary key into its value's pos_key and stamp the branch number before saving.
 * SetFuncKey2 also forces type "p". The remaining members forward to the same DAL or map a full
 * row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    public class RMFunctionBll : IBaseBll
    {
        private RMFunctionDal _dal = new RMFunctionDal();

        /// <summary>
        /// 按门店查询快捷键
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public Dictionary<string, t_rm_function> GetFuncKey(string branchNo)
        {
            // A branch with no rows gives an empty dictionary.
            Dictionary<string, t_rm_function> funcKeys = new Dictionary<string, t_rm_function>();
            ListParams listParams = new ListParams(); 
            // string.Format turns a null branch number into an empty string, so the filter always
            // gets a string value.
            listParams.Add("branch_no", ComparOperators.Eq,
                ParamDataType.String, string.Format("{0}", branchNo));

            // This method calls Select1, while GetFuncKey2 calls Select.
            DataTable dt = _dal.Select1(listParams);

            foreach (DataRow dr in dt.Rows)
            {
                t_rm_function funcKey = new t_rm_function();
                // The value is trimmed and lowercased with the current culture. For example, " F1
                // " becomes "f1", so keys typed in different cases end up as one key.
                funcKey.pos_key = SIString.TryStr(dr["pos_key"]).Trim().ToLower();
                funcKey.func_id = SIString.TryStr(dr["func_id"]).Trim().ToLower();
                // func_name is lowercased as well, so the names returned are not in their stored
                // case.
                funcKey.func_name = SIString.TryStr(dr["func_name"]).Trim().ToLower();
                // After normalising, rows such as "F1" and "f1 " share one key. Only the first in
                // row order is kept, and later ones are dropped.
                if (!funcKeys.ContainsKey(funcKey.pos_key))
                {
                    funcKeys.Add(funcKey.pos_key, funcKey);
                }
            }

            return funcKeys;
        }
		
        /// <summary>
        /// 与GetFuncKey类似，增加根据快捷键类型查询
        /// add type paramter
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public Dictionary<string, t_rm_function> GetFuncKey2(string branchNo, string type)
        {
            Dictionary<string, t_rm_function> funcKeys = new Dictionary<string, t_rm_function>();
            ListParams listParams = new ListParams();

            listParams.Add("branch_no", ComparOperators.Eq,
                ParamDataType.String, string.Format("{0}", branchNo));

            // The second condition narrows the rows to the given type, such as the "p" that
            // SetFuncKey2 writes.
            listParams.Add("type", ComparOperators.Eq,
                ParamDataType.String, string.Format("{0}", type));

            DataTable dt = _dal.Select(listParams);

            foreach (DataRow dr in dt.Rows)
            {
                // Only pos_key, func_id and func_name are filled. branch_no, type and the other
                // fields are left unset on these objects.
                t_rm_function funcKey = new t_rm_function();
                funcKey.pos_key = SIString.TryStr(dr["pos_key"]).Trim().ToLower();
                funcKey.func_id = SIString.TryStr(dr["func_id"]).Trim().ToLower();
                funcKey.func_name = SIString.TryStr(dr["func_name"]).Trim().ToLower();
                if (!funcKeys.ContainsKey(funcKey.pos_key))
                {
                    funcKeys.Add(funcKey.pos_key, funcKey);
                }
            }
            return funcKeys;
        }

        /// <summary>
        /// 保存Key
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="funcKeys"></param>
        /// <returns></returns>
        public bool SetFuncKey(string branchNo, Dictionary<string, t_rm_function> funcKeys)
        {
            // An empty dictionary gives an empty list to SaveData. The result is whatever SaveData
            // reports.
            List<t_rm_function> list = new List<t_rm_function>();
            foreach (string str in funcKeys.Keys)
            {
                t_rm_function item = funcKeys[str];
                // The dictionary key replaces any pos_key already on the value. Keys are saved
                // exactly as given, without the trimming and lowercasing applied on load.
                item.pos_key = str;
                item.branch_no = branchNo;
                list.Add(item);
            }

            return _dal.SaveData(list);
        }

        public bool SetFuncKey2(string branchNo, Dictionary<string, t_rm_function> funcKeys)
        {
            List<t_rm_function> list = new List<t_rm_function>();
            foreach (string str in funcKeys.Keys)
            {
                t_rm_function item = funcKeys[str];
                item.pos_key = str;
                item.branch_no = branchNo;
                // Every saved item gets type "p", whatever type it carried. Reading with
                // GetFuncKey2 and type "p" therefore returns these rows.
                item.type = "p";
                list.Add(item);
            }

            return _dal.SaveData(list);
        }


        #region 基础方法

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }

        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }

        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        /// <summary>
        /// Unlike GetFuncKey, this method reads all nine columns and keeps their text as stored,
        /// without trimming or lowercasing. Each named column must exist in the row.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_rm_function entity = new t_rm_function();
            entity.branch_no = SIString.TryStr(row["branch_no"]);
            entity.func_id = SIString.TryStr(row["func_id"]);
            entity.func_name = SIString.TryStr(row["func_name"]);
            entity.func_udname = SIString.TryStr(row["func_udname"]);
            entity.pos_key = SIString.TryStr(row["pos_key"]);
            entity.flag = SIString.TryStr(row["flag"]);
            entity.type = SIString.TryStr(row["type"]);
            entity.memo = SIString.TryStr(row["memo"]);
            entity.other1 = SIString.TryStr(row["other1"]);

            return entity;
        }

        #endregion
      
    }
}
