/*
 * Drives a contactless card reader through native calls in lf_pos_dll.dll to keep a card id, an
 * amount and a password in blocks 8, 9 and 10 of a card. Init parses the port, baud rate and
 * device key into fields and does not touch the hardware. Each card operation except SetCardNumber
 * and SetIcrwPass then calls PrepareRwCard, which opens the device, waits for a card, loads a key
 * for sector 2 and authenticates; the operation closes the device in its finally block and resets
 * _hDev. PrepareRwCard records in _CurrentCardRwKeyPass which key succeeded, and the id is passed
 * through Encrypt or Decrypt only when that key equals _MSTKeyPassStr, while the amount always is.
 * A short beep (10) follows success and a longer one (50) follows failure while a session is still
 * open.
 */
using System;
using System.Linq;
using System.Text;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.CardReader.Device
{
    /// <summary>
    /// Instance state persists between calls, so Init must run before any card operation or
    /// PrepareRwCard throws because _PortNum is still negative.
    /// </summary>
    public class Lf_Card : IReadWriter
    {
        /// <summary>
        /// Opens the reader on a zero-based port at the given baud rate; callers treat a negative
        /// handle as failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("lf_pos_dll.dll", EntryPoint = "lf_init")]
        static extern IntPtr ic_init(Int16 port, Int32 baud);

        [System.Runtime.InteropServices.DllImport("lf_pos_dll.dll", EntryPoint = "lf_exit")]
        static extern Int16 ic_exit(IntPtr icdev);

        [System.Runtime.InteropServices.DllImport("lf_pos_dll.dll", EntryPoint = "rf_get_status", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 get_status(IntPtr icdev, [System.Runtime.InteropServices.MarshalAs(
  System.Runtime.InteropServices.UnmanagedType.LPArray)] byte[] state);

        [System.Runtime.InteropServices.DllImport("lf_pos_dll.dll", EntryPoint = "lf_beep")]
        static extern Int16 dv_beep(IntPtr icdev, UInt16 p_time);

        /// <summary>
        /// Polls for a card; 0 means one was found, and its serial is written into Snr.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("lf_pos_dll.dll", EntryPoint = "lf_card")]
        static extern Int16 rf_card(IntPtr icdev, byte mode, ref UInt32 Snr);

        [System.Runtime.InteropServices.DllImport("lf_pos_dll.dll", EntryPoint = "rf_authentication")]
        static extern Int16 rf_authentication_key(IntPtr icdev, byte mode, byte sec);

        /// <summary>
        /// Reads one 16-byte block at address adr into data.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("lf_pos_dll.dll", EntryPoint = "lf_read")]
        static extern Int16 rf_read(IntPtr icdev, byte adr, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 16), System.Runtime.InteropServices.Out] byte[] data);

        [System.Runtime.InteropServices.DllImport("lf_pos_dll.dll", EntryPoint = "lf_write")]
        static extern Int16 rf_write(IntPtr icdev, byte adr, Byte[] data);

        [System.Runtime.InteropServices.DllImport("lf_pos_dll.dll", EntryPoint = "lf_load_key")]
        static extern Int16 lf_load_key(IntPtr icdev, byte mode, byte sec, Byte[] nKey);

        [System.Runtime.InteropServices.DllImport("lf_pos_dll.dll", EntryPoint = "rf_load_key_hex")]
        static extern Int16 lf_load_key_hex(IntPtr icdev, byte mode, byte sec, Byte[] nKey);

        [System.Runtime.InteropServices.DllImport("lf_pos_dll.dll", EntryPoint = "rf_changeb3")]
        static extern Int16 lf_changeb3(IntPtr icdev, byte set, byte[] keyA, byte b0, byte b1, byte b2, byte b3, byte bk, byte[] keyB);

        /// <summary>
        /// Called with set 2 right after authenticating sector 2; MakCard and BlankOut pass the
        /// same two keys with keyA and keyB swapped.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("lf_pos_dll.dll", EntryPoint = "rf_changeb3Ex")]
        static extern Int16 rf_changeb3ex(IntPtr icdev, byte set, byte[] keyA, byte b0, byte b1, byte b2, byte b3, byte bk, byte[] keyB);


        /// <summary>
        /// Stored in _hDev whenever no session is open; cleanup only calls ic_exit for a
        /// non-negative handle.
        /// </summary>
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);


        private IntPtr _hDev = INVALID_HANDLE_VALUE;
        /// <summary>
        /// -1 means not configured and makes PrepareRwCard refuse to run; COM1 to COM4 become 0 to
        /// 3 and USB becomes 1.
        /// </summary>
        private Int16 _PortNum = -1;
        private Int32 _BaudRate = 9600;
        /// <summary>
        /// The same mode is passed to lf_load_key and rf_authentication_key, so authentication uses
        /// the key just loaded.
        /// </summary>
        private readonly byte _LoadMode = (byte)0;

        /// <summary>
        /// Six 0xff bytes: the key MakCard authenticates with, keyB when issuing, keyA when
        /// blanking, and a fallback key in PrepareRwCard.
        /// </summary>
        private readonly byte[] _KeyPassNull = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
        /// <summary>
        /// The six characters of _MSTKeyPassStr as text bytes, unlike _KeyPassNull, which holds raw
        /// 0xff bytes.
        /// </summary>
        private readonly byte[] _MSTKeyPassNull = Encoding.Default.GetBytes("FFFFFF");
        private readonly string _MSTKeyPassStr = "FFFFFF";
        /// <summary>
        /// Key loaded for sector 2 when PrepareRwCard gets no explicit key; null until Init sets
        /// it.
        /// </summary>
        private byte[] _DevRwPass;
        private string _CurrentCardRwKeyPass = string.Empty;//记录当前读写器设置的密码，用以判断是否加密再进一步处理

        public int icdev;
        public int ICstate;

        /// <summary>
        /// Packs hex text two characters per byte, high nibble first; an odd length pads the last
        /// nibble with '0', so "ABC" gives 0xAB, 0xC0, and non-hex characters count as 0.
        /// </summary>
        protected byte[] ToDigitsBytes(string theHex)
        {
            byte[] ret = new byte[(theHex.Length / 2) + (((theHex.Length % 2) > 0) ? 1 : 0)];
            for (int i = 0; i < ret.Length; i++)
            {
                char c1 = theHex[(i * 2)];
                char c2 = ((((i * 2) + 1) < theHex.Length)) ? theHex[(i * 2) + 1] : '0';
                int i1 = GetHexBitsValue((byte)c1);
                int i2 = GetHexBitsValue((byte)c2);
                ret[i] = (byte)((i1 << 4) + i2);
            }
            return ret;
        }

        /// <summary>
        /// Maps ASCII '0'-'9', 'A'-'F' and 'a'-'f' to 0-15 by subtracting 48, 55 or 87; any other
        /// byte yields 0.
        /// </summary>
        private byte GetHexBitsValue(byte ch)
        {
            byte r = (byte)0;
            if ((ch <= (byte)57) && (ch >= (byte)48))
            {
                r = (byte)(ch - (byte)48);
            }
            if ((ch <= (byte)70) && (ch >= (byte)65))
            {
                r = (byte)(ch - (byte)55);
            }
            if ((ch <= (byte)102) && (ch >= (byte)97))
            {
                r = (byte)(ch - (byte)87);
            }
            return r;
        }

        /// <summary>
        /// Counts consecutive authentication failures across PrepareRwCard's recursive retries; set
        /// back to 1 on success or when the third failure throws.
        /// </summary>
        private int AuthenticationCount = 1;

        public Lf_Card() { }


        /// <summary>
        /// Only validates and stores settings without opening the device, so a bad port shows up
        /// later as the not-initialised error in PrepareRwCard.
        /// </summary>
        public void Init(string port, int baudrate, string devRwPass, int devRwPassType = 0)
        {
            try
            {
                // Empty or NONE leaves the reader disabled without raising an exception.
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    _PortNum = -1;
                    return;
                }
                else if (port.Equals("USB"))
                {
                    _PortNum = 1;
                }
                else
                {
                    if (string.IsNullOrEmpty(port) || port.Trim().Length < 3)
                    {
                        _PortNum = -1;
                        return;
                    }
                    // Takes everything after the first three characters, so "COM3" yields 3; the
                    // prefix itself is not checked.
                    if (!Int16.TryParse(port.Substring(3), out _PortNum))
                    {
                        _PortNum = -1;
                        return;
                    }
                    if ((_PortNum < 1) || (_PortNum > 4))
                    {
                        _PortNum = -1;
                        return;
                    }
                    // Turns the one-based COM number into the zero-based port passed to ic_init,
                    // e.g. COM3 becomes 2.
                    _PortNum = (Int16)(_PortNum - 1);
                }
                _BaudRate = baudrate;
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    // A six-character key is used as its text bytes, the same form as
                    // _MSTKeyPassNull.
                    if (devRwPass.Length == 6)
                    {
                        _DevRwPass = System.Text.Encoding.Default.GetBytes(devRwPass);
                    }
                    else
                    {
                        // Any other length is read as hex, two digits per byte, so "A1B2C3D4E5F6"
                        // gives A1 B2 C3 D4 E5 F6; digits beyond twelve are ignored, and fewer
                        // than twelve make Substring throw, which the catch turns into an
                        // ApplicationException.
                        this._DevRwPass = new byte[6];
                        int pos = 0;
                        for (int i = 0; i < _DevRwPass.Length; i++)
                        {
                            this._DevRwPass[i] = Convert.ToByte(
                                Convert.ToInt64(devRwPass.Substring(pos, 2), 16));
                            pos += 2;
                        }
                    }
                }
                else if (devRwPassType == 0)
                {
                    this._DevRwPass = this._KeyPassNull;
                }
                else
                {
                    this._DevRwPass = this._MSTKeyPassNull;
                }

            }
            catch (Exception ex)
            {
                // A parse failure disables the reader before rethrowing, so later operations fail
                // at once in PrepareRwCard.
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Issues a card: authenticates with the six 0xff bytes instead of _DevRwPass, then
        /// rewrites sector 2 with _DevRwPass as keyA and the 0xff bytes as keyB.
        /// </summary>
        public void MakCard(string cardId)
        {
            try
            {
                PrepareRwCard(_KeyPassNull);

                if (rf_changeb3ex(_hDev, (byte)2, _DevRwPass, (byte)0, (byte)0, (byte)0, (byte)1, (byte)0, _KeyPassNull) != 0)
                {
                    throw new ApplicationException("制卡更改读写密码失败!");
                }
                dv_beep(_hDev, (UInt16)10);
            }
            catch (Exception ex)
            {
                // Beeps only if a session is still open, since PrepareRwCard closes the device and
                // resets _hDev when authentication finally fails.
                if (_hDev.ToInt64() >= 0)
                {
                    dv_beep(_hDev, (UInt16)50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev.ToInt64() >= 0)
                {
                    ic_exit(_hDev);
                }
                // Resetting the handle stops the next operation's checks from treating the closed
                // session as open.
                _hDev = INVALID_HANDLE_VALUE; ;
            }
        }

        /// <summary>
        /// Reads block 8 and returns its text up to the first NUL; bytes "A123" followed by zeros
        /// give "A123".
        /// </summary>
        public string GetCardId()
        {
            try
            {
                PrepareRwCard();

                byte[] datas = new byte[16];
                if (rf_read(_hDev, 8, datas) != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }
                dv_beep(_hDev, (UInt16)10);
                string cardId = System.Text.Encoding.Default.GetString(datas);
                int end = cardId.IndexOf('\0');
                // end > 0 skips the case of a leading NUL; TrimEnd then drops only trailing NULs,
                // so a block of all zeros yields an empty string.
                if (end > 0)
                {
                    cardId = cardId.Substring(0, end);
                }
                cardId = cardId.TrimEnd(new char[] { '\0' });

                // Ids are kept encrypted only on cards opened with the text key, so the key
                // recorded by PrepareRwCard decides whether to decrypt.
                if (this._CurrentCardRwKeyPass.Equals(this._MSTKeyPassStr))
                {
                    cardId = Decrypt(cardId);
                }

                return cardId;
            }
            catch (Exception ex)
            {
                if (_hDev.ToInt32() >= 0)
                {
                    dv_beep(_hDev, (UInt16)50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev.ToInt32() >= 0)
                {
                    ic_exit(_hDev);
                }
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// Writes the id to block 8, encrypted when the card was opened with the text key;
        /// encryption runs before Trim, and the bytes are cut to 16 or padded with zeros.
        /// </summary>
        public void SetCardId(string cardId)
        {
            try
            {
                PrepareRwCard();
                byte[] buff = new byte[16];

                if (this._CurrentCardRwKeyPass.Equals(this._MSTKeyPassStr))
                {
                    cardId = Encrypt(cardId);
                }

                byte[] dst = Encoding.Default.GetBytes(cardId.Trim());
                if (dst.Length > 16)
                {
                    Array.Copy(dst, buff, 16);

                }
                else
                {
                    Array.Copy(dst, buff, dst.Length);
                }
                Int16 result = rf_write(_hDev, (byte)8, buff);
                if (result != (Int16)0)
                {
                    throw new ApplicationException("写卡号失败!");
                }
                if (result != (Int16)0)
                {
                    throw new ApplicationException("验证写卡数据失败!");
                }
                dv_beep(_hDev, (UInt16)10);
            }
            catch (Exception ex)
            {
                if (_hDev.ToInt32() >= 0)
                {
                    dv_beep(_hDev, (UInt16)50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev.ToInt32() >= 0)
                {
                    ic_exit(_hDev);
                }
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// Reads block 10 as plain text; unlike the id and the amount it is never decrypted, and
        /// only trailing NULs are removed.
        /// </summary>
        public string GetCardPass()
        {
            try
            {
                PrepareRwCard();

                byte[] datas = new byte[16];
                if (rf_read(_hDev, 10, datas) != 0)
                {
                    throw new ApplicationException("读卡密码失败!");
                }
                dv_beep(_hDev, (UInt16)10);

                return System.Text.Encoding.Default.GetString(datas).TrimEnd(new char[] { '\0' });
            }
            catch (Exception ex)
            {
                if (_hDev.ToInt32() >= 0)
                {
                    dv_beep(_hDev, (UInt16)50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev.ToInt32() >= 0)
                {
                    ic_exit(_hDev);
                }
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// Writes nothing unless the id on the card, decrypted when needed, equals the trimmed
        /// cardId ignoring case; the password then goes to block 10 as plain text, trimmed and
        /// limited to 16 bytes.
        /// </summary>
        public void SetCardPass(string cardId, string password)
        {
            try
            {
                PrepareRwCard();
                byte[] datas = new byte[16];
                if (rf_read(_hDev, 8, datas) != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }
                dv_beep(_hDev, (UInt16)10);

                GLog.Instance.WriteLog("SetCardPass_11");
                string ss = System.Text.Encoding.Default.GetString(datas);
                int end = ss.IndexOf('\0');
                if (end > 0)
                {
                    ss = ss.Substring(0, end);
                }
                ss = ss.TrimEnd(new char[] { '\0' });
                if (this._CurrentCardRwKeyPass.Equals(this._MSTKeyPassStr))
                {
                    ss = Decrypt(ss);
                }

                GLog.Instance.WriteLog("SetCardPass1:" + ss);
                GLog.Instance.WriteLog("SetCardPass2:" + cardId);

                if (!ss.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额!");
                }

                datas = new byte[16];
                byte[] dst = Encoding.Default.GetBytes(password.Trim());
                if (dst.Length > 16)
                {
                    Array.Copy(dst, datas, 16);
                }
                else
                {
                    Array.Copy(dst, datas, dst.Length);
                }
                Int16 result = rf_write(_hDev, (byte)10, datas);
                if (result != (Int16)0)
                {
                    throw new ApplicationException("写卡密码失败!");
                }
                if (result != (Int16)0)
                {
                    throw new ApplicationException("验证写卡数据失败!");
                }
                dv_beep(_hDev, (UInt16)10);
            }
            catch (Exception ex)
            {
                if (_hDev.ToInt32() >= 0)
                {
                    dv_beep(_hDev, (UInt16)50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev.ToInt32() >= 0)
                {
                    ic_exit(_hDev);
                }
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// The amount is stored as an encrypted integer count of ten-thousandths, and Decrypt runs
        /// whichever key opened the card; a decrypted "123400" returns 12.34.
        /// </summary>
        public decimal GetCardAmt()
        {
            try
            {
                PrepareRwCard();
                byte[] datas = new byte[16];
                if (rf_read(_hDev, 9, datas) != 0)
                {
                    throw new ApplicationException("读卡金额失败!");
                }
                dv_beep(_hDev, (UInt16)10);
                string cardAmt = System.Text.Encoding.Default.GetString(datas);
                int end = cardAmt.IndexOf('\0');
                if (end > 0)
                {
                    cardAmt = cardAmt.Substring(0, end);
                }
                cardAmt = cardAmt.TrimEnd(new char[] { '\0' });//去结尾的0

                cardAmt = Decrypt(cardAmt);
                Int32 amt = 0;
                // A value that does not parse leaves amt at 0, so a blank block reads as 0 rather
                // than throwing.
                Int32.TryParse(cardAmt, out amt);
                return ((decimal)amt) / 10000M;
            }
            catch (Exception ex)
            {
                if (_hDev.ToInt32() >= 0)
                {
                    dv_beep(_hDev, (UInt16)50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev.ToInt32() >= 0)
                {
                    ic_exit(_hDev);
                }
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// Checks the card's id the same way as SetCardPass, then writes the amount to block 9.
        /// </summary>
        public void SetCardAmt(string cardId, decimal amount)
        {
            try
            {
                string cid = null;
                byte[] datas = new byte[16];
                PrepareRwCard();
                if (rf_read(_hDev, 8, datas) != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }
                cid = System.Text.Encoding.Default.GetString(datas);
                int end = cid.IndexOf('\0');
                if (end > 0)
                {
                    cid = cid.Substring(0, end);
                }
                cid = cid.TrimEnd(new char[] { '\0' });
                if (this._CurrentCardRwKeyPass.Equals(this._MSTKeyPassStr))
                {
                    cid = Decrypt(cid);
                }
                if (!cid.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额!");
                }
                // The cast truncates past four decimals, so 12.34567 becomes 123456, and throws
                // OverflowException above the Int32 range; 12.34 gives 123400, which Encrypt turns
                // into "64630-".
                Int32 amt = (Int32)(amount * 10000);
                cid = Encrypt(amt.ToString());

                datas = new byte[16];
                // An Int32 has at most 11 characters with its sign, so the encrypted amount fits
                // the 16-byte block.
                byte[] dst = Encoding.Default.GetBytes(cid);
                if (dst.Length > 16)
                {
                    Array.Copy(dst, datas, 16);
                }
                else
                {
                    Array.Copy(dst, datas, dst.Length);
                }
                Int16 result = rf_write(_hDev, (byte)9, datas);
                if (result != (Int16)0)
                {
                    throw new ApplicationException("写卡金额失败!");
                }
                if (result != (Int16)0)
                {
                    throw new ApplicationException("验证写卡数据失败!");
                }
                dv_beep(_hDev, (UInt16)10);
            }
            catch (Exception ex)
            {
                if (_hDev.ToInt32() >= 0)
                {
                    dv_beep(_hDev, (UInt16)50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev.ToInt32() >= 0)
                {
                    ic_exit(_hDev);
                }
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// Returns a card to blank: after the id check, rewrites sector 2 with the 0xff bytes as
        /// keyA and _DevRwPass as keyB, then zeros blocks 8, 9 and 10 in the same authenticated
        /// session.
        /// </summary>
        public void BlankOut(string cardId)
        {
            try
            {
                byte[] datas = new byte[16];
                PrepareRwCard();
                if (rf_read(_hDev, 8, datas) != 0)
                {
                    throw new ApplicationException("读卡号失败!");
                }
                string cid = System.Text.Encoding.Default.GetString(datas);
                int end = cid.IndexOf('\0');
                if (end > 0)
                {
                    cid = cid.Substring(0, end);
                }
                cid = cid.TrimEnd(new char[] { '\0' });
                if (this._CurrentCardRwKeyPass.Equals(this._MSTKeyPassStr))
                {
                    cid = Decrypt(cid);
                }
                if (!cid.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new ApplicationException("写的卡号与抹卡的卡号不一致，不能抹卡!");
                }
                if (rf_changeb3ex(_hDev, (byte)2, _KeyPassNull, (byte)0, (byte)0, (byte)0, (byte)1, (byte)0, _DevRwPass) != 0)
                {
                    throw new ApplicationException("还原出厂读写密码失败!");
                }
                datas = new byte[16];
                // The || chain stops at the first failing write, so a failure can leave earlier
                // blocks cleared and later ones intact.
                if (rf_write(_hDev, (byte)8, datas) != 0 || rf_write(_hDev, (byte)9, datas) != 0 || rf_write(_hDev, (byte)10, datas) != 0)
                {
                    throw new ApplicationException("抹卡失败!");
                }
                dv_beep(_hDev, (UInt16)10);
            }
            catch (Exception ex)
            {
                if (_hDev.ToInt32() >= 0)
                {
                    dv_beep(_hDev, (UInt16)50);
                }
                throw ex;
            }
            finally
            {
                if (_hDev.ToInt32() >= 0)
                {
                    ic_exit(_hDev);
                }
                _hDev = INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// Returns true without any device access.
        /// </summary>
        public bool SetCardNumber(string cardId, int cardNum)
        {
            return true;
        }

        public bool SetIcrwPass()
        {
            return true;
        }

        /// <summary>
        /// Reverses the string, then shifts each character by (length - position - 3) * 2; for
        /// "123" the reversal gives "321", the shifts are 0, -2 and -4, and the result is "30-".
        /// </summary>
        static string Encrypt(string source)
        {
            if (source.Length == 0)
            {
                return "";
            }
            char[] array = source.ToCharArray();

            for (int i = 0; i < array.Length; i++)
            {
                // Only indexes in the first half swap with their mirror; going past the midpoint
                // would swap the pairs back.
                if (i <= array.Length / 2 - 1)
                {
                    char c = array[i];
                    array[i] = array[array.Length - 1 - i];
                    array[array.Length - 1 - i] = c;
                }
            }
            StringBuilder stringBuilder = new StringBuilder();
            for (int j = 0; j < array.Length; j++)
            {
                char value = Convert.ToChar(Convert.ToInt32(array[j]) + (array.Length - (j + 1) - 2) * 2);
                stringBuilder.Append(value);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Undoes Encrypt by removing the same shifts first and reversing afterwards, with the
        /// offsets depending on the length; "30-" gives back "123".
        /// </summary>
        static string Decrypt(string source)
        {
            if (source.Length == 0)
            {
                return "";
            }
            char[] array = source.ToCharArray();
            int num = array.Length;

            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < num; i++)
            {
                // Convert.ToChar throws when a shift falls below zero, and the calling method's
                // catch block rethrows that.
                char value = Convert.ToChar(Convert.ToInt32(array[i]) - (num - (i + 1) - 2) * 2);
                stringBuilder.Append(value);
            }
            array = stringBuilder.ToString().ToCharArray();

            for (int j = 0; j < array.Length; j++)
            {
                if (j <= array.Length / 2 - 1)
                {
                    char c = array[j];
                    array[j] = array[array.Length - 1 - j];
                    array[array.Length - 1 - j] = c;
                }
            }
            return new string(array);
        }


        /// <summary>
        /// Loads _DevRwPass as the key.
        /// </summary>
        private UInt32 PrepareRwCard()
        {
            return PrepareRwCard(null);
        }

        /// <summary>
        /// Opens a session and leaves _hDev open for the caller, which must close it; returns the
        /// serial that rf_card found.
        /// </summary>
        private UInt32 PrepareRwCard(byte[] keyPass)
        {
            Int16 st = -1;
            UInt32 snr = 0;

            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }

            _hDev = ic_init(_PortNum, _BaudRate);
            if (_hDev.ToInt32() < 0)
            {
                throw new ApplicationException("初始读写器失败!");
            }
            bool toRet = false;
            // Polls up to 100 times back to back; st keeps the last status for the error message.
            for (int i = 0; i < 100; i++)
            {
                st = rf_card(_hDev, (byte)0, ref snr);
                if (st == 0)
                {
                    toRet = true;
                    break;
                }
            }
            if (!toRet)
            {
                throw new ApplicationException(string.Format("寻卡失败，请将卡放置到刷卡区域{0}", st));
            }
            if (keyPass != null)
            {
                st = lf_load_key(_hDev, _LoadMode, (byte)2, keyPass);
            }
            else
            {
                st = lf_load_key(_hDev, _LoadMode, (byte)2, _DevRwPass);
            }
            if (st != 0)
            {
                throw new ApplicationException("载入密码失败!");
            }
            // Authenticates sector 2 against the key just loaded, in the same mode.
            st = rf_authentication_key(_hDev, _LoadMode, (byte)2);
            if (st != 0)
            {
                // Closes the session before retrying, because the recursive call opens a new one
                // through ic_init.
                dv_beep(_hDev, (UInt16)50);
                ic_exit(_hDev);
                _hDev = INVALID_HANDLE_VALUE;
                // The third consecutive failure resets the counter and throws, so at most three
                // attempts run in a row.
                if (AuthenticationCount >= 3)
                {
                    AuthenticationCount = 1;
                    throw new ApplicationException("验证卡密码失败!");
                }
                else
                {
                    AuthenticationCount++;
                }
                // Retries with the other built-in key: the 0xff bytes if the configured key is the
                // text key, otherwise the text key; the choice depends on _DevRwPass, not on the
                // key just tried, so a second retry repeats the same key.
                if (System.Text.Encoding.Default.GetString(this._DevRwPass).Equals(this._MSTKeyPassStr))
                {
                    snr = PrepareRwCard(_KeyPassNull);
                }
                else
                {
                    snr = PrepareRwCard(_MSTKeyPassNull);
                }

                if (snr < 0 || AuthenticationCount >= 3)
                {
                    throw new ApplicationException("验证卡密码失败!");
                }
                else
                {
                    return snr;
                }
            }
            else
            {
                // Records the key that actually worked, so the id methods pick encryption per card
                // whichever key opened it.
                AuthenticationCount = 1;
                if (keyPass != null)
                {
                    this._CurrentCardRwKeyPass = System.Text.Encoding.Default.GetString(keyPass);
                }
                else
                {
                    this._CurrentCardRwKeyPass = System.Text.Encoding.Default.GetString(this._DevRwPass);
                }

                return snr;
            }

        }
    }
}
