/*
 * Wraps the Microsoft.AjaxJson serializer. A single object goes straight to JavaScriptSerializer,
 * while a Hashtable is built into a JSON object text by hand, with each key and value run through
 * that same serializer. JSON text is turned back into an object of type T through ScriptData.
 * JsonMappingData is a separate holder of three strings.
 */
using System;
using System.Collections;
using System.Text;

using Microsoft.AjaxJson;


namespace Microsoft.AjaxJsonEx
{
    public class JsonTool
    {

        /// <summary>
        /// 把对象序列化成Json格式字符串。
        /// </summary>
        /// <returns>System.String</returns>
        public static string Serialize(object _object)
        {
            return JavaScriptSerializer.Serialize(_object);
        }

        /// <summary>
        /// 把散列表序列化成Json格式字符串。
        /// </summary>
        /// <returns>System.String</returns>
        public static string SerializeHashtable(Hashtable _hash)
        {
           

            StringBuilder ch = new StringBuilder();
            ch.Append("{");
            // ex counts the entries written so far, so every entry but the last gets a trailing
            // comma: three keys give a,b,c with two commas, and an empty table gives {}.
            int ex = 0;
            object o = null;
            // Keys come out in Hashtable enumeration order, not in insertion order.
            foreach (object e in _hash.Keys)
            {
                o = Serialize(_hash[e]);
                ch.AppendFormat("{0}:{1}", Serialize(e.ToString()), o);
                // Each key is written as its ToString text, quoted and escaped by Serialize;
                // the value goes through Serialize as well.
                if (ex < _hash.Keys.Count - 1)
                    ch.Append(",");
                ex = ex + 1;
             }
            ch.Append("}");

            return ch.ToString();
        }

        /// <param name="_type">反序列化的数据类型</param>
        /// <param name="_isThrowException">是否抛出异常</param>
        public static T Deserialize<T>(string _json, Type _type, bool _isThrowException = false) where T : class ,new(){

            // Null or empty input returns null before ScriptData is built.
            if (String.IsNullOrEmpty(_json))
                return null;

            ScriptData sc = new ScriptData(_json);
            // Parsing and mapping to T happen in ScriptData, and the flag is passed through
            // unchanged.
            return sc.GetObject<T>(_isThrowException);

        }

     }
    
    /// <summary>
    /// Each property reads and writes its backing field with no checks, so any of them may be null.
    /// </summary>
    public class JsonMappingData
    {
        string sourcePath;
        string targetPath;
        string fields;

        public string SourcePath
        {
            get
            {
                return sourcePath;
            }

            set
            {
                sourcePath = value;
            }
        }

        public string TargetPath
        {
            get
            {
                return targetPath;
            }

            set
            {
                targetPath = value;
            }
        }

        public string Fields
        {
            get
            {
                return fields;
            }

            set
            {
                fields = value;
            }
        }

    }
}
