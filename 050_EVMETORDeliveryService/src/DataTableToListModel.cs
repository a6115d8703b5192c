/*
 * Fills new instances of T from the rows of a DataTable or from text of the form
 * key=value&key=value, matching public property names by reflection. Only writable properties that
 * have a matching column or key are assigned. All other properties keep the values set by T's
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace EVMETOR.DeliveryService
{
    public static class DataTableToListModel<T> where T : new()
    {
        public static IList<T> ConvertToModel(DataTable dt)
        {
            IList<T> ts = new List<T>();
            T t = new T();
            string tempName = "";
            // The property list is read once and reused for every row.
            PropertyInfo[] pinfo = t.GetType().GetProperties();
            foreach (DataRow dr in dt.Rows)
            {
                // A new instance for each row keeps the list entries from sharing one object.
                t = new T();
                foreach (PropertyInfo p in pinfo)
                {
                    tempName = p.Name;
                    if (dt.Columns.Contains(tempName) && p.CanWrite)
                    {
                        object value = dr[tempName];
                        // A DBNull cell leaves the property at its default. Any other value must
                        // be assignable to the property type, or SetValue throws.
                        if (value != DBNull.Value)
                        {
                            p.SetValue(t, value, null);
                        }

                    }
                }
                ts.Add(t);
            }
            return ts;
        }

        public static T ConvertToModel(string para)
        {
            T t = new T();
            string tempName = "";
            PropertyInfo[] pinfo = t.GetType().GetProperties();


            // Splitting on '&' gives one piece per key=value pair.
            string[] strs = para.Split("&".ToArray());
            if (strs.Length == 0)
            {
                return t;
            }

            Dictionary<string, string> dic = new Dictionary<string, string>();
            for (int i = 0; i < strs.Length; i++)
            {
                string[] strsii = strs[i].Split("=".ToArray());
                // A piece without '=' is skipped. Text after a second '=' is dropped, so "a=1=2"
                // stores "1" for a.
                if (strsii.Length < 2)
                {
                    continue;
                }
                // If a key appears more than once, the first occurrence wins.
                if (!dic.ContainsKey(strsii[0].ToString()))
                {
                    dic.Add(strsii[0].ToString(), strsii[1].ToString()); ;
                }
            }


            t = new T();
            foreach (PropertyInfo p in pinfo)
            {
                tempName = p.Name;
                if (dic.ContainsKey(tempName) && p.CanWrite)
                {
                    object value = dic[tempName];
                    if (value != DBNull.Value)
                    {
                        // Every value is a string, so only properties that accept a string can be
                        // assigned without SetValue throwing.
                        p.SetValue(t, value, null);
                    }

                }
            }
            return t;
        }
    }
}
