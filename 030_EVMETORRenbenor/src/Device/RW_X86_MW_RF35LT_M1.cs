/*
 * Drives a serial-port contactless card reader through the DeviceApi wrapper to keep a member
 * card's number, password and balance in blocks 8, 9 and 10 of sector 2. Init must run first: it
 * sets the zero-based port, the baud rate and the six-byte reader key, and PrepareRwCard throws
 * without it. Each card operation opens its own session in PrepareRwCard: open the reader, load
 * the key, poll for a card, then authenticate. It then reads or writes, beeps 10 on success or 50
 * on failure, and resets and closes the reader in finally. MakCard and BlankOut swap sector 2's
 * key between the factory key and the reader key. ConvertLFM1CardToZM chains private helpers to
 * move a legacy card onto the reader key.
 */
using System;
using System.Linq;
using System.Text;
using EVMETOR.Renbenor.Common.Device;
using DeviceApi = EVMETOR.Renbenor.Common.LockFunc;

namespace EVMETOR.Renbenor.Device
{
    ///<summary>
    ///明华 RF-35LT(硬件外加密)　嘉晶CL6469　CL6499
    ///</summary>
    public class RW_X86_MW_RF35LT_M1 : IReadWriter
    {
        #region 初始化

        /// <summary>
        /// Sentinel for "no open session"; each path that closes the reader puts _hDev back to it.
        /// </summary>
        private readonly static IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        private IntPtr _hDev = INVALID_HANDLE_VALUE; //与设备通信的句柄
        /// <summary>
        /// -1 means unconfigured; otherwise it holds the zero-based port index set by Init, from 0
        /// for COM1 to 3 for COM4.
        /// </summary>
        private short _PortNum = -1; //串口端口
        private int _BaudRate = 9600; //波特率
        /// <summary>
        /// Passed as the mode to key loading, authentication and write checking in the
        /// PrepareRwCard path, so all three agree; the conversion helpers pass a literal 0 instead.
        /// </summary>
        private readonly byte _LoadMode; //加密方式,0:第一套密码;4使用硬件加密
        /// <summary>
        /// Six 0xFF bytes used as the card's factory key: MakCard authenticates with it and
        /// BlankOut writes it back.
        /// </summary>
        private readonly byte[] _KeyPassNull = new byte[] { 255, 255, 255, 255, 255, 255 }; //空密钥
        /// <summary>
        /// Built by Init and loaded by PrepareRwCard by default, so a card must carry it as sector
        /// 2's key (after MakCard or ChangeMLPWD) for normal reads and writes.
        /// </summary>
        private byte[] _DevRwPass; //外置铁电读写密码
        /// <summary>
        /// Key for legacy cards, used only by GetMLCardID and ChangeMLPWD during conversion.
        /// </summary>
        private byte[] _mLPass = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; //获取会员对应MLCard密码

        /// <summary>
        /// Reader call declared directly rather than through DeviceApi; only GetMLCardID uses it,
        /// to read block 4 of a legacy card.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Libraries\\mwrf32.dll")]
        public static extern Int16 rf_read_hex(IntPtr icdev, byte adr, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 16)] Byte[] data);
        
        ///<summary>
        ///编码
        ///</summary>
        public static string Encrypt(string source)
        {
            //1.将字符串反序
            if (source.Length == 0) { return ""; }
            // Encrypt and Decrypt return "" for empty input; a null source throws on Length.
            char[] chrs = source.ToCharArray();
            for (int i = 0; i < chrs.Length; i++)
            {
                // Swapping only while i is in the first half reverses the array in place; with an
                // odd length the middle character stays put.
                if (i <= chrs.Length / 2 - 1)
                {
                    char chr = chrs[i];
                    chrs[i] = chrs[chrs.Length - 1 - i];
                    chrs[chrs.Length - 1 - i] = chr;
                }
            }

            //2.根据字符位递加一定数字
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < chrs.Length; i++)
            {
                // Each character is shifted by (length - i - 3) * 2, which falls by 2 per
                // position. For "123", reversing gives "321", and the shifts 0, -2, -4 give '3',
                // '0', '-', so the result is "30-". Convert.ToChar throws OverflowException if a
                // shift would go below zero.
                char chr = Convert.ToChar(Convert.ToInt32(chrs[i]) + (chrs.Length - (i + 1) - 2) * 2);//c2,c6
                sb.Append(chr);
            }

            return sb.ToString();
        }

        ///<summary>
        ///解码
        ///</summary>
        public static string Decrypt(string source)
        {
            if (source.Length == 0) { return ""; }
            char[] chrs = source.ToCharArray();
            int len = chrs.Length;

            //1.根据字符位递减一定数字
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < len; i++)
            {
                // Subtracts the same per-position shift that Encrypt added, then reverses. This
                // works because both steps keep the length: "30-" becomes "321", then "123".
                char chr = Convert.ToChar(Convert.ToInt32(chrs[i]) - (len - (i + 1) - 2) * 2);
                sb.Append(chr);
            }

            //2.将字符串反序
            chrs = sb.ToString().ToCharArray();
            for (int i = 0; i < chrs.Length; i++)
            {
                if (i <= chrs.Length / 2 - 1)
                {
                    char chr = chrs[i];
                    chrs[i] = chrs[chrs.Length - 1 - i];
                    chrs[chrs.Length - 1 - i] = chr;
                }
            }
            return new string(chrs);
        }

        /// <summary>
        /// 初始化设备参数
        /// </summary>
        /// <param name="port">串口端口</param>
        /// <param name="baudrate">波特率</param>
        /// <param name="devRwPass">读卡器读写密码</param>
        public void Init(string port, int baudrate, string devRwPass)
        {
            try
            {
                // An empty port or "NONE" leaves the reader unconfigured without an error, so
                // later card calls fail in PrepareRwCard instead.
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    _PortNum = -1;
                    return;
                }
                // The number must follow three leading characters, so "COM3" parses to 3. A string
                // shorter than three characters makes Substring throw, which the catch turns into
                // an ApplicationException.
                if (!Int16.TryParse(port.Substring(3), out _PortNum))
                {
                    _PortNum = -1;
                    return;
                }
                // Only COM1 to COM4 are accepted.
                if (_PortNum < 1 || _PortNum > 4)
                {
                    _PortNum = -1;
                    return;
                }
                // COM3 becomes index 2 here.
                _PortNum--; //串口端口0是COM1,1是COM2,以此类推
                _BaudRate = baudrate; //波特率

                //处理密码
                _DevRwPass = new byte[] { 0xFF, 255, 255, 255, 255, 255 };
                // Starts from six 0xFF bytes and overwrites up to the first six with the
                // password's characters. Each is cast to a byte, so only a char's low 8 bits
                // survive. A shorter password keeps 0xFF in the remaining bytes, and a longer one
                // is cut at six.
                if (!string.IsNullOrEmpty(devRwPass)) //此项最后处理
                {
                    char[] arrs = devRwPass.ToCharArray();
                    for (int i = 0; i < arrs.Length && i < 6; i++)
                    {
                        _DevRwPass[i] = (byte)arrs[i];
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves the port unconfigured before the exception is raised.
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Uses the reader key set by Init.
        /// </summary>
        private uint PrepareRwCard()
        {
            return PrepareRwCard(null);
        }

        /// <summary>
        /// Opens a session and readies sector 2, returning the card's serial number, which the Set
        /// methods pass to mw_rf_check_write. On success it leaves _hDev open, so the caller must
        /// close it, and every caller does so in finally.
        /// </summary>
        private uint PrepareRwCard(byte[] keyPass)
        {
            Int16 result = -1;
            uint snr = 0;
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }
            // A negative handle signals failure; its value goes into the message before _hDev is
            // reset.
            _hDev = DeviceApi.mw_rf_init(_PortNum, _BaudRate);
            //初始化读写器成功success; 失败fail
            if (_hDev.ToInt64() < 0)
            {
                string error = _hDev.ToInt64() + ",初始读写器失败!";
                _hDev = INVALID_HANDLE_VALUE;
                throw new ApplicationException(error);
            }
            // keyPass replaces the reader key for this session; MakCard passes the factory key
            // because a new card still carries it.
            if (keyPass != null)
            {
                result = DeviceApi.mw_rf_load_key(_hDev, _LoadMode, 2, keyPass); //载入密码key_a
            }
            else
            {
                result = DeviceApi.mw_rf_load_key(_hDev, _LoadMode, 2, _DevRwPass); //载入密码key_a
            }
            if (result != 0)
            {
                throw new ApplicationException("载入密码失败!");
            }
            bool found = false;
            int i = 0;
            // Polls up to 100 times with no delay between tries; if no card answers, the last
            // result code is shown in the error.
            for (i = 0; i < 100; i++)
            {
                result = DeviceApi.mw_rf_card(_hDev, 0, ref snr);
                if (result == 0)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                throw new ApplicationException(string.Format("寻卡失败，请将卡放置到刷卡区域{0}", result));
            }
            // Authenticates sector 2 with the key loaded above, so a card keyed differently fails
            // here.
            result = DeviceApi.mw_rf_authentication(_hDev, _LoadMode, 2); //验证卡Key A密码
            if (result != 0)
            {
                throw new ApplicationException("验证卡密码失败!");
            }
            return snr;
        }

        ///<summary>
        ///制卡操作, 把卡密码由出厂时间的`FFFFFF修改为读写器密码
        ///</summary>
        public void MakCard(string cardId)
        {
            try
            {
                Int16 result = -1;

                // The factory key must still be on the card, so an already-made card fails here.
                // mw_rf_changeb3 then rewrites sector 2's trailer so _DevRwPass becomes the key
                // later sessions load, passing the five single-byte arguments unchanged.
                PrepareRwCard(_KeyPassNull); //使用出厂密钥获取卡SNR值

                //修改块3的密码,保证卡只能被该读写器读写
                result = DeviceApi.mw_rf_changeb3(_hDev, 2, _DevRwPass,
                  0x00, 0x00, 0x00, 0x01, 0x00,
                  _KeyPassNull/*强制使用出厂密钥修改密码*/
                );
                if (result != 0)
                {
                    throw new ApplicationException("制卡更改读写密码失败!");
                }

                DeviceApi.mw_rf_beep(_hDev, 10); //蜂鸣
            }
            catch (Exception ex)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                throw ex;
            }
            finally
            {
                // Runs on success and failure alike, so the port is free for the next operation.
                DeviceApi.mw_rf_reset(_hDev, 10);
                DeviceApi.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        ///<summary>
        ///读卡号
        ///</summary>
        public string GetCardId()
        {
            Int16 result = -1;

            int i;
            try
            {
                PrepareRwCard();

                byte[] _CardId = new byte[16]; //块0先读取
                // Block 8 holds the card number written by SetCardId.
                result = DeviceApi.mw_rf_read(_hDev, 8, _CardId);
                if (result != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }

                DeviceApi.mw_rf_beep(_hDev, 10); //蜂鸣

                string _str = System.Text.Encoding.Default.GetString(_CardId);
                // Keeps the text up to the first NUL when that NUL is not the first byte, and
                // TrimEnd then clears trailing NULs. "A123" followed by twelve zero bytes returns
                // "A123", and an all-zero block returns an empty string.
                i = _str.IndexOf('\0');
                if (i > 0)
                {
                    _str = _str.Substring(0, i);
                }
                _str = _str.TrimEnd(new char[] { '\0' });
                return _str;
            }
            catch (Exception ex)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                throw ex;
            }
            finally
            {
                DeviceApi.mw_rf_reset(_hDev, 10);
                DeviceApi.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        ///<summary>
        ///写卡号
        ///</summary>
        public void SetCardId(string cardId)
        {
            try
            {
                Int16 result = -1;
                uint snr;

                snr = PrepareRwCard(); //准备读写操作

                byte[] _CardId = new byte[16]; //块0
                // The trimmed id is encoded with Encoding.Default and copied into a zero-filled
                // 16-byte block, keeping only the first 16 bytes of a longer id.
                byte[] _id = Encoding.Default.GetBytes(cardId.Trim());
                if (_id.Length > 16) //超出16长度的数据抛弃
                {
                    Array.Copy(_id, _CardId, 16);
                }
                else
                {
                    Array.Copy(_id, _CardId, _id.Length);
                }

                // The write happens before the check, so after a failed check block 8 may already
                // hold the new bytes.
                result = DeviceApi.mw_rf_write(_hDev, 8, _CardId);
                if (result != 0)
                {
                    throw new ApplicationException("写卡号失败!");
                }

                // Checks the block using the serial number from PrepareRwCard and the same mode
                // used to authenticate.
                result = DeviceApi.mw_rf_check_write(_hDev, snr, _LoadMode, 8, _CardId);
                if (result != 0)
                {
                    throw new ApplicationException("验证写卡数据失败!");
                }

                //蜂鸣
                DeviceApi.mw_rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                throw ex;
            }
            finally
            {
                DeviceApi.mw_rf_reset(_hDev, 10);
                DeviceApi.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        ///<summary>
        ///读卡密码
        ///</summary>
        public string GetCardPass()
        {
            Int16 result = -1;

            try
            {
                PrepareRwCard();

                byte[] password = new byte[16]; //块0先读取
                // Block 10 holds the password written by SetCardPass.
                result = DeviceApi.mw_rf_read(_hDev, 10, password);
                if (result != 0)
                {
                    throw new ApplicationException("读卡密码失败!");
                }

                DeviceApi.mw_rf_beep(_hDev, 10); //蜂鸣

                string pass = Encoding.Default.GetString(password);
                // Unlike GetCardId, this trims only trailing NULs, so bytes after an inner NUL are
                // kept.
                return pass.TrimEnd(new char[] { '\0' });
            }
            catch (Exception ex)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                throw ex;
            }
            finally
            {
                DeviceApi.mw_rf_reset(_hDev, 10);
                DeviceApi.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        ///<summary>
        ///写卡密码
        ///</summary>
        public void SetCardPass(string cardId, string password)
        {
            try
            {
                Int16 result = -1;
                uint snr;

                #region 防止修改他人卡余额的判断

                //为了防止修改他人卡余额,故先读卡号,注意:卡号不可修改
                byte[] tmpBytes = new byte[16];
                snr = PrepareRwCard(); //准备读写操作

                string sIDTemp = null;
                //读会员号，带校验
                result = DeviceApi.mw_rf_read(_hDev, 8, tmpBytes);
                if (result != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }
                sIDTemp = Encoding.Default.GetString(tmpBytes).TrimEnd(new char[] { '\0' });
                // Compares case-insensitively with the trimmed cardId, so a card other than the
                // expected one is rejected before anything is written.
                if (!sIDTemp.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额!");
                }
                #endregion

                tmpBytes = new byte[16];
                // Same pad-or-cut rule as SetCardId: zero-filled to 16 bytes, excess bytes
                // dropped, written to block 10.
                byte[] _password = Encoding.Default.GetBytes(password.Trim());
                if (_password.Length > 16) //超出16长度的数据抛弃
                {
                    Array.Copy(_password, tmpBytes, 16);
                }
                else
                {
                    Array.Copy(_password, tmpBytes, _password.Length);
                }

                result = DeviceApi.mw_rf_write(_hDev, 10, tmpBytes);
                if (result != 0)
                {
                    throw new ApplicationException("写卡密码失败!");
                }

                result = DeviceApi.mw_rf_check_write(_hDev, snr, _LoadMode, 10, tmpBytes);
                if (result != 0)
                {
                    throw new ApplicationException("验证写卡数据失败!");
                }

                //蜂鸣
                DeviceApi.mw_rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                throw ex;
            }
            finally
            {
                DeviceApi.mw_rf_reset(_hDev, 10);
                DeviceApi.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        ///<summary>
        ///读卡余额,编码解码
        ///</summary>
        public decimal GetCardAmt()
        {
            Int16 result = -1;

            string sTmp;
            int i;

            //小数位扩大的位数
            decimal amtDlt = 10000;
            int ijk;
            decimal dRtn;

            try
            {
                PrepareRwCard();

                byte[] bMoney = new byte[16];
                result = DeviceApi.mw_rf_read(_hDev, 9, bMoney);
                if (result != 0)
                {
                    throw new ApplicationException("读卡金额失败!");
                }

                DeviceApi.mw_rf_beep(_hDev, 10); //蜂鸣

                sTmp = System.Text.Encoding.Default.GetString(bMoney);
                i = sTmp.IndexOf('\0');
                if (i > 0)
                {
                    sTmp = sTmp.Substring(0, i);
                }
                sTmp = sTmp.TrimEnd(new char[] { '\0' });

                // The decoded text should be the integer written by SetCardAmt. If it does not
                // parse, TryParse leaves 0 and the balance reads as 0 with no error. A stored
                // "123400" gives 123400 / 10000 = 12.34.
                sTmp = Decrypt(sTmp);
                ijk = 0;
                int.TryParse(sTmp, out ijk);
                dRtn = ijk / amtDlt;
                return dRtn;
            }
            catch (Exception ex)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                throw ex;
            }
            finally
            {
                DeviceApi.mw_rf_reset(_hDev, 10);
                DeviceApi.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        ///<summary>
        ///写卡余额,编码解码
        ///</summary>
        public void SetCardAmt(string cardId, decimal amount)
        {
            try
            {
                Int16 result = -1;
                string sTmp = null;
                byte[] tmpBytes = new byte[16];
                uint snr;

                snr = PrepareRwCard(); //准备读写操作

                //读会员号，带校验
                result = DeviceApi.mw_rf_read(_hDev, 8, tmpBytes);
                if (result != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }
                // Reading block 8 and comparing it with cardId stops a balance being written to
                // the wrong card.
                sTmp = System.Text.Encoding.Default.GetString(tmpBytes);
                int i = sTmp.IndexOf('\0');
                if (i > 0)
                {
                    sTmp = sTmp.Substring(0, i);
                }
                sTmp = sTmp.TrimEnd(new char[] { '\0' });
                if (!sTmp.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额!");
                }


                //小数位扩大的位数
                decimal amtDlt = 10000;
                int ijk1;
                //灌入数据
                ijk1 = (int)(amount * amtDlt);
                sTmp = Encrypt(ijk1.ToString());
                tmpBytes = new byte[16];
                byte[] _moneyBytes = Encoding.Default.GetBytes(sTmp);
                if (_moneyBytes.Length > 16) //超出16长度的数据抛弃
                {
                    Array.Copy(_moneyBytes, tmpBytes, 16);
                }
                else
                {
                    Array.Copy(_moneyBytes, tmpBytes, _moneyBytes.Length);
                }

                // Block 9 holds the balance read by GetCardAmt.
                result = DeviceApi.mw_rf_write(_hDev, 9, tmpBytes); //块1
                if (result != 0)
                {
                    throw new ApplicationException("写卡金额失败!");
                }

                result = DeviceApi.mw_rf_check_write(_hDev, snr, _LoadMode, 9, tmpBytes);
                if (result != 0)
                {
                    throw new ApplicationException("验证写卡数据失败!");
                }

                //蜂鸣
                DeviceApi.mw_rf_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                throw ex;
            }
            finally
            {
                DeviceApi.mw_rf_reset(_hDev, 10);
                DeviceApi.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        ///<summary>
        ///卡空白化,则将刚制作的IC卡恢复到ID卡面额,不执行还原出厂密码恢复卡的功能,不制空用户数据,保留卡SNR值
        ///备注:将卡密恢复为初始状态,但不制空用户数据,方便以后需要将卡并转移为IC卡
        ///</summary>
        public void BlankOut(string cardId)
        {
            try
            {
                Int16 result = -1;
                byte[] tmpBytes = new byte[16];
                string sTmp = null;
                // Authenticates with the reader key, so only a card whose sector 2 key is
                // _DevRwPass gets this far.
                PrepareRwCard(); //使用读写器密钥获取卡SNR值

                #region 防止修改他人卡余额的判断

                //为了防止修改他人卡余额,故先读卡号,注意:卡号不可修改
                result = DeviceApi.mw_rf_read(_hDev, 8, tmpBytes);
                if (result != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }
                sTmp = Encoding.Default.GetString(tmpBytes);
                sTmp = sTmp.TrimEnd(new char[] { '\0' });
                if (!sTmp.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("写的卡号与卡的卡号不一致，不能修改!");
                }

                #endregion

                // Puts the factory key back on sector 2; the block writes below run in this same
                // session without authenticating again.
                result = DeviceApi.mw_rf_changeb3(_hDev, 2, _KeyPassNull, //恢复为出厂密钥
                  0x00, 0x00, 0x00, 0x01, 0x00,
                  _DevRwPass/*使用读写器密钥修改密钥*/
                );
                if (result != 0)
                {
                    throw new ApplicationException("还原出厂读写密码失败!");
                }

                // Then zeroes blocks 8, 9 and 10, stopping at the first failed write.
                tmpBytes = new byte[16];
                result = DeviceApi.mw_rf_write(_hDev, 8, tmpBytes); //块0
                if (result == 0) result = DeviceApi.mw_rf_write(_hDev, 9, tmpBytes); //块1
                if (result == 0) result = DeviceApi.mw_rf_write(_hDev, 10, tmpBytes); //块2
                if (result != 0)
                {
                    throw new ApplicationException("清空卡数据失败!");
                }

                DeviceApi.mw_rf_beep(_hDev, 10); //蜂鸣
            }
            catch (Exception ex)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                throw ex;
            }
            finally
            {
                DeviceApi.mw_rf_reset(_hDev, 10);
                DeviceApi.mw_rf_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        ///<summary>
        ///转换旧卡到本系统的卡：转换成功后卡号前8位不变，在目的卡的末尾进行补足
        ///</summary>
        public void ConvertLFM1CardToZM()
        {
            try
            {
                // With no configured port it returns silently, unlike PrepareRwCard, which throws.
                if (_PortNum < 0)
                {
                    return; //不操作
                }
                // A card that already accepts the reader key counts as converted and is rejected.
                if (IsConverted())
                {
                    throw new ApplicationException("此卡已完成转换，无需再转！");
                }
                string sID = GetMLCardID();
                // An empty id means there is no legacy number to carry over, so the card is left
                // alone.
                if (string.IsNullOrEmpty(sID))
                {
                    return; //不操作，主要用于兼容其它会员卡
                }
                // Order matters here. ChangeMLPWD must put the reader key on sector 2 first,
                // because SetCardId authenticates with that key before writing the eight-character
                // id to block 8.
                ChangeMLPWD();
                SetCardId(sID);
            }
            catch (Exception ex)
            {
                SetResetM1();
                throw ex;
            }
            finally
            {
                SetResetM1();
            }
        }

        /// <summary>
        /// Probes whether sector 2 accepts the reader key, returning true if it does and false if
        /// authentication fails. It throws only when the reader cannot be opened, the key cannot be
        /// loaded or no card answers. Once the reader is open, it closes the session itself on
        /// every path.
        /// </summary>
        private bool IsConverted()
        {
            Int16 result = -1;
            uint snr = 0;

            #region 准备读写卡中

            //初始化读写器，获取找句柄
            _hDev = DeviceApi.mw_rf_init(_PortNum, _BaudRate);
            //初始化读写器成功success; 失败fail
            if (_hDev.ToInt64() < 0)
            {
                string error = _hDev.ToInt64() + ",初始读写器失败!";
                _hDev = INVALID_HANDLE_VALUE;
                throw new ApplicationException("检测IC卡转换状态：" + error);
            }
            //载入卡访问密挄A(若是密钥B，红色部分改0为4，)---0|4|8
            result = DeviceApi.mw_rf_load_key(_hDev, 0, 2, _DevRwPass); //载入密码key_a
            if (result != 0)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                SetResetM1();
                throw new ApplicationException("检测IC卡转换状态：载入密码失败！");
            }
            bool found = false;
            int i = 0;
            for (i = 0; i < 100; i++)
            {
                result = DeviceApi.mw_rf_card(_hDev, 0, ref snr);
                if (result == 0)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                SetResetM1();
                throw new ApplicationException(string.Format("检测IC卡转换状态：寻卡失败，请将卡放置到刷卡区域{0}", result));
            }
            result = DeviceApi.mw_rf_authentication(_hDev, 0, 2); //验证卡Key A密码
            if (result != 0)
            {
                SetResetM1();
                return false; //转换失败
            }
            #endregion

            //蜂鸣
            DeviceApi.mw_rf_beep(_hDev, 10);

            SetResetM1();

            return true;
        }
        
        /// <summary>
        /// Reads a legacy card's number: it authenticates sector 1 with _mLPass, reads block 4
        /// through rf_read_hex, and returns the first eight characters. The session is closed
        /// before it returns or throws its own errors.
        /// </summary>
        private string GetMLCardID()
        {
            Int16 result = -1;
            uint snr = 0;

            #region 准备读写卡中

            //初始化读写器，获取找句柄
            _hDev = DeviceApi.mw_rf_init(_PortNum, _BaudRate);
            //初始化读写器成功success; 失败fail
            if (_hDev.ToInt64() < 0)
            {
                string error = _hDev.ToInt64() + ",初始读写器失败!";
                _hDev = INVALID_HANDLE_VALUE;
                throw new ApplicationException("获取会员ID：" + error);
            }
            //载入卡访问密挄A(若是密钥B，红色部分改0为4，)---0|4|8
            result = DeviceApi.mw_rf_load_key(_hDev, 0, 1, _mLPass); //使用MLCard密码
            if (result != 0)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                SetResetM1();
                throw new ApplicationException("获取会员ID：载入密码失败！");
            }
            bool found = false;
            int i = 0;
            for (i = 0; i < 100; i++)
            {
                result = DeviceApi.mw_rf_card(_hDev, 0, ref snr);
                if (result == 0)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                SetResetM1();
                throw new ApplicationException(string.Format("获取会员ID：寻卡失败，请将卡放置到刷卡区域{0}", result));
            }
            result = DeviceApi.mw_rf_authentication(_hDev, 0, 1); //验证卡Key A密码
            if (result != 0)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                SetResetM1();
                throw new ApplicationException("获取会员ID：验证密码失败！");
            }
            #endregion

            byte[] CardId = new byte[33]; //块4先读取
            string str = string.Empty;
            result = rf_read_hex(_hDev, 4, CardId); // !!! 注意：此处必须使用rf_read_hex而不是mw_rf_read读出卡号
            if (result != 0)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                SetResetM1();
                throw new ApplicationException("获取会员ID：读卡号失败!");
            }
            str = System.Text.Encoding.Default.GetString(CardId);
            int j = str.IndexOf('\0');
            if (j > 0)
            {
                str = str.Substring(0, j);
            }
            str = str.TrimEnd(new char[] { '\0' });
            // Text shorter than eight characters makes Substring throw
            // ArgumentOutOfRangeException; the catch in ConvertLFM1CardToZM then closes the reader
            // and rethrows.
            str = str.Substring(0, 8);//只取前8位

            SetResetM1();

            return str;
        }

        /// <summary>
        /// Authenticates sector 2 with the legacy key and rewrites its trailer so _DevRwPass
        /// becomes the key. After that, PrepareRwCard's default key works on this card.
        /// </summary>
        private void ChangeMLPWD()
        {
            Int16 result = -1;
            uint snr = 0;

            #region 准备读写卡中

            //初始化读写器，获取找句柄
            _hDev = DeviceApi.mw_rf_init(_PortNum, _BaudRate);
            //初始化读写器成功success; 失败fail
            if (_hDev.ToInt64() < 0)
            {
                string error = _hDev.ToInt64() + ",初始读写器失败!";
                _hDev = INVALID_HANDLE_VALUE;
                throw new ApplicationException("修改控制密码：" + error);
            }
            //载入卡访问密挄A(若是密钥B，红色部分改0为4，)---0|4|8
            result = DeviceApi.mw_rf_load_key(_hDev, 0, 2, _mLPass); //使用MLCard密码
            if (result != 0)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                SetResetM1();
                throw new ApplicationException("修改控制密码：载入密码失败！");
            }
            bool found = false;
            int i = 0;
            for (i = 0; i < 100; i++)
            {
                result = DeviceApi.mw_rf_card(_hDev, 0, ref snr);
                if (result == 0)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                SetResetM1();
                throw new ApplicationException(string.Format("修改控制密码：寻卡失败，请将卡放置到刷卡区域{0}", result));
            }
            result = DeviceApi.mw_rf_authentication(_hDev, 0, 2); //验证卡Key A密码
            if (result != 0)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                SetResetM1();
                throw new ApplicationException("修改控制密码：验证卡密码失败！");
            }
            #endregion

            result = DeviceApi.mw_rf_changeb3(_hDev, 2, _DevRwPass, //新密钥为读写器密钥
              0x00, 0x00, 0x00, 0x01, 0x00,
              _mLPass/*使用MLCard密码修改密钥*/
            );
            if (result != 0)
            {
                DeviceApi.mw_rf_beep(_hDev, 50); //蜂鸣
                SetResetM1();
                throw new ApplicationException("修改控制密码：置新密码失败！");
            }

            SetResetM1();
        }

        /// <summary>
        /// Shared close step: resets the reader, ends the session and marks _hDev invalid. The
        /// public card methods repeat the same three calls inline in finally.
        /// </summary>
        private void SetResetM1()
        {
            DeviceApi.mw_rf_reset(_hDev, 10);
            DeviceApi.mw_rf_exit(_hDev);
            _hDev = INVALID_HANDLE_VALUE;
        }

        ///<summary>
        ///空实现
        ///</summary>
        public bool SetCardNumber(string cardId, int cardNum)
        {
            // Returns true without touching the reader.
            return true;
        }

        ///<summary>
        ///空实现
        ///</summary>
        public bool SetIcrwPass()
        {
            return true;
        }

        public override string ToString()
        {
            return "明华RF-35LT";
        }

        #endregion
    }
}
