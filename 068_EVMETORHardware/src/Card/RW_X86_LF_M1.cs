/*
 * Drives a serial card reader through lf_pos_dll.dll to store a card number, a balance and a
 * password in blocks 8, 9 and 10 of sector 2 on a card. Init parses the port, baud rate and device
 * key into fields. Every card operation then calls PrepareRwCard, which opens the reader, polls
 * for a card and authenticates sector 2, leaving the open handle in _hDev. The operation reads or
 * writes 16-byte blocks and beeps briefly on success, and most beep longer on failure. Each
 * finally block closes the handle and resets _hDev to -1. Card number and balance pass through
 * SIEncrypt, while the password block is stored as plain text.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using EVMETOR.Core;
using EVMETOR.Core.Utils;

namespace EVMETOR.Hardware.Card
{
    /// <summary>
    /// 龙飞读卡器类
    /// </summary>
    public class RW_X86_LF_M1 : ICardReader
    {
        #region 类成员定义
        /// <summary>
        /// Reader handle from lf_init. It stays open only between PrepareRwCard and the calling
        /// method's finally block, and -1 marks no open handle; every catch and finally tests for a
        /// non-negative value before using it.
        /// </summary>
        private IntPtr _hDev = INVALID_HANDLE_VALUE;
        /// <summary>
        /// Zero-based port index for lf_init, or -1 when Init has not set a usable port;
        /// PrepareRwCard refuses to run while it is negative.
        /// </summary>
        private short _PortNum = -1;
        private int _BaudRate = 115200;
        /// <summary>
        /// The same mode byte is given to both lf_load_key and lf_authentication.
        /// </summary>
        private readonly byte _LoadMode = (byte)0;
        /// <summary>
        /// Six 0xFF bytes. MakCard passes them as key B when no card password is configured, and
        /// BlankOut writes them back to sector 2 as key A.
        /// </summary>
        private readonly byte[] _KeyPassNull = new byte[] { 255, 255, 255, 255, 255, 255 };
        /// <summary>
        /// Device key set by Init, defaulting to the ANSI bytes of "FFFFFF". MakCard writes it as
        /// sector 2's key A and BlankOut as key B, and MakCard's hex loop takes its length as the
        /// byte count.
        /// </summary>
        private byte[] _DevRwPass;
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        #endregion 类成员定义
        #region 动态链接库定义
        /// <summary>
        /// The library is loaded from a relative Libraries path, and EntryPoint maps some lf_ names
        /// onto rf_ exports.
        /// </summary>
        [DllImport(@"Libraries\lf_pos_dll.dll")]
        private static extern IntPtr lf_init(short port, int baud);
        [DllImport(@"Libraries\lf_pos_dll.dll")]
        private static extern short lf_exit(IntPtr icdev);
        [DllImport(@"Libraries\lf_pos_dll.dll", EntryPoint = "rf_load_key_hex")]
        private static extern short lf_load_key_hex(IntPtr icdev, Byte mode, Byte sec, Byte[] nKey);
        [DllImport(@"Libraries\lf_pos_dll.dll")]
        private static extern short lf_load_key(IntPtr icdev, Byte mode, Byte sec, Byte[] nKey);
        [DllImport(@"Libraries\lf_pos_dll.dll")]
        private static extern short lf_card(IntPtr icdev, Byte mode, ref UInt32 Snr);
        [DllImport(@"Libraries\lf_pos_dll.dll", EntryPoint = "rf_authentication")]
        private static extern short lf_authentication(IntPtr icdev, Byte mode, Byte sec);
        /// <summary>
        /// The caller must pass a buffer of at least 16 bytes, one card block; every caller here
        /// allocates exactly 16.
        /// </summary>
        [DllImport(@"Libraries\lf_pos_dll.dll")]
        private static extern short lf_read(IntPtr icdev, Byte adr, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)]Byte[] data);
        [DllImport(@"Libraries\lf_pos_dll.dll")]
        private static extern short lf_write(IntPtr icdev, Byte adr, Byte[] data);
        [DllImport(@"Libraries\lf_pos_dll.dll", EntryPoint = "rf_changeb3")]
        private static extern short lf_changeb3(IntPtr icdev, Byte set, Byte[] keyA, Byte b0, Byte b1, Byte b2, Byte b3, Byte bk, Byte[] keyB);
        [DllImport(@"Libraries\lf_pos_dll.dll", EntryPoint = "rf_changeb3Ex")]
        private static extern short lf_changeb3Ex(IntPtr icdev, Byte set, Byte[] keyA, Byte b0, Byte b1, Byte b2, Byte b3, Byte bk, Byte[] keyB);
        [DllImport(@"Libraries\lf_pos_dll.dll")]
        private static extern short lf_beep(IntPtr icdev, ushort p_time);
        #endregion 动态链接库定义

        #region 实际接口实现
        public string Name { get { return "龙飞"; } }

        #region 初始化
        /// <summary>
        /// 初始化读卡器参数
        /// </summary>
        /// <param name="port">COM1~4，or other port name</param>
        /// <param name="baudrate">波特率(支持慢速9600,标准模式115200)</param>
        /// <param name="devRwPass">读写器密码，默认FFFFFF,应是有特定要求，外部配置输入，只要位数是12位就认为是16进制字符串，需要转换为数组标记，否则为6个ANSII码</param>
        public void Init(string port, int baudrate, string devRwPass)
        {
            try
            {
                // An empty or "NONE" port quietly disables the reader: the method returns before
                // the baud rate and device key are set, and later card operations throw from
                // PrepareRwCard.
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
                    // Only COM1 to COM4 are accepted. The text after the first three characters is
                    // parsed, so "COM3" gives 3, stored as 2, while "COM5" or "COM10" end as -1.
                    _PortNum = (short)(_PortNum - 1);//lf_pos_dll.dll为下标从0基，实际端口从1基
                }

                _BaudRate = baudrate;

                // Start from the default key, so a device password that is empty or shorter than
                // six characters leaves the ANSI bytes of "FFFFFF" in place.
                _DevRwPass = Encoding.Default.GetBytes("FFFFFF");
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    // A password longer than six characters is read as hex, two digits per byte:
                    // "A1B2C3D4E5F6" becomes A1 B2 C3 D4 E5 F6. Exactly six characters are taken
                    // as their ANSI bytes.
                    if (devRwPass.Length > 6)
                    {
                        _DevRwPass = ToDigitsBytes(devRwPass);
                    }
                    else if (devRwPass.Length == 6)
                    {
                        _DevRwPass = Encoding.Default.GetBytes(devRwPass);
                    }
                }
            }
            catch (Exception er)
            {
                // Any failure leaves the reader unconfigured and is rethrown as
                // ApplicationException with the original message appended.
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + er.Message);
            }
        }
        #endregion

        #region 建立与读卡器连接
        /// <summary>
        /// 读卡器准备工作
        /// </summary>
        /// <returns></returns>
        private UInt32 PrepareRwCard()
        {
            // Authenticates with the default key through the keyed overload.
            return PrepareRwCard(null);
        }
        /// <summary>
        /// Opens the reader, polls for a card and authenticates sector 2 with keyPass, or with the
        /// ANSI bytes of "FFFFFF" when keyPass is null, then returns the serial from lf_card. Once
        /// lf_init succeeds, the handle stays in _hDev whether later steps succeed or throw, so
        /// callers close it in their finally block.
        /// </summary>
        private UInt32 PrepareRwCard(byte[] keyPass)
        {
            short st = -1;
            UInt32 _snr = 0;
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }

            _hDev = lf_init(_PortNum, _BaudRate);
            // A negative handle value means lf_init failed. The value goes into the message, and
            // _hDev is reset so no finally block calls lf_exit on it.
            if (_hDev.ToInt64() < 0)
            {
                string msg = _hDev.ToInt64().ToString() + ",初始读写器失败!";
                _hDev = INVALID_HANDLE_VALUE;

                throw new ApplicationException(msg);
            }

            bool isFindCard = false;
            // Polls lf_card up to 500 times with no delay and stops at the first status 0. If none
            // succeeds, the last status goes into the error message.
            for (int iCp = 0; iCp < 500; iCp++)
            {
                // A break request in Config is consumed here. The flag is cleared and the current
                // _snr is returned without loading a key, authenticating or throwing, while the
                // handle stays open.
                if (Config.IsBreakReadCard)
                {
                    Config.IsBreakReadCard = false;
                    return _snr;
                }
                st = lf_card(_hDev, 0, ref _snr);
                if (st == 0)
                {
                    isFindCard = true;
                    break;
                }
            }
            if (!isFindCard)
            {
                throw new ApplicationException(string.Format("寻卡失败，请将卡放置到刷卡区域{0}", st));
            }

            if (keyPass != null)
            {
                // The key is loaded for sector 2, the sector authenticated next and the one
                // holding blocks 8 to 10 that the callers use.
                st = lf_load_key(_hDev, _LoadMode, 2, keyPass);
            }
            else
            {
                st = lf_load_key(_hDev, _LoadMode, 2, Encoding.Default.GetBytes("FFFFFF"));
            }

            if (st != 0)
            {
                throw new ApplicationException("载入密码失败!");
            }
            st = lf_authentication(_hDev, _LoadMode, 0x02);
            if (st != 0)
            {
                throw new ApplicationException("验证卡密码失败!");
            }

            return _snr;
        }
        #endregion

        #region 读卡器卡与卡的读写操作
        /// <summary>
        /// 制卡:第2扇区的第1块(原始地址为8)为卡号字段;第2扇区的第2块(原始地址为9)为卡金额字段;
        /// </summary>
        /// <param name="cardId">要写入的卡号</param>
        public void MakCard(string cardId)
        {

            try
            {
                String _rwpass = "";
                if (!string.IsNullOrEmpty(Config.CardPassWord))
                    _rwpass = Config.CardPassWord;
                byte[] _KeyPass = _KeyPassNull;
                if (string.IsNullOrEmpty(_rwpass))
                {
                    PrepareRwCard();
                }
                else
                {
                    // A 12-character password is parsed as two hex digits per byte, for as many
                    // bytes as _DevRwPass holds. With a six-byte device key, "A0A1A2A3A4A5" gives
                    // A0 A1 A2 A3 A4 A5; any other length is used as ANSI bytes.
                    if (_rwpass.Length == 12)
                    {
                        int ii = 0;
                        byte[] keyBytes = new byte[_DevRwPass.Length];
                        for (int i = 0; i < _DevRwPass.Length; i++)
                        {
                            Byte r = Convert.ToByte(Convert.ToInt64(_rwpass.Substring(ii, 2), 16));
                            keyBytes[i] = r;
                            ii = ii + 2;
                        }
                        _KeyPass = keyBytes;
                    }
                    else
                    {
                        _KeyPass = Encoding.Default.GetBytes(_rwpass);
                    }
                    PrepareRwCard(_KeyPass);
                }

                //将读写密码设定到卡中
                short st = lf_changeb3Ex(_hDev, 2, _DevRwPass, (byte)0x00, (byte)0x00, (byte)0x00, 0x01, (byte)0x00, _KeyPass);

                // lf_changeb3Ex above writes sector 2's trailer with _DevRwPass as key A and the
                // key just authenticated with as key B. Any nonzero status aborts before the card
                // number is written.
                if (st != 0)
                {
                    throw new ApplicationException("制卡更改读写密码失败");
                }
                lf_beep(_hDev, 10);

                // The session is closed and a fresh one opened with the default key before block 8
                // is written. _hDev is cleared first so the closed handle is never passed to
                // lf_exit again.
                lf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
                PrepareRwCard();
                //把卡号写卡卡中
                byte[] SndBuff = new byte[16];
                // The card number is encrypted, trimmed and stored as ANSI bytes in one 16-byte
                // block. Longer output is cut to 16 bytes, and shorter output is padded with zero
                // bytes, which the readers strip again.
                cardId = SIEncrypt.pbEncrypt(cardId);
                Byte[] bt = Encoding.Default.GetBytes(cardId.Trim());
                if (bt.Length > 16)
                    Array.Copy(bt, SndBuff, 16);
                else
                    Array.Copy(bt, SndBuff, bt.Length);

                st = lf_write(_hDev, 8, SndBuff);
                if (st != 0)
                {
                    throw new ApplicationException("写卡号失败");
                }
                lf_beep(_hDev, 10);
            }
            catch (Exception er)
            {
                // A long beep is given only while a handle is still open; the exception then goes
                // to the caller.
                if (_hDev.ToInt32() >= 0)
                {
                    lf_beep(_hDev, 50);
                }
                throw er;
            }
            finally
            {
                // Runs on every path, closing whatever handle the last PrepareRwCard left open.
                if (_hDev.ToInt32() >= 0)
                {
                    lf_exit(_hDev);
                }
                _hDev = INVALID_HANDLE_VALUE;
            }

        }

        /// <summary>
        /// 读卡:第2扇区的第1块(原始地址为8)为卡号字段;第2扇区的第2块(原始地址为9)为卡金额字段;
        /// </summary>
        /// <param name="defautpass">未使用</param>
        public string GetCardId(string defautpass = "")
        {
            try
            {
                if (string.IsNullOrEmpty(Config.CardPassWord))
                {
                    PrepareRwCard();
                }
                else
                {
                    // Unlike MakCard, which needs exactly 12 characters for hex, any password
                    // longer than six characters is read as hex here. Exactly six characters are
                    // used as ANSI bytes, and shorter lengths keep the six-byte array created
                    // here.
                    byte[] _KeyPass = new byte[6];
                    if (Config.CardPassWord.Length > 6)
                    {
                        _KeyPass = ToDigitsBytes(Config.CardPassWord);
                    }
                    else if (Config.CardPassWord.Length == 6)
                    {
                        _KeyPass = Encoding.Default.GetBytes(Config.CardPassWord);
                    }
                    PrepareRwCard(_KeyPass);
                }

                //从卡中读取卡号
                byte[] snrbuff = new byte[16];
                short st = lf_read(_hDev, 8, snrbuff);
                if (st != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }
                lf_beep(_hDev, 10);

                // The text is cut at the first NUL when that NUL is not at position 0, trailing
                // NULs are trimmed, and the rest is decrypted. "AB12" followed by twelve zero
                // bytes yields "AB12" before decryption, and an all-zero block yields an empty
                // string.
                string szSnr = Encoding.Default.GetString(snrbuff);
                int index = szSnr.IndexOf('\0');
                if (index > 0) szSnr = szSnr.Substring(0, index);
                szSnr = szSnr.TrimEnd('\0');
                szSnr = SIEncrypt.pbDecrypt(szSnr);
                return szSnr;
            }
            catch (Exception er)
            {
                throw er;
            }
            finally
            {
                if (_hDev.ToInt32() >= 0)
                {
                    lf_exit(_hDev);
                }
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        public string GetCardId_UnEncrypted(string defautpass = "")
        {
            throw new NotImplementedException(this.Name + "：当前不支持此操作");
        }

        public string GetCardPass()
        {
            try
            {
                // Always authenticates with the default key, whatever Config.CardPassWord holds.
                // Block 10 is returned as plain ANSI text with trailing NULs removed, and no
                // decryption is applied.
                PrepareRwCard();

                byte[] snrbuff = new byte[16];
                short st = lf_read(_hDev, 10, snrbuff);
                if (st != 0)
                {
                    throw new ApplicationException("读卡密码失败");
                }
                lf_beep(_hDev, 10);
                return Encoding.Default.GetString(snrbuff).TrimEnd('\0');
            }
            catch (Exception er)
            {
                if (_hDev.ToInt32() >= 0)
                {
                    lf_beep(_hDev, 50);
                }
                throw er;
            }
            finally
            {
                if (_hDev.ToInt32() >= 0)
                {
                    lf_exit(_hDev);
                }
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        public void SetCardPass(string cardId, string password)
        {
            try
            {
                byte[] snrbuff = new byte[16];
                // Uses the default key. Block 8 is read and decrypted first, so the password is
                // written only to the card whose number matches cardId.
                PrepareRwCard();

                string szSnr = null;
                short st = lf_read(_hDev, 8, snrbuff);
                if (st != 0)
                {
                    throw new ApplicationException("读卡号失败");
                }
                szSnr = Encoding.Default.GetString(snrbuff);
                int index = szSnr.IndexOf('\0');
                if (index > 0) szSnr = szSnr.Substring(0, index);
                szSnr = szSnr.TrimEnd('\0');
                szSnr = SIEncrypt.pbDecrypt(szSnr);

                // The comparison is case-insensitive against the trimmed cardId.
                if (!szSnr.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额");
                }

                snrbuff = new byte[16];
                // The password is written unencrypted, cut to 16 bytes or zero-padded, which
                // GetCardPass reverses with TrimEnd.
                Byte[] bt = Encoding.Default.GetBytes(password.Trim());
                if (bt.Length > 16)
                    Array.Copy(bt, snrbuff, 16);
                else
                    Array.Copy(bt, snrbuff, bt.Length);
                st = lf_write(_hDev, 10, snrbuff);
                if (st != 0)
                {
                    throw new ApplicationException("写卡密码失败");
                }
                lf_beep(_hDev, 10);
            }
            catch (Exception er)
            {
                if (_hDev.ToInt32() >= 0)
                {
                    lf_beep(_hDev, 50);
                }
                throw er;
            }
            finally
            {
                if (_hDev.ToInt32() >= 0)
                {
                    lf_exit(_hDev);
                }
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        public decimal GetCardAmt()
        {
            try
            {
                // Uses the default key regardless of Config.CardPassWord.
                PrepareRwCard();

                byte[] snrbuff = new byte[16];
                short st = lf_read(_hDev, 9, snrbuff);
                if (st != 0)
                {
                    throw new ApplicationException("读卡金额失败");
                }
                lf_beep(_hDev, 10);

                string cardPass = Encoding.Default.GetString(snrbuff);
                int index = cardPass.IndexOf('\0');
                if (index > 0) cardPass = cardPass.Substring(0, index);
                cardPass = cardPass.TrimEnd('\0');
                cardPass = SIEncrypt.pbDecrypt(cardPass);
                // The balance is stored as an integer count of 1/10000 units, so "123450" reads as
                // 12.345. Decrypted text that does not parse as an int gives 0.
                int amt = 0;
                int.TryParse(cardPass, out amt);
                return amt / 10000M;
            }
            catch (Exception er)
            {
                if (_hDev.ToInt32() >= 0)
                {
                    lf_beep(_hDev, 50);
                }
                throw er;
            }
            finally
            {
                if (_hDev.ToInt32() >= 0)
                {
                    lf_exit(_hDev);
                }
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        public void SetCardAmt(string cardId, decimal amount)
        {
            try
            {
                string szSnr = null;
                byte[] snrbuff = new byte[16];
                PrepareRwCard();

                // The stored card number is checked against cardId before the balance block is
                // touched.
                short st = lf_read(_hDev, 8, snrbuff);
                if (st != 0)
                {
                    throw new ApplicationException("读卡号失败");
                }
                szSnr = System.Text.Encoding.Default.GetString(snrbuff);
                int index = szSnr.IndexOf('\0');
                if (index > 0) szSnr = szSnr.Substring(0, index);
                szSnr = szSnr.TrimEnd('\0');
                szSnr = SIEncrypt.pbDecrypt(szSnr);

                if (!szSnr.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额");
                }

                // Scales to 1/10000 units and truncates toward zero, so 12.34567 becomes 123456.
                // An amount too large for int makes the cast throw OverflowException, which
                // reaches the caller through the catch below.
                int x = (int)(amount * 10000);
                szSnr = SIEncrypt.pbEncrypt(x.ToString());
                snrbuff = new byte[16];

                Byte[] bt = Encoding.Default.GetBytes(szSnr);
                if (bt.Length > 16)
                    Array.Copy(bt, snrbuff, 16);
                else
                    Array.Copy(bt, snrbuff, bt.Length);

                st = lf_write(_hDev, 9, snrbuff);
                if (st != 0)
                {
                    throw new ApplicationException("写卡金额失败");
                }
                lf_beep(_hDev, 10);
            }
            catch (Exception er)
            {
                if (_hDev.ToInt32() >= 0)
                {
                    lf_beep(_hDev, 50);
                }
                throw er;
            }
            finally
            {
                if (_hDev.ToInt32() >= 0)
                {
                    lf_exit(_hDev);
                }
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        public void BlankOut(string cardId)
        {
            try
            {
                byte[] snrbuff = new byte[16];
                string szSnr = null;
                // Authenticates with the default key and refuses to wipe a card whose stored
                // number differs from cardId.
                PrepareRwCard();
                short st = lf_read(_hDev, 8, snrbuff);
                if (st != 0)
                {
                    throw new ApplicationException("读卡号失败");
                }
                szSnr = System.Text.Encoding.Default.GetString(snrbuff);
                int index = szSnr.IndexOf('\0');
                if (index > 0) szSnr = szSnr.Substring(0, index);
                szSnr = szSnr.TrimEnd('\0');
                szSnr = SIEncrypt.pbDecrypt(szSnr);

                if (!szSnr.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改");
                }

                //将读写密码设定到卡中
                st = lf_changeb3Ex(_hDev, 2, _KeyPassNull, (byte)0x00, (byte)0x00, (byte)0x00, 0x01, (byte)0x00, _DevRwPass);
                // lf_changeb3Ex above writes sector 2's trailer with six 0xFF bytes as key A and
                // _DevRwPass as key B.
                if (st != 0)
                {
                    throw new ApplicationException("读卡密码失败");
                }

                // Blocks 8, 9 and 10 are zeroed in that order, and the chain stops at the first
                // nonzero status. A failure can therefore leave earlier blocks already cleared.
                snrbuff = new byte[16];
                st = lf_write(_hDev, 8, snrbuff);
                if (st == 0) st = lf_write(_hDev, 9, snrbuff);
                if (st == 0) st = lf_write(_hDev, 10, snrbuff);
                if (st != 0)
                {
                    throw new ApplicationException("清除卡数据失败");
                }

                lf_beep(_hDev, 10);
            }
            catch (Exception er)
            {
                if (_hDev.ToInt32() >= 0)
                {
                    lf_beep(_hDev, 50);
                }
                throw er;
            }
            finally
            {
                if (_hDev.ToInt32() >= 0)
                {
                    lf_exit(_hDev);
                }
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        public string GetZ7MemberNo(string defautpass = "")
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 辅助功能
        /// <summary>
        /// 把16进制字符串转换为16进制数组
        /// </summary>
        /// <param name="theHex">
        /// 16进制字符串
        /// </param>
        /// <returns>
        /// 16进制数组
        /// </returns>
        protected byte[] ToDigitsBytes(string theHex)
        {
            // An odd-length string gets one extra byte whose low digit is padded with '0', so
            // "ABC" yields AB C0.
            byte[] data = new byte[theHex.Length / 2 + (theHex.Length % 2 > 0 ? 1 : 0)];
            for (int i = 0; i < data.Length; i++)
            {
                char bit1 = theHex[i * 2];
                char bit0 = (i * 2 + 1 < theHex.Length) ? theHex[i * 2 + 1] : (char)'0';

                // Each char is narrowed to its low byte before lookup.
                int b1 = GetHexBitsValue((byte)bit1);
                int b0 = GetHexBitsValue((byte)bit0);

                data[i] = (byte)((b1 << 4) + b0);
            }
            return data;
        }
        /// <summary>
        /// 内部调用 将16进制字符串变为数组
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        private byte GetHexBitsValue(byte ch)
        {
            // Digits and both letter cases map to 0 to 15. Any other character maps to 0 rather
            // than failing, so "G1" parses as 01.
            byte val = 0x00;
            if (ch <= '9' && ch >= '0')
            {
                val = (byte)(ch - (byte)'0');
            }
            if (ch <= 'F' && ch >= 'A')
            {
                val = (byte)(ch - (byte)'A' + (byte)10);
            }
            if (ch <= 'f' && ch >= 'a')
            {
                val = (byte)(ch - (byte)'a' + (byte)10);
            }
            return val;
        }

        #endregion 辅助功能
        #endregion 实际接口实现
    }



}
