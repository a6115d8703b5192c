/*
 * Loads three voice settings from the XML config into Gvar, shows them on the form, and fills the
 * voice list from the voices installed on the machine. Each voice's description is read from the
 * registry key named by its token Id. Save writes the form's current values back to the same three
 * keys and then closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DotNetSpeech;
using Microsoft.Win32;

namespace VoiceManagerForPB
{
    public partial class FrmVoiceSetting : Form
    {
        public FrmVoiceSetting()
        {
            InitializeComponent();
        }

        private void FrmVoiceSetting_Load(object sender, EventArgs e)
        {
            Dictionary<string, List<string>> sValueList = null;
            List<string> valueList = new List<string>();
            valueList.Add("TtsSoundOpen");
            valueList.Add("TtsSoundSpeed");
            valueList.Add("TtsSoundType");
            // Keys are requested in mixed case but looked up below in lower case; each key maps to
            // a list, and only its last element is used.
            XmlFile.Read(valueList, out sValueList);
            List<string> lSValue = new List<string>();
            if (sValueList.TryGetValue("ttssoundopen", out lSValue))
            {
                // Only the exact string "1" turns announcements on; any other stored value turns
                // them off.
                Gvar.TtsSoundOpen = lSValue[lSValue.Count - 1] == "1".ToString() ? true : false;
            }

            if (sValueList.TryGetValue("ttssoundspeed", out lSValue))
            {
                Gvar.TtsSoundSpeed = SIString.TryInt(lSValue[lSValue.Count - 1]);
            }

            if (sValueList.TryGetValue("ttssoundtype", out lSValue))
            {
                Gvar.TtsSoundType = lSValue[lSValue.Count - 1];
            }

            //读取Gvar.TtsSoundOpen的值是否启用语音播报
            chkUseTtsSound.Checked = Gvar.TtsSoundOpen;
            numTTSSpeed.Value = SIString.TryDec(Gvar.TtsSoundSpeed, 0m);

            //枚举本机Tts语音列表

            try
            {
                SpVoice spvoice = new SpVoice();
                ISpeechObjectTokens tokens = spvoice.GetVoices(string.Empty, string.Empty);
                if (tokens != null)
                {
                    int iInsCnt = tokens.Count;
                    for (int i = 0; i < iInsCnt; i++)
                    {
                        SpObjectToken token = tokens.Item(i);
                        // A token Id is split at its first backslash into a hive name and a subkey
                        // path, e.g. "HKEY_LOCAL_MACHINE\SOFTWARE\X" gives "HKEY_LOCAL_MACHINE"
                        // and "SOFTWARE\X".
                        string sid0 = token.Id.Substring(0, token.Id.IndexOf('\\'));
                        string sid1 = token.Id.Substring(token.Id.IndexOf('\\') + 1);

                        RegistryKey key;

                        switch (sid0)
                        {
                            case "HKEY_LOCAL_MACHINE":
                                key = Registry.LocalMachine.OpenSubKey(sid1);
                                break;
                            case "HKEY_CLASSES_ROOT":
                                key = Registry.ClassesRoot.OpenSubKey(sid1);
                                break;
                            case "HKEY_CURRENT_USER":
                                key = Registry.CurrentUser.OpenSubKey(sid1);
                                break;
                            case "HKEY_USERS":
                                key = Registry.Users.OpenSubKey(sid1);
                                break;
                            case "HKEY_CURRENT_CONFIG":
                                key = Registry.CurrentConfig.OpenSubKey(sid1);
                                break;
                            // An unrecognised hive name falls back to HKEY_LOCAL_MACHINE.
                            default:
                                key = Registry.LocalMachine.OpenSubKey(sid1);
                                break;
                        }
                        string val;
                        using (key)
                        {
                            // The key's unnamed (default) value holds the voice's display
                            // description.
                            val = key.GetValue("").ToString();    //默认值就是描述字符串
                        }
                        // Items read "index:description", e.g. "0:SomeVoice", so the saved voice
                        // text depends on the voice's position in the enumeration.
                        cbbTTSType.Items.Add(i + ":" + val);                    

                    }
                    // With no saved voice, the first voice is selected; otherwise the saved text
                    // is matched against the item texts.
                    if ((iInsCnt > 0) && (Gvar.TtsSoundType == string.Empty))
                    {
                        cbbTTSType.SelectedIndex = 0;
                    }
                    else
                    {
                        cbbTTSType.SelectedItem = Gvar.TtsSoundType;
                    }

                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog("初始化TTS语音包异常", ex);
            }
       }

        private void btn_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            try
            {
                //获取参数
                //是否启用语音 
                string tts_open = chkUseTtsSound.Checked ? "1" : "0";
                string tts_speed = numTTSSpeed.Value.ToString();
                // The combo's full item text, including its "index:" prefix, is stored, so Load
                // can select it again by matching the same string.
                string tts_type = cbbTTSType.Text;
                // Keys here use the same casing as in the Load request; each value is a
                // one-element list.
                Dictionary<string, List<string>> ValuePare = new Dictionary<string, List<string>>();
                ValuePare.Add("TtsSoundOpen", new List<string>() { tts_open });
                ValuePare.Add("TtsSoundSpeed", new List<string>() { tts_speed });
                ValuePare.Add("TtsSoundType", new List<string>() { tts_type });
                //保存配置文件
                XmlFile.Write(ValuePare);
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog("保存设置参数异常", ex);
                MessageBox.Show("保存设置参数异常," + ex.Message);
                // The form closes after an error as well, so the user must reopen it to try again.
                Close();
                return;
            }
            MessageBox.Show("保存成功！");
            Close();
           
        }

        private void chkUseTtsSound_CheckedChanged(object sender, EventArgs e)
        {
            // The speed and voice controls can only be edited while announcements are enabled.
            if (chkUseTtsSound.Checked)
            {
                numTTSSpeed.Enabled = true;
                cbbTTSType.Enabled = true;
            }
            else
            {
                numTTSSpeed.Enabled = false;
                cbbTTSType.Enabled = false;
            }
        }
    }
}
