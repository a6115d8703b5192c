namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 下拉框的一项：编码 ID 与显示的名称 Name（列表中显示 Name）；也用来给出查询结果中编码列与名称列的列名
    /// </summary>
    public class ListItem
    {
        public ListItem(string id, string name)
        {
            ID = id;
            Name = name;
        }

        public string ID { get; set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
