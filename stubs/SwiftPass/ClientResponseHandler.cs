// Stand-in for the SwiftPass SDK's reply parser: the reply XML's child elements as name -> text.
using System.Collections;
using System.Xml;

namespace swiftpass.utils
{
    public class ClientResponseHandler
    {
        private readonly Hashtable parameters = new Hashtable();

        public void setContent(string content)
        {
            parameters.Clear();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(content);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    parameters[node.Name] = node.InnerText;
                }
            }
        }

        public Hashtable getAllParameters()
        {
            return parameters;
        }
    }
}
