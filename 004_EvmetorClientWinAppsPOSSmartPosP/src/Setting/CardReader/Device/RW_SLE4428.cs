/*
 * Reads and writes an SLE4428 card through the native Mwic_32_0607 library, keeping a card id, a
 * password, an amount and a card number as 32-character encrypted text fields at fixed card
 * offsets. Init must run first: every operation that opens the reader throws while the port is
 * negative. Each public operation opens the reader with auto_init, runs the security-code check in
 * of_check_icrw_pass, does its reads or writes, and releases the handle with ic_exit. That check
 * may convert a card lacking the ISSSOFT marker through of_convert_icrw_pass. Writes of password,
 * amount and card number first read back and decode the stored card id, and refuse when it differs
 * from the caller's. An optional SetUserInfo callback asks yes/no questions; without it the
 * prompts are skipped and processing continues.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.CardReader.Device
{
    public class RW_SLE4428 : IReadWriter, IUserInfo
    {
        #region 初始化变量

        private static readonly IntPtr INVALID_HANDLE_VALUE = new System.IntPtr(-1);
        private IntPtr _hDev = RW_SLE4428.INVALID_HANDLE_VALUE;

        /// <summary>
        /// Zero-based serial port index passed to auto_init; -1 means the reader is not configured.
        /// </summary>
        private short _PortNum = -1;
        private int _BaudRate = 9600;
        private readonly byte _LoadMode = 0x00;   //认证类型 0--不认证  1--认证,不能更改的.
        /// <summary>
        /// Built from the configured password by Init; it is read back as text only in SetCardAmt
        /// and SetIcrwPass.
        /// </summary>
        private byte[] _DevRwPass = null;      //读卡器的密码

        private readonly byte[] _KeyPassNull = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }; //空卡的认证密码

        #endregion

        /// <summary>
        /// Yes/no prompt callback; when null, every prompt in this class is skipped and the
        /// operation proceeds.
        /// </summary>
        private SetUserInfo mCurrentInfo;

        #region 加载DLL API

        /// <summary>
        /// auto_init returns the device handle that every later call takes; the code treats a
        /// negative handle as failure, and a nonzero return from the card calls as failure.
        /// </summary>
        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern int auto_init(int port, int baud);

        [DllImport("Mwic_32_0607")]
        private static extern int srd_4428(
            int icdev,
            Int16 offset,
            Int16 len,
            StringBuilder r_string);

        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern int setsc_md(int icdev, int mode);

        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern Int16 get_status(int icdev, ref int state);

        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern int ic_exit(int icdev);

        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern int dv_beep(int icdev, int time);

        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern int swr_4428(
            int icdev,
            int offset,
            int len,
            Byte[] data);

        [DllImport("Mwic_32_0607", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern Int16 csc_4428(int icdev, int len, [MarshalAs(UnmanagedType.LPArray)]byte[] p_string);

        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern Int16 asc_hex(StringBuilder asc, StringBuilder hex, Int32 le);

        /// <summary>
        /// rsct_4428 fills counter with the value the code compares against 8 before it presents a
        /// security code.
        /// </summary>
        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern int rsct_4428(int icdev, out int counter);

        [DllImport("Mwic_32_0607")]
        private static extern int turn_on(int icdev);

        [DllImport("Mwic_32_0607")]
        private static extern int turn_off(int icdev);



        [DllImport("Mwic_32_0607")]
        private static extern int wsc_4428(
            int icdev,
            int len,
            [MarshalAs(UnmanagedType.LPArray)]byte[] w_string);

        [DllImport("Mwic_32_0607")]
        private static extern int swr_4428(
            Int64 icdev,
            int offset,
            int len,
            StringBuilder w_string);

        #endregion 

        #region RW_SLE4428 实现的IReader接口成员

        /// <summary>
        /// Stores the prompt callback used by the check, conversion and issuing paths.
        /// </summary>
        public void SetUserInfos(SetUserInfo CurrentInfo)
        {
            mCurrentInfo = CurrentInfo;
        }
        /// <summary>
        /// Parses a name such as "COM3" by taking the text after its first three characters: "COM3"
        /// gives 3, stored zero-based as 2. Empty, "NONE" in any case, a non-numeric suffix or a
        /// port outside 1-4 leaves the reader unconfigured without error. A name shorter than three
        /// characters makes Substring throw, which the catch turns into an ApplicationException
        /// after resetting the port.
        /// </summary>
        public void Init(string port, int baudrate, string devRwPass, int devRwPassType = 0)
        {
            try
            {
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    _PortNum = -1;
                    return;
                }

                if (!Int16.TryParse(port.Substring(3), out _PortNum))   //串口数只能是COM1 - COM4
                {
                    _PortNum = -1;
                    return;
                }

                if ((_PortNum < 1) || (_PortNum > 4))
                {
                    _PortNum = -1;
                    return;
                }

                _PortNum = (short)(_PortNum - 1);
                _BaudRate = baudrate;

                // The array is sized by the encoded byte count; then at most its first six slots
                // are overwritten with each character's code truncated to a byte, and bytes past
                // the sixth keep their encoded values.
                _DevRwPass = System.Text.Encoding.Default.GetBytes(devRwPass ?? "");
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    char[] devRwPass_A = devRwPass.ToCharArray();
                    for (int i = 0; i < devRwPass_A.Length; i++)
                    {
                        if (i >= 6) break;

                        _DevRwPass[i] = (byte)(devRwPass_A[i]);
                    }
                }
            }
            catch (Exception err)
            {
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + err.Message);
            }
        }

        public void MakCard(string cardId)
        {
        } 

        /// <summary>
        /// Reads the 32-byte id field at offset 0x20 and decodes it: cut at the first NUL, drop
        /// trailing NULs, keep 32 characters, Decrypt, trim, drop the last character (the "/"
        /// SetCardId appends) and trim again. A blank field, or one starting with the ISSSOFT
        /// marker, returns an empty string.
        /// </summary>
        public string GetCardId()
        {
            int n = getcardInfo();

            StringBuilder r_string = new StringBuilder(33);
            if (srd_4428(n, 0x20, 32, r_string) != 0)
            {
                dv_beep(n, 20);
                string er = n.ToString() + ",读卡号失败!不能写卡!";
                ic_exit(n);
                throw new ApplicationException(er);
            }

            string readCard = "" + r_string.ToString();

            byte[] EmptyA = { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            // The blank test compares against the text the default code page yields for 24 0xFF
            // bytes, so its result depends on that code page.
            if ((readCard.IndexOf(System.Text.Encoding.Default.GetString(EmptyA)) >= 0) || (readCard.IndexOf("ISSSOFT") == 0))
            {
                readCard = "";
            }
            int int_i = readCard.IndexOf('\0');
            // A NUL at index 0 is not cut here; only trailing NULs are then trimmed.
            if (int_i > 0)
                readCard = readCard.Substring(0, int_i);
            readCard = readCard.TrimEnd('\0');
            if (readCard.Length >= 32)
                readCard = readCard.Substring(0, 32);

            // Decrypt throws OverflowException when a shifted code falls below zero, so the handle
            // is released before rethrowing.
            try { readCard = Decrypt(readCard).Trim(); }
            catch { ic_exit(n); throw; }
            if (readCard.Length > 0)
                readCard = readCard.Remove(readCard.Length - 1);

            // For an id longer than 32 characters Substring keeps the leftmost 32; for a shorter
            // one Trim removes the left padding again.
            readCard = readCard.PadLeft(32).Substring(0, 32).Trim();
            ic_exit(n);

            return readCard;
        }

        /// <summary>
        /// Writes cardId at 0x20 as a 32-character field: padded right to 31 characters, followed
        /// by "/", then encrypted. For example, "123" becomes "123", 28 spaces and "/", and
        /// GetCardId decodes that back to "123". Unlike the other setters, it does not compare the
        /// id already on the card.
        /// </summary>
        public void SetCardId(string cardId)
        {
            int n = getcardInfo();
            {
                string vol_v = cardId.PadRight(31) + "/";
                vol_v = Encrypt(vol_v);

                byte[] vol_B = System.Text.Encoding.Default.GetBytes(vol_v);


                int r = (int)swr_4428(n, 0x20, 32, vol_B);
                if (r != 0)
                {
                    dv_beep(n, 20);
                    string ex_msg = r.ToString() + ",";
                    ic_exit(n);
                    throw new ApplicationException(ex_msg);
                }
            }
            ic_exit(n);

        }

        /// <summary>
        /// Decodes the password field at offset 0x40 the same way GetCardId decodes the id, but
        /// without the blank-field test.
        /// </summary>
        public string GetCardPass()
        {
            int n = getcardInfo();
            StringBuilder r_string = new StringBuilder(33);
            if (srd_4428(n, 0x40, 32, r_string) != 0)
            {
                dv_beep(n, 20);
                ic_exit(n);
                throw new ApplicationException("读密码失败!");
            }

            string password = "" + r_string.ToString();
            int int_i = password.IndexOf('\0');
            if (int_i > 0)
                password = password.Substring(0, int_i);
            password = password.TrimEnd('\0');
            if (password.Length > 32)
                password = password.Substring(0, 32);

            password = Decrypt(password).Trim();
            if (password.Length > 0)
                password = password.Remove(password.Length - 1);

            password = password.PadLeft(32).Substring(0, 32).Trim();
            ic_exit(n);

            return password;
        }

        /// <summary>
        /// Decodes the id at 0x20 and refuses, putting the decoded id in the message, when it
        /// differs from cardId. It then writes password at 0x40 in the same padded, "/"-terminated,
        /// encrypted format as SetCardId.
        /// </summary>
        public void SetCardPass(string cardId, string password)
        {
            int n = getcardInfo();
            StringBuilder lpsr = new StringBuilder(33);
            if (srd_4428(n, 0x20, 32, lpsr) != 0)
            {
                dv_beep(n, 20);
                ic_exit(n);
                throw new ApplicationException("读卡号失败!不能写卡!");
            }
            string luku = lpsr.ToString();
            if (luku.Length >= 32)
                luku = luku.Substring(0, 32);
            int int_k = luku.IndexOf('\0');
            if (int_k > 0)
                luku = luku.Substring(0, int_k);
            luku = luku.TrimEnd('\0');
            if (luku.Length > 32)
                luku = luku.Substring(0, 32);

            string id = Decrypt(luku).Trim();
            if (id.Length > 0)
                id = id.Remove(id.Length - 1);

            id = id.PadLeft(32).Substring(0, 32).Trim();
            if (id != cardId)
            {
                dv_beep(n, 20);
                ic_exit(n);
                throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!p|" + id);
            }

            string vol_v = password.PadRight(31) + "/";
            vol_v = Encrypt(vol_v);
            byte[] vol_B = System.Text.Encoding.Default.GetBytes(vol_v);

            int r = (int)swr_4428(n, 0x40, 32, vol_B);
            if (r != 0)
            {
                dv_beep(n, 20);
                string ex_msg = r.ToString() + ",";
                ic_exit(n);
                throw new ApplicationException(ex_msg);
            }

            ic_exit(n);
        }

        /// <summary>
        /// Decodes the amount field at 0x60 like the id, then parses the remaining text as a
        /// decimal.
        /// </summary>
        public decimal GetCardAmt()
        {
            int n = getcardInfo();
            Decimal curValue;
            StringBuilder r_string = new StringBuilder(33);
            if (srd_4428((Int16)n, 0x60, 32, r_string) != 0)
            {
                dv_beep(n, 20);

                string ex_m = n.ToString() + ",读卡余额失败!";
                ic_exit(n);
                throw new ApplicationException(ex_m);
            }
            string vol_S = "" + r_string;
            int int_i = vol_S.IndexOf('\0');
            if (int_i > 0)
                vol_S = vol_S.Substring(0, int_i);
            vol_S = vol_S.TrimEnd('\0');
            if (vol_S.Length > 32)
                vol_S = vol_S.Substring(0, 32);

            vol_S = Decrypt(vol_S).Trim();
            if (vol_S.Length > 0)
                vol_S = vol_S.Remove(vol_S.Length - 1).Trim();

            // TryParse uses the current culture and leaves curValue at 0 on empty or unparsable
            // text, so a bad field reads as a zero balance rather than an error.
            Decimal.TryParse(vol_S, out curValue);

            ic_exit(n);
            return curValue;
        }

        /// <summary>
        /// Opens and checks the reader inline rather than through getcardInfo, compares the decoded
        /// id at 0x20 with cardId, then writes the amount at 0x60.
        /// </summary>
        public void SetCardAmt(string cardId, decimal amount)
        {
            Decimal amount_v = amount;
            string cardId_v = cardId;
            string c_pass = System.Text.Encoding.Default.GetString(_DevRwPass ?? new byte[0]);


            if (_PortNum < 0)
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");

            int n = auto_init(_PortNum, _BaudRate);
            if (n < 0)
            {
                ic_exit(n);
                throw new ApplicationException(n.ToString() + ",初始读写器失败!");
            }

            // A false result means the user declined a prompt; of_check_icrw_pass has already
            // released the handle in that case.
            if (!of_check_icrw_pass(n))
            {
                ic_exit(n); throw new ApplicationException("IC卡校验已取消,未写卡!");
            }

            StringBuilder r_string = new StringBuilder(33);
            if (srd_4428(n, 0x20, 32, r_string) != 0)
            {
                dv_beep(n, 20);
                ic_exit(n);
                throw new ApplicationException("读卡号失败!不能写卡!");
            }
            string vol_S = "" + r_string;
            int int_0 = vol_S.IndexOf('\0');
            if (int_0 > 0)
                vol_S = vol_S.Substring(0, int_0);
            vol_S = vol_S.TrimEnd('\0');
            if (vol_S.Length >= 32)
                vol_S = vol_S.Substring(0, 32);

            vol_S = Decrypt(vol_S).Trim();
            if (vol_S.Length > 0)
                vol_S = vol_S.Remove(vol_S.Length - 1).Trim();

            vol_S = vol_S.PadLeft(32).Substring(0, 32).Trim();

            if (vol_S != cardId_v)
            {
                dv_beep(n, 20);
                ic_exit(n);
                throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + vol_S);
            }

            // ToString uses the current culture, as GetCardAmt's parse does. For example, 12.50
            // becomes "12.50", 26 spaces and "/" before Encrypt.
            string vol_v = amount_v.ToString();
            vol_v = vol_v.PadRight(31) + "/";

            vol_v = Encrypt(vol_v);
            byte[] vol_B = System.Text.Encoding.Default.GetBytes(vol_v);

            if (swr_4428(n, 0x60, 32, vol_B) != 0)
            {
                dv_beep(n, 20);
                ic_exit(n);
                throw new ApplicationException("写卡余额失败!");
            }

            ic_exit(n);
        }

        public void BlankOut(string cardId)
        {
            throw new NotSupportedException();

        }

        #endregion

        #region RW_SLE4428实现的IUserInfo接口

        /// <summary>
        /// Issues a card. It presents the card's current code (the configured value after Decrypt,
        /// or "FFFF" when that is empty), changes the code to the one of_check_icrw_pass presents
        /// later, and writes the ISSSOFT marker at 0x80. It returns false only when the user
        /// declines the low-counter prompt. The catch beeps, releases and rethrows, and finally
        /// releases the handle on every exit.
        /// </summary>
        public bool SetIcrwPass()
        {

            string c_pass = System.Text.Encoding.Default.GetString(_DevRwPass ?? new byte[0]);

            if (_PortNum < 0)
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");

            int icdev = auto_init(_PortNum, _BaudRate);
            try
            {
                if (icdev < 0) throw new ApplicationException("初始化读卡器接口失败!");

                c_pass = c_pass ?? "";
                c_pass = Decrypt(c_pass);

                if (turn_on(icdev) != 0) throw new ApplicationException("上电失败!");

                int cs;
                StringBuilder r_string = new StringBuilder();
                if (srd_4428(icdev, 0x20, 7, r_string) != 0)
                    throw new ApplicationException("读卡数据失败!不能写卡!");

                string ssss = r_string.ToString();
                if (ssss.Length > 7)
                { ssss = ssss.Substring(0, 7); }
                byte[] EmptyA = { 0xff, 0xff, 0xff, 0xff };
                // A card whose 7 bytes contain four 0xFF bytes (in the default code page) passes
                // when the code is empty or "FFFF". Any other card passes only if it reads exactly
                // "ISSSOFT" and the code has 4 characters. "ISSSOFT" with an empty code gets its
                // own message; everything else is rejected as already issued or invalid.
                if ((r_string.ToString().IndexOf(System.Text.Encoding.Default.GetString(EmptyA)) < 0) || ((c_pass != "") && (c_pass != "FFFF")))
                {
                    if ((r_string.ToString() != "ISSSOFT") || (c_pass.Length != 4))
                    {
                        if ((r_string.ToString() == "ISSSOFT") && (c_pass.Length == 0))
                            throw new ApplicationException("未在后台数据库中设置IC卡标识，请设置后再继续！");
                        throw new ApplicationException("已发卡或是不合法卡！请换卡");
                    }
                }

                if (rsct_4428(icdev, out cs) < 0)
                    throw new ApplicationException("读密码计数器失败!不能写卡!");
                // Below 8 the user is asked before any code is presented; declining releases the
                // handle and returns false.
                if ((cs < 8)
                    && (mCurrentInfo != null)
                    && (mCurrentInfo("你的IC卡操作密码尝试次数只有" + cs.ToString() + "次,少于正常的8次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No))
                {
                    ic_exit(icdev);
                    return false;
                }

                if (c_pass.Length == 0)
                    c_pass = "FFFF";

                StringBuilder strInput = new StringBuilder();
                strInput.Append(c_pass);

                StringBuilder strOutput = new StringBuilder();
                // asc_hex is called with length 2, and its output, encoded with the default code
                // page, is what csc_4428 receives as the 2-byte code.
                asc_hex(strInput, strOutput, 2);

                byte[] vol_b = System.Text.Encoding.Default.GetBytes(strOutput.ToString());
                if (csc_4428(icdev, 2, vol_b) != 0)
                    throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确");

                strInput.Remove(0, strInput.Length);
                strInput.Append("3624");
                strOutput.Remove(0, strOutput.Length);
                asc_hex(strInput, strOutput, 2);
                vol_b = System.Text.Encoding.Default.GetBytes(strOutput.ToString());
                if (wsc_4428(icdev, 2, vol_b) != 0)
                    throw new ApplicationException("改密码失败!");

                r_string.Remove(0, r_string.Length);
                r_string.Append("ISSSOFT");

                vol_b = System.Text.Encoding.Default.GetBytes(r_string.ToString());
                // of_check_icrw_pass reads this marker to treat the card as already converted.
                if (swr_4428(icdev, 0x80, 7, vol_b) != 0)
                    throw new ApplicationException("写卡失败!");

                return true;
            }
            catch (Exception err)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw err;
            }
            finally
            {
                ic_exit(icdev);
            }
        }

        /// <summary>
        /// Checks the reader and the card id like SetCardAmt, then writes cardNum in the same
        /// 32-character encrypted format. A failed write returns false instead of throwing. The
        /// finally block beeps and releases the handle on every exit, success included.
        /// </summary>
        public bool SetCardNumber(string cardId, int cardNum)
        {
            string cardId2 = cardId;

            if (_PortNum < 0)
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");

            int n = auto_init(_PortNum, _BaudRate);
            try
            {
                if (n < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }

                if (!of_check_icrw_pass(n))
                { ic_exit(n); return false; }

                StringBuilder r_string = new StringBuilder(33);
                if (srd_4428(n, 0x20, 32, r_string) != 0)
                {
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }
                string vol_S = "" + r_string;
                int int_0 = vol_S.IndexOf('\0');
                if (int_0 > 0)
                    vol_S = vol_S.Substring(0, int_0);
                vol_S = vol_S.TrimEnd('\0');
                if (vol_S.Length >= 32)
                    vol_S = vol_S.Substring(0, 32);

                vol_S = Decrypt(vol_S).Trim();
                if (vol_S.Length > 0)
                    vol_S = vol_S.Remove(vol_S.Length - 1);

                vol_S = vol_S.PadLeft(32).Substring(0, 32).Trim();

                if (vol_S != cardId2)
                {
                    dv_beep(n, 20);
                    ic_exit(n);
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + vol_S);
                }

                string vol_v = cardNum.ToString();
                vol_v = vol_v.PadRight(31) + "/";

                vol_v = Encrypt(vol_v);
                byte[] vol_B = System.Text.Encoding.Default.GetBytes(vol_v);

                // Offset 0x87 starts right after the 7-byte marker at 0x80.
                if (swr_4428(n, 0x87, 32, vol_B) != 0)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dv_beep(n, 20);
                ic_exit(n);
            }

            return true;
        }


        #endregion

        public override string ToString()
        {
            return "SLE4428";
        }

        #region   本类用到的函数
        /// <summary>
        /// Shared opener for GetCardId, SetCardId, GetCardPass, SetCardPass and GetCardAmt. It
        /// opens the reader, runs the security check and returns the open handle, which the caller
        /// must release with ic_exit. A declined prompt surfaces here as an exception.
        /// </summary>
        private int getcardInfo()
        {
            if (_PortNum < 0)
                throw new ApplicationException("读写器参数未初始!");
            int n = -1;
            n = auto_init(_PortNum, _BaudRate);
            if (n < 0)
            {
                ic_exit(n);
                throw new ApplicationException(n.ToString() + ",初始读写器失败!");
            }

            if (!of_check_icrw_pass(n))
            {
                ic_exit(n);
                throw new ApplicationException(n.ToString() + ",初始读写器失败!");
            }
            return n;
        }
        /// <summary>
        /// Reads the 7-byte marker at 0x80. Without "ISSSOFT" and with a callback, the user may
        /// decline (false), or else the card is converted and that result is returned without the
        /// checks below. Otherwise the counter is read, a low counter may be declined, and the
        /// fixed code "3624" is presented; a mismatch throws. On true the handle stays open; on
        /// false or on a throw here it has already been released.
        /// </summary>
        private bool of_check_icrw_pass(int icdev)
        {

            StringBuilder r_string = new StringBuilder();
            if (srd_4428(icdev, 0x80, 7, r_string) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }

            string v_S = r_string.ToString();
            if (v_S.Length > 7)
            { v_S = v_S.Substring(0, 7); }

            // With no callback, a card lacking the marker is not converted and goes straight to
            // the counter and code check.
            if ((v_S != "ISSSOFT") && !(mCurrentInfo == null))
            {
                if (mCurrentInfo("你的IC卡是新卡或是老版本系统发放的，如是老卡请确认是否将其转为当前系统发放的卡？~n注意：一经转换将不能再在原系统中使用，否则可能导致IC卡报废。~n是否继续？") == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
                return of_convert_icrw_pass(icdev);
            }

            int cs = 0;

            if (rsct_4428(icdev, out cs) < 0)
            { ic_exit(icdev); throw new ApplicationException("读密码计数器失败!"); }

            if ((cs < 8) && (mCurrentInfo != null) && (mCurrentInfo("你的IC卡操作密码尝试次数只有" + cs.ToString() + "次,少于正常的8次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No))
            {
                ic_exit(icdev);
                return false;
            }

            StringBuilder strInput = new StringBuilder();

            strInput.Append("3624");
            StringBuilder strOutput = new StringBuilder();
            asc_hex(strInput, strOutput, 2);

            byte[] vol_b = System.Text.Encoding.Default.GetBytes(strOutput.ToString());
            if (csc_4428(icdev, 2, vol_b) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 非法卡!");
            }
            return true;
        }

        /// <summary>
        /// Converts a card lacking the marker, refusing one that already has it and one whose 7
        /// bytes at 0x20 look blank or start with ISSSOFT. It checks the counter, presents "FFFF",
        /// changes the code to "3624" and writes the marker at 0x80. It returns true with the
        /// handle open; each failure releases the handle before throwing.
        /// </summary>
        private bool of_convert_icrw_pass(Int32 icdev)
        {

            StringBuilder r_string = new StringBuilder();
            if (srd_4428(icdev, 0x80, 7, r_string) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }

            if (r_string.ToString().Trim() == "ISSSOFT")
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("这已经是当前系统发放的卡，无需转换，请换卡！");
            }

            r_string.Remove(0, r_string.Length);
            if (srd_4428(icdev, 0x20, 7, r_string) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }

            byte[] EmptyA = { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            // This blank test uses seven 0xFF bytes, against four in SetIcrwPass and 24 in
            // GetCardId.
            if ((r_string.ToString().IndexOf(System.Text.Encoding.Default.GetString(EmptyA)) >= 0) || (r_string.ToString().IndexOf("ISSSOFT") == 0))
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("空卡不能转换，请换卡！");
            }
            int cs = 0;
            if (rsct_4428(icdev, out cs) < 0)
            { ic_exit(icdev); throw new ApplicationException("读密码计数器失败!"); }

            if ((cs < 8) && (mCurrentInfo != null) && (mCurrentInfo("你的IC卡操作密码尝试次数只有" + cs.ToString() + "次,少于正常的8次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No))
            {
                ic_exit(icdev);
                return false;
            }

            StringBuilder strInput = new StringBuilder();

            strInput.Append("FFFF");
            StringBuilder strOutput = new StringBuilder();
            asc_hex(strInput, strOutput, 2);

            byte[] vol_b = System.Text.Encoding.Default.GetBytes(strOutput.ToString());
            if (csc_4428(icdev, 2, vol_b) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确!");
            }

            strInput.Remove(0, strInput.Length);
            strInput.Append("3624");
            strOutput.Remove(0, strOutput.Length);
            asc_hex(strInput, strOutput, 2);

            vol_b = System.Text.Encoding.Default.GetBytes(strOutput.ToString());
            if (wsc_4428(icdev, 2, vol_b) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("改密码失败!");
            }

            r_string.Remove(0, r_string.Length);
            r_string.Append("ISSSOFT");

            vol_b = System.Text.Encoding.Default.GetBytes(r_string.ToString());
            if (swr_4428(icdev, 0x80, 7, vol_b) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("写卡失败!");
            }
            return true;
        }

        /// <summary>
        /// Reverses the string, then shifts the character at index i by (length - i - 3) * 2. For
        /// example, "AB" reverses to "BA"; 'B' (66) shifts by -2 to '@' and 'A' (65) by -4 to '=',
        /// giving "@=". For 32-character fields the shift runs from +58 at index 0 down to -4 at
        /// the end, and a code pushed below zero makes Convert.ToChar throw.
        /// </summary>
        private static string Encrypt(string source)
        {
            if (source.Length == 0)
                return "";

            char[] byteArray = source.ToCharArray();
            for (int i = 0; i < byteArray.Length; i++)
            {
                // Swapping only indices below length / 2 reverses the array exactly once; the
                // middle character of an odd-length string stays put.
                if (i <= (byteArray.Length / 2 - 1))
                {
                    char b = byteArray[i];
                    byteArray[i] = byteArray[byteArray.Length - 1 - i];
                    byteArray[byteArray.Length - 1 - i] = b;
                }
            }
            StringBuilder name = new StringBuilder();
            for (int i = 0; i < byteArray.Length; i++)
            {
                char bi = Convert.ToChar(Convert.ToInt32(byteArray[i]) + (byteArray.Length - (i + 1) - 2) * 2);
                name.Append(bi);
            }
            return name.ToString();
        }
        /// <summary>
        /// Inverse of Encrypt: subtracts the same index-based shift, then reverses, so "@=" gives
        /// "BA" and then "AB". For a 32-character field it throws when an early character's code is
        /// below its shift of up to 58. It is also applied to the configured code in SetIcrwPass.
        /// </summary>
        public static string Decrypt(string source)
        {
            if (source.Length == 0)
                return "";

            char[] byteArray = source.ToCharArray();
            int length = byteArray.Length;
            StringBuilder name = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                char bi = Convert.ToChar(Convert.ToInt32(byteArray[i]) - (length - (i + 1) - 2) * 2);
                name.Append(bi);
            }

            byteArray = name.ToString().ToCharArray();
            for (int i = 0; i < byteArray.Length; i++)
            {
                if (i <= (byteArray.Length / 2 - 1))
                {
                    char b = byteArray[i];
                    byteArray[i] = byteArray[byteArray.Length - 1 - i];
                    byteArray[byteArray.Length - 1 - i] = b;
                }
            }

            return new string(byteArray);
        }

        #endregion

    }
}
