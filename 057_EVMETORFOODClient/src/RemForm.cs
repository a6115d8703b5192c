using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace EVMETOR.FOOD.Client
{
    /// <summary>
    /// 记住窗体输入框的值(断网时保存单据主表到XML文件，重新打开单据时读回)
    /// 文件内一个窗体一个节点，节点id为窗体的命名空间加窗体名称；names 不为空时只处理其中的控件
    /// </summary>
    public static class RemForm
    {
        /// <summary>
        /// 保存窗体上输入控件的值
        /// </summary>
        public static void RememberForm(Form frm, List<string> names, string xmlFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (File.Exists(xmlFile))
                xmlDoc.Load(xmlFile);
            if (xmlDoc.DocumentElement == null)
                xmlDoc.AppendChild(xmlDoc.CreateElement("Forms"));

            string strID = frm.GetType().Namespace + frm.Name;
            XmlElement node = FindForm(xmlDoc, strID);
            if (node != null)
                xmlDoc.DocumentElement.RemoveChild(node);
            node = xmlDoc.CreateElement("Form");
            node.SetAttribute("id", strID);
            xmlDoc.DocumentElement.AppendChild(node);

            foreach (Control ctl in AllControls(frm))
            {
                string value;
                if (!Included(ctl, names) || !GetValue(ctl, out value))
                    continue;
                XmlElement box = xmlDoc.CreateElement("Box");
                box.SetAttribute("name", ctl.Name);
                box.SetAttribute("value", value);
                node.AppendChild(box);
            }
            xmlDoc.Save(xmlFile);
        }

        /// <summary>
        /// 把保存的值读回窗体上同名的输入控件
        /// </summary>
        public static void ReadBox(Form frm, XmlDocument xmlDoc, string strID, List<string> names)
        {
            XmlElement node = FindForm(xmlDoc, strID);
            if (node == null)
                return;
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (XmlElement box in node.GetElementsByTagName("Box"))
                values[box.GetAttribute("name")] = box.GetAttribute("value");

            foreach (Control ctl in AllControls(frm))
            {
                string value;
                if (Included(ctl, names) && values.TryGetValue(ctl.Name, out value))
                    SetValue(ctl, value);
            }
        }

        private static XmlElement FindForm(XmlDocument xmlDoc, string strID)
        {
            if (xmlDoc.DocumentElement == null)
                return null;
            foreach (XmlElement node in xmlDoc.DocumentElement.GetElementsByTagName("Form"))
            {
                if (node.GetAttribute("id") == strID)
                    return node;
            }
            return null;
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control ctl in parent.Controls)
            {
                yield return ctl;
                foreach (Control child in AllControls(ctl))
                    yield return child;
            }
        }

        private static bool Included(Control ctl, List<string> names)
        {
            return !string.IsNullOrEmpty(ctl.Name) && (names == null || names.Contains(ctl.Name));
        }

        private static bool GetValue(Control ctl, out string value)
        {
            value = null;
            if (ctl is CheckBox)
                value = ((CheckBox)ctl).Checked ? "1" : "0";
            else if (ctl is RadioButton)
                value = ((RadioButton)ctl).Checked ? "1" : "0";
            else if (ctl is DateTimePicker)
                value = ((DateTimePicker)ctl).Value.ToString("yyyy-MM-dd HH:mm:ss");
            else if (ctl is TextBoxBase || ctl is ComboBox)
                value = ctl.Text;
            return value != null;
        }

        private static void SetValue(Control ctl, string value)
        {
            if (ctl is CheckBox)
                ((CheckBox)ctl).Checked = value == "1";
            else if (ctl is RadioButton)
                ((RadioButton)ctl).Checked = value == "1";
            else if (ctl is DateTimePicker)
                ((DateTimePicker)ctl).Value = System.DateTime.Parse(value);
            else
                ctl.Text = value;
        }
    }
}
