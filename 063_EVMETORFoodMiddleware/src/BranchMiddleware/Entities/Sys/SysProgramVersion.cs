using EVMETOR.Food.Branch.Core.Data;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// 程序版本更新信息记录
    /// <para>Sys_ProgramVersion</para>
    /// </summary>
    [Serializable]
    public class SysProgramVersion : BaseEntity
    {
        /// <summary>
        /// Not annotated here; SysProgramVersionMap declares Id as an identity key, so the database
        /// assigns it on insert.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; }

        ///<summary>
        /// bug编号
        /// </summary>
        public string Refer { get; set; }
        /// <summary>
        /// 修订时间
        /// </summary>
        public DateTime RecordDate { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime PublishDate { get; set; }
        /// <summary>
        /// 更新类型.程序/数据库
        /// </summary>
        public string UpdateType { get; set; }
    }
}
