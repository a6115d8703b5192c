/*
 * Extends ApiResponse with handshake results: the shakehands text, a host name, a HexUserId,
 * whether activation is needed, an optional register type, a push server address and a tenant id.
 * Each is a plain get/set with no checks.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.WebResponse.Base;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.WebResponse
{
    public class ShakehandsResponse:ApiResponse
    {
        private string shakehands;
        private String hostname;
        /// <summary>
        /// HexUserId reads and writes the field named hexoperatorid.
        /// </summary>
        private String hexoperatorid;
        private bool isneedactivated;
        /// <summary>
        /// RegisterType is a nullable short, so null means no value was given, which is distinct
        /// from 0.
        /// </summary>
        private short? registertype;
        private string rabbitpushserver;
        /// <summary>
        /// TenantId starts at 0 and IsNeedActivated at false until set.
        /// </summary>
        private Int64 tenantid;

   
        public string Shakehands
        {
            set { this.shakehands = value; }
            get { return this.shakehands; }
        }

        public String HostName
        {
            get { return this.hostname; }
            set { this.hostname = value; }
        }

        public String HexUserId
        {
            get { return this.hexoperatorid; }
            set { this.hexoperatorid = value; }
        }
       /// <summary>
       /// 是否需要激活
       /// </summary>
        public Boolean IsNeedActivated 
        {
            get { return this.isneedactivated; }
            set { this.isneedactivated = value; }
        }
        /// <summary>
        /// 注册类型
        /// </summary>
        public short? RegisterType
        {
            get { return this.registertype; }
            set { this.registertype = value; }
        }
        /// <summary>
        /// 推送长连接的地址
        /// </summary>
        public string RabbitPushServer
        {
            get { return this.rabbitpushserver; }
            set { this.rabbitpushserver = value; }
        }
        /// <summary>
        /// 商户id
        /// </summary>
        public Int64 TenantId
        {
            get { return this.tenantid; }
            set { this.tenantid = value; }
        }
    }
}
