/*
 * An XmlDocument whose XmlResolver is null, so loading fetches no external resources.
 */
using System.Xml;

namespace WxPayAPI.lib
{
    public class SafeXmlDocument : XmlDocument
    {
        public SafeXmlDocument()
        {
            this.XmlResolver = null;
        }
    }
}
