using System.Collections.Generic;

namespace ReportDesigner.Utils
{
    /// <summary>
    /// 报表字段的英文名与中文名对照，按数据集名分组存于 GlobalShard.NameDicts
    /// </summary>
    public class NameDictItem
    {
        public string EnglishName { get; set; }

        public string ChineseName { get; set; }

        public static void ClearDict(string dictName)
        {
            GlobalShard.NameDicts.Remove(dictName);
        }

        public static void AddNameDictItem(string dictName, NameDictItem item)
        {
            IList<NameDictItem> items;
            if (!GlobalShard.NameDicts.TryGetValue(dictName, out items))
            {
                items = new List<NameDictItem>();
                GlobalShard.NameDicts.Add(dictName, items);
            }
            items.Add(item);
        }
    }
}
