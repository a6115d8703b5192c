/*
 * Drives a contactless card reader through native calls to read and write a card id, an amount and
 * a password kept in three 16-byte card blocks. Init must run first to set the port, baud rate and
 * device key. Each public operation opens the device through PrepareRwCard, which finds a card and
 * authenticates with a key, then reads or writes. It beeps briefly on success or longer on
 * failure, and the finally block closes the handle, so no connection outlives a call. Which key
 * authenticated decides whether the card id passes through the reversible Encrypt/Decrypt
 * transform; the amount always does.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.CardReader;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.CardReader.Device
{
    /// <summary>
    /// IC卡读写器X3U110LM M1块操作的使用方式
    /// </summary>
    public class X3_U110LM_M1 : IReadWriter
    {
        #region Dll声明
        /// <summary>
        /// In the calls checked below, a status of 0 means success, except ic_init, which returns a
        /// device handle that is negative on failure.
        /// </summary>
        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern int ic_init(Int16 port, int baud);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 ic_exit(int icdev);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 get_status(int icdev, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] state);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 dv_beep(int icdev, Int16 time);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 chk_card(int icdev);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 setsc_md(int icdev, Int16 mode);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 asc_hex([MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] asc, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] hex, int length);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true, SetLastError = true)]
        public static extern Int16 hex_asc([MarshalAs(UnmanagedType.LPArray, SizeConst = 1)] byte[] hex, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)] byte[] asc, int length);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern Int16 srd_ver(int icdev, Int16 len, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)] byte[] databuff);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 lib_ver([MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] ver);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 swr_4442(int icdev, Int16 offset, Int16 len, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] w_string);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 srd_4442(int icdev, Int16 offset, Int16 len, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] r_string);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 chk_4442(int icdev);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 csc_4442(int icdev, Int16 len, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] p_string);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 wsc_4442(int icdev, Int16 len, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] p_string);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 rsc_4442(int icdev, Int16 len, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] p_string);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 rsct_4442(int icdev, out byte counter);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 rf_card(int icdev, Int16 mode, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] _Snr, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] _Snrlen);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 rf_authentication_key(int icdev, Int16 mode, Int16 blocknr, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] key);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 rf_read(int icdev, Int16 blocknr, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] data);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 rf_write(int icdev, Int16 blocknr, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] data);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 lcd_clear(int icdev);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 voice_display(int icdev, Int16 number);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 lcd_display_string(int icdev, Int16 row, Int16 column, Int16 len, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] disp_buf);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 get_keyboard_input(int icdev, Int16 pw_len, Int16 timeout, Int16 encrypt, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] des_key, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] data_buffer);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 cpu_reset(int icdev, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] data_buffer);

        [DllImport("mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern Int16 cpu_protocol(int icdev, Int16 len, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] send_cmd, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1)]byte[] receive_data);

        
        #endregion 

        #region 变量定义
        public int icdev;
        public int ICstate;
        /// <summary>
        /// Handle for the current operation only; every finally resets it to -1, and catch blocks
        /// test it before beeping so a failed open does not touch the device.
        /// </summary>
        int _hDev = -1;
        /// <summary>
        /// Zero-based port index passed to ic_init; -1 means not configured and makes PrepareRwCard
        /// throw.
        /// </summary>
        Int16 _PortNum = -1;
        int _BaudRate = 9600;
        /// <summary>
        /// Default key as six 0xFF bytes: used when Init gets no password and devRwPassType is 0,
        /// and as the fallback key when the device key equals the text "FFFFFF".
        /// </summary>
        readonly byte[] _KeyPassNull = { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
        /// <summary>
        /// The same default as six ASCII characters, the bytes of "FFFFFF" rather than 0xFF values;
        /// used for any devRwPassType other than 0 and as the fallback for any other device key.
        /// </summary>
        readonly byte[] _MSTKeyPassNull = Encoding.Default.GetBytes("FFFFFF");
        readonly string _MSTKeyPassStr = "FFFFFF";

        readonly byte _LoadMode;
        byte[] _DevRwPass;                  //密码
        /// <summary>
        /// Text form of the key that last authenticated; when it equals _MSTKeyPassStr, card id
        /// reads and writes go through Decrypt/Encrypt.
        /// </summary>
        String _CurrentCardRwKeyPass=string.Empty;

        /// <summary>
        /// Authentication attempts for one operation; the parameterless PrepareRwCard resets it to
        /// 1, and it is capped at 3.
        /// </summary>
        int AuthenticationCount = 1;        //验证密钥次数
        #endregion

        #region 方法
        /// <summary>
        /// 建立读写器对象
        /// </summary>
        /// <param name="port">端口号:USB、COM1、COM2、COM3、COM4、None</param>
        /// <param name="baudrate">波特率</param>
        /// <param name="devRwPass">读写器读写密码</param>
        /// <param name="devRwPassType">读写器读写密码类型</param>
        public void Init(string port, int baudrate, string devRwPass, int devRwPassType = 0)
        {
            try
            {
                // Empty or "NONE" (any case) leaves the reader unconfigured without raising an
                // error.
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    _PortNum = -1;
                    return;
                }
                // "USB" is matched case-sensitively; any other value is treated as a three-letter
                // prefix followed by a port number.
                if (!port.Equals("USB"))
                {
                    if (string.IsNullOrEmpty(port) || port.Trim().Length < 3)
                    {
                        _PortNum = -1;
                        return;
                    }
                    // Drops the first three characters, so "COM3" parses to 3 and is stored as
                    // index 2; a non-numeric suffix or a value outside 1..4 leaves the port unset.
                    port = port.Substring(3);
                    if (!Int16.TryParse(port, out _PortNum))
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
                }
                else
                {
                    _PortNum = 1;
                }
                _BaudRate = baudrate;
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    // A six-character password is used as its raw text bytes; any other length is
                    // read as hex pairs, e.g. "A1B2C3D4E5F6" gives A1 B2 C3 D4 E5 F6. Fewer than
                    // twelve characters make Substring throw, and the catch turns that into an
                    // ApplicationException.
                    if (devRwPass.Length == 6)
                    {
                        _DevRwPass = Encoding.Default.GetBytes(devRwPass);
                    }
                    else
                    {
                        _DevRwPass = new byte[6];
                        for (int i = 0, j = 0; i < _DevRwPass.Length; i++)
                        {
                            _DevRwPass[i] = Convert.ToByte(devRwPass.Substring(j, 2), 16);
                            j = j + 2;
                        }
                    }
                }
                else
                {
                    //默认密码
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
                // Any parse error also clears the port, so later card operations fail with the
                // not-initialised message until Init succeeds.
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!" + "\r\n\r\n" + ex.Message);
            }
        }
        /// <summary>
        /// 制卡
        /// </summary>
        /// <param name="cardId">卡号</param>
        public void MakCard(string cardId)
        {
            try
            {
            }
            finally
            {
                if (_hDev >= 0)
                {
                    ic_exit(_hDev);
                }
                _hDev = -1;
            }
        }
        /// <summary>
        /// 读卡号
        /// </summary>
        public string GetCardId()
        {
            string cardId = null;
            try
            {
                // Opens and authenticates; from here on _hDev holds a live handle.
                PrepareRwCard();
                byte[] buffer = new byte[16];
                // Block 8 holds the card id.
                if (rf_read(_hDev, 8, buffer) != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }
                dv_beep(_hDev, 10);
                cardId = Encoding.Default.GetString(buffer);
                // Keeps text up to the first NUL; an all-zero block gives index 0, skips
                // Substring, and TrimEnd then yields an empty string, which Decrypt returns
                // unchanged.
                int index = cardId.IndexOf('\0');
                if (index > 0)
                {
                    cardId = cardId.Substring(0, index);
                }
                cardId = cardId.TrimEnd('\0');

                // The card id is stored transformed only when the "FFFFFF" text key was the one
                // that authenticated.
                if (_CurrentCardRwKeyPass.Equals(_MSTKeyPassStr))
                {
                    return Decrypt(cardId);
                }
                else
                {
                    return cardId;
                }
            }
            catch (Exception ex)
            {
                // The longer beep marks failure and is attempted only when a handle is open; the
                // exception is then passed on to the caller.
                if (_hDev >= 0)
                {
                    dv_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so the device is closed before the method
                // returns.
                if (_hDev >= 0)
                {
                    ic_exit(_hDev);
                }
                _hDev = -1;
            }
        }
        /// <summary>
        /// 写卡号
        /// </summary>
        /// <param name="cardId">卡号</param>
        public void SetCardId(string cardId)
        {
            try
            {
                PrepareRwCard();
                byte[] buffer = new byte[16];
                // The transform is applied before encoding so the stored bytes match what
                // GetCardId reverses.
                if (_CurrentCardRwKeyPass.Equals(_MSTKeyPassStr))
                {
                    cardId = Encrypt(cardId);
                }
                byte[] source = Encoding.Default.GetBytes(cardId.Trim());
                // The id is cut to 16 bytes or zero-padded; e.g. "12345" fills bytes 0–4 and
                // leaves 11 zero bytes, which readers strip as NULs.
                if (source.Length > 16)
                {
                    Array.Copy(source, buffer, 16);
                }
                else
                {
                    Array.Copy(source, buffer, source.Length);
                }
                Int16 status = rf_write(_hDev, 8, buffer);
                if (status != 0)
                {
                    throw new ApplicationException("写卡号失败!");
                }
                dv_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    dv_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    ic_exit(_hDev);
                }
                _hDev = -1;
            }
        }
        /// <summary>
        /// 读密码
        /// </summary>
        public string GetCardPass()
        {
            try
            {
                PrepareRwCard();
                byte[] buffer = new byte[16];
                // Block 10 holds the password; only trailing NULs are removed and no Decrypt is
                // applied, whichever key authenticated.
                if (rf_read(_hDev, 10, buffer) != 0)
                {
                    throw new ApplicationException("读卡密码失败!");
                }
                dv_beep(_hDev, 10);
                return Encoding.Default.GetString(buffer).TrimEnd('\0');
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    dv_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    ic_exit(_hDev);
                }
                _hDev = -1;
            }
        }
        /// <summary>
        /// 写密码
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <param name="password">密码</param>
        public void SetCardPass(string cardId, string password)
        {
            try
            {
                PrepareRwCard();
                byte[] buffer = new byte[16];
                // Reads the id on the card and compares it case-insensitively with cardId, so the
                // password is written only to the matching card.
                if (rf_read(_hDev, 8, buffer) != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }
                dv_beep(_hDev, 10);
                string currentCardId = Encoding.Default.GetString(buffer);
                int index = currentCardId.IndexOf('\0');
                if (index > 0)
                {
                    currentCardId = currentCardId.Substring(0, index);
                }
                currentCardId = currentCardId.TrimEnd('\0');
                if (_CurrentCardRwKeyPass.Equals(_MSTKeyPassStr))
                {
                    currentCardId = Decrypt(currentCardId);
                }
                if (!currentCardId.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额!");
                }

                // A fresh zero buffer keeps bytes of the card id out of the password block.
                buffer = new byte[16];
                byte[] source = Encoding.Default.GetBytes(password.Trim());
                if (source.Length > 16)
                {
                    Array.Copy(source, buffer, 16);
                }
                else
                {
                    Array.Copy(source, buffer, source.Length);
                }
                Int16 status = rf_write(_hDev, 10, buffer);
                if (status != 0)
                {
                    throw new ApplicationException("写卡密码失败!");
                }
                dv_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    dv_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    ic_exit(_hDev);
                }
                _hDev = -1;
            }
        }
        /// <summary>
        /// 读卡余额
        /// </summary>
        public decimal GetCardAmt()
        {
            try
            {
                PrepareRwCard();
                byte[] buffer = new byte[16];
                // Block 9 holds the amount as transformed text of an integer count of
                // ten-thousandths.
                if (rf_read(_hDev, 9, buffer) != 0)
                {
                    throw new ApplicationException("读卡金额失败!");
                }
                dv_beep(_hDev, 10);
                string amount = Encoding.Default.GetString(buffer);
                int index = amount.IndexOf('\0');
                if (index > 0)
                {
                    amount = amount.Substring(0, index);
                }
                amount = amount.TrimEnd('\0');
                // Always decrypted, whichever key authenticated.
                amount = Decrypt(amount);
                int amt = 0;
                // Non-numeric text leaves amt at 0, so the method returns 0 rather than throwing;
                // decrypted "123400" returns 12.34.
                Int32.TryParse(amount, out amt);
                return ((decimal)amt / 10000);
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    dv_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    ic_exit(_hDev);
                }
                _hDev = -1;
            }
        }
        /// <summary>
        /// 写卡余额
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <param name="amount">余额</param>
        public void SetCardAmt(string cardId, decimal amount)
        {
            try
            {
                string currentCardId = null;
                byte[] buffer = new byte[16];
                PrepareRwCard();
                // Same card-id check as SetCardPass, but no success beep is given after this read.
                if (rf_read(_hDev, 8, buffer) != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }
                currentCardId = Encoding.Default.GetString(buffer);
                int index = currentCardId.IndexOf('\0');
                if (index > 0)
                {
                    currentCardId = currentCardId.Substring(0, index);
                }
                currentCardId = currentCardId.TrimEnd('\0');
                if (_CurrentCardRwKeyPass.Equals(_MSTKeyPassStr))
                {
                    currentCardId = Decrypt(currentCardId);
                }
                if (!currentCardId.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额!");
                }

                // Scales to ten-thousandths and truncates: 12.34 gives 123400, 1.23456 gives
                // 12345. A scaled value beyond int range makes the decimal conversion throw
                // OverflowException, which goes through the failure beep and is passed on.
                int amt = (int)(amount * 10000);
                // currentCardId is reused here to hold the transformed amount text.
                currentCardId = Encrypt(amt.ToString());
                buffer = new byte[16];
                byte[] source = Encoding.Default.GetBytes(currentCardId);
                if (source.Length > 16)
                {
                    Array.Copy(source, buffer, 16);
                }
                else
                {
                    Array.Copy(source, buffer, source.Length);
                }
                Int16 status = rf_write(_hDev, 9, buffer);
                if (status != 0)
                {
                    throw new ApplicationException("写卡金额失败!");
                }
                dv_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    dv_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    ic_exit(_hDev);
                }
                _hDev = -1;
            }
        }
        /// <summary>
        /// 读卡抹卡(写入全部为0)
        /// </summary>
        /// <param name="cardId">卡号</param>
        public void BlankOut(string cardId)
        {
            try
            {
                int slot = -1;
                byte[] buffer = new byte[16];
                PrepareRwCard();
                slot = rf_read(_hDev, 8, buffer);
                if (slot != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }
                // Only trailing NULs are trimmed here, whereas GetCardId cuts at the first NUL.
                string readCardId = Encoding.Default.GetString(buffer).TrimEnd('\0');
                if (_CurrentCardRwKeyPass.Equals(_MSTKeyPassStr))
                {
                    readCardId = Decrypt(readCardId);
                }
                if (!readCardId.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("写的卡号与抹卡的卡号不一致，不能抹卡!");
                }

                // Zeros are written to blocks 8, 9 and 10 in that order; each write runs only if
                // the previous one returned 0, so a failure part-way leaves earlier blocks cleared
                // and raises the wipe error.
                buffer = new byte[16];
                slot = rf_write(_hDev, 8, buffer);
                if (slot == 0) slot = rf_write(_hDev, 9, buffer);
                if (slot == 0) slot = rf_write(_hDev, 10, buffer);
                if (slot != 0)
                {
                    throw new ApplicationException("抹卡失败!");
                }
                dv_beep(_hDev, 10);
            }
            catch (Exception ex)
            {
                if (_hDev >= 0)
                {
                    dv_beep(_hDev, 50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev >= 0)
                {
                    ic_exit(_hDev);
                }
                _hDev = -1;
            }
        }
        public bool SetCardNumber(string cardId, int cardNum)
        {
            return true;
        }
        public bool SetIcrwPass()
        {
            return true;
        }

        #endregion

        /// <summary>
        /// 密钥加密
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        static string Encrypt(string source)
        {
            // An empty string returns at once; otherwise the characters are reversed, then each is
            // shifted by (length − index − 3) × 2. For "123": reversed "321", shifts 0, −2, −4
            // give "30-". A shifted code below 0 makes Convert.ToChar throw.
            if (source.Length == 0)
            {
                return "";
            }
            char[] chrs = source.ToCharArray();
            for (int i = 0; i < chrs.Length; i++)
            {
                // Swaps only across the first half, so the middle character of an odd length stays
                // put.
                if (i <= chrs.Length / 2 - 1)
                {
                    char chartemp = chrs[i];
                    chrs[i] = chrs[chrs.Length - 1 - i];
                    chrs[chrs.Length - 1 - i] = chartemp;
                }
            }

            StringBuilder temp = new StringBuilder();
            for (int j = 0; j < chrs.Length; j++)
            {
                char t = Convert.ToChar(Convert.ToInt32(chrs[j]) + (chrs.Length - (j + 1) - 2) * 2);
                temp.Append(t);
            }
            return temp.ToString();
        }

        /// <summary>
        /// 密钥解密
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        static string Decrypt(string source)
        {
            // Undoes Encrypt with the same per-position shifts added back, then reverses: "30-"
            // becomes "321", then "123".
            if (source.Length == 0)
            {
                return "";
            }
            char[] h = source.ToCharArray();
            int l = h.Length;
            StringBuilder temp = new StringBuilder();
            for (int i = 0; i < l; i++)
            {
                char t = Convert.ToChar(Convert.ToInt32(h[i]) - (l - (i + 1) - 2) * 2);
                temp.Append(t);
            }
            h = temp.ToString().ToCharArray();
            for (int i = 0; i < h.Length; i++)
            {
                if (i <= h.Length / 2 - 1)
                {
                    char chartemp = h[i];
                    h[i] = h[h.Length - 1 - i];
                    h[h.Length - 1 - i] = chartemp;
                }
            }

            return new string(h);
        }

        /// <summary>
        /// 准备读写卡信息(置读卡方式、读卡、密钥验证)
        /// </summary>
        private UInt32 PrepareRwCard()
        {
            // Starts a fresh count for each public operation; the recursion in the keyed overload
            // does not reset it.
            AuthenticationCount = 1;
            return PrepareRwCard(null);
        }

        /// <summary>
        /// 准备读写卡信息(置读卡方式、读卡、密钥验证)
        /// </summary>
        /// <param name="keyPass">密钥</param>
        /// <returns></returns>
        private UInt32 PrepareRwCard(byte[] keyPass)
        {
            Int16 status = -1;
            UInt32 returnValue = 0;
            byte[] atq = new byte[5];
            byte[] snr_len = new byte[5];
            // Init must have set a valid port before any card operation.
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }
            // The handle goes into _hDev so the caller's finally can close it.
            _hDev = ic_init(_PortNum, _BaudRate);
            if (_hDev < 0)
            {
                throw new ApplicationException("初始读写器失败!");
            }
            bool isReadCard = false;
            // Polls for a card up to 100 times with no delay; the message reports the status of
            // the last attempt.
            for (int i = 0; i < 100; i++)
            {
                status = rf_card(_hDev, 0, atq, snr_len);
                if(status==0)
                {
                    isReadCard = true;
                    break;
                }
            }
            if (!isReadCard)
            {
                throw new ApplicationException(string.Format("寻卡失败，请将卡放置到刷卡区域{0}", status));
            }
            byte[] snr = new byte[6];
            for (int i = 0; i < snr.Length; i++)
            {
                // Uses the supplied key, or the device key when none is given; whichever array is
                // used must hold at least 6 bytes.
                snr[i] = (keyPass ?? _DevRwPass)[i];//必须 
            }
            // Authenticates against block 8 with key mode 0 before any read or write.
            status = rf_authentication_key(_hDev, 0, 8, snr);
            if (status != 0)
            {
                //验证密码
                dv_beep(_hDev, 50);
                // Closes the device, so the retry repeats the full open, find and authenticate
                // sequence; the third failure throws.
                ic_exit(_hDev);
                _hDev = -1;
                if (AuthenticationCount >= 3)
                {
                    throw new ApplicationException("验证卡密码失败!");
                }
                AuthenticationCount++;
                // The fallback depends only on _DevRwPass: the 0xFF bytes when the device key is
                // the "FFFFFF" text, otherwise the "FFFFFF" text bytes. As a result, the second
                // and third attempts both use the same fallback key.
                if (Encoding.Default.GetString(_DevRwPass).Equals(_MSTKeyPassStr))
                {
                    returnValue = PrepareRwCard(_KeyPassNull);
                }
                else
                {
                    returnValue = PrepareRwCard(_MSTKeyPassNull);
                }
                if (returnValue < 0)
                {
                    throw new ApplicationException("验证卡密码失败!");
                }
                return returnValue;
            }
            // Records which key succeeded; after a retry the innermost call sets it, and callers
            // use it to decide whether card ids are transformed.
            if (keyPass != null)
            {
                _CurrentCardRwKeyPass = Encoding.Default.GetString(keyPass);
            }
            else
            {
                _CurrentCardRwKeyPass = Encoding.Default.GetString(_DevRwPass);
            }
            return returnValue;
        }
    }
}
