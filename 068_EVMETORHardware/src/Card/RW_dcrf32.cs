/*
 * Implements the card-reader interface on top of dcrf32.dll, but only Init and GetCardId reach the
 * device. Init turns the port text into a zero-based COM index or the USB value 100 and stores the
 * baud rate. GetCardId opens the reader with those values, resets and configures the card, reads
 * its serial through dc_card_n_hex as text, and closes the reader before returning. The write,
 * balance and member-number methods are empty or return fixed values.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using EVMETOR.Core;
using EVMETOR.Core.Utils;

namespace EVMETOR.Hardware.Card
{
    /// <summary>
    /// 德卡读卡器类
    /// </summary>
    public class RW_dcrf32 : ICardReader
    {
        #region 成员变量
        private int _hDev = -1;
        private short _PortNum = -1;
        private int _BaudRate = 115200;
        private readonly byte _LoadMode = (byte)0;
        private readonly byte[] _KeyPassNull = new byte[] { 255, 255, 255, 255, 255, 255 };
        private byte[] _DevRwPass;
        private String _rwpass = string.Empty;
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        #endregion 成员变量

        #region 动态链接库定义

        [DllImport("Libraries\\dcrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short dc_init(Int32 port, Int32 baud);
        [DllImport("Libraries\\dcrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short dc_exit(Int32 icdev);
        /// <summary>
        /// dc_card_n and dc_card_n_hex name the DLL without the Libraries folder, unlike the other
        /// imports.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern short dc_card_n(int icdev, byte _Mode, ref uint SnrLen, [Out] byte[] _Snr);
        [DllImport("dcrf32.dll")]
        public static extern short dc_card_n_hex(int icdev, byte _Mode, ref uint SnrLen, [Out] byte[] _Snr);
        [DllImport("Libraries\\dcrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short dc_load_key(int icdev, Byte mode, Byte sec, Byte[] nKey);
        [DllImport("Libraries\\dcrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short dc_card(int icdev, byte mode, ref uint Snr);
        [DllImport("Libraries\\dcrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short dc_authentication(int icdev, byte mode, byte sec);
        [DllImport("Libraries\\dcrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short dc_authentication_passaddr(int icdev, byte _Mode, byte _Addr, [In] byte[] passbuff);
        [DllImport("Libraries\\dcrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short dc_read(int icdev, byte adr, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] byte[] data);
        [DllImport("Libraries\\dcrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short dc_write(int icdev, byte adr, byte[] data);
        [DllImport("Libraries\\dcrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short dc_check_write(int icdev, uint Snr, byte mode, byte adr, byte[] data);
        [DllImport("Libraries\\dcrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short dc_changeb3(int icdev, Byte set, Byte[] keyA, Byte b0, Byte b1, Byte b2, Byte b3, Byte bk, Byte[] keyB);
        [DllImport("Libraries\\dcrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short dc_halt(int icdev);
        [DllImport("Libraries\\dcrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short dc_beep(int icdev, ushort p_time);
        [DllImport("Libraries\\dcrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short dc_reset(int icdev, ushort p_time);
        [DllImport("Libraries\\dcrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short dc_config_card(int icdev, ushort p_time);
        //hex方式读块
        [DllImport("Libraries\\dcrf32.dll")]
        public static extern short dc_read_hex(int icdev, byte adr, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] byte[] data);

        #endregion 动态链接库定义

        #region 实现ICardReader接口
        public string Name { get { return "德卡"; } }

        public string GetCardId(string defautpass = "")
        {
            string szSnr = "";
            string err = "";
            // st holds the handle from dc_init, and a positive value is the only case the finally
            // block closes.
            int st = -1;
            // The serial is returned as read, with no decryption, and defautpass is ignored.
            try
            {
                byte[] SnrBuff = new byte[100];
                uint Snrlen = 0;

                short port = _PortNum;
                int baudRate = _BaudRate;

                st = RW_dcrf32.dc_init(port, baudRate);
                // dc_init reports failure with zero or a negative value. A positive result is the
                // device handle used by every later call.
                if (st <= 0)
                {
                    err = string.Format("初始读写器失败(port:{0} ,BaudRate :{1} ) Init Com Error!", port, baudRate);
                    throw new Exception(err);
                }
                RW_dcrf32.dc_reset((int)st, 1);      //由于读卡器中断了卡的电源，需要调用该函数复位卡的电源
                RW_dcrf32.dc_config_card((int)st, 0x41);

                // Any nonzero status from dc_card_n_hex is treated as a failed card search.
                if (dc_card_n_hex(st, 0, ref Snrlen, SnrBuff) != 0)
                {
                    err = "寻卡并返回卡序列号失败 : dc_card_n_hex Error!";
                    throw new Exception(err);
                }

                Config.Log("dc_card_n_hex Ok!");
                // The log line joins the nonzero bytes with commas. If every byte is zero,
                // Aggregate throws InvalidOperationException, which the catch turns into the error
                // message.
                Config.Log(String.Format("使用 dc_card_n_hex  得到_Snr原始值:" + SnrBuff.Where(t => t != 0).Select(x => x.ToString()).Aggregate((s1, s2) => s1.ToString() + "," + s2.ToString())));

                // The buffer is read as ANSI text, cut at the first NUL when it is not at position
                // 0, and trailing NULs are trimmed.
                szSnr = Encoding.Default.GetString(SnrBuff);
                Config.Log("szSnr 序列号1:" + szSnr);
                int index = szSnr.IndexOf('\0');
                if (index > 0) szSnr = szSnr.Substring(0, index);
                szSnr = szSnr.TrimEnd('\0');
                Config.Log("szSnr 序列号2:" + szSnr);
            }
            catch (Exception er)
            {
                // A message set before a throw here is kept; any other exception is logged and its
                // full text becomes the message. Nothing is rethrown yet, so the finally block can
                // close the reader first.
                if (string.IsNullOrEmpty(err))
                {
                    Config.Log("GetCardId Error:" + er.ToString());
                    err = "GetCardId Error:" + er.ToString();
                }
            }
            finally
            {
                //这里不屏蔽后面会重新读一遍，因为结束之前没有关闭读卡器连接，连接方法端口被占用，读取失败如果屏蔽则再连接启动，不会重新刷一遍，前台文本框值为空。
                if (st > 0)
                {
                    if (RW_dcrf32.dc_exit(st) != 0)
                    {
                        Config.Log("dc_exit Error!");
                    }
                    else
                    {
                        Config.Log("dc_exit OK!");
                        st = -1;
                    }
                }
            }
            // Failures surface only after the reader is closed, always as a plain Exception
            // carrying err.
            if (!string.IsNullOrEmpty(err)) throw new Exception(err);
            return szSnr;
        }

        public string GetCardId_UnEncrypted(string defautpass = "")
        {
            return "";
        }

        #region 原先的代码 没找到在哪儿用，短码应该是不用连接读卡器
        /// <summary>
        /// 读卡器准备工作
        /// </summary>
        /// <returns></returns>
        private uint PrepareRwCard(byte[] keyPass)
        {
            // Contacts no reader and returns 0 for any keyPass.
            UInt32 _snr = 0;

            return _snr;
        }
        #endregion 原先的代码

        /// <summary>
        /// 初始化读卡器参数
        /// </summary>
        /// <param name="port">COM1~4，宏定义USB端口(常数100)</param>
        /// <param name="baudrate">波特率(支持慢速9600,标准模式115200)</param>
        /// <param name="devRwPass">此参数没用到，德卡读卡器不带密码模式</param>
        public void Init(string port, int baudrate, string devRwPass)
        {
            try
            {
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    _PortNum = -1;
                    return;
                }
                if (string.IsNullOrEmpty(port) || port.Trim().Length < 3)
                {
                    _PortNum = -1;
                    return;
                }
                // "usb" in any case passes the three-character check and becomes the USB port
                // value 100. That value skips the one-based to zero-based shift applied to COM1 to
                // COM4.
                if (port.ToLower() == "usb")
                {
                    _PortNum = 100;
                }
                else if (!short.TryParse(port.Substring(3), out _PortNum))
                {
                    _PortNum = -1;
                    return;
                }
                else if (_PortNum < 1 || _PortNum > 4)
                {
                    _PortNum = -1;
                    return;

                }
                else
                {
                    _PortNum = (short)(_PortNum - 1);//dcrf32.dll为下标从0基，实际端口从1基
                }
                _BaudRate = baudrate;

                // Starts with the ANSI bytes of "FFFFFF" and overwrites from the left with up to
                // six characters of devRwPass, each narrowed to its low byte. For example, "123"
                // gives the bytes of "123FFF".
                _DevRwPass = Encoding.Default.GetBytes("FFFFFF");
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    char[] c = devRwPass.ToCharArray();
                    for (int i = 0; i < c.Length && i < 6; i++)
                    {
                        _DevRwPass[i] = (byte)c[i];
                    }
                }
            }
            catch (Exception er)
            {

                // On failure the port is marked unusable, and the error is rethrown as
                // ApplicationException with the original message.
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + er.Message);
            }
        }
        #endregion 实现ICardReader接口

        #region 不是同一设备时，要明确写卡与读卡接口
        /// <summary>
        /// Returns without contacting the reader, so no card data is written and no exception is
        /// raised.
        /// </summary>
        public void MakCard(string cardId)
        {
        }


        /// <summary>
        /// Ignores cardId and amount, and no write happens.
        /// </summary>
        public void SetCardAmt(string cardId, decimal amount)
        {
        }

        /// <summary>
        /// Reports 0 for every card without reading it.
        /// </summary>
        public decimal GetCardAmt()
        {
            return 0;
        }
        /// <summary>
        /// Z7会员卡号
        /// </summary>
        /// <returns></returns>
        public string GetZ7MemberNo(string defautpass = "")
        {
            // Always an empty string, and defautpass is ignored.
            return "";
        }

        #endregion 不是同一设备时，要明确写卡与读卡接口
    }
}
