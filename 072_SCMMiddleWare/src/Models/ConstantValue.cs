/*
 * Constants for a local SQLite profile store: table creation SQL, a connection string format and
 * the profile file name.
 */
using System.Text;

namespace SCM.MiddleWare.Models
{
    /// <summary>
    /// 配置消息键值
    /// </summary>
    public sealed class ConstantValue
    {
        /// <summary>
        /// 初始化语句
        /// </summary>
        public const string SQLITE_INITSQL = "CREATE TABLE IF NOT EXISTS t_profile(ProKey varchar(64) NOT NULL,ProValue varchar(2048) NOT NULL)";
        /// <summary>
        /// SQLite连接字符串
        /// </summary>
        public const string SQLITE_CONN_STRING = "Data Source={0};{1}{2}Emulator=True;Encoding=UTF8;BinaryGUID=0;Synchronous=Off;Journal Mode=WAL;Cache Size=5000;";

        /// <summary>
        /// In the connection format, {0} is the data source, and {1} and {2} are spliced in
        /// directly before the fixed options, so non-empty values must end with a semicolon.
        /// </summary>
        public const string PROFILE = "profile.bin";
    }
}
