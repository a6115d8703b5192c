namespace EVMETOR.Middleware.Data
{
    /// <summary>
    /// 表信息(IMapper.GetTableInfo的参数)
    /// </summary>
    public class TableInfo
    {
    }
}
