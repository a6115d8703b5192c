namespace EVMETOR.Balance.Utils
{
    /// <summary>
    /// 下拉框的一项:序号ID与显示的名称Name(列表中显示Name)
    /// </summary>
    public class ListItem
    {
        public ListItem()
        {
        }

        public ListItem(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
