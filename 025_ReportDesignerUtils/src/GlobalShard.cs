/*
 * Keeps report-wide settings for the designer: string constants used as lookup keys, a
 * developer-mode flag, one process-wide store of untyped values and a table of display names for
 * built-in report expressions. The static constructor fills the name table before any member is
 * used. Callers write values with SetData and read them with HasData and GetData, or drop them
 * with Remove and Clear.
 */
using System.Collections.Generic;
using System.Collections;
namespace ReportDesigner.Utils
{
    public static class GlobalShard
    {
        public const string DATABASE_CONECTION_KEY = "ConnectionString";
        public const string QUERY_PARAMETERS = "QueryParameter";
        public const string PAGE_HEADER_DATASET_NAME = "TitleDataSet";
        public const string REPORT_ARGUMENT_NAME = "ReportArgument";
        public const string PAGE_GLOBAL_NAME = "Global";
        public const string PAGE_BODY_DATASET_NAME = "BodyDataSet";
        public const string QUERY_SQL_OLD_VERSION = "IssWstQuerySql";

        /// <summary>
        /// 是否为开发者模式
        /// </summary>
        public static bool IsDeveloperMode { get; set; }

        /// <summary>
        /// All SetData, HasData, GetData, Remove and Clear calls share this single store for the
        /// lifetime of the process.
        /// </summary>
        private static Hashtable _shardData = new Hashtable();

        internal static IDictionary<string, IList<NameDictItem>> NameDicts { get; private set; }

        static GlobalShard()
        {
            IsDeveloperMode = false;
            NameDicts = new Dictionary<string, IList<NameDictItem>>();
            InitGlobalDataNames();
        }

        private static void InitGlobalDataNames()
        {
            IList<NameDictItem> global = new List<NameDictItem>();
            global.Add(new NameDictItem { EnglishName= "Globals!PageNumber", ChineseName = "当前页码" });
            global.Add(new NameDictItem { EnglishName = "Globals!TotalPages", ChineseName = "报表总页数" });
            global.Add(new NameDictItem { EnglishName = "Globals!ExecutionTime", ChineseName = "报表运行时间" });
            global.Add(new NameDictItem { EnglishName = "RowNumber()", ChineseName = "行号" });
            // NameDicts is empty when the constructor calls this, so the Add branch runs; the
            // check would let a second call replace the list instead of throwing on a duplicate
            // key.
            if (NameDicts.ContainsKey(PAGE_GLOBAL_NAME))
            {
                NameDicts[PAGE_GLOBAL_NAME] = global;
            }
            else
            {
                NameDicts.Add(PAGE_GLOBAL_NAME, global);
            }
        }

        public static void SetData(string key, object value)
        {
            // A null value is ignored, so an existing entry keeps its old value; Remove is the
            // only way to erase a key.
            if (value == null)
            {
                return;
            }

            // Hashtable.Add throws on an existing key, so a repeated key is overwritten through
            // the indexer.
            if (_shardData.ContainsKey(key))
            {
                _shardData[key] = value;
            }
            else
            {
                _shardData.Add(key, value);
            }
        }

        internal static bool HasData(string key)
        {
            bool result = false;

            result = _shardData.ContainsKey(key);

            return result;
        }

        internal static T GetData<T>(string key) where T : class
        {
            T result = default(T);

            if (_shardData.ContainsKey(key))
            {
                // The as cast gives null when the stored value is not a T, so a wrong type reads
                // the same as a missing key.
                result = _shardData[key] as T;
            }

            return result;
        }

        internal static void Remove(string key)
        {
            if (_shardData.ContainsKey(key))
            {
                _shardData.Remove(key);
            }
        }

        internal static void Clear()
        {
            _shardData.Clear();
        }
    }
}
