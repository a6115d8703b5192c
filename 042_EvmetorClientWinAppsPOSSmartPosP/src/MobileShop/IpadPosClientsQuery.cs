/*
 * Carries search criteria for device records: a branch id plus the identity, version, login and
 * last-operation members of IpadPosClients, without its hardware details or permission codes. Each
 * property simply wraps a private field. With no constructor, strings start null, longs at 0 and
 * dates at DateTime.MinValue.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop
{
    /// <summary>
    /// IpadPosClients 查询类
    /// </summary> 
    public class IpadPosClientsQuery : BaseQuery
    {
        ///<summary>
        ///门店号
        ///</summary>
        private long m_branchid;
        ///<summary>
        ///GUID
        ///</summary>
        private string m_guid;
        ///<summary>
        ///编号
        ///</summary>
        private string m_code;
        ///<summary>
        ///名称
        ///</summary>
        private string m_name;
        ///<summary>
        ///客户端状态
        ///</summary>
        private string m_status;
        ///<summary>
        ///IP地址
        ///</summary>
        private string m_ClientIP;
        ///<summary>
        ///类型标识
        ///</summary>
        private string m_ClientTypeName;
        ///<summary>
        ///客户端当前版本
        ///</summary>
        private string m_CurrVerSion;
        ///<summary>
        ///最高安装版本
        ///</summary>
        private string m_MaxVerSion;
        ///<summary>
        ///登录序号
        ///</summary>
        private long m_LoginCount;
        ///<summary>
        ///最后操作人ID
        ///</summary>
        private long m_LastOperId;
        ///<summary>
        ///最后操作时间
        ///</summary>
        private DateTime m_LastOperDate;
        ///<summary>
        ///首次登录时间
        ///</summary> 
        private DateTime m_FirstLoginTime;

        /// <summary>
        /// The only criterion with no counterpart in IpadPosClients; as a long it cannot be null,
        /// so an unset branch reads 0.
        /// </summary>
        public long BranchId
        {
            get { return this.m_branchid; }
            set { this.m_branchid = value; }
        }
        /// <summary>
        /// String criteria start null, which this class keeps distinct from an empty string.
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
        /// Free text with no list of allowed values here.
        /// </summary>
        public string Status
        {
            get { return this.m_status; }
            set { this.m_status = value; }
        }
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
        /// Unlike the strings, LoginCount and LastOperId are value types, so an unset one reads 0
        /// and this class cannot tell it from a real zero.
        /// </summary>
        public long LoginCount
        {
            get { return this.m_LoginCount; }
            set { this.m_LoginCount = value; }
        }
        public long LastOperId
        {
            get { return this.m_LastOperId; }
            set { this.m_LastOperId = value; }
        }
        /// <summary>
        /// Both dates read DateTime.MinValue when unset, and each holds a single value, not a
        /// from-to range.
        /// </summary>
        public DateTime LastOperDate
        {
            get { return this.m_LastOperDate; }
            set { this.m_LastOperDate = value; }
        }
        public DateTime FirstLoginTime
        {
            get { return this.m_FirstLoginTime; }
            set { this.m_FirstLoginTime = value; }
        }
    }
}
