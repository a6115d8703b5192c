/*
 * Drives a serial card reader through the CloudUtil native calls to keep a card ID, a stored
 * balance and a password in blocks 8, 9 and 10 of a contactless card. Init parses the port, baud
 * rate and sector key once. Each card operation then calls PrepareRwCard, which opens the reader,
 * loads a sector-2 key, polls for a card and authenticates, retrying with an alternate key on
 * failure. The operation reads or writes its block and beeps, and its finally block resets and
 * exits the reader and marks _hDev invalid, so no session outlives the call. Card IDs go through
 * Encrypt/Decrypt only when the "FFFFFF" text key opened the card, while balances always do.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.CardReader.Device
{
    /// <summary>
    /// State shared by all operations lives in instance fields, and _hDev is only meaningful
    /// between PrepareRwCard and the close step of the operation that called it.
    /// </summary>
    public class RW_X86_MW_RF35LT_M1 : IReadWriter
    {
        /// <summary>
        /// Marker kept in _hDev whenever no reader session is open; the init-failure paths and
        /// every close step put it back.
        /// </summary>
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        /// <summary>
        /// Never assigned, so it stays 0 for every load_key, authentication and check_write call
        /// that passes it.
        /// </summary>
        private readonly byte _LoadMode;
        /// <summary>
        /// Six-byte sector key chosen by Init; PrepareRwCard loads it by default, and MakCard and
        /// ChangeMLPWD set it on the card. It stays null if Init returns before its key step.
        /// </summary>
        private byte[] _DevRwPass;

        /// <summary>
        /// Declared here with a 16-byte SizeConst; GetMLCardID calls it with a 33-byte buffer and
        /// decodes the result as text.
        /// </summary>
        [DllImport("mwrf32.dll")]
        public static extern short rf_read_hex(IntPtr icdev, byte adr, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] byte[] data);

        /// <summary>
        /// Handle of the open reader session, set from mw_rf_init and reset to INVALID_HANDLE_VALUE
        /// after each operation.
        /// </summary>
        private IntPtr _hDev = INVALID_HANDLE_VALUE;
        /// <summary>
        /// Zero-based port index after Init, or -1 when unset or rejected; PrepareRwCard refuses to
        /// open anything while it is negative.
        /// </summary>
        private short _PortNum = -1;
        private int _BaudRate = 9600;

        /// <summary>
        /// Six 0xFF bytes: the key MakCard opens a card with before installing _DevRwPass, the key
        /// BlankOut restores, and one of the two fallback keys.
        /// </summary>
        private readonly byte[] _KeyPassNull = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };

        // 智能卡密码标识字符串
        private readonly byte[] _MSTKeyPassNull = System.Text.Encoding.Default.GetBytes("FFFFFF");
        /// <summary>
        /// Text form of _MSTKeyPassNull; comparing _CurrentCardRwKeyPass or the decoded _DevRwPass
        /// with it decides both encryption of IDs and which fallback key is tried.
        /// </summary>
        private readonly string _MSTKeyPassStr = "FFFFFF";

        /// <summary>
        /// Text decoding of the key that last authenticated successfully in PrepareRwCard.
        /// </summary>
        private string _CurrentCardRwKeyPass = string.Empty;

        /// <summary>
        /// Attempt counter for the recursive fallback in PrepareRwCard; starts at 1 and is reset to
        /// 1 on success or after the third failed authentication.
        /// </summary>
        private int AuthenticationCount = 1;

        /// <summary>
        /// Key the conversion path authenticates with before sector 2's key is replaced by
        /// _DevRwPass.
        /// </summary>
        private byte[] _mLPass = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        public RW_X86_MW_RF35LT_M1()
        {

        }

        #region 加密解密方法...

        /// <summary>
        /// 将字符串加密成加密字符串(规则：首次安的内容做反转，然后反转后每个字符顺序偏移(长度-序号-2)再乘2)...
        /// </summary>
        /// <param name="source">源字符串</param>
        /// <returns>加密后字符串</returns>
        public static string Encrypt(string source)
        {
            // Empty input returns empty; a null source throws NullReferenceException here.
            if (source.Length == 0)
            {
                return "";
            }
            char[] cs = source.ToCharArray();
            // Swapping each index in the first half with its mirror reverses the array in place;
            // the middle character of an odd-length string stays put.
            for (int i = 0; i < cs.Length; i++)
            {
                if (i <= (cs.Length / 2) - 1)
                {
                    char temp = cs[i];
                    cs[i] = cs[cs.Length - 1 - i];
                    cs[cs.Length - 1 - i] = temp;
                }
            }
            StringBuilder temp1 = new StringBuilder();
            for (int i = 0; i < cs.Length; i++)
            {
                // Each character is then shifted by (length - i - 3) * 2, so later positions get
                // smaller and often negative shifts. Example "123": reversed "321", shifts 0, -2,
                // -4 give "30-". Convert.ToChar throws OverflowException if a shifted code falls
                // below 0.
                char c = Convert.ToChar(Convert.ToInt32(cs[i]) + ((cs.Length - (i + 1) - 2) * 2));
                temp1.Append(c);
            }
            return temp1.ToString();
        }

        /// <summary>
        /// 将解密字符串解密成初始值...
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Decrypt(string source)
        {
            // Empty input returns empty, matching Encrypt, so an empty stored value decrypts to
            // empty.
            if (source.Length == 0)
            {
                return "";
            }

            char[] cs = source.ToCharArray();
            int i = cs.Length;
            StringBuilder temp1 = new StringBuilder();
            for (int x = 0; x < i; x++)
            {
                // Undoes Encrypt's shift first, using the same (length - x - 3) * 2 offset with
                // the opposite sign; encryption keeps the length, so the offsets line up. For
                // "30-" this gives "321".
                char c = Convert.ToChar(Convert.ToInt32(cs[x]) - ((i - (x + 1) - 2) * 2));
                temp1.Append(c);
            }
            // Reversal is its own inverse, so reversing now undoes Encrypt's first step: "321"
            // becomes "123".
            cs = temp1.ToString().ToCharArray();
            for (int m = 0; m < cs.Length; m++)
            {
                if (m <= (cs.Length / 2) - 1)
                {
                    char temp = cs[m];
                    cs[m] = cs[cs.Length - 1 - m];
                    cs[cs.Length - 1 - m] = temp;
                }
            }

            return new string(cs);
        }

        #endregion

        /// <summary>
        /// 初始化读写器参数...
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baudrate"></param>
        public void Init(string port, int baudrate, string devRwPass, int devRwPassType = 0)
        {
            try
            {
                #region 处理读写器端口参数...
                // "NONE" or an empty port means no reader: _PortNum becomes -1 and no key is set,
                // so later operations fail with the not-initialised error.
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
                // The number is taken from the fourth character on, so "COM3" yields 3; anything
                // unparsable after the first three characters rejects the port.
                if (!short.TryParse(port.Substring(3), out _PortNum))
                {
                    _PortNum = -1;
                    return;
                }
                // Only ports 1 to 4 are accepted; the value is then made zero-based, so "COM3"
                // stores 2.
                if (_PortNum < 1 || _PortNum > 4)
                {
                    _PortNum = -1;
                    return;
                }
                _PortNum -= 1;
                #endregion

                // 保存波特率...
                _BaudRate = baudrate;

                // 保存读写卡密码...
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    // A six-character password is used as its own text bytes.
                    if (devRwPass.Length == 6)      // 6位的字符串...
                    {
                        _DevRwPass = System.Text.Encoding.Default.GetBytes(devRwPass);
                    }
                    else
                    {
                        // Any other length is parsed as six hex pairs, so "FFFFFFFFFFFF" gives six
                        // 0xFF bytes. Fewer than 12 characters or a non-hex pair throws, and the
                        // catch below turns that into an ApplicationException with the port
                        // cleared.
                        _DevRwPass = new byte[6];
                        int index = 0;
                        for (int i = 0; i < _DevRwPass.Length; i++)      // 16进码值 如: ”FFFFFFFFFFFF”...
                        {
                            _DevRwPass[i] = (byte)Convert.ToInt64(devRwPass.Substring(index, 2), 16);
                            index += 2;
                        }
                    }
                }
                else
                {
                    // With no password, type 0 selects the six 0xFF bytes and any other type the
                    // text bytes of "FFFFFF"; both assign the shared readonly arrays, not copies.
                    if (devRwPassType == 0)
                    {
                        _DevRwPass = _KeyPassNull;
                    }
                    else
                    {
                        _DevRwPass = _MSTKeyPassNull;
                    }
                }
            }
            catch (Exception ex)
            {
                // Clearing the port makes every later operation fail in PrepareRwCard until Init
                // succeeds, even if the baud rate was already saved.
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// 制卡...
        /// </summary>
        /// <param name="cardId"></param>
        public void MakCard(string cardId)
        {
            try
            {
                #region ====加载密码====
                // The card is opened with the six 0xFF bytes rather than _DevRwPass; if that
                // fails, PrepareRwCard's fallback still applies.
                PrepareRwCard(_KeyPassNull);
                #endregion

                #region 更改卡的密码...
                // Sets sector 2's key to _DevRwPass, passing the six 0xFF bytes in the other key
                // position; BlankOut makes the same call with the two swapped.
                if (CloudUtil.mw_rf_changeb3(_hDev, 2, _DevRwPass, 0, 0, 0, 1, 0, _KeyPassNull) != 0)
                {
                    throw new ApplicationException("制卡更改读写密码失败!");
                }
                #endregion

                // Beep with 10 marks success; each of the read/write operations beeps with 50 in
                // its catch before rethrowing.
                CloudUtil.mw_rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);
                throw ex;
            }
            finally
            {
                // Runs on success and failure alike, closing the session PrepareRwCard opened; if
                // PrepareRwCard threw before opening one, these calls receive
                // INVALID_HANDLE_VALUE.
                CloudUtil.mw_rf_reset(_hDev, 10);
                CloudUtil.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// 获取卡ID...
        /// </summary>
        public string GetCardId()
        {
            try
            {
                PrepareRwCard();

                byte[] cardIdArr = new byte[16];
                // Block 8 holds the card ID as text padded with zero bytes to 16.
                if (CloudUtil.mw_rf_read(_hDev, 8, cardIdArr) != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }
                CloudUtil.mw_rf_beep(_hDev, 10);

                string cardId = System.Text.Encoding.Default.GetString(cardIdArr);
                // Cuts at the first NUL, so "12345678" plus eight zero bytes becomes "12345678"; a
                // block starting with NUL ends up empty through the later IndexOf cut.
                int index = cardId.IndexOf('\0');
                if (index > 0)
                {
                    cardId = cardId.Substring(0, index);
                }
                cardId = cardId.TrimEnd('\0');
                int i = cardId.IndexOf((char)0);
                if (i != -1)
                {
                    cardId = cardId.Substring(0, i);
                }

                // IDs are stored encrypted only on cards opened with the "FFFFFF" text key, so
                // they are decrypted exactly then.
                if (_CurrentCardRwKeyPass.Equals(_MSTKeyPassStr))
                {
                    cardId = Decrypt(cardId);
                }

                return cardId;
            }
            catch (Exception ex)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);
                throw ex;
            }
            finally
            {
                CloudUtil.mw_rf_reset(_hDev, 10);
                CloudUtil.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// 设置卡ID...
        /// </summary>
        /// <param name="cardId"></param>
        public void SetCardId(string cardId)
        {
            try
            {
                #region 判断密码是否正确... 写卡...
                // snr is the card serial found by PrepareRwCard and is passed to check_write
                // below.
                uint snr = PrepareRwCard();

                byte[] block8 = new byte[16];

                // Encrypts before trimming, the mirror of GetCardId, which decrypts after
                // stripping NULs.
                if (_CurrentCardRwKeyPass.Equals(_MSTKeyPassStr))
                {
                    cardId = Encrypt(cardId);
                }

                byte[] cardIdArr = System.Text.Encoding.Default.GetBytes(cardId.Trim());
                // The block holds 16 bytes: longer encodings are cut to their first 16, shorter
                // ones are zero-padded by the fresh array, which is what lets GetCardId's NUL cut
                // find the end.
                if (cardIdArr.Length > 16)
                {
                    System.Array.Copy(cardIdArr, block8, 16);
                }
                else
                {
                    System.Array.Copy(cardIdArr, block8, cardIdArr.Length);
                }

                if (CloudUtil.mw_rf_write(_hDev, 8, block8) != 0)
                {
                    throw new ApplicationException("写卡号失败!");
                }

                // 验证写入数据是否正确...
                if (CloudUtil.mw_rf_check_write(_hDev, snr, _LoadMode, 8, block8) != 0)
                {
                    // A nonzero result from the verify call fails the operation even though the
                    // write itself reported success.
                    throw new ApplicationException("验证写卡数据失败!");
                }
                #endregion

                CloudUtil.mw_rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);
                throw ex;
            }
            finally
            {
                CloudUtil.mw_rf_reset(_hDev, 10);
                CloudUtil.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// 获取卡密码...
        /// </summary>
        /// <returns></returns>
        public string GetCardPass()
        {
            try
            {
                // 读卡密码...
                PrepareRwCard();

                byte[] psdArr = new byte[16];
                // Block 10 holds the password as plain text; unlike the ID it is never encrypted.
                if (CloudUtil.mw_rf_read(_hDev, 10, psdArr) != 0)
                {
                    throw new ApplicationException("读卡密码失败!");
                }

                CloudUtil.mw_rf_beep(_hDev, 10);
                // Only trailing NULs are removed.
                return System.Text.Encoding.Default.GetString(psdArr).TrimEnd('\0');
            }
            catch (Exception ex)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);
                throw ex;
            }
            finally
            {
                CloudUtil.mw_rf_reset(_hDev, 10);
                CloudUtil.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// 设置卡密码...
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="password"></param>
        public void SetCardPass(string cardId, string password)
        {
            try
            {
                // First receives block 8 for the ID check, then is replaced by a fresh zeroed
                // array for the password write.
                byte[] buffer = new byte[16];

                // 验证密码...
                uint snr = PrepareRwCard();

                #region 如果为余额储值卡，密码需要与卡ID进行核对...
                string cardId2 = null;
                if (CloudUtil.mw_rf_read(_hDev, 8, buffer) != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }

                // Only trailing NULs are trimmed here, with no cut at the first NUL as in
                // GetCardId.
                cardId2 = System.Text.Encoding.Default.GetString(buffer);
                cardId2 = cardId2.TrimEnd('\0');

                if (_CurrentCardRwKeyPass.Equals(_MSTKeyPassStr))
                {
                    cardId2 = Decrypt(cardId2);
                }

                // The given ID must match the card's, ignoring case and the argument's surrounding
                // spaces, before block 10 is touched; a null cardId throws NullReferenceException.
                if (!cardId2.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额!");
                }
                #endregion

                // 写卡密码...
                buffer = new byte[16];
                // Same 16-byte truncate-or-pad rule as the card ID.
                byte[] passwordArr = System.Text.Encoding.Default.GetBytes(password.Trim());
                if (passwordArr.Length > 16)
                {
                    System.Array.Copy(passwordArr, buffer, 16);
                }
                else
                {
                    System.Array.Copy(passwordArr, buffer, passwordArr.Length);
                }
                if (CloudUtil.mw_rf_write(_hDev, 10, buffer) != 0)
                {
                    throw new ApplicationException("写卡密码失败!");
                }

                // 验证写入数据是否正确...
                if (CloudUtil.mw_rf_check_write(_hDev, snr, _LoadMode, 10, buffer) != 0)
                {
                    throw new ApplicationException("验证写卡数据失败!");
                }

                CloudUtil.mw_rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);
                throw ex;
            }
            finally
            {

                CloudUtil.mw_rf_reset(_hDev, 10);
                CloudUtil.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// 获取卡余额...
        /// </summary>
        /// <returns></returns>
        public decimal GetCardAmt()
        {
            try
            {
                PrepareRwCard();

                byte[] amountArr = new byte[16];
                // Block 9 holds the balance as the encrypted decimal text of amount × 10000.
                if (CloudUtil.mw_rf_read(_hDev, 9, amountArr) != 0)
                {
                    throw new ApplicationException("读卡金额失败!");
                }

                #region 转余额成decimal类型...
                CloudUtil.mw_rf_beep(_hDev, 10);
                string amountStr = System.Text.Encoding.Default.GetString(amountArr);
                int index = amountStr.IndexOf('\0');
                if (index > 0)
                {
                    amountStr = amountStr.Substring(0, index);
                }
                amountStr = amountStr.TrimEnd('\0');
                // Always decrypted, whatever key opened the card. Example: stored "64630-"
                // decrypts to "123400".
                amountStr = Decrypt(amountStr);

                #endregion
                int amt = 0;
                // Unparsable text leaves amt at 0, so a blank or damaged block reads as a zero
                // balance rather than an error.
                int.TryParse(amountStr, out amt);
                // Scales back by 10000: 123400 becomes 12.34.
                return ((decimal)amt) / 10000;
            }
            catch (Exception ex)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);
                throw ex;
            }
            finally
            {
                CloudUtil.mw_rf_reset(_hDev, 10);
                CloudUtil.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// 设置卡余额...
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="amount"></param>
        public void SetCardAmt(string cardId, decimal amount)
        {
            try
            {
                #region ====判断密码是否正确... 写卡====
                string cardId2 = null;
                byte[] buffer = new byte[16];
                uint snr = PrepareRwCard();
                if (CloudUtil.mw_rf_read(_hDev, 8, buffer) != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }

                // Same ID check as SetCardPass, except the text is also cut at the first NUL.
                cardId2 = System.Text.Encoding.Default.GetString(buffer);
                int index = cardId2.IndexOf('\0');
                if (index > 0)
                {
                    cardId2 = cardId2.Substring(0, index);
                }
                cardId2 = cardId2.TrimEnd('\0');

                if (_CurrentCardRwKeyPass.Equals(_MSTKeyPassStr))
                {
                    cardId2 = Decrypt(cardId2);
                }

                if (!cardId2.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额!");
                }
                #endregion

                #region ===写卡金额===
                // The cast truncates toward zero: 12.34 gives 123400 and 12.345678 gives 123456.
                // Amounts whose scaled value exceeds int range (about 214748.36) throw
                // OverflowException from the decimal cast.
                int amt = (int)(amount * 10000);        // 金额是保留2位小数，根据存储规则乘上10000(从1开始移2位)...
                // Encrypts the digits, so "123400" becomes "64630-"; cardId2 is reused to hold
                // this text.
                cardId2 = Encrypt(amt.ToString());      // 加密保存数据...
                buffer = new byte[16];
                byte[] amountArr = System.Text.Encoding.Default.GetBytes(cardId2);
                if (amountArr.Length > 16)
                {
                    System.Array.Copy(amountArr, buffer, 16);
                }
                else
                {
                    System.Array.Copy(amountArr, buffer, amountArr.Length);
                }

                // Reached only after the ID check, so a card with a different ID keeps its
                // balance.
                if (CloudUtil.mw_rf_write(_hDev, 9, buffer) != 0)
                {
                    throw new ApplicationException("写卡金额失败!");
                }

                // 验证写入数据是否正确...
                if (CloudUtil.mw_rf_check_write(_hDev, snr, _LoadMode, 9, buffer) != 0)
                {
                    throw new ApplicationException("验证写卡数据失败!");
                }
                #endregion

                CloudUtil.mw_rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);
                throw ex;
            }
            finally
            {
                CloudUtil.mw_rf_reset(_hDev, 10);
                CloudUtil.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// 抹卡...
        /// </summary>
        public void BlankOut(string cardId)
        {
            try
            {
                byte[] buffer = new byte[16];
                string cardId2 = null;
                PrepareRwCard();
                // Reads block 8 with the current key before anything is erased.
                if (CloudUtil.mw_rf_read(_hDev, 8, buffer) != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }

                cardId2 = System.Text.Encoding.Default.GetString(buffer);
                int index = cardId2.IndexOf('\0');
                // Unlike GetCardId, a NUL at position 0 also truncates here, giving an empty ID.
                if (index != -1)
                {
                    cardId2 = cardId2.Substring(0, index);
                }

                if (_CurrentCardRwKeyPass.Equals(_MSTKeyPassStr))
                {
                    cardId2 = Decrypt(cardId2);
                }

                if (!cardId2.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("写的卡号与抹卡的卡号不一致，不能抹卡!");
                }


                // Restores sector 2's key to the six 0xFF bytes before clearing the data; if the
                // writes below fail, the key has already been changed.
                if (CloudUtil.mw_rf_changeb3(_hDev, 2, _KeyPassNull, 0, 0, 0, 1, 0, _DevRwPass) != 0)
                {
                    throw new ApplicationException("还原出厂读写密码失败!");
                }

                buffer = new byte[16];
                // Zeroes blocks 8, 9 and 10 in order; || stops at the first failing write, leaving
                // the later blocks unchanged.
                if (CloudUtil.mw_rf_write(_hDev, 8, buffer) != 0        // 写入卡ID...
                    || CloudUtil.mw_rf_write(_hDev, 9, buffer) != 0     // 写入卡金额...
                    || CloudUtil.mw_rf_write(_hDev, 10, buffer) != 0)   // 写入密码...
                {
                    throw new ApplicationException("抹卡失败!");
                }

                CloudUtil.mw_rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);
                throw ex;
            }
            finally
            {
                CloudUtil.mw_rf_reset(_hDev, 10);
                CloudUtil.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// 准备读写M1卡...
        /// </summary>
        private uint PrepareRwCard()
        {
            // Loads _DevRwPass as the key.
            return PrepareRwCard(null);
        }

        /// <summary>
        /// 准备读写M1卡...
        /// </summary>
        private uint PrepareRwCard(byte[] keyPass)
        {
            short res = -1;
            uint snr = 0;

            // Init must have accepted a port; otherwise nothing is opened.
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }

            _hDev = CloudUtil.mw_rf_init(_PortNum, _BaudRate);
            // A negative handle value is treated as an error code and included in the message.
            if (_hDev.ToInt64() < 0)
            {
                string msg = _hDev.ToInt64().ToString() + ",初始读写器失败!";
                _hDev = INVALID_HANDLE_VALUE;
                throw new ApplicationException(msg);
            }

            // An explicit key wins over _DevRwPass; MakCard and the fallback path supply one.
            if (keyPass != null)
            {
                // 密码需要以公钥的形式载入到读写器中，这样才能为下一步验证校正提供依据...
                res = CloudUtil.mw_rf_load_key(_hDev, _LoadMode, 2, keyPass);
            }
            else
            {
                res = CloudUtil.mw_rf_load_key(_hDev, _LoadMode, 2, _DevRwPass);
            }
            if (res != 0)
            {
                throw new ApplicationException("载入密码失败!");
            }

            bool checkf = false;
            // Polls for a card up to 100 times; snr receives the serial from the successful poll,
            // and the last nonzero code goes into the error text.
            for (int i = 0; i < 100; i++)
            {
                res = CloudUtil.mw_rf_card(_hDev, 0, ref snr);
                if (res == 0) { checkf = true; break; }
            }
            if (!checkf)
            {
                throw new ApplicationException(string.Format("寻卡失败，请将卡放置到刷卡区域{0}", res));
            }

            #region ===验证密码...===
            res = CloudUtil.mw_rf_authentication(_hDev, _LoadMode, 2);      // 验证密码是否正确...
            if (res != 0)       // 卡密码验证失败 进行二次尝试...
            {
                CloudUtil.mw_rf_beep(_hDev, 50);

                // Closes the session before retrying because the recursive call opens a new one
                // with mw_rf_init.
                SetResetM1();

                // 最大尝试3次...
                if (AuthenticationCount >= 3)
                {
                    AuthenticationCount = 1;
                    throw new ApplicationException("验证卡密码失败!");
                }
                else
                {
                    AuthenticationCount += 1;
                }

                #region 交换密码再做一次验证...
                // The alternate key depends on _DevRwPass, not on the key that just failed: the
                // six 0xFF bytes if _DevRwPass reads as "FFFFFF", otherwise "FFFFFF". Trace: first
                // key fails (count 1→2), alternate fails (2→3), alternate fails again, count
                // resets to 1 and throws, so three attempts at most.
                if (System.Text.Encoding.Default.GetString(_DevRwPass).Equals(_MSTKeyPassStr))
                {
                    snr = PrepareRwCard(_KeyPassNull);
                }
                else
                {
                    snr = PrepareRwCard(_MSTKeyPassNull);
                }
                #endregion

                // After a successful retry the inner call has reset the count to 1, so this
                // returns the inner serial with the inner session still open.
                if (snr < 0 || AuthenticationCount >= 3)
                {
                    throw new ApplicationException("验证卡密码失败!");
                }

                return snr;
            }
            #endregion

            // Records in text form which key worked; the ID paths compare it with "FFFFFF" to
            // decide encryption.
            if (keyPass != null)
            {
                _CurrentCardRwKeyPass = System.Text.Encoding.Default.GetString(keyPass);
            }
            else
            {
                _CurrentCardRwKeyPass = System.Text.Encoding.Default.GetString(_DevRwPass);
            }
            // Success resets the counter so the next operation gets three fresh attempts.
            AuthenticationCount = 1;

            return snr;
        }

        #region 转换IC卡方式二选项...

        /// <summary>
        /// 转换旧M1卡为新密码体系的卡...(出错抛异常)...
        /// </summary>
        public void ConvertLFM1CardToZM()
        {
            // Refuses if _DevRwPass already opens sector 2, reads an 8-character ID from block 4
            // with _mLPass, rekeys sector 2 from _mLPass to _DevRwPass, then writes the ID to
            // block 8 through SetCardId. Each step opens and closes its own reader session.
            string cardId = null;

            try
            {
                // Without a configured port the conversion returns silently, unlike the other
                // operations, which throw.
                if (_PortNum < 0)
                {
                    return;
                }

                // 检测卡是否已转换过，如果已转过，则抛异常...
                bool savedOk = IsConverted();
                // IsConverted succeeding means the card already opens with _DevRwPass, so
                // converting again is refused.
                if (savedOk)
                {
                    throw new ApplicationException("此卡已完成转换，无需再转！");
                }

                // 先读会员ID并保存，然后重置控制密码...
                cardId = GetMLCardID();

                // 如果读会员ID失败，则返回...
                if (string.IsNullOrEmpty(cardId))
                {
                    // An empty ID stops before the key change, leaving the card untouched.
                    return;
                }

                // 修改控制密码...
                ChangeMLPWD();

                // 写入会员ID...
                SetCardId(cardId);
            }
            catch (Exception ex)
            {
                // The finally block resets again afterwards, so a failure closes the session
                // twice.
                SetResetM1();

                throw ex;
            }
            finally
            {
                SetResetM1();
            }
        }

        /// <summary>
        /// 检测IC卡是否已转换（指密码保存在自定义数据块）...
        /// </summary>
        /// <returns></returns>
        private bool IsConverted()
        {
            short res = -1;
            uint snr = 0;

            // Opens its own session without the _PortNum check, so callers must check it first, as
            // ConvertLFM1CardToZM does.
            _hDev = CloudUtil.mw_rf_init(_PortNum, _BaudRate);
            if (_hDev.ToInt64() < 0)
            {
                string msg = _hDev.ToInt64().ToString() + ",初始读写器失败!";
                _hDev = INVALID_HANDLE_VALUE;

                #region ===抛异常...===
                throw new ApplicationException("检测IC卡转换状态：" + msg);
                #endregion
            }

            res = CloudUtil.mw_rf_load_key(_hDev, _LoadMode, 2, _DevRwPass);
            if (res != 0)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);

                SetResetM1();

                #region ===抛异常...===
                throw new ApplicationException("检测IC卡转换状态：载入密码失败！");
                #endregion
            }

            bool checkf = false;
            for (int i = 0; i < 100; i++)
            {
                res = CloudUtil.mw_rf_card(_hDev, 0, ref snr);
                if (res == 0) { checkf = true; break; }
            }
            if (!checkf)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);
                SetResetM1();

                #region ===抛异常...===
                throw new ApplicationException(string.Format("检测IC卡转换状态：寻卡失败，请将卡放置到刷卡区域{0}", res));
                #endregion
            }

            // 验证控制密码...
            res = CloudUtil.mw_rf_authentication(_hDev, _LoadMode, 2);      // 验证密码是否正确...
            // Failed authentication is the normal "not converted" answer, returned as false rather
            // than thrown.
            if (res != 0)
            {
                SetResetM1();

                // 控制密码验证不成功，返回...
                return false;
            }

            CloudUtil.mw_rf_beep(_hDev, 10);

            // Success returns true only after closing the session.
            SetResetM1();

            return true;
        }

        /// <summary>
        /// 获取会员ID...
        /// </summary>
        /// <returns></returns>
        private string GetMLCardID()
        {
            short res = -1;
            uint snr = 0;

            _hDev = CloudUtil.mw_rf_init(_PortNum, _BaudRate);
            if (_hDev.ToInt64() < 0)
            {
                string msg = _hDev.ToInt64().ToString() + ",初始读写器失败!";
                _hDev = INVALID_HANDLE_VALUE;

                #region ===抛异常...===
                throw new ApplicationException("获取会员ID：" + msg);
                #endregion
            }

            // Loads _mLPass for sector 1, which is then authenticated before block 4 is read.
            res = CloudUtil.mw_rf_load_key(_hDev, _LoadMode, 1, _mLPass);
            if (res != 0)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);

                SetResetM1();

                #region ===抛异常...===
                throw new ApplicationException("获取会员ID：载入密码失败！");
                #endregion
            }

            bool checkf = false;
            for (int i = 0; i < 100; i++)
            {
                res = CloudUtil.mw_rf_card(_hDev, 0, ref snr);
                if (res == 0) { checkf = true; break; }
            }
            if (!checkf)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);
                SetResetM1();

                #region ===抛异常...===
                throw new ApplicationException(string.Format("获取会员ID：寻卡失败，请将卡放置到刷卡区域{0}", res));
                #endregion
            }

            // 验证控制密码...
            res = CloudUtil.mw_rf_authentication(_hDev, _LoadMode, 1);      // 验证密码是否正确...
            if (res != 0)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);

                SetResetM1();

                #region ===抛异常...===
                throw new ApplicationException("获取会员ID：验证密码失败！");
                #endregion
            }

            // 读会员ID...
            byte[] buffer = new byte[33];
            // The buffer is 33 bytes while the extern declares 16; the ID is taken from its
            // decoded text.
            res = rf_read_hex(_hDev, 4, buffer);
            if (res != 0)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);
                SetResetM1();
                #region ===抛异常...===
                throw new ApplicationException("获取会员ID：读卡号失败!");
                #endregion
            }

            string cardId1 = System.Text.Encoding.Default.GetString(buffer).TrimEnd('\0');
            // Keeps the first 8 characters; shorter text makes Substring throw
            // ArgumentOutOfRangeException, which ConvertLFM1CardToZM rethrows after its reset, the
            // session staying open until then.
            string modelId = cardId1.Substring(0, 8);       // 截取8位后面没用...

            SetResetM1();

            return modelId;
        }

        /// <summary>
        /// 修改C3控制块密码...
        /// </summary>
        private void ChangeMLPWD()
        {
            short res = -1;
            uint snr = 0;

            _hDev = CloudUtil.mw_rf_init(_PortNum, _BaudRate);

            if (_hDev.ToInt64() < 0)
            {
                string msg = _hDev.ToInt64().ToString() + ",初始读写器失败!";
                _hDev = INVALID_HANDLE_VALUE;

                #region ===抛异常...===
                throw new ApplicationException("修改控制密码：" + msg);
                #endregion
            }

            // Sector 2 must accept _mLPass here for the rekeying to proceed.
            res = CloudUtil.mw_rf_load_key(_hDev, _LoadMode, 2, _mLPass);
            if (res != 0)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);

                SetResetM1();

                #region ===抛异常...===
                throw new ApplicationException("修改控制密码：载入密码失败！");
                #endregion
            }

            bool checkf = false;
            for (int i = 0; i < 100; i++)
            {
                res = CloudUtil.mw_rf_card(_hDev, 0, ref snr);
                if (res == 0) { checkf = true; break; }
            }
            if (!checkf)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);
                SetResetM1();

                #region ===抛异常...===
                throw new ApplicationException(string.Format("修改控制密码：寻卡失败，请将卡放置到刷卡区域{0}", res));
                #endregion
            }

            // 验证控制密码...
            res = CloudUtil.mw_rf_authentication(_hDev, _LoadMode, 2);      // 验证密码是否正确...
            if (res != 0)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);

                SetResetM1();

                #region ===抛异常...===
                throw new ApplicationException("修改控制密码：验证卡密码失败！");
                #endregion
            }

            // 置新密码...
            res = CloudUtil.mw_rf_changeb3(_hDev, 2, _DevRwPass, 0, 0, 0, 1, 0, _mLPass);

            // The change passes _DevRwPass as the new key and _mLPass in the other key position,
            // like MakCard but with _mLPass where the six 0xFF bytes were.
            if (res != 0)
            {
                CloudUtil.mw_rf_beep(_hDev, 50);
                SetResetM1();

                #region ===抛异常...===
                throw new ApplicationException("修改控制密码：置新密码失败！");
                #endregion
            }

            SetResetM1();
        }

        /// <summary>
        /// 复位卡...
        /// </summary>
        private void SetResetM1()
        {
            // Shared close step: reset, exit, then mark the handle invalid so a closed session is
            // never reused.
            CloudUtil.mw_rf_reset(_hDev, 10);
            CloudUtil.mw_rf_exit(_hDev);
            _hDev = INVALID_HANDLE_VALUE;
        }

        #endregion

        /// <summary>
        /// Returns true without contacting the reader.
        /// </summary>
        public bool SetCardNumber(string cardId, int cardNum)
        {
            return true;
        }

        /// <summary>
        /// Reports success with no card access.
        /// </summary>
        public bool SetIcrwPass()
        {
            return true;
        }

        /// <summary>
        /// Display name of this reader model.
        /// </summary>
        public override string ToString()
        {
            return "明华RF-35LT";
        }
    }
}
