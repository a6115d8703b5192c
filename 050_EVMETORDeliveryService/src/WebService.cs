/*
 * Supplies the description and names of the takeaway interface service. ServiceName and
 * DisplayName both come from the configured host name, which is read again from the XML config on
 * every property access.
 */
using EVMETOR.Core;
using System.Configuration;
using EVMETOR.Core.Web;
using System.IO;
using System.Xml;
using Castle.Windsor.Installer;
using Castle.Windsor;

namespace EVMETOR.DeliveryService
{
    public class WebService : IWebService
    {
        public string Description
        {
            get { return "接收外卖回调业务，数据交互等等"; }
        }

        public string DisplayName
        {
            // For a configured name N, the display name is N followed by 外卖接口服务.
            get { return GetWebServiceName() + "外卖接口服务"; }
        }

        public string ServiceName
        {
            get { return GetWebServiceName(); }
        }

        /// <summary>
        /// The name comes from TakeawayHostServerName in EVMETOR.TakeawayHost.xml, falling back to
        /// the default when the file or node is missing.
        /// </summary>
        private string GetWebServiceName()
        {
            // The file is looked for in the application base directory, the same path
            // LoadConfigurationTask uses.
            if (!System.IO.File.Exists(System.IO.Path.Combine(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "EVMETOR.TakeawayHost.xml")))
            {
                return "EVMETOR_Takeaway_Service";
            }

            var doc = new System.Xml.XmlDocument();
            // Load throws on a malformed file, and the exception passes to whoever read the
            // property.
            doc.Load(System.IO.Path.Combine(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "EVMETOR.TakeawayHost.xml"));
            XmlNode xmlNode = doc.SelectSingleNode("/Configuration/TakeawayHostServerName");
            if (xmlNode != null)
            {
                return xmlNode.InnerText;
            }
            else
            {
                return "EVMETOR_Takeaway_Service";
            }
        }
    }
}
