using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 事务对应的语句及参数
    /// </summary>
    public class SqlTranParm
    {
        /// <summary>
        /// 执行的语句
        /// </summary>
        public string CommandText;

        /// <summary>
        /// 对应的语句参数
        /// </summary>
        public DbParameter[] Parameters;

        /// <summary>
        /// 是否为存储过程
        /// </summary>
        public EffentNextType EffentNextType;


        /// <summary>
        /// 实例化Tran
        /// </summary>
        public SqlTranParm()
        {

        }

        /// <summary>
        /// 实例化Tran
        /// </summary>
        /// <param name="sqlText"></param>
        /// <param name="para"></param>
        public SqlTranParm(string sqlText, SqlParameter[] para)
        {
            // Without a type argument, EffentNextType keeps the enum's zero value.
            this.CommandText = sqlText;
            // The array is stored by reference, so later changes to its elements are seen through
            // this instance.
            this.Parameters = para;
        }
        /// <summary>
        /// 实例化Tran
        /// </summary>
        /// <param name="sqlText"></param>
        /// <param name="para"></param>
        /// <param name="type">是否为存储过程</param>
        public SqlTranParm(string sqlText, SqlParameter[] para, EffentNextType type)
        {
            this.CommandText = sqlText;
            this.Parameters = para;
            this.EffentNextType = type;
        }
    }
    /// <summary>
    /// sqlserver数据操作所需参数
    /// </summary>
    public class SqlServerParam
    {
        /// <summary>
        /// CommandText and PrimaryKey start as empty strings rather than null.
        /// </summary>
        private string _commandText = string.Empty;
        private bool _isStore;
        /// <summary>
        /// This stays null until a list is assigned, so it cannot be added to before then.
        /// </summary>
        private List<SqlParameter> _sqlParam;
        private string _primaryKey = string.Empty;

        /// <summary>
        /// 执行的语句或者存储过程名称
        /// </summary>
        public string CommandText
        {
            get { return _commandText; }
            set { _commandText = value; }
        }

        /// <summary>
        /// 判断是否为存储过程
        /// </summary>
        public bool IsStore
        {
            get { return _isStore; }
            set { _isStore = value; }
        }

        /// <summary>
        /// 参数
        /// </summary>
        public List<SqlParameter> SqlParam
        {
            get { return _sqlParam; }
            set { _sqlParam = value; }
        }

        /// <summary>
        /// 新增时用到的主键
        /// </summary>
        public string PrimaryKey
        {
            get { return _primaryKey; }
            set { _primaryKey = value; }
        }
    }
}
