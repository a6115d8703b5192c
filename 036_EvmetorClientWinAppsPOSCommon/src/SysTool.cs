using Microsoft.Common;
using Microsoft.Win32;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.DataGrid;
using Newtonsoft.Json;
using DotNetSpeech;
using Evmetor.Client.WinApps.POS.SmartLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Windows.Forms;
using System.Net;
using System.Security.Authentication;
using System.IO.Compression;
using System.Diagnostics;

namespace Evmetor.Client.WinApps.POS.Common
{
    public class SysTool
    {
        private const int INTERNET_CONNECTION_MODEM = 1;
        private const int INTERNET_CONNECTION_LAN = 2;

        private static string KEY_64 = "YOUR_DES_KEY";
        private static string IV_64 = "YOUR_DES_IV";
        private static readonly RNGCryptoServiceProvider RandomGenerator = new RNGCryptoServiceProvider();
        private static readonly char[] ValidCharacters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789".ToCharArray();
        private static Encoding _encoding = Encoding.GetEncoding("GB2312");
        /// <summary>
        /// 短位GUID8位
        /// </summary>
        public const int DefaultLength = 8;

        [DllImport("winInet.dll")]
        private static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);

        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);


        public static void RemoveColumns(DataTable _dt, string _exFields)
        {
            Table.RemoveColumns(_dt, _exFields, _exFields);
        }

        /// <summary>
        /// 判断网络是否连接
        /// </summary>
        /// <returns></returns>
        public static bool IsConnectedToInternet()
        {
            string pingUrl = "www.baidu.com";
            bool result = false;
            Ping p = new Ping();
            try
            {
                PingReply reply = p.Send(pingUrl, 3000);
                if (reply.Status == IPStatus.Success)
                    return true;
            }
            catch (Exception)
            {

                return false;
            }
            return result;
        }

        /// <summary>
        /// 测试本地网络是否连接
        /// </summary>
        /// <returns></returns>
        public static bool TestLocalConnection()
        {
            try
            {
                int I = 0;
                bool blnState = false;
                if (!InternetGetConnectedState(ref I, 0))
                {
                    blnState = false;
                    GLog.Instance.WriteLog("判断本地的连接状态InternetGetConnectedState未通过", GLogEnum.OTHER);
                    if (!IsConnectedToInternet())
                    {
                        blnState = false;
                        GLog.Instance.WriteLog("判断本地的连接状态IsConnectedToInternet未通过", GLogEnum.OTHER);
                    }
                    else
                    {
                        blnState = true;
                    }

                }
                else
                {
                    GLog.Instance.WriteLog("判断本地的连接状态InternetGetConnectedState通过", GLogEnum.OTHER);
                    if ((I & INTERNET_CONNECTION_MODEM) != 0)
                    {
                        blnState = true;
                    }
                    else if ((I & INTERNET_CONNECTION_LAN) != 0)
                    {
                        blnState = true;
                    }
                }

                #region 判断强制断网配置
                if (EasyConfig.EasyConfigCy.Instance.Config?.environmentConfig?.ForceOffline == "1")
                {
                    blnState = false;
                }
                if (EasyConfig.EasyConfigCy.Instance.Config?.environmentConfig?.ForceOffline == "2")
                {
                    blnState = true;
                }
                #endregion

                // 记录断网状态
                SysEnvironment.IsBreakNetwork = !blnState;

                GLog.Instance.WriteLog($"判断本地的连接状态InternetGetConnectedState返回:{blnState}", GLogEnum.OTHER);
                return blnState;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("判断本地的连接状态InternetGetConnectedState异常", GLogEnum.OTHER);
                return false;
            }
        }

        /// <summary>
        /// 判断是否能连接服务器
        /// </summary>
        /// <returns></returns>
        public static bool TestServerConnection()
        {
            // （1）网络不通知 false
            if (TestLocalConnection() == false) return false;

            // （2） 测试是否能访问到服务器
            {
                try
                {
                    SysEnvironment.IsBreakNetwork = !SysHttpHelper.Request<bool>(SysConfig.API_TESTCONNECTION, "",true);
                }
                catch
                {
                    SysEnvironment.IsBreakNetwork = true;
                }
            }
            return !SysEnvironment.IsBreakNetwork;
        }

        /// <summary>
        /// 验证是否为手机号码
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsMobilePhoneNumber(string input)
        {
            string regStr = @"^([1-9][0-9])\d{9}$";//使用正则表达式
            return Regex.IsMatch(input, regStr);
        }

        /// <summary>
        /// 判断字符长度
        /// </summary>
        /// <param name="str"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        public static bool ChangeByte(string str, int i)
        {
            if (Encoding.Default.GetBytes(str).Length < i)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// IP
        /// </summary>
        private static string strIpV4 = string.Empty;

        /// <summary>
        /// 获取本机IP地址
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIp()
        {
            try
            {
                if (!string.IsNullOrEmpty(strIpV4)) return strIpV4;

                //本机名 
                string strHostName = Dns.GetHostName();

                // 一种方式获取IP
                IPAddress[] strIPAddr = Dns.GetHostAddresses(strHostName);
                if (strIPAddr != null)
                {
                    for (int i = 0; i < strIPAddr.Length; i++)
                    {
                        IPAddress ipAddr = strIPAddr[i];
                        string strInfo = ipAddr.ToString() + "   ";
                        if (ipAddr.IsIPv6LinkLocal) strInfo += "[IPv6 链接本地地址]";
                        if (ipAddr.IsIPv6Multicast) strInfo += "[IPv6 多路广播全局地址]";
                        if (ipAddr.IsIPv6SiteLocal) strInfo += "[IPv6 站点本地地址]";
                        if (ipAddr.IsIPv6Teredo) strInfo += "[IPv6 Teredo 地址]";
                        strInfo += string.Format("[{0}]", ipAddr.AddressFamily);
                        GLog.Instance.WriteLog(string.Format("获取[{0}]IP地址:{1}", strHostName, strInfo), GLogEnum.OTHER);
                    }
                }
                else
                {
                    GLog.Instance.WriteLog(string.Format("获取[{0}]IP地址为空集合", strHostName), GLogEnum.OTHER);
                }


                for (int i = 0; i < strIPAddr.Length; i++)
                {
                    var ip = strIPAddr[i].ToString();
                    if (IPCheck(ip))
                    {
                        strIpV4 = ip;
                        GLog.Instance.WriteLog(string.Format("获取第[{0}]个IP地址", (i + 1).ToString()), GLogEnum.OTHER);
                        break;
                    }
                }

                if (string.IsNullOrEmpty(strIpV4))
                {
                    //获取本地的IP地址  
                    IPHostEntry ipHostEntry = Dns.GetHostEntry(strHostName);
                    // 只取IPv4的地址
                    for (int i = 0; i < ipHostEntry.AddressList.Length; i++)
                    {
                        var ip = ipHostEntry.AddressList[i].ToString();
                        if (IPCheck(ip) && ipHostEntry.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                        {
                            strIpV4 = ip;
                            break;
                        }
                    }
                }

                if (string.IsNullOrEmpty(strIpV4))
                {
                    var ips = GetLocalIPV4();
                    if (ips != null)
                    {
                        for (int i = 0; i < ips.Count; i++)
                        {
                            var ip = ips[i].ToString();
                            if (IPCheck(ip))
                            {
                                strIpV4 = ip;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取IP地址异常:{0}", ex.Message), GLogEnum.EXCEPTION);
            }


            return strIpV4;
        }

        /// <summary>
        /// 验证IP地址
        /// </summary>
        /// <param name="IP"></param>
        /// <returns></returns>
        public static bool IPCheck(string IP)
        {
            if (!string.IsNullOrEmpty(IP))
            {
                string num = @"^((?:(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d)))\.){3}(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d))))$";
                return Regex.IsMatch(IP, num);
            }
            return false;
        }

        /// <summary>
        /// 验证端口
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public static bool PortCheck(string port)
        {
            if (!string.IsNullOrEmpty(port))
            {
                string num = @"^\d{4}$";
                return Regex.IsMatch(port, num);
            }
            return false;
        }

        /// <summary>
        /// 判断字符串是否包含汉字  
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool ChineseChar(string input)
        {
            string pattern = @"[一-龥]+";
            if (Regex.IsMatch(input, pattern))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 获取Exception信息
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static string ExceptionMessage(Exception ex)
        {
            Exception _ex = ex.InnerException ?? ex;
            return _ex.Message;
        }

        /// <summary>
        /// 传输日期格式
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string TransterDateFormat(DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 获取客户唯一ID
        /// </summary>
        /// <returns></returns>
        public static string GetClientGuid()
        {
            string guid = "";
            try
            {
                #region 客户端标识
                var subKeyTitle = @"SOFTWARE\evmetor\td365";
                if (SysConfig.IsTouchScreen)
                {
                    subKeyTitle = @"SOFTWARE\evmetor\selforder";
                }
                // 客户端标识
                RegistryKey reg = Registry.LocalMachine;
                RegistryKey key = reg.OpenSubKey(subKeyTitle, true);
                if (key == null)
                {
                    key = reg.CreateSubKey(subKeyTitle);
                }
                guid = key.GetValue("GUID", "").ToString();
                if (string.IsNullOrEmpty(guid))
                {
                    guid = Guid.NewGuid().ToString().Replace("-", "");
                    key.SetValue("GUID", guid, RegistryValueKind.String);
                }
                else
                {
                    if (guid.IndexOf('-') >= 0)
                    {
                        guid = guid.Replace("-", "");
                        key.SetValue("GUID", guid, RegistryValueKind.String);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取客户机唯一标识异常:{0}", ex.Message), GLogEnum.EXCEPTION);
            }
            return guid;
        }

        /// <summary>
        /// 生成短唯一标识
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        private static string GenerateShortId(int length = DefaultLength)
        {
            var bytes = new byte[length];
            RandomGenerator.GetNonZeroBytes(bytes);
            var build = new StringBuilder(length);

            foreach (var b in bytes)
            {
                counter = (counter + b) % (ValidCharacters.Length - 1);
                build.Append(ValidCharacters[counter]);
            }

            return build.ToString();
        }

        /// <summary>
        /// 获取客户短唯一ID
        /// </summary>
        /// <returns></returns>
        public static string GetClientShortGuid()
        {
            string guid = "";
            try
            {
                #region 客户端短标识
                var subKeyTitle = @"SOFTWARE\evmetor\td365";
                if (SysConfig.IsTouchScreen)
                {
                    subKeyTitle = @"SOFTWARE\evmetor\selforder";
                }
                // 客户端标识
                RegistryKey reg = Registry.LocalMachine;
                RegistryKey key = reg.OpenSubKey(subKeyTitle, true);
                if (key == null)
                {
                    key = reg.CreateSubKey(subKeyTitle);
                }
                guid = key.GetValue("SHORTGUID", "").ToString();
                if (string.IsNullOrEmpty(guid))
                {
                    /*8位的唯一标识*/
                    guid = GenerateShortId();
                    key.SetValue("SHORTGUID", guid, RegistryValueKind.String);
                }
                #endregion
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取客户机唯一标识(短)异常:{0}", ex.Message), GLogEnum.EXCEPTION);
            }
            return guid;
        }

        #region 音效
        [DllImport("winmm.DLL", EntryPoint = "PlaySound", CharSet = CharSet.Unicode, SetLastError = true, ThrowOnUnmappableChar = true)]
        private static extern bool PlaySound(string szSound, IntPtr hMod, PlaySoundFlags flags);

        [Flags]
        public enum PlaySoundFlags : int
        {
            SND_SYNC = 0x0000, // 同步 play sound 
            SND_ASYNC = 0x0001, // 异步 play sound 
            SND_NODEFAULT = 0x0002, // silence not default, if sound not found 
            SND_LOOP = 0x0008, // 循环播放 sound 
            SND_NOSTOP = 0x0010, // 不要停止 any currently playing sound 
            SND_NOWAIT = 0x00002000, // don't wait if the driver is busy 
            SND_FILENAME = 0x00020000, // name is file name 
            SND_RESOURCE = 0x00040004, // name is resource name or atom 
        }

        public static void playSound(int type)
        {
            SoundParam param = new SoundParam();
            param.Type = type;
            param.ActionOne = new Action<object>(runSound);
            SoundTask.Instance.AddSoundTask(param);
        }

        public static void playSound(int type, string text)
        {
            if (System.Configuration.ConfigurationManager.AppSettings["Sound"] == "false")//确认其是否播放提示音
                return;

            SoundParam param = new SoundParam();
            param.Type = type;
            param.Text = text;
            param.ActionTwo = new Action<int, string>(runVoice);
            SoundTask.Instance.AddSoundTask(param);
        }

        public static void AwaitPlaySound(int type, string text)
        {
            if (System.Configuration.ConfigurationManager.AppSettings["Sound"] == "false")//确认其是否播放提示音
                return;

            runVoice(type, text);

        }

        private static void runSound(object Type)
        {
            if (!SysEnvironment.IsRunVoice)
                return;

            string file = "";
            if (Type.ToString() == "1")
            {
                file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "beep.WAV";
            }
            else if (Type.ToString() == "2")
            {

            }
            else if (Type.ToString() == "3")
            {
                file = AppDomain.CurrentDomain.BaseDirectory + "Sound\\weidingdan.wav";
            }
            else if (Type.ToString() == "4")
            {
                file = AppDomain.CurrentDomain.BaseDirectory + "Sound\\外卖消息提醒.wav";
            }
            if (System.IO.File.Exists(file))
                PlaySound(file, IntPtr.Zero, PlaySoundFlags.SND_FILENAME | PlaySoundFlags.SND_ASYNC);
        }

        /// <summary>
        /// 播放语音
        /// </summary>
        /// <param name="texts"></param>
        private static void runVoice(int type, string text)
        {
            try
            {
                if (!SysEnvironment.IsRunVoice)
                    return;
                SpVoice voice = new SpVoice();
                ISpeechObjectTokens st = voice.GetVoices(string.Empty, string.Empty);

                if (st != null && st.Count > 0)
                {
                    voice.Volume = 100;
                    voice.Speak(text, SpeechVoiceSpeakFlags.SVSFlagsAsync);
                    voice.WaitUntilDone(30000);
                    GLog.Instance.WriteLog("语音播放：" + text, GLogEnum.SOUND);
                }
                else
                {
                    runSound(type);
                    GLog.Instance.WriteLog("不包含任何语音.", GLogEnum.EXCEPTION);
                }
                
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("TTS异常，原因：" + ex.Message, GLogEnum.EXCEPTION);
            }

        }
        #endregion

        #region 加密/解密
        /// <summary>
        /// 加密数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Encode(string data)
        {
            //待加密的数据不能为NULL或空字符串
            if (string.IsNullOrWhiteSpace(data))
            {
                return "";
            }
            string keyStr = ToMD5(KEY_64);//一定要是8位长的Key
            string ivStr = ToMD5(IV_64);//一定要是8位长的Key
            byte[] key = Encoding.ASCII.GetBytes(keyStr);
            byte[] IV = Encoding.ASCII.GetBytes(ivStr);

            DESCryptoServiceProvider svcCSP = new DESCryptoServiceProvider();
            int _b = svcCSP.KeySize;

            MemoryStream msEncrypt = new MemoryStream();
            CryptoStream csEncrypt = new CryptoStream(msEncrypt, svcCSP.CreateEncryptor(key, IV), CryptoStreamMode.Write);
            StreamWriter swEncrypt = new StreamWriter(csEncrypt);

            swEncrypt.Write(data);
            swEncrypt.Flush();
            csEncrypt.FlushFinalBlock();
            swEncrypt.Flush();
            return Convert.ToBase64String(msEncrypt.GetBuffer(), 0, (int)msEncrypt.Length);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Decode(string data)
        {
            string keyStr = ToMD5(KEY_64);//一定要是8位长的Key
            string ivStr = ToMD5(IV_64);//一定要是8位长的Key
            byte[] key = Encoding.ASCII.GetBytes(keyStr);
            byte[] IV = Encoding.ASCII.GetBytes(ivStr);
            byte[] encrypt;
            try
            {
                encrypt = Convert.FromBase64String(data);
            }
            catch
            {
                //不能解密为密文，返回空
                return null;
            }
            DESCryptoServiceProvider svcCSP = new DESCryptoServiceProvider();
            MemoryStream msDecrypt = new MemoryStream(encrypt);
            CryptoStream csDecrypt = new CryptoStream(msDecrypt, svcCSP.CreateDecryptor(key, IV), CryptoStreamMode.Read);
            StreamReader srDecrypt = new StreamReader(csDecrypt);
            return srDecrypt.ReadToEnd();
        }

        /// <summary>
        /// 将一个字符串转化成MD5值
        /// </summary>
        /// <param name="KEY"></param>
        /// <returns></returns>
        private static string ToMD5(string KEY)
        {
            string keyhead = "YOUR_KEY_SALT";//加个头增加key长度
            byte[] data = Encoding.Default.GetBytes(keyhead + KEY);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(data);
            return BitConverter.ToString(result).Replace("-", "").Substring(0, 8);
        }
        #endregion

        #region Windows API
        [DllImport("user32.dll", EntryPoint = "MapVirtualKey")]
        private static extern int MapVirtualKey(uint uCode, uint uMapType);

        /// <summary>
        /// 将键值转换成 char 字符
        /// </summary>
        /// <param name="k"> 按键值 </param>
        /// <returns>k 所代表的字符</returns>
        public static char KeyCodeToChar(Keys k)
        {
            int result = MapVirtualKey((uint)k, 2);
            return Convert.ToChar(result);
        }

        /// <summary>
        /// 将键值转换成 string 字符串
        /// </summary>
        /// <param name="k"> 按键值 </param>
        /// <returns>k 所代表的字符</returns>
        public static string KeyCodeToStr(Keys k)
        {
            var strChar = KeyCodeToChar(k);
            var str = strChar.ToString();
            if (char.IsWhiteSpace(strChar)
                || string.IsNullOrEmpty(str)
                || strChar == '\r'
                || strChar == '\n'
                || strChar == KeyCodeToChar(Keys.F1))
            {
                return k.ToString();
            }
            else
            {
                return str ?? "";
            }
        }

        public static string ToTextKey(Keys keys)
        {
            string keyStr = "";
            switch (keys)
            {
                case Keys.D0: keyStr = "0"; break;
                case Keys.D1: keyStr = "1"; break;
                case Keys.D2: keyStr = "2"; break;
                case Keys.D3: keyStr = "3"; break;
                case Keys.D4: keyStr = "4"; break;
                case Keys.D5: keyStr = "5"; break;
                case Keys.D6: keyStr = "6"; break;
                case Keys.D7: keyStr = "7"; break;
                case Keys.D8: keyStr = "8"; break;
                case Keys.D9: keyStr = "9"; break;
                case Keys.LWin: keyStr = "左Win键"; break;
                case Keys.RWin: keyStr = "右Win键"; break;
                case Keys.Subtract: keyStr = "-"; break;
                case Keys.Add: keyStr = "+"; break;
                case Keys.Multiply: keyStr = "*"; break;
                case Keys.Divide: keyStr = "/"; break;
                case Keys.Decimal: keyStr = "."; break;
                case Keys.ShiftKey: keyStr = "Shift"; break;
                case Keys.ControlKey: keyStr = "Ctrl"; break;
                case Keys.Menu: keyStr = "Alt"; break;
                case Keys.Oemtilde: keyStr = "~"; break;
                case Keys.OemQuestion: keyStr = "/"; break;
                case Keys.OemOpenBrackets: keyStr = "["; break;
                case Keys.OemPipe: keyStr = @"\"; break;
                case Keys.OemCloseBrackets: keyStr = "]"; break;
                case Keys.Next: keyStr = "PageDown"; break;
                case Keys.Enter: keyStr = "Enter"; break;
                default:
                    {
                        if (!string.IsNullOrEmpty(keys.ToString()))
                        {
                            string key = keys.ToString().ToLower();
                            if (key.Contains("control") || key.Contains("alt") || key.Contains("shift"))
                            {
                                if (key.Contains("control"))
                                {
                                    keyStr += "CTRL+";
                                    keys = Keys.Control ^ keys;
                                }
                                if (key.Contains("alt"))
                                {
                                    keyStr += "ALT+";
                                    keys = Keys.Alt ^ keys;
                                }
                                if (key.Contains("shift"))
                                {
                                    keyStr += "SHIFT+";
                                    keys = Keys.Shift ^ keys;
                                }
                            }
                        }
                        switch (keys)
                        {
                            case Keys.None:
                            case Keys.ControlKey:
                            case Keys.Menu:
                            case Keys.ShiftKey: break;
                            default:
                                {
                                    string str = System.Enum.GetName(keys.GetType(), keys) ?? "";
                                    if (str.Length == 2 && str.StartsWith("D"))
                                    {
                                        str = str.Substring(1, 1);
                                    }
                                    else if (str.Length == 7 && str.StartsWith("NumPad"))
                                    {
                                        str = str.Substring(6, 1);
                                    }
                                    else if (str.Equals("Oemtilde"))
                                    {
                                        str = "Oem";
                                    }
                                    keyStr += str;
                                }
                                break;
                        }
                    }
                    break;
            }
            return keyStr;
        }

        /// <summary>
        /// 判断键盘按键是否是英文字母或数字
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool IsNumberOrLetter(Keys key)
        {
            int keyInt = (int)key;
            if (keyInt == 106)
            {
                return false;
            }
            if ((keyInt > 47 && keyInt < 91) || (keyInt > 95 && keyInt < 107))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 判断键盘按键是否是数字或回车
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool IsNumberOrEnter(Keys key)
        {
            int keyInt = (int)key;
            if (48 <= keyInt && keyInt <= 57 || (keyInt >= 96 && keyInt <= 105) || (keyInt == 13))
                return true;

            return false;
        }
        #endregion

        /// <summary>
        /// 存储到系统里
        /// </summary>
        /// <param name="_name"></param>
        /// <param name="_value"></param>
        public static void SaveToFile(string _name, string _value)
        {
            IO.WriteStrToFile(SysConfig.CachePath + "\\" + _name + ".txt", _value.ToString(), false, false);
        }

        /// <summary>
        /// 从文本获取
        /// </summary>
        /// <param name="_name"></param>
        /// <returns></returns>
        public static string ReadFromFile(string _name)
        {
            string file = SysConfig.CachePath + "\\" + _name + ".txt";
            string _str = "";
            if (System.IO.File.Exists(file))
            {
                _str = IO.ReadStrFromFile(file);
            }
            return _str.Trim();
        }

        #region 获取系统信息
        /// <summary>
        /// 获取操作系统版本
        /// </summary>
        /// <returns></returns>
        public static string GetWindowsVersion()
        {
            return GetOSInfo();
        }

        /// <summary>
        /// 判断是否XP系统
        /// </summary>
        /// <returns></returns>
        public static bool WindowsXP()
        {
            string _os = GetOSInfo();
            if (!string.IsNullOrWhiteSpace(_os) && _os.ToLower().Contains("xp"))
                return true;
            return false;
        }

        /// <summary>
        /// 获取操作系统名称
        /// </summary>
        /// <returns></returns>
        private static string GetOSInfo()
        {
            OperatingSystem os = Environment.OSVersion;
            Version version = os.Version;
            string osName = "";
            if (os.Platform == PlatformID.Win32Windows)
            {
                switch (version.Minor)
                {
                    case 0:
                        osName = "95";
                        break;
                    case 10:
                        if (version.Revision.ToString() == "2222A")
                            osName = "98SE";
                        else
                            osName = "98";
                        break;
                    case 90:
                        osName = "Me";
                        break;
                }
            }
            else if (os.Platform == PlatformID.Win32NT)
            {
                switch (version.Major)
                {
                    case 3:
                        osName = "NT 3.51";
                        break;
                    case 4:
                        osName = "NT 4.0";
                        break;
                    case 5:
                        if (version.Minor == 0)
                            osName = "2000";
                        else
                            osName = "XP";
                        break;
                    case 6:
                        if (version.Minor == 0)
                            osName = "Vista";
                        else if (version.Minor == 1)
                            osName = "7";
                        else if (version.Minor == 2)
                            osName = "8";
                        else
                            osName = "8.1";
                        break;
                    case 10:
                        osName = "10";
                        break;
                }
            }
            if (osName != "")
            {
                osName = "Windows " + osName;
                if (os.ServicePack != "")
                {
                    osName = osName + " " + os.ServicePack;
                }
            }
            return osName;
        }

        /// <summary>
        /// 获取操作系统内嵌字体
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string,string> GetSysFont()
        {
            Dictionary<string,string> fontMaps = new Dictionary<string, string>();
            System.Drawing.Text.InstalledFontCollection ifc = new System.Drawing.Text.InstalledFontCollection(); //获取系统中的字体
            foreach (var family in ifc.Families)
            {
                fontMaps.Add(family.Name, family.Name);
            }

            if (FontList.Count <= 0) {
                FontList.AddRange(ifc.Families.Select(x => x.Name).ToList());
            }
            return fontMaps;
        }

        private static List<string> FontList = new List<string>();
        public static string SystemFont
        {
            get
            {
                if (EasyConfig.EasyConfigCy.Instance.Config.environmentConfig.SystemFont == "微软雅黑")
                {
                    return "微软雅黑";
                }

                // 未获取
                if(FontList.Count<=0)
                {
                    GetSysFont();
                }
                //不存在
                if (FontList.Contains(EasyConfig.EasyConfigCy.Instance.Config.environmentConfig.SystemFont) == false)
                {
                    return "微软雅黑";
                }
                return EasyConfig.EasyConfigCy.Instance.Config.environmentConfig.SystemFont;
            }
        }
        public static void SetFontStyle(Control control)
        {
           
            try
            {
                if (SystemFont == "微软雅黑")
                {
                    return;
                }
                if (control == null)
                {
                    return;
                }
                

                if (control?.Font!=null)
                {
                    control.Font = new Font(EasyConfig.EasyConfigCy.Instance.Config.environmentConfig.SystemFont, control.Font.Size, control.Font.Style, control.Font.Unit);
                }
                //--------拓展控件处理
                if (control is DataGridViewEx dataGridViewEx)
                {
                    if (dataGridViewEx?.Font != null)
                    {
                        dataGridViewEx.Font = new Font(EasyConfig.EasyConfigCy.Instance.Config.environmentConfig.SystemFont, dataGridViewEx.Font.Size, dataGridViewEx.Font.Style, dataGridViewEx.Font.Unit);
                    }
                    if(dataGridViewEx?.ColumnHeadersDefaultCellStyle?.Font!=null)
                    {
                        dataGridViewEx.ColumnHeadersDefaultCellStyle.Font = new Font(EasyConfig.EasyConfigCy.Instance.Config.environmentConfig.SystemFont, dataGridViewEx.ColumnHeadersDefaultCellStyle.Font.Size, dataGridViewEx.ColumnHeadersDefaultCellStyle.Font.Style, dataGridViewEx.ColumnHeadersDefaultCellStyle.Font.Unit);
                    }
                    if(dataGridViewEx?.DefaultCellStyle?.Font!=null)
                    {
                        dataGridViewEx.DefaultCellStyle.Font = new Font(EasyConfig.EasyConfigCy.Instance.Config.environmentConfig.SystemFont, dataGridViewEx.DefaultCellStyle.Font.Size, dataGridViewEx.DefaultCellStyle.Font.Style, dataGridViewEx.DefaultCellStyle.Font.Unit);
                    }
                    if (dataGridViewEx?.RowsDefaultCellStyle?.Font != null)
                    {
                        dataGridViewEx.RowsDefaultCellStyle.Font = new Font(EasyConfig.EasyConfigCy.Instance.Config.environmentConfig.SystemFont, dataGridViewEx.RowsDefaultCellStyle.Font.Size, dataGridViewEx.RowsDefaultCellStyle.Font.Style, dataGridViewEx.RowsDefaultCellStyle.Font.Unit);
                    }
                    foreach (var item in dataGridViewEx.CrossColumns)
                    {
                        if(item != null)
                        {
                            if(item?.DefaultCellStyle?.Font!=null)
                            {
                                item.DefaultCellStyle.Font = new Font(EasyConfig.EasyConfigCy.Instance.Config.environmentConfig.SystemFont, item.DefaultCellStyle.Font.Size, item.DefaultCellStyle.Font.Style, item.DefaultCellStyle.Font.Unit);
                            }
                            if(item?.CellTemplate?.Style?.Font!=null)
                            {
                                item.CellTemplate.Style.Font = new Font(EasyConfig.EasyConfigCy.Instance.Config.environmentConfig.SystemFont, item.CellTemplate.Style.Font.Size, item.CellTemplate.Style.Font.Style, item.CellTemplate.Style.Font.Unit);
                            }
                            if(item is DataGridViewRichLabelColumnEx columnEx)
                            {
                                foreach (var labelItem in columnEx.Items)
                                {
                                    if(labelItem?.Font!=null)
                                    {
                                        labelItem.Font = new Font(EasyConfig.EasyConfigCy.Instance.Config.environmentConfig.SystemFont, labelItem.Font.Size, labelItem.Font.Style, labelItem.Font.Unit);
                                    }
                                }
                            }
                        }
                    }
                    
                }
                else if (control is CheckBoxListEx checkBoxListEx)
                {

                    if (checkBoxListEx?.RichItems?.Count > 0)
                    {
                        foreach (var item in checkBoxListEx.RichItems)
                        {
                            if (item?.Font != null)
                            {
                                item.Font = new Font(EasyConfig.EasyConfigCy.Instance.Config.environmentConfig.SystemFont, item.Font.Size, item.Font.Style, item.Font.Unit);
                            }
                        }
                    }
                }
                if (control?.Controls != null)
                {
                    foreach (Control childControl in control.Controls)
                    {
                        if (childControl != null)
                        {
                            SetFontStyle(childControl);
                        }
                    }
                }
            }
            catch(Exception ex)
            {

            }
            

        }
        public static void SetFontStyleColumnEx(DataGridViewRichLabelColumnEx ex)
        {
            if (SystemFont == "微软雅黑")
            {
                return;
            }

            foreach (var labelItem in ex.Items)
            {
                if (labelItem.Font != null)
                {
                    labelItem.Font = new Font(EasyConfig.EasyConfigCy.Instance.Config.environmentConfig.SystemFont, labelItem.Font.Size, labelItem.Font.Style, labelItem.Font.Unit);
                }
            }
        }
        public static void SetFontStyleDataGridEx()
        {
            
        }
        #endregion

        /// <summary>
        /// 获取IP地址(本机电脑)
        /// </summary>
        /// <returns></returns>
        private static List<string> GetLocalIPV4()
        {
            List<string> ipList = new List<string>();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    Console.WriteLine(adapter.GetPhysicalAddress());
                    foreach (UnicastIPAddressInformation uip in adapter.GetIPProperties().UnicastAddresses)
                    {
                        if (uip.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            ipList.Add(uip.Address.ToString());
                        }
                        GLog.Instance.WriteLog(string.Format("第三种IP地址获取方式:{0} [{1}]", uip.Address.ToString(), uip.Address.AddressFamily), GLogEnum.OTHER);

                    }
                }
            }

            return ipList;
        }

        #region 设备信息

        /// <summary>
        /// 计数
        /// </summary>
        private static int counter = 0;

        /// <summary>
        /// 获取 CPU
        /// </summary>
        /// <returns></returns>
        public static string GetCentralProcessingUnit()
        {
            string cpu = string.Empty;
            object cpuObj = GetSystemManagementObject("Win32_Processor ", "Name");
            if (cpuObj != null)
            {
                return cpuObj.ToString();
            }
            return cpu;
        }
        
        /// <summary>
        /// 获取 物理安装内存
        /// </summary>
        /// <returns></returns>
        public static string GetPhysicalMemoryCapacity()
        {
            string memory = string.Empty;
            long capacity = 0;
            object physicalMemoryObj = GetSystemManagementObject("Win32_PhysicalMemory ", "Capacity");
            if (physicalMemoryObj != null && long.TryParse(physicalMemoryObj.ToString(), out capacity))
            {
                memory = string.Format("{0}GB", capacity / 1024 / 1024 / 1024);
            }
            return memory;
        }
        /// <summary>
        /// 获取 操作系统
        /// </summary>
        /// <returns></returns>
        public static string GetOperatingSystemCaption()
        {
            string operatingSystemCaption = string.Empty;
            object operatingSystemObj = GetSystemManagementObject("Win32_OperatingSystem ", "Caption");
            if (operatingSystemObj != null)
            {
                return operatingSystemObj.ToString();
            }
            return operatingSystemCaption;
        }
        /// <summary>
        /// 获取 WMI 类的首个非空属性值
        /// </summary>
        /// <param name="className"></param>
        /// <param name="propertieKey"></param>
        /// <returns></returns>
        private static object GetSystemManagementObject(string className, string propertieKey)
        {
            object objVal = null;
            ManagementObjectSearcher mos = new ManagementObjectSearcher();
            ManagementObjectCollection objCol;
            try
            {
                mos.Query = new SelectQuery(className, "", new string[] { propertieKey });
                objCol = mos.Get();
            }
            catch (NotImplementedException)
            {
                // Mono has no WMI: the value is unknown, as when no instance holds it.
                return objVal;
            }
            foreach (ManagementObject mo in objCol)
            {
                if (mo.Properties[propertieKey].Value != null)
                {
                    return mo.Properties[propertieKey].Value;
                }
            }
            return objVal;
        }
        /// <summary>
        /// 获取 屏幕分辨率
        /// </summary>
        /// <returns></returns>
        public static string GetScreenResolution()
        {
            return string.Format("{0}×{1}", Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
        }

        /// <summary>
        /// 统计时间的方法
        /// </summary>
        public static void Watch(string name, Action action)
        {
            var start = new Stopwatch();
            start.Start();
            action();
            start.Stop();
            GLog.Instance.WriteLog(string.Format("{0}:{1}ms", name, start.Elapsed.TotalMilliseconds), GLogEnum.WATCH);
        }
        #endregion

        #region 工具
        /// <summary>
        /// 获取指定集合的随机N个值组合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static List<T> GetRamdonList<T>(List<T> list, int count)
        {
            if (count > list.Count)
            {
                return list;
            }
            List<T> NewList = new List<T>();
            NewList.AddRange(list);
            for (int i = 0; i < NewList.Count; i++)
            {
                int j = new Random().Next(0, i);
                T tmp = NewList[i];
                NewList[i] = NewList[j];
                NewList[j] = tmp;
            }
            return NewList.GetRange(0, count);
        }
        /// <summary>
        /// 打印截取文字信息
        /// </summary>
        /// <param name="text"></param>
        /// <param name="cutWidth"></param>
        /// <param name="printerByte"></param>
        /// <param name="fontWith"></param>
        /// <param name="fontHeigh"></param>
        /// <param name="isBold"></param>
        /// <param name="printerNew"></param>
        /// <returns></returns>
        public static List<string> CutStrList(string text, decimal cutWidth, int printerByte, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool printerNew = true)
        {
            if (!printerNew)
            {
                //旧版更改为80mm打印机
                double sd = 48.00 / 57.60;
                cutWidth = (int)((double)cutWidth * sd);

            }
            //-
            Font font = ToFontSize(fontWith, fontHeigh, isBold);
            if (cutWidth == printerByte)
            {
                cutWidth = cutWidth - 2;
            }
            string dash = "-";

            var f = new Font("宋体", 9);
            //-
            Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
            g.PageUnit = GraphicsUnit.Millimeter;
            //字符mm长
            SizeF size = g.MeasureString(dash, font);
            //9号字体mm长
            SizeF referenceSize = g.MeasureString(dash, f);
            //总大小
            if (size.Width == 0)
            {
                size.Width = 1;
            }
            float on = referenceSize.Width / size.Width;
            cutWidth = (int)((float)cutWidth * (float)on);
            //
            List<string> newstrnum = new List<string>();
            //字符备用
            StringBuilder newst = new StringBuilder();
            //记录其中一档的长度
            int _costNum = 0;
            string tempStr = text;
            for (int i = 0; i < tempStr.Length; i++)
            {
                var v = tempStr[i];
                string debug = v.ToString();
                int cos = _encoding.GetByteCount(debug);
                if (cutWidth >= (cos + _costNum))
                {
                    newst.Append(debug);
                    _costNum += cos;
                }
                else
                {
                    _costNum = 0;
                    _costNum += cos;
                    newstrnum.Add(newst.ToString());
                    newst.Clear();
                    newst.Append(debug);
                }

            }
            newstrnum.Add(newst.ToString());

            return newstrnum;
        }

        /// <summary>
        /// 映射字体大小
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="isBold"></param>
        /// <returns></returns>
        public static Font ToFontSize(int width, int height, bool isBold)
        {
            var fontFamily = SysEnvironment.ReceiptFont;
            switch (width)
            {
                case 1:
                    if (height == 2)
                    {
                        return new Font(fontFamily, 11, isBold ? FontStyle.Bold : FontStyle.Regular);
                    }
                    return new Font(fontFamily, 9, isBold ? FontStyle.Bold : FontStyle.Regular);
                case 2:
                    if (height == 2)
                    {
                        return new Font(fontFamily, 14, isBold ? FontStyle.Bold : FontStyle.Regular);
                    }
                    return new Font(fontFamily, 11, isBold ? FontStyle.Bold : FontStyle.Regular);
                case 3:
                    return new Font(fontFamily, 14, isBold ? FontStyle.Bold : FontStyle.Regular);
                case 4:
                    return new Font(fontFamily, 18, isBold ? FontStyle.Bold : FontStyle.Regular);
                default:
                    return new Font(fontFamily, 9, isBold ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        /// <summary>
        /// 枚举拓展方法：获取枚举值上Description特性的描述  (只能获得一个元素的相关特性)
        /// </summary>
        /// <param name="en"></param>
        /// <returns></returns>
        public static string GetDescription(Enum en)
        {
            if (en == null)
            {
                return "";
            }
            Type type = en.GetType();
            MemberInfo[] memInfo = type.GetMember(en.ToString());
            if (memInfo != null && memInfo.Length > 0)
            {

                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attrs != null && attrs.Length > 0)
                {
                    return ((DescriptionAttribute)attrs[0]).Description;
                }
            }
            return en.ToString();
        }
        #endregion

    }

}
