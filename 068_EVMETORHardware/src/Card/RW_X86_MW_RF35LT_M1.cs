/*
 * Reads and writes a contactless card through the native functions imported from mwrf32.dll. Card
 * data sits in blocks 8, 9 and 10, which are read only after sector 2 is authenticated. Each
 * public operation starts with PrepareRwCard, which opens the device, loads a key, polls for a
 * card and authenticates. The operation then reads or writes 16-byte blocks, and its finally block
 * resets and closes the device and puts _hDev back to the invalid marker. Init must run first,
 * because it sets the port, baud rate and default reader key that PrepareRwCard depends on. The
 * card number and balance pass through SIEncrypt, and the member number may pass through the local
 * Decrypt.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EVMETOR.Core.Utils;
using EVMETOR.Core;

namespace EVMETOR.Hardware.Card
{
    /// <summary>
    /// X86平台的明华RF35LT_M1读卡器
    /// </summary>
    public class RW_X86_MW_RF35LT_M1 : ICardReader
    {
        /// <summary>
        /// Marks "no device open" between operations; PrepareRwCard treats any negative handle
        /// returned by rf_init as a failed open.
        /// </summary>
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1); //无效设备标识符

        /// <summary>
        /// Shared by PrepareRwCard and the public method that called it, and valid only for that
        /// one operation, since each such method closes it and restores INVALID_HANDLE_VALUE in its
        /// finally block.
        /// </summary>
        private IntPtr _hDev = INVALID_HANDLE_VALUE; //通信设备标识符
        /// <summary>
        /// Zero-based port set by Init, so COM1 becomes 0; -1 means not configured, and
        /// PrepareRwCard then throws before touching the device.
        /// </summary>
        private short _PortNum = -1; //端口号
        private int _BaudRate = 9600; //初始通讯波特率

        /// <summary>
        /// The same mode is passed to rf_load_key, rf_authentication and rf_check_write, so the key
        /// slot that is loaded is the one used to authenticate and verify.
        /// </summary>
        private readonly byte _LoadMode = (byte)0; //密码验证模式

        /// <summary>
        /// Six 0xFF bytes: the key a new card is opened with in MakCard, and the key B that MakCard
        /// writes to the card.
        /// </summary>
        private readonly byte[] _KeyPassNull = { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF }; //空卡密码

        /// <summary>
        /// Default key for PrepareRwCard(null). Init builds it from the bytes of the text "FFFFFF"
        /// (0x46 each, not 0xFF) and writes up to six characters of devRwPass over them. A
        /// 12-character password in GetCardId, GetCardId_UnEncrypted or MakCard later overwrites it
        /// in place with the parsed hex bytes.
        /// </summary>
        private byte[] _DevRwPass; //读写期读写密码

        /// <summary>
        /// Trailing marker on the block 9 text in GetZ7MemberNo, meaning the member number
        /// continues there from block 8.
        /// </summary>
        private const string _extensionFlag = "#";

        /// <summary>
        /// Copied from Config.CardPassWord whenever that setting is non-empty and kept afterwards,
        /// so a later empty setting does not clear it; GetZ7MemberNo replaces it only for the
        /// length of its own call.
        /// </summary>
        private string _rwpass = string.Empty;

        #region DLL函数

        /// <summary>
        /// Every import loads the library from the Libraries subfolder, and the callers in this
        /// class treat a short return of 0 as success.
        /// </summary>
        [DllImport(@"Libraries\mwrf32.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr rf_init(
            int port, //设备端口
            int baud //通讯波特率
        );

        [DllImport(@"Libraries\mwrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short rf_exit(
            IntPtr icdev //设备标识符
        );

        [DllImport(@"Libraries\mwrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short rf_load_key(
            IntPtr icdev, //设备标识符
            byte mode, //模式
            byte sec, //扇区
            byte[] nKey //密码
        );

        [DllImport(@"Libraries\mwrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short rf_card(
            IntPtr icdev, //设备标识符
            byte mode, //模式(0-ALL,1-单卡)
            ref uint Snr //32位卡序列号
        );

        [DllImport(@"Libraries\mwrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short rf_authentication(
            IntPtr icdev, //设备标识符
            byte mode, //模式
            byte sec //扇区
        );

        [DllImport(@"Libraries\mwrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short rf_read(
            IntPtr icdev, //设备标识符
            byte adr, //块地址
            [Out(), MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] byte[] data //保存读取数据
        );

        [DllImport(@"Libraries\mwrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short rf_write(
            IntPtr icdev, //设备标识符
            byte adr, //块地址
            byte[] data //写入数据
        );

        [DllImport(@"Libraries\mwrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short rf_check_write(
            IntPtr icdev, //设备标识符
            uint Snr, //32位卡序列号
            byte mode, //模式
            byte adr, //块地址
            byte[] data //写入数据
        );

        [DllImport(@"Libraries\mwrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short rf_changeb3(
            IntPtr icdev, //设备标识符
            byte set, //扇区
            byte[] keyA, //需要设定的keyA
            byte b0,
            byte b1, // 访问控制位
            byte b2, // 访问 控制位
            byte b3, // 访问控制 位
            byte bk, //控制块数 据字节
            byte[] keyB //需要设定 的keyB
        );

        [DllImport(@"Libraries\mwrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short rf_halt(
            IntPtr icdev //设备标识符
        );

        [DllImport(@"Libraries\mwrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short rf_beep(
            IntPtr icdev, //设备标识符 
            ushort p_time /*蜂鸣时间*/
        );

        [DllImport(@"Libraries\mwrf32.dll", CharSet = CharSet.Ansi)]
        public static extern short rf_reset(
            IntPtr icdev, //设备标识符
            ushort p_time //蜂鸣时间
        );

        [DllImport(@"Libraries\mwrf32.dll")]
        public static extern short rf_read_hex(
            IntPtr icdev, //设备标识符
            byte adr, //块地址
            [Out(), MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] byte[] data//保存读取数据
        );
        #endregion

        #region ICardReader 接口实现

        public string Name
        {
            get { return "明华RF"; }
        }

        /// <summary>
        /// Chooses the key, then PrepareRwCard opens and authenticates the card. It reads block 8
        /// and returns that text after SIEncrypt.pbDecrypt. The finally block closes the device
        /// whether the read succeeded or threw.
        /// </summary>
        public string GetCardId(string defautpass = "")
        {
            try
            {
                if (!string.IsNullOrEmpty(Config.CardPassWord))
                {
                    _rwpass = Config.CardPassWord;
                }

                byte[] pwd = _KeyPassNull;
                // A 12-character password is read as six hex pairs, so "0102030405FF" gives bytes
                // 01 02 03 04 05 FF; any other length uses the string's bytes in the system
                // default encoding. Convert.ToByte throws FormatException on a non-hex pair.
                if (!string.IsNullOrEmpty(_rwpass))
                {
                    //6位数字和字母都可以
                    if (_rwpass.Length == 12)
                    {
                        int index = 0;
                        // The loop runs _DevRwPass.Length times (six after Init) and writes into
                        // that field, so the parsed key also becomes the default for later
                        // PrepareRwCard(null) calls.
                        for (int i = 0; i < _DevRwPass.Length; i++)
                        {
                            byte b = Convert.ToByte(_rwpass.Substring(index, 2), 16);
                            _DevRwPass[i] = b;
                            index += 2;
                        }
                        pwd = _DevRwPass;
                    }
                    else
                    {
                        pwd = Encoding.Default.GetBytes(_rwpass);
                    }

                    PrepareRwCard(pwd);
                }
                else
                {
                    // null makes PrepareRwCard fall back to _DevRwPass.
                    PrepareRwCard(null);
                }

                // 16 bytes is one block, matching the SizeConst on rf_read.
                var buffer = new byte[16];
                if (rf_read(_hDev, 8, buffer) != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }

                rf_beep(_hDev, 10);

                var cardNumber = Encoding.Default.GetString(buffer);
                // Cuts at the first NUL, so "AB\0\0…" becomes "AB". When the very first byte is
                // NUL nothing is cut here, and TrimEnd removes only the trailing NULs; an all-zero
                // block ends up empty.
                int dotIndex = cardNumber.IndexOf('\0');
                if (dotIndex > 0)
                {
                    cardNumber = cardNumber.Substring(0, dotIndex);
                }
                cardNumber = cardNumber.TrimEnd('\0');
                cardNumber = SIEncrypt.pbDecrypt(cardNumber);
                return cardNumber;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs even when PrepareRwCard threw before opening, in which case _hDev already
                // holds INVALID_HANDLE_VALUE.
                rf_reset(_hDev, 10);
                rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// Follows the same steps as GetCardId but returns the block 8 text as stored, without
        /// SIEncrypt decryption.
        /// </summary>
        public string GetCardId_UnEncrypted(string defautpass = "")
        {
            try
            {
                if (!string.IsNullOrEmpty(Config.CardPassWord))
                {
                    _rwpass = Config.CardPassWord;
                }

                byte[] pwd = _KeyPassNull;
                if (!string.IsNullOrEmpty(_rwpass))
                {
                    //6位数字和字母都可以
                    if (_rwpass.Length == 12)
                    {
                        int index = 0;
                        for (int i = 0; i < _DevRwPass.Length; i++)
                        {
                            byte b = Convert.ToByte(_rwpass.Substring(index, 2), 16);
                            _DevRwPass[i] = b;
                            index += 2;
                        }
                        pwd = _DevRwPass;
                    }
                    else
                    {
                        pwd = Encoding.Default.GetBytes(_rwpass);
                    }

                    PrepareRwCard(pwd);
                }
                else
                {
                    PrepareRwCard(null);
                }

                var buffer = new byte[16];
                if (rf_read(_hDev, 8, buffer) != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }

                rf_beep(_hDev, 10);

                var cardNumber = Encoding.Default.GetString(buffer);
                int dotIndex = cardNumber.IndexOf('\0');
                if (dotIndex > 0)
                {
                    cardNumber = cardNumber.Substring(0, dotIndex);
                }
                cardNumber = cardNumber.TrimEnd('\0');
                return cardNumber;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                rf_reset(_hDev, 10);
                rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// 准备读写卡设备
        /// </summary>
        /// <param name="keyPass">用户初始化时的密码</param>
        private uint PrepareRwCard(byte[] keyPass)
        {
            // Leaves the device open and sector 2 authenticated, and returns the card serial that
            // SetCardAmt passes to rf_check_write. The order is init, load key, find card,
            // authenticate, and reads or writes by the caller only work after the last step. This
            // method never closes the device on failure; each caller's finally block does that.
            short rtn = -1;
            uint retSnr = 0;
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }

            _hDev = rf_init(_PortNum, _BaudRate);
            // Any negative handle counts as failure; _hDev is reset before the throw so the
            // caller's cleanup sees the invalid marker.
            if (_hDev.ToInt64() < 0)
            {
                string iRes = _hDev.ToInt64().ToString() + ",初始读写器失败!";
                _hDev = INVALID_HANDLE_VALUE;
                throw new ApplicationException(iRes);
            }

            // A null keyPass selects _DevRwPass, which is the Init key or a hex password parsed
            // earlier.
            if (keyPass != null)
            {
                rtn = rf_load_key(_hDev, _LoadMode, 2, keyPass);
            }
            else
            {
                rtn = rf_load_key(_hDev, _LoadMode, 2, _DevRwPass);
            }
            if (rtn != 0)
            {
                throw new ApplicationException("载入密码失败!");
            }

            bool bRtn = false;

            // Polls rf_card up to 500 times, checking Config.IsBreakReadCard before each try so
            // the wait can be cancelled from elsewhere. On cancel the flag is cleared and 0 is
            // returned without authentication, and the caller carries on with its read or write.
            for (int i = 0; i < 500; i++)
            {
                if (Config.IsBreakReadCard)
                {
                    Config.IsBreakReadCard = false;
                    return retSnr;
                }
                rtn = rf_card(_hDev, 0, ref retSnr);
                if (rtn == 0)
                {
                    bRtn = true;
                    break;
                }
            }
            if (!bRtn)
            {
                // The message includes the status code from the last rf_card attempt.
                throw new ApplicationException(string.Format("寻卡失败，请将卡放置到刷卡区域{0}", rtn));
            }

            rtn = rf_authentication(_hDev, _LoadMode, 2);
            if (rtn != 0)
            {
                throw new ApplicationException("验证卡密码失败!");
            }

            return retSnr;
        }

        /// <summary>
        /// Turns "COMn" with n from 1 to 4 into a zero-based port, so "COM3" gives 2, and stores
        /// the baud rate and default key. An empty, "NONE", too short, non-numeric or out-of-range
        /// port sets _PortNum to -1 and returns without an error, leaving baud and key as they
        /// were. Any exception is rethrown as an ApplicationException with the port cleared.
        /// </summary>
        public void Init(string port, int baudrate, string devRwPass)
        {
            try
            {
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    _PortNum = -1;
                    return;
                }

                //用户COM1,2,3,4代替系统端口0,1,2,3
                if (string.IsNullOrEmpty(port) || port.Trim().Length < 3)
                {
                    _PortNum = -1;
                    return;
                }

                if (!short.TryParse(port.Substring(3), out _PortNum))
                {
                    _PortNum = -1;
                    return;
                }
                if (_PortNum < 1 || _PortNum > 4)
                {
                    _PortNum = -1;
                    return;
                }
                _PortNum -= 1;
                _BaudRate = baudrate;

                // Each character cast to byte keeps only its low 8 bits. A devRwPass shorter than
                // six characters keeps the remaining 'F' bytes, and a longer one is cut to six.
                _DevRwPass = Encoding.Default.GetBytes("FFFFFF");
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    var tmpWords = devRwPass.ToCharArray();
                    for (int i = 0; i < tmpWords.Length && i < 6; i++)
                    {
                        _DevRwPass[i] = (byte)tmpWords[i];
                    }
                }
            }
            catch (Exception ex)
            {
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Prepares a new card. It authenticates with the blank key, changes sector 2 to key A =
        /// configured password (or the blank key when none is set) and key B = blank key, then
        /// writes the encrypted card id to block 8. The key change and the write happen in the same
        /// authenticated session, with no second authentication between them.
        /// </summary>
        public void MakCard(string cardId)
        {
            try
            {
                PrepareRwCard(_KeyPassNull); //因为需要制卡，所以先用空白密码验证

                if (!string.IsNullOrEmpty(Config.CardPassWord))
                {
                    _rwpass = Config.CardPassWord;
                }

                // pwd stays _KeyPassNull when no password is configured, so the card keeps the
                // blank key.
                byte[] pwd = _KeyPassNull;
                //同步更新读写期密码
                if (!string.IsNullOrEmpty(_rwpass))
                {
                    //6位数字和字母都可以
                    if (_rwpass.Length == 12)
                    {
                        int index = 0;
                        for (int i = 0; i < _DevRwPass.Length; i++)
                        {
                            byte b = Convert.ToByte(_rwpass.Substring(index, 2), 16);
                            _DevRwPass[i] = b;
                            index += 2;
                        }
                        pwd = _DevRwPass;
                    }
                    else
                    {
                        pwd = Encoding.Default.GetBytes(_rwpass);
                    }
                }

                short rtn = rf_changeb3(_hDev, 2, pwd, 0, 0, 0, 1, 0, _KeyPassNull);
                if (rtn != 0)
                {
                    throw new ApplicationException("制卡更改读写密码失败");
                }

                rf_beep(_hDev, 10);
                var buffer = new byte[16];
                cardId = SIEncrypt.pbEncrypt(cardId);
                // The encrypted id is cut to 16 bytes or zero-padded to 16; GetCardId later drops
                // that padding at the first NUL.
                var encryptedString = Encoding.Default.GetBytes(cardId.Trim());
                if (encryptedString.Length > 16)
                {
                    Array.Copy(encryptedString, buffer, 16);
                }
                else
                {
                    Array.Copy(encryptedString, buffer, encryptedString.Length);
                }

                rtn = rf_write(_hDev, 8, buffer);
                if (rtn != 0)
                {
                    throw new ApplicationException("写卡号失败");
                }
                rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                // The long beep signals failure, and it sounds only when a device handle was
                // opened.
                if(_hDev.ToInt32() >= 0)
                    rf_beep(_hDev, 50);
                throw ex;
            }
            finally
            {
                // Reset and exit are called only when a handle was actually opened.
                if (_hDev.ToInt32() >= 0)
                {
                    rf_reset(_hDev, 10);
                    rf_exit(_hDev);
                }
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// Reads block 8 and compares its decrypted text with cardId, ignoring case, so a balance
        /// is never written to another card. It then stores SIEncrypt.pbEncrypt(amount.ToString())
        /// in block 9, padded or cut to 16 bytes. Finally rf_check_write verifies block 9 against
        /// the serial returned by PrepareRwCard.
        /// </summary>
        public void SetCardAmt(string cardId, decimal amount)
        {
            try
            {
                string cardNumber = null;
                var buffer = new byte[16];
                // Uses _DevRwPass as it currently stands rather than reading Config.CardPassWord,
                // unlike GetCardId.
                uint nSnr = PrepareRwCard(_DevRwPass);
                short nNum = rf_read(_hDev, 8, buffer);
                if (nNum != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }
                cardNumber = Encoding.Default.GetString(buffer);
                int dotIndex = cardNumber.IndexOf('\0');
                if (dotIndex > 0)
                {
                    cardNumber = cardNumber.Substring(0, dotIndex);
                }
                cardNumber = cardNumber.TrimEnd('\0');
                cardNumber = SIEncrypt.pbDecrypt(cardNumber);
                if (!cardNumber.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    //读出的卡号和当前卡不一样，准备写的卡号退出
                    throw new ApplicationException("卡号不一致!");
                }
                // decimal.ToString keeps the value's scale and follows the current culture, so
                // 12.50m becomes "12.50", or "12,50" where the comma is the decimal separator.
                cardNumber = SIEncrypt.pbEncrypt(amount.ToString());
                buffer = new byte[16];
                var binaryAmt = Encoding.Default.GetBytes(cardNumber);
                if (binaryAmt.Length > 16)
                {
                    Array.Copy(binaryAmt, buffer, 16);
                }
                else
                {
                    Array.Copy(binaryAmt, buffer, binaryAmt.Length);
                }

                nNum = rf_write(_hDev, 9, buffer);
                if (nNum != 0)
                {
                    throw new ApplicationException("写卡金额失败!");
                }

                //验证写金额
                if (rf_check_write(_hDev, nSnr, _LoadMode, 9, buffer) != 0)
                {
                    throw new ApplicationException("验证写金额失败!");
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                rf_reset(_hDev, 10);
                rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// Opens with the current _DevRwPass, reads block 9, strips the NUL padding, decrypts with
        /// SIEncrypt and converts the text with TryDec.
        /// </summary>
        public decimal GetCardAmt()
        {
            try
            {
                PrepareRwCard(_DevRwPass);

                var buffer = new byte[16];
                if (rf_read(_hDev, 9, buffer) != 0)
                {
                    throw new ApplicationException("读卡金额失败!");
                }

                rf_beep(_hDev, 10);
                var cardAmount = Encoding.Default.GetString(buffer);
                int dotIndex = cardAmount.IndexOf('\0');
                if (dotIndex > 0)
                {
                    cardAmount = cardAmount.Substring(0, dotIndex);
                }
                cardAmount = cardAmount.TrimEnd('\0');
                cardAmount = SIEncrypt.pbDecrypt(cardAmount);
                return cardAmount.TryDec();
            }
            catch (Exception ex)
            {
                rf_beep(_hDev, 50);
                throw ex;
            }
            finally
            {
                rf_reset(_hDev, 10);
                rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        #endregion

        public string GetZ7MemberNo(string defautpass = "")
        {
            // _rwpass is replaced only for this call and restored in finally, so the password
            // other operations use is unaffected.
            var savedPass = _rwpass;
            try
            {
                //z7卡的系统区密码

                _rwpass = defautpass;
                // A blank defautpass falls back to a built-in value passed through Decrypt. The
                // result follows the same 12-character hex or raw-bytes rule as elsewhere, but
                // into a local array, so _DevRwPass is left untouched.
                if (string.IsNullOrWhiteSpace(defautpass))
                {
                    _rwpass = Decrypt("65@#Oo");
                }

                if (string.IsNullOrWhiteSpace(_rwpass))
                {
                    PrepareRwCard(null);
                }
                else
                {
                    //6位数字和字母都可以
                    if (_rwpass.Length == 12)
                    {
                        int index = 0;
                        var z7Pass = new byte[6];
                        for (int i = 0; i < z7Pass.Length; i++)
                        {
                            byte b = Convert.ToByte(_rwpass.Substring(index, 2), 16);
                            z7Pass[i] = b;
                            index += 2;
                        }
                        PrepareRwCard(z7Pass);
                    }
                    else
                    {
                        PrepareRwCard(Encoding.Default.GetBytes(_rwpass));
                    }
                }

                var data1 = new byte[16];
                var data2 = new byte[16];
                // The three status codes are added together, and any non-zero sum raises a single
                // error covering all three reads.
                var wFlag = rf_read(_hDev, 8, data1);
                wFlag += rf_read(_hDev, 9, data2);
                var data3 = new byte[16];
                wFlag += rf_read(_hDev, 10, data3);

                if (wFlag != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }

                rf_beep(_hDev, 10);
                //头部内容
                var header = Encoding.ASCII.GetString(data3);
                if (header.EndsWith("/"))
                {
                    header = header.Substring(0, header.Length - 1);
                }
                header = header.Trim();

                // Block 8 holds the start of the number. A block 9 text ending in "#" continues it
                // and is appended without the marker, so "12345" and "678#" give "12345678".
                var s1 = HandleReadString(string.Empty, data1, false);
                var s2 = HandleReadString(string.Empty, data2, false);
                if (!string.IsNullOrEmpty(s2) && s2.EndsWith(_extensionFlag))
                {
                    //去掉扩展标记位
                    s1 += s2.Substring(0, s2.Length - 1);
                }

                // Runs the joined text through HandleReadString a second time, now decrypting it
                // when the header asked for that.
                return HandleReadString(s1, null, header == "CYDEVO-63");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _rwpass = savedPass;
                rf_reset(_hDev, 10);
                rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// Decodes a block as ASCII when buffer is given, otherwise works on text. It cuts at the
        /// first NUL, where a NUL at position 0 yields an empty string, decrypts if asked, removes
        /// one trailing '/' and trims. For example "M001/\0\0…" becomes "M001".
        /// </summary>
        private string HandleReadString(string text, byte[] buffer, bool isCiphertext)
        {
            var str = string.Empty;
            if (buffer != null)
            {
                str = Encoding.ASCII.GetString(buffer);
            }
            else
            {
                str = text;
            }

            int index = str.IndexOf('\0');
            if (index >= 0)
            {
                str = str.Substring(0, index);
            }

            if (isCiphertext)
            {
                str = Decrypt(str).Trim();
            }

            if (str.EndsWith("/"))
            {
                str = str.Substring(0, str.Length - 1);
            }
            str = str.Trim();

            return str;
        }

        /// <summary>
        /// Reverse of TBOX.Encrypt. For a string of length n it subtracts (n − i − 3) × 2 from the
        /// character at position i, then reverses the result. For "630-" (n = 4) the offsets are 2,
        /// 0, −2 and −4, giving "4321", which reverses to "1234". A result outside the char range
        /// makes Convert.ToChar throw OverflowException.
        /// </summary>
        internal string Decrypt(string source)
        {
            if (source.Length == 0) return "";
            char[] sourceArray = source.ToCharArray();
            int iLen = sourceArray.Length;

            StringBuilder outputBD = new StringBuilder();

            for (int i = 0; i < iLen; i++)
            {
                char cOutput;
                cOutput = Convert.ToChar(Convert.ToInt16(sourceArray[i]) - ((iLen - (i + 1) - 2) * 2));
                outputBD.Append(cOutput);
            }

            sourceArray = outputBD.ToString().ToCharArray();
            for (int i = 0; i < sourceArray.Length; i++)
            {
                // Only positions in the first half swap with their mirror; for an odd length the
                // middle character stays in place.
                if (i <= sourceArray.Length / 2 - 1)
                {
                    char temp = sourceArray[i];
                    sourceArray[i] = sourceArray[sourceArray.Length - 1 - i];
                    sourceArray[sourceArray.Length - 1 - i] = temp;
                }
            }
            return new string(sourceArray);
        }
    }
}
