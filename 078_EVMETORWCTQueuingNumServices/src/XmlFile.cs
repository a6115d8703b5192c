/*
 * Reads and writes VoiceSetting.xml in the startup folder. The file has a settings root and, for
 * each key, a "<key>s" list element whose "<key>" children hold one value each. Write rebuilds and
 * overwrites the whole file from a dictionary. Read takes key names and returns the values stored
 * under them. Both sides trim and lower-case keys, so they round-trip, and both return an int
 * status, turning exceptions into 2.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace EVMETOR.WCTQueuingNumServices
{
    /// <summary>
    /// 读写语音设置文件
    /// </summary>
    public class XmlFile
    {
        /// <summary>
        /// 读记录
        /// </summary>
        /// <param name="noteName">记录名</param>
        /// <param name="param">记录实现</param>
        /// <returns>状态 0成功 1文件不存在 2读取异常</returns>
        public static int Read(List<string> noteName, out Dictionary<string, List<string>> param)
        {
            int ret = 0;
            // param is always a new dictionary, even when the file is missing or loading fails.
            param = new Dictionary<string, List<string>>();
            try
            {
                if (File.Exists(Path.Combine(Application.StartupPath, "VoiceSetting.xml")))
                {
                    // A null or empty name list returns 0 with an empty dictionary, without
                    // opening the file.
                    if (noteName != null && noteName.Count > 0)
                    {
                        // Resets attributes such as read-only to Normal before loading.
                        System.IO.File.SetAttributes(Path.Combine(Application.StartupPath, "VoiceSetting.xml"), System.IO.FileAttributes.Normal);
                        XmlDocument xml = new XmlDocument();
                        // A null resolver stops Load from fetching external resources such as
                        // DTDs.
                        xml.XmlResolver = null;
                        xml.Load(Path.Combine(Application.StartupPath, "VoiceSetting.xml"));
                        XmlNodeList nodeList = xml.SelectNodes("descendant::settings");
                        if (nodeList != null && nodeList.Count > 0)
                        {
                            XmlNodeList nodeList1, nodeList2;
                            List<string> lstParam;
                            string nodePath;
                            foreach (string name in noteName)
                            {
                                if (name != null && !String.IsNullOrEmpty(name.Trim()))
                                {
                                    // Example: " Voice " becomes "voice", so the lookup finds the
                                    // last "voices" element and then the "voice" elements inside
                                    // it; names that repeat after trimming and lower-casing are
                                    // read only once.
                                    nodePath = name.Trim().ToLower();
                                    if (!param.ContainsKey(nodePath))
                                    {
                                        // The name is placed directly into the XPath, so a name
                                        // that is not a valid node name throws and yields 2. The
                                        // last match is used, so if Write produced two "voices"
                                        // lists from keys that differ only in case, the later list
                                        // wins.
                                        nodeList1 = nodeList[nodeList.Count - 1].SelectNodes("descendant::" + nodePath + "s");
                                        if (nodeList1 != null && nodeList1.Count > 0)
                                        {
                                            nodeList2 = nodeList1[nodeList1.Count - 1].SelectNodes("descendant::" + nodePath);
                                            if (nodeList2 != null && nodeList2.Count > 0)
                                            {
                                                lstParam = new List<string>();
                                                foreach (XmlNode node in nodeList2)
                                                {
                                                    // Each value is trimmed, and blank values or values
                                                    // of 501 or more characters are dropped, so a key
                                                    // whose values are all dropped still maps to an
                                                    // empty list.
                                                    if (node.InnerText != null && !String.IsNullOrEmpty(node.InnerText.Trim()) && node.InnerText.Trim().Length < 501)
                                                    {
                                                        lstParam.Add(node.InnerText.Trim());
                                                    }
                                                }
                                                if (param.ContainsKey(nodePath))
                                                {
                                                    param.Remove(nodePath);
                                                }
                                                param.Add(nodePath, lstParam);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    ret = 1;
                }
            }
            catch (Exception)
            {
                // Any load or XPath error gives 2, and param may already hold keys read before the
                // failure.
                ret = 2;
            }
            return ret;
        }

        /// <summary>
        /// 写记录
        /// </summary>
        /// <param name="param">记录参数</param>
        /// <returns>状态 0成功 1传参错误 2异常错误</returns>
        public static int Write(Dictionary<string, List<string>> param)
        {
            int ret = 0;
            try
            {
                // A null dictionary returns 1 and leaves the existing file untouched.
                if (param == null)
                {
                    ret = 1;
                }
                else
                {
                    if (System.IO.File.Exists(Path.Combine(Application.StartupPath, "VoiceSetting.xml")))
                    {
                        // Clearing attributes such as read-only lets Save overwrite the existing
                        // file.
                        System.IO.File.SetAttributes(Path.Combine(Application.StartupPath, "VoiceSetting.xml"), System.IO.FileAttributes.Normal);
                    }
                    XmlDocument xml = new XmlDocument();
                    //创建根节点
                    XmlElement appSettingsElem = xml.CreateElement("settings");
                    xml.AppendChild(appSettingsElem);
                    XmlElement appSettingListElem, appSettingElem;
                    foreach (KeyValuePair<string, List<string>> kp in param)
                    {
                        // Blank keys are skipped. So are "settings" and "setting", since either
                        // would produce an element named like the root, which Read finds by
                        // descendant::settings.
                        if (kp.Key != null && !String.IsNullOrEmpty(kp.Key.Trim()) && kp.Key.Trim().ToLower() != "settings" && kp.Key.Trim().ToLower() != "setting")
                        {
                            // Example: key "Voice" with [" a.wav ", "", null] writes
                            // <voices><voice>a.wav</voice></voices>; a null or empty list still
                            // writes an empty <voices/>.
                            appSettingListElem = xml.CreateElement(kp.Key.Trim().ToLower() + "s");
                            appSettingsElem.AppendChild(appSettingListElem);
                            if (kp.Value != null && kp.Value.Count > 0)
                            {
                                foreach (string val in kp.Value)
                                {
                                    if (val != null && !String.IsNullOrEmpty(val.Trim()))
                                    {
                                        // A key that is not a valid XML name makes CreateElement
                                        // throw, and the method returns 2.
                                        appSettingElem = xml.CreateElement(kp.Key.Trim().ToLower());
                                        appSettingElem.InnerText = val.Trim();
                                        appSettingListElem.AppendChild(appSettingElem);
                                    }
                                }
                            }
                        }
                    }
                    // The file is replaced only here, so an exception while building the document
                    // leaves the old file as it was.
                    xml.Save(Path.Combine(Application.StartupPath, "VoiceSetting.xml"));
                }
            }
            catch (Exception) { ret = 2; }
            return ret;
        }
    }
}
