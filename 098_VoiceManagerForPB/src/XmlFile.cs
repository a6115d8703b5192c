/*
 * Loads and saves named lists of string values in VoiceSetting.xml in the application's startup
 * folder. The layout is a settings root holding, for each name, a container element named with an
 * added "s" whose children carry the name and one value each. Names are trimmed and lowercased on
 * both sides, so keys written by Write are found by Read. Read returns 0 on success, 1 for a
 * missing file and 2 when an exception is caught; Write returns 1 for null input instead of a
 * missing file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
namespace VoiceManagerForPB
{
    /// <summary>
    /// 本地xml配置文件
    /// </summary>
    public class XmlFile
    {
        /// <summary>
        /// 读取本地xml配置文件
        /// </summary>
        /// <param name="noteName">节点名称</param>
        /// <param name="param">返回的数据集</param>
        /// <returns></returns>
        public static int Read(List<string> noteName, out Dictionary<string, List<string>> param)
        {
            // 0 is also returned when the file exists but no names were requested or none were
            // found.
            int iReturn = 0;
            // Assigned before the try, so callers always receive a dictionary, empty when the file
            // is missing or reading failed.
            param = new Dictionary<string, List<string>>();
            try
            {
                if (File.Exists(Path.Combine(Application.StartupPath, "VoiceSetting.xml")))
                {
                    if (noteName != null && noteName.Count > 0)
                    {
                        File.SetAttributes(Path.Combine(Application.StartupPath, "VoiceSetting.xml"), FileAttributes.Normal);

                        XmlDocument doc = new XmlDocument();
                        doc.Load(Path.Combine(Application.StartupPath, "VoiceSetting.xml"));
                        // Only the last settings element found is searched.
                        XmlNodeList itemNodes = doc.SelectNodes("descendant::settings");
                        if (itemNodes != null && itemNodes.Count > 0)
                        {
                            foreach (string i_noteName in noteName)
                            {
                                // Null, empty and whitespace-only names are skipped; the
                                // conditional avoids calling Trim on null.
                                if (string.IsNullOrEmpty(i_noteName == null ? i_noteName : i_noteName.Trim()))
                                {
                                    continue;
                                }
                                string noteName1 = i_noteName.Trim().ToLower();
                                // Repeated names in the request, including ones that differ only
                                // by case or surrounding spaces, are read once.
                                if (param.ContainsKey(noteName1))
                                {
                                    continue;
                                }

                                // For the name TtsSoundSpeed this finds ttssoundspeeds elements
                                // below the last settings element, then ttssoundspeed elements
                                // below the last of those.
                                XmlNodeList list_NoteNames1 = itemNodes[itemNodes.Count - 1].SelectNodes("descendant::" + noteName1 + "s");
                                if (list_NoteNames1 == null || !(list_NoteNames1.Count > 0))
                                {
                                    continue;
                                }

                                XmlNodeList list_NoteNames2 = list_NoteNames1[list_NoteNames1.Count - 1].SelectNodes("descendant::" + noteName1);
                                if (list_NoteNames2 == null || !(list_NoteNames2.Count > 0))
                                {
                                    continue;
                                }

                                List<string> noteValue = new List<string>();
                                foreach (XmlNode item in list_NoteNames2)
                                {
                                    // Values are trimmed; blank ones and those of 501 characters
                                    // or more are dropped, so the list can end up empty.
                                    if (item.InnerText != null && !string.IsNullOrEmpty(item.InnerText.Trim()) && item.InnerText.Trim().Length < 501)
                                    {
                                        noteValue.Add(item.InnerText.Trim());
                                    }
                                }

                                if (param.ContainsKey(noteName1))
                                {
                                    param.Remove(noteName1);
                                }

                                // A name whose elements exist but whose values were all dropped is
                                // still added, with an empty list.
                                param.Add(noteName1, noteValue);

                            }
                        }
                    }
                }
                else
                {
                    iReturn = 1;
                }
            }
            catch (Exception ex)
            {
                iReturn = 2;
            }
            return iReturn;
        }
        /// <summary>
        /// 写本地xml配置文件
        /// </summary>
        /// <param name="param">数据集</param>
        /// <returns></returns>
        public static int Write(Dictionary<string, List<string>> param)
        {
            int iReturn = 0;
            try
            {
                // Null input returns 1 and leaves the file untouched.
                if (param == null)
                {
                    iReturn = 1;
                }
                else
                {
                    if (File.Exists(Path.Combine(Application.StartupPath, "VoiceSetting.xml")))
                    {
                        // Clears a read-only attribute so Save can overwrite the existing file.
                        File.SetAttributes(Path.Combine(Application.StartupPath, "VoiceSetting.xml"), FileAttributes.Normal);
                    }

                    // The document is built from scratch, so Save replaces the whole file and any
                    // names not in param are lost.
                    XmlDocument doc = new XmlDocument();
                    XmlElement xmlElem = doc.CreateElement("settings");   //创建根节点
                    doc.AppendChild(xmlElem);   //添加到文档中

                    foreach (KeyValuePair<string, List<string>> kvp in param)
                    {
                        // Skips null or blank keys and the names settings and setting: the first
                        // would clash with the root element, and setting plus the added "s" would
                        // too.
                        if (!(!string.IsNullOrEmpty(kvp.Key == null ? kvp.Key : kvp.Key.Trim()) && kvp.Key.Trim().ToLower() != "settings" && kvp.Key.Trim().ToLower() != "setting"))
                        {
                            continue;
                        }

                        // Created even when the key has no values, leaving an empty container that
                        // Read skips.
                        XmlElement xmlElem1 = doc.CreateElement(kvp.Key.Trim().ToLower() + "s");   //创建子节点
                        xmlElem.AppendChild(xmlElem1);   //添加到settings节点中
                        if (kvp.Value != null && kvp.Value.Count > 0)
                        {
                            foreach (string item in kvp.Value)
                            {
                                // Blank values are left out and the rest are trimmed, matching
                                // what Read returns.
                                if (!string.IsNullOrEmpty(item == null ? item : item.Trim()))
                                {
                                    XmlElement xmlElem2 = doc.CreateElement(kvp.Key.Trim().ToLower());
                                    xmlElem2.InnerText = item.Trim();
                                    xmlElem1.AppendChild(xmlElem2);
                                }

                            }
                        }
                    }
                    // A key that is not a valid element name, such as one with a space inside,
                    // makes CreateElement throw, so nothing is saved and 2 is returned.
                    doc.Save(Path.Combine(Application.StartupPath, "VoiceSetting.xml"));
                }
            }
            catch (Exception ex)
            {
                iReturn = 2;
            }
            return iReturn;
        }
    }
}
