namespace EVMETOR.Middleware.Data
{
    /// <summary>
    /// 表信息,由IMapper.GetTableInfo填写
    /// </summary>
    public class TableInfo
    {
        public string TableName { get; set; }

        public string PrimaryKey { get; set; }

        public bool AutoIncrement { get; set; }

        public string SequenceName { get; set; }
    }
}
