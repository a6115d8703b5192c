using System;

using EVMETOR.Core.Data;
namespace EVMETOR.Middleware.Entities.Sys
{
    /// <summary>
    /// sys_ProgramVersion
    /// </summary>
    [Serializable]
    public  class SysProgramVersion : BaseEntity
    {
        /// <summary>
        /// The database generates this key because of HasIdentity in the map. A new record can
        /// therefore leave Id at 0 until it is saved.
        /// </summary>
        public  int Id
        {
            get;
            set;
        }
        /// <summary>
        /// 版本号
        /// </summary>
        public  String Version
        {
            get;
            set;
        }
        /// <summary>
        /// 说明
        /// </summary>
        public  String Refer
        {
            get;
            set;
        }
        /// <summary>
        /// 记录日期
        /// </summary>
        public  DateTime RecordDate
        {
            get;
            set;
        }
        /// <summary>
        /// 发布日期
        /// </summary>
        public  DateTime PublishDate
        {
            get;
            set;
        }
        /// <summary>
        /// 升级类型 0-程序 1-参数 2-功能 3-菜单 4-权限，5-其它
        /// </summary>
        public  String UpdateType
        {
            get;
            set;
        }
    }
}
