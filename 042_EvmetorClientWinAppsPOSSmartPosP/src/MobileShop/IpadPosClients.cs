/*
 * Describes one registered client device: identity, network address, type, installed and highest
 * versions, two permission codes, hardware details, and login and last-operation tracking. Every
 * property reads and writes its own private field with no checks or conversions. The empty
 * constructor leaves strings null, numbers 0 and dates at DateTime.MinValue. IpadPosClientsQuery
 * mirrors most of these members as search criteria.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop
{
    /// <summary>
    /// IpadPosClients 数据实体类
    /// </summary>
    public class IpadPosClients : BaseData
    {
        #region Model
        /// <summary>
        /// GUID
        /// </summary>
        private string m_guid;
        /// <summary>
        /// 编号
        /// </summary>
        private string m_code;
        /// <summary>
        /// 名称
        /// </summary>
        private string m_name;
        /// <summary>
        /// 客户端状态
        /// </summary>
        private string m_status;
        /// <summary>
        /// IP地址
        /// </summary>
        private string m_ClientIP;
        /// <summary>
        /// 类型标识
        /// </summary>
        private string m_ClientTypeName;
        /// <summary>
        /// 客户端当前版本
        /// </summary>
        private string m_CurrVerSion;
        /// <summary>
        /// 最高安装版本
        /// </summary>
        private string m_MaxVerSion;
        /// <summary>
        /// 主pos：0：所有款项操作，1：取消，2：只能查询
        /// </summary>
        private int m_businessType;
        /// <summary>
        /// 门店pos：0：所有款项操作，1：取消，2：只能查询
        /// </summary>
        private int m_masterPos;
        /// <summary>
        /// 操作系统
        /// </summary>
        private string m_operatingSystem;
        /// <summary>
        /// CPU
        /// </summary>
        private string m_CPU;
        /// <summary>
        /// 存储容量
        /// </summary>
        private string m_memoryCapacity;
        /// <summary>
        /// 分辨率
        /// </summary>
        private string m_screenResolution;
        /// <summary>
        /// 登录序号
        /// </summary>
        private long m_LoginCount;
        /// <summary>
        /// 最后操作人ID
        /// </summary>
        private long m_LastOperId;
        /// <summary>
        /// 最后操作时间
        /// </summary>
        private DateTime m_LastOperDate;
        /// <summary>
        /// 首次登录时间
        /// </summary>
        private DateTime m_FirstLoginTime; 
        #endregion
        /// <summary>
        /// Nothing is initialised here, so code must tell an unset LastOperDate or FirstLoginTime
        /// by comparing with DateTime.MinValue.
        /// </summary>
        public IpadPosClients()
        {
        }

        /// <summary>
        /// Stored as a plain string; no GUID format is parsed or checked.
        /// </summary>
        public string Guid
        {
            get { return this.m_guid; }
            set { this.m_guid = value; }
        }
        public string Code
        {
            get { return this.m_code; }
            set { this.m_code = value; }
        }
        public string Name
        {
            get { return this.m_name; }
            set { this.m_name = value; }
        }
        /// <summary>
        /// Free text; no set of allowed states is enforced here.
        /// </summary>
        public string Status
        {
            get { return this.m_status; }
            set { this.m_status = value; }
        }
        /// <summary>
        /// Held as text, so an IPv4 form, an IPv6 form and a malformed address are all accepted
        /// alike.
        /// </summary>
        public string ClientIP
        {
            get { return this.m_ClientIP; }
            set { this.m_ClientIP = value; }
        }
        public string ClientTypeName
        {
            get { return this.m_ClientTypeName; }
            set { this.m_ClientTypeName = value; }
        }
        /// <summary>
        /// Both version properties are strings, so ordering them as text puts "10" before "9";
        /// numeric comparison needs parsing first.
        /// </summary>
        public string CurrVerSion
        {
            get { return this.m_CurrVerSion; }
            set { this.m_CurrVerSion = value; }
        }
        public string MaxVerSion
        {
            get { return this.m_MaxVerSion; }
            set { this.m_MaxVerSion = value; }
        }
        /// <summary>
        /// Backed by m_masterPos; a new object leaves it at 0, which the field's comment gives as
        /// the code for every payment operation, with 1 and 2 as the other documented codes.
        /// </summary>
        public int MasterPos
        {
            get { return this.m_masterPos; }
            set { this.m_masterPos = value; }
        }
        /// <summary>
        /// Backed by m_businessType, which uses the same 0, 1 and 2 codes and reads 0 until set.
        /// </summary>
        public int BusinessType
        {
            get { return this.m_businessType; }
            set { this.m_businessType = value; }
        }
        public string OperatingSystem
        {
            get { return this.m_operatingSystem; }
            set { this.m_operatingSystem = value; }
        }
        public string CPU
        {
            get { return this.m_CPU; }
            set { this.m_CPU = value; }
        }
        public string MemoryCapacity
        {
            get { return this.m_memoryCapacity; }
            set { this.m_memoryCapacity = value; }
        }
        public string ScreenResolution
        {
            get { return this.m_screenResolution; }
            set { this.m_screenResolution = value; }
        }
        /// <summary>
        /// No increment logic exists in this class; the value is only what was last assigned.
        /// </summary>
        public long LoginCount
        {
            get { return this.m_LoginCount; }
            set { this.m_LoginCount = value; }
        }
        /// <summary>
        /// Stored as a long, while IpadRegisterInfoData.operId holds its operator as a string.
        /// </summary>
        public long LastOperId
        {
            get { return this.m_LastOperId; }
            set { this.m_LastOperId = value; }
        }
        public DateTime LastOperDate
        {
            get { return this.m_LastOperDate; }
            set { this.m_LastOperDate = value; }
        }
        /// <summary>
        /// A value type, so it cannot be null; an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime FirstLoginTime
        {
            get { return this.m_FirstLoginTime; }
            set { this.m_FirstLoginTime = value; }
        }
    }
}
