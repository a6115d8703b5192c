using System.Data;namespace SCM.MiddleWare
{
    /// <summary>
    /// Db and ConnectionString are read-only here, so the implementation decides who owns and
    /// disposes Db.
    /// </summary>
    public interface IDatabaseHelper
    {
        /// <summary>
        /// SQL SERVER COM
        /// </summary>
        IDbConnection Db { get; }
        /// <summary>
        /// 连接
        /// </summary>
        string ConnectionString { get; }
    }
}
