using System;
using System.Collections;
using System.Linq;
using System.Text;
using Microsoft.AjaxJson;

namespace Microsoft.AjaxJsonEx {
    public class JsonTool {
        public static String Serialize(object _object) {
            return JavaScriptSerializer.Serialize(_object);
        }

        /// <summary>
        /// 用于将Hastable转为Json
        /// </summary>
        public static String SerializeHashtable(Hashtable _hash) {
            StringBuilder bd = new StringBuilder();
            bd.Append("{");
            int index = 0;

            foreach (Object hKey in _hash.Keys) {
                var json = JsonTool.Serialize(_hash[hKey]);
                // Keys are written through their ToString() and then Serialize, so a key
                // "a" gives {"a":...}; the values go through Serialize as well.
                bd.AppendFormat("{0}:{1}", JsonTool.Serialize(hKey.ToString()), json);
                // The comma goes after every entry except the last, so an empty table gives "{}".
                if (index < _hash.Keys.Count - 1) {
                    bd.Append(",");
                }
                index++;
            }

            bd.Append("}");
            return bd.ToString();
        }

        /// <param name="_type">反序列化的数据类型</param>
        /// <param name="_isThrowException">是否抛出异常</param>
        public static T Deserialize<T>(string _json, Type _type, bool _isThrowException = false) where T : class ,new(){

            // Null or empty input gives null without parsing, whatever _isThrowException is.
            if (String.IsNullOrEmpty(_json))
                return null;

            ScriptData sc = new ScriptData(_json);
            return sc.GetObject<T>(_isThrowException);

        }


    }
}
