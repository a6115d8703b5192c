using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    /// <summary>
    /// Branch company record. It also carries the database connection details for that branch:
    /// server, database, login, password and port. No mapping is shown for this entity.
    /// </summary>
    [Serializable]
    public class Company : BaseEntity
    {
        /// <summary>
        /// 分部编号
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        public virtual string CompanyName { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public virtual string Principal { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public virtual string Tel { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        public virtual string HandTel { get; set; }

        /// <summary>
        /// Email地址
        /// </summary>
        public virtual string Email { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public virtual string Address { get; set; }

        /// <summary>
        /// 是否已注册,0:未注册,1:已注册
        /// </summary>
        public virtual string RegFlag { get; set; }

        /// <summary>
        /// 分部地区编号
        /// </summary>
        public virtual string BranchAreano { get; set; }

        /// <summary>
        /// 分部类型 miscroso mysql oracle
        /// </summary>
        public virtual string Dbms { get; set; }

        /// <summary>
        /// 服务器
        /// </summary>
        public virtual string ServerName { get; set; }

        /// <summary>
        /// Database
        /// </summary>
        public virtual string DataBase { get; set; }

        /// <summary>
        /// 登录Id
        /// </summary>
        public virtual string LogId { get; set; }

        /// <summary>
        /// 登录密码
        /// </summary>
        public virtual string LogPass { get; set; }

        /// <summary>
        /// ODBC环境
        /// </summary>
        public virtual string Dbparm { get; set; }

        /// <summary>
        /// 注册名称
        /// </summary>
        public virtual string RegName { get; set; }

        /// <summary>
        /// 端口号
        /// </summary>
        public virtual string Port { get; set; }
    }
}
