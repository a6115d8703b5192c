/*
 * Loads POS key-to-function definitions from the local database into a dictionary keyed by
 * pos_key. If a branch has no rows, the definitions for branch "000" are used instead. Both
 * loaders differ only in the DAL query they call. SetFuncKey hands a dictionary back to the local
 * DAL to store.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class FuncKeyBll
    {
        /// <summary>
        /// 取全策全部按键定义
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, t_rm_function> GetFuncKey(string branchNo)
        {
            Dictionary<string, t_rm_function> funs = new Dictionary<string, t_rm_function>();
            DataTable dt = GConn.LocalDal.GetFuncKeys(branchNo);
            // This runs only when the branch returns no rows. If "000" is empty as well, an empty
            // dictionary is returned.
            if (dt.Rows.Count <= 0)
            {
                dt = GConn.LocalDal.GetFuncKeys("000");
            }

            foreach (DataRow row in dt.Rows)
            {
                t_rm_function vo = new t_rm_function();
                // All three fields are trimmed and lower-cased, so callers must look keys up in
                // lower case. For example, " F1 " is stored under "f1".
                vo.pos_key = SIString.TryStr(row["pos_key"]).Trim().ToLower();
                vo.func_id = SIString.TryStr(row["func_id"]).Trim().ToLower();
                vo.func_name = SIString.TryStr(row["func_name"]).Trim().ToLower();
                // When pos_key values repeat, the first row wins and later ones are dropped.
                if (!funs.ContainsKey(vo.pos_key))
                { 
                    funs.Add(vo.pos_key, vo);
                }
            }
            return funs;
        }

        /// <summary>
        /// Same load, normalisation and "000" fallback as GetFuncKey, but reading through
        /// GetFuncKeys2.
        /// </summary>
        public Dictionary<string, t_rm_function> GetFuncKey2(string branchNo)
        {
            Dictionary<string, t_rm_function> funs = new Dictionary<string, t_rm_function>();
            DataTable dt = GConn.LocalDal.GetFuncKeys2(branchNo);
            if (dt.Rows.Count <= 0)
            {
                dt = GConn.LocalDal.GetFuncKeys2("000");
            }

            foreach (DataRow row in dt.Rows)
            {
                t_rm_function vo = new t_rm_function();
                vo.pos_key = SIString.TryStr(row["pos_key"]).Trim().ToLower();
                vo.func_id = SIString.TryStr(row["func_id"]).Trim().ToLower();
                vo.func_name = SIString.TryStr(row["func_name"]).Trim().ToLower();
                if (!funs.ContainsKey(vo.pos_key))
                {
                    funs.Add(vo.pos_key, vo);
                }
            }
            return funs;
        }

        /// <summary>
        /// 备份按键定义
        /// </summary>
        /// <param name="funcKeys"></param>
        /// <returns></returns>
        public bool SetFuncKey(Dictionary<string, t_rm_function> funcKeys)
        {
            // Returns true only when the DAL reports a count greater than zero.
            return GConn.LocalDal.SetFuncKey(funcKeys) > 0;
        }
    }
}
