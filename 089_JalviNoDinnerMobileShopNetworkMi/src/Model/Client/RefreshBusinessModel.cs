using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.Client
{
    /// <summary>
    /// LockNo and ProductCode identify the install. StartVersion and EndVersion bound the versions
    /// the update in testserver applies to.
    /// </summary>
    public class Client_ServerInfoModel
    { 
        /// <summary>
        /// 锁号
        /// </summary>
        public String LockNo { set; get; }
        /// <summary>
        /// 产品编码
        /// </summary>
        public String ProductCode { set; get; }
        /// <summary>
        /// 版本应用范围起始版本
        /// </summary>
        public String StartVersion { set; get; }
        /// <summary>
        /// 版本应用范围结束版本
        /// </summary>
        public String EndVersion { set; get; }
        /// <summary>
        /// 系统更新信息
        /// </summary>
        public VersionModel testserver { set; get; }
    }


    /// <summary>
    /// Holds the version string and the install address as they are received; nothing here compares
    /// versions.
    /// </summary>
    public class VersionModel
    { 
        /// <summary>
        /// 应用版本
        /// </summary>
        public String version { set; get; }
        /// <summary>
        /// 应用安装地址
        /// </summary>
        public String wgturl { set; get; }
    }
}
