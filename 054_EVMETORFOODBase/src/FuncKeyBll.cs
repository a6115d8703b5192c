/*
 * Builds lookup tables that map a lower-cased POS key to its function record, read through
 * GConn.LocalDal, and passes a whole table back to LocalDal for saving. Both readers query the
 * given branch first and fall back to branch "000" when that query returns no rows. They then keep
 * only enabled rows. GetFuncKey may also add a "j" entry for func_id "zjm" when the loaded table
 * has no such row.
 */
namespace EVMETOR.FOOD.Base
{
    using EVMETOR.FOOD.Common;
    using EVMETOR.FOOD.DalHelper;
    using EVMETOR.Renbenor.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class FuncKeyBll
    {
        public Dictionary<string, t_rm_function> GetFuncKey(string branchNo)
        {
            Dictionary<string, t_rm_function> dictionary = new Dictionary<string, t_rm_function>();
            DataTable funcKeys = GConn.LocalDal.GetFuncKeys(branchNo);
            // The fallback happens only when the query returns zero rows. A branch whose rows are
            // all disabled still gets an empty result, not the rows of branch "000".
            if (funcKeys.Rows.Count <= 0)
            {
                funcKeys = GConn.LocalDal.GetFuncKeys("000");
            }
            t_rm_function function1 = null;
            foreach (DataRow row in funcKeys.Rows)
            {
                function1 = new t_rm_function();
                function1.pos_key = SIString.TryStr(row["pos_key"]).Trim().ToLower();
                function1.func_id = SIString.TryStr(row["func_id"]).Trim().ToLower();
                function1.func_name = SIString.TryStr(row["func_name"]).Trim().ToLower();
                function1.flag = SIString.TryStr(row["flag"]).Trim();
                // Keys are compared after trimming and lower-casing, so "F1" and " f1" collide and
                // the first row read wins. Rows whose trimmed flag is not exactly "1" are skipped.
                if (!dictionary.ContainsKey(function1.pos_key) && (function1.flag == "1"))
                {
                    dictionary.Add(function1.pos_key, function1);
                }
            }
            // The filter checks every loaded row, disabled ones included, so a zjm row with flag
            // "0" blocks this default.
            if ((funcKeys.Select("func_id = 'zjm'").Length == 0) && !dictionary.ContainsKey("j"))
            {
                t_rm_function function2 = new t_rm_function();
                function2.pos_key = "j";
                function2.func_id = "zjm";
                function2.func_name = "助记码";
                function2.flag = "1";
                dictionary.Add(function2.pos_key, function2);
            }
            return dictionary;
        }

        public Dictionary<string, t_rm_function> GetFuncKey2(string branchNo)
        {
            Dictionary<string, t_rm_function> dictionary = new Dictionary<string, t_rm_function>();
            DataTable funcKeys = GConn.LocalDal.GetFuncKeys2(branchNo);
            if (funcKeys.Rows.Count <= 0)
            {
                funcKeys = GConn.LocalDal.GetFuncKeys2("000");
            }
            t_rm_function function1 = null;
            foreach (DataRow row in funcKeys.Rows)
            {
                function1 = new t_rm_function();
                function1.pos_key = SIString.TryStr(row["pos_key"]).Trim().ToLower();
                function1.func_id = SIString.TryStr(row["func_id"]).Trim().ToLower();
                function1.func_name = SIString.TryStr(row["func_name"]).Trim().ToLower();
                function1.flag = SIString.TryStr(row["flag"]).Trim();
                if (!dictionary.ContainsKey(function1.pos_key) && (function1.flag == "1"))
                {
                    dictionary.Add(function1.pos_key, function1);
                }
            }
            return dictionary;
        }

        public bool SetFuncKey(Dictionary<string, t_rm_function> funcKeys)
        {
            // Any count above zero means success; zero or a negative count gives false.
            return (GConn.LocalDal.SetFuncKey(funcKeys) > 0);
        }
    }
}
