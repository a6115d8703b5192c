/*
 * Reads and writes text fields on an SLE4442 card through Mwic_32.dll calls, behind the IUserInfo
 * and IReadWriter interfaces. Init must run first: it turns a port string into a zero-based port
 * number and stores the baud rate, and until then _PortNum is -1 and every method that opens the
 * device throws. Most public card methods open a handle with auto_init, check or convert the
 * card's access code through of_check_icrw_pass, do their reads or writes, and call ic_exit on the
 * handle when done. The card id sits at offset 0x20, the password at 0x40, the balance at 0x60, a
 * 7-byte marker at 0x80 and a card number at 0x87. Every field except the marker is stored as 31
 * right-padded characters plus a trailing '/', passed through RW_X86_MW_RF35LT_M1.Encrypt. User
 * prompts go through the SetUserInfo callback, and when none is set the code continues without
 * asking.
 */
using EVMETOR.Hardware;
namespace EVMETOR.Renbenor.Device
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    public class RW_SLE4442 : IUserInfo, IReadWriter
    {
        private nint _hDev = INVALID_HANDLE_VALUE;
        /// <summary>
        /// -1 means not initialised. Init accepts a port string whose text after its first three
        /// characters parses to 1..4, and stores that number minus one, giving 0..3.
        /// </summary>
        private short _PortNum = -1;
        /// <summary>
        /// Keeps 9600 unless Init accepts a port, because the baud rate is copied only on that
        /// path.
        /// </summary>
        private int _BaudRate = 9600;
        /// <summary>
        /// Filled by Init. SetIcrwPass reads it back, decodes it with Encoding.Default and passes
        /// it through RW_X86_MW_RF35LT_M1.Decrypt.
        /// </summary>
        private byte[] _DevRwPass;
        private readonly byte[] _KeyPassNull = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
        private static readonly nint INVALID_HANDLE_VALUE = new IntPtr(-1);
        /// <summary>
        /// Asked yes/no questions; a DialogResult.No answer makes the checks return false. When it
        /// is null, every prompt is skipped. In of_check_icrw_pass that also means an unmarked card
        /// is not converted but goes straight on to the counter and code check.
        /// </summary>
        private SetUserInfo mCurrentInfo;

        /// <summary>
        /// This class treats the native calls below as succeeding when they return 0. The
        /// exceptions are auto_init and rsct_4442, which count as succeeding on any non-negative
        /// value. The handle that auto_init returns is passed as icdev to every other call.
        /// </summary>
        [DllImport("Libraries\\Mwic_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint="auto_init", ExactSpelling=true, SetLastError=true)]
        public static extern int auto_init(int port, int baud);

        [DllImport("Libraries\\Mwic_32.dll")]
        public static extern int srd_4442(int icdev, short offset, short len, StringBuilder r_string);

        [DllImport("Libraries\\Mwic_32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi, EntryPoint="setsc_md", ExactSpelling=true, SetLastError=true)]
        public static extern int setsc_md(int icdev, int mode);

        [DllImport("Libraries\\Mwic_32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi, EntryPoint="get_status", ExactSpelling=true, SetLastError=true)]
        public static extern short get_status(int icdev, ref int state);

        [DllImport("Libraries\\Mwic_32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi, EntryPoint="ic_exit", ExactSpelling=true, SetLastError=true)]
        public static extern int ic_exit(int icdev);

        [DllImport("Libraries\\Mwic_32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi, EntryPoint="dv_beep", ExactSpelling=true, SetLastError=true)]
        public static extern int dv_beep(int icdev, int time);

        [DllImport("Libraries\\Mwic_32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi, EntryPoint="swr_4442", ExactSpelling=true, SetLastError=true)]
        public static extern int swr_4442(int icdev, int offset, int len, byte[] data);

        /// <summary>
        /// csc_4442 and wsc_4442 are always called with length 3. Their byte argument is the
        /// Encoding.Default bytes of the text that asc_hex produced from a six-character string.
        /// </summary>
        [DllImport("Libraries\\Mwic_32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="csc_4442", ExactSpelling=true)]
        public static extern short csc_4442(int icdev, int len, [MarshalAs(UnmanagedType.LPArray)] byte[] p_string);

        [DllImport("Libraries\\Mwic_32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi, EntryPoint="asc_hex", ExactSpelling=true, SetLastError=true)]
        public static extern short asc_hex(StringBuilder asc, StringBuilder hex, int le);

        [DllImport("Libraries\\Mwic_32.dll", EntryPoint="rsct_4442", CharSet=CharSet.Ansi, ExactSpelling=true, CallingConvention=CallingConvention.StdCall, SetLastError=true)]
        public static extern int rsct_4442(int icdev, out int counter);

        [DllImport("Libraries\\Mwic_32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="wsc_4442", ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
        public static extern int wsc_4442(int icdev, int len, [MarshalAs(UnmanagedType.LPArray)] byte[] w_string);

        [DllImport("Libraries\\Mwic_32.dll", CharSet=CharSet.Auto, EntryPoint="swr_4442", SetLastError=true)]
        public static extern int Swr_4442(int icdev, int offset, int len, [MarshalAs(UnmanagedType.LPArray)] byte[] w_string);

        /// <summary>
        /// Replaces the prompt callback. Passing null turns the confirmation prompts off.
        /// </summary>
        public void SetUserInfos(SetUserInfo CurrentInfo)
        {
            this.mCurrentInfo = CurrentInfo;
        }

        public void Init(string port, int baudrate, string devRwPass)
        {
            try
            {
                // An empty port, or NONE in any case, leaves the reader disabled without throwing.
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    this._PortNum = -1;
                }
                else if (!short.TryParse(port.Substring(3), out this._PortNum))
                {
                    this._PortNum = -1;
                }
                else if ((this._PortNum < 1) || (this._PortNum > 4))
                {
                    this._PortNum = -1;
                }
                else
                {
                    // Example: port "COM3" gives Substring(3) = "3". That passes the 1..4 range
                    // check and is stored as 2.
                    this._PortNum = (short) (this._PortNum - 1);
                    this._BaudRate = baudrate;
                    // The whole password is encoded first, so the array has its full length. The
                    // loop then overwrites at most its first six bytes with each char cast
                    // straight to byte. Bytes past the sixth keep their Encoding.Default values.
                    this._DevRwPass = Encoding.Default.GetBytes(devRwPass ?? "");
                    if (!string.IsNullOrEmpty(devRwPass))
                    {
                        char[] chArray = devRwPass.ToCharArray(0, devRwPass.Length);
                        for (int i = 0; (i < chArray.Length) && (i < 6); i++)
                        {
                            this._DevRwPass[i] = (byte) chArray[i];
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // A port string shorter than three characters makes Substring throw. Resetting
                // here means later calls fail with the not-initialised error.
                this._PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + exception.Message);
            }
        }

        public void MakCard(string cardId)
        {
        }

        public string GetCardId()
        {
            string str;
            // Opens the device and passes the code check. Any failure there throws before the id
            // is read.
            int icdev = this.getcardInfo();
            StringBuilder r_string = new StringBuilder(32);
            // Reads 0x20 bytes starting at offset 0x20, the card id field.
            if (srd_4442(icdev, 0x20, 0x20, r_string) != 0)
            {
                dv_beep(icdev, 20);
                str = icdev + ",读卡号失败!不能写卡!";
                ic_exit(icdev);
                throw new ApplicationException(str);
            }
            string source = r_string.ToString();
            byte[] buffer2 = new byte[] { 
                0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 
                0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff
             };
            // If the id region contains the fixed pattern in buffer2, or starts with the marker
            // text CYDEVO, the text is cleared before decrypting and the card is treated as having
            // no id.
            if ((source.IndexOf(Encoding.Default.GetString(buffer2)) >= 0) || (source.IndexOf("CYDEVO") == 0))
            {
                source = "";
            }
            // Cuts at the first NUL only when it is not the first character. A NUL at index 0 is
            // left to TrimEnd, which strips only trailing NULs.
            int index = source.IndexOf('\0');
            if (index > 0)
            {
                source = source.Substring(0, index);
            }
            source = source.TrimEnd(new char[1]);
            if (source.Length > 0x20)
            {
                source = source.Substring(0, 0x20);
            }
            // If Decrypt returns the text SetCardId gave to Encrypt, "A100" comes back as "A100",
            // 27 spaces and "/". Trim keeps the '/', Remove drops it, and the final Trim removes
            // the padding, giving "A100".
            source = RW_X86_MW_RF35LT_M1.Decrypt(source).Trim();
            if (source.Length > 0)
            {
                source = source.Remove(source.Length - 1);
            }
            source = source.PadLeft(0x20).Substring(0, 0x20).Trim();
            ic_exit(icdev);
            return source;
        }

        /// <summary>
        /// Returns an open handle that has passed of_check_icrw_pass. The caller owns that handle
        /// and must call ic_exit on it.
        /// </summary>
        private int getcardInfo()
        {
            if (this._PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }
            int icdev = -1;
            icdev = auto_init(this._PortNum, this._BaudRate);
            if (icdev < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException(icdev + ",初始读写器失败!");
            }
            // A false result means the user declined a prompt. It is reported with the same
            // message as a failed auto_init.
            if (!this.of_check_icrw_pass(icdev))
            {
                ic_exit(icdev);
                throw new ApplicationException(icdev + ",初始读写器失败!");
            }
            return icdev;
        }

        private bool of_check_icrw_pass(int icdev)
        {
            DialogResult result;
            StringBuilder r_string = new StringBuilder();
            // Reads the 7-byte marker field at offset 0x80. Only a card whose text equals the
            // literal CYDEVO skips the conversion branch.
            if (srd_4442(icdev, 0x80, 7, r_string) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            string str = r_string.ToString();
            if (str.Length > 7)
            {
                str = str.Substring(0, 7);
            }
            // With a callback set, an unmarked card goes to of_convert_icrw_pass after a yes
            // answer. That method's result is returned directly, bypassing the counter and code
            // check below.
            if ((str != "CYDEVO") && (this.mCurrentInfo != null))
            {
                result = this.mCurrentInfo("你的IC卡是新卡或是老版本系统发放的，如是老卡请确认是否将其转为当前系统发放的卡？~n注意：一经转换将不能再在原系统中使用，否则可能导致IC卡报废。~n是否继续？");
                if (result == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
                return this.of_convert_icrw_pass(icdev);
            }
            int counter = 0;
            // rsct_4442 reports the remaining attempt count in counter. A value under 3 triggers a
            // warning prompt, and a No answer leaves the card untouched.
            int readStatus = rsct_4442(icdev, out counter);
            if (readStatus < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读密码计数器失败!");
            }
            if ((counter < 3) && (this.mCurrentInfo != null))
            {
                result = this.mCurrentInfo("你的IC卡操作密码尝试次数只有" + counter + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？");
                if (result == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
            }
            // Verifies against the fixed six-character text. It goes through asc_hex with length
            // 3, and the result's bytes go to csc_4442. Any non-zero status closes the handle and
            // throws rather than returning false.
            r_string = new StringBuilder();
            r_string.Append("362438");
            StringBuilder hex = new StringBuilder();
            asc_hex(r_string, hex, 3);
            byte[] p_string = Encoding.Default.GetBytes(hex.ToString());
            short checkStatus = csc_4442(icdev, 3, p_string);
            if (checkStatus != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 非法卡!");
            }
            return true;
        }

        public void SetCardId(string cardId)
        {
            int icdev = this.getcardInfo();
            // Example: "A100" becomes "A100", 27 spaces and "/", 32 characters before encryption.
            // GetCardId later strips the padding and the slash.
            string s = cardId.PadRight(0x1f) + "/";
            s = RW_X86_MW_RF35LT_M1.Encrypt(s);
            byte[] bytes = Encoding.Default.GetBytes(s);
            // Writes at offset 0x20. Unlike SetCardPass and SetCardAmt, it does not read or
            // compare any existing id first.
            int writeStatus = swr_4442(icdev, 0x20, 0x20, bytes);
            if (writeStatus != 0)
            {
                dv_beep(icdev, 20);
                string message = writeStatus + ",";
                ic_exit(icdev);
                throw new ApplicationException(message);
            }
            ic_exit(icdev);
        }

        public string GetCardPass()
        {
            int icdev = this.getcardInfo();
            StringBuilder r_string = new StringBuilder(32);
            // Reads the 0x20-byte password field at offset 0x40 and unpacks it as GetCardId does.
            // The difference is that no value is blanked out for the fixed pattern or the marker
            // text.
            if (srd_4442(icdev, 0x40, 0x20, r_string) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读密码失败!");
            }
            string str = r_string.ToString();
            int index = str.IndexOf('\0');
            if (index > 0)
            {
                str = str.Substring(0, index);
            }
            str = str.TrimEnd(new char[1]);
            if (str.Length > 0x20)
            {
                str = str.Substring(0, 0x20);
            }
            str = RW_X86_MW_RF35LT_M1.Decrypt(str).Trim();
            if (str.Length > 0)
            {
                str = str.Remove(str.Length - 1).Trim();
            }
            ic_exit(icdev);
            return str;
        }

        public void SetCardPass(string cardId, string password)
        {
            int icdev = this.getcardInfo();
            try
            {
                string str;
                string message;
                StringBuilder r_string = new StringBuilder(32);
                // Reads the stored id back so the password is written only to the card whose id
                // equals cardId. The comparison is exact and case-sensitive.
                if (srd_4442(icdev, 0x20, 0x20, r_string) != 0)
                {
                    dv_beep(icdev, 20);
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }
                string readCardId = r_string.ToString();
                if (readCardId.Length >= 0x20)
                {
                    readCardId = readCardId.Substring(0, 0x20);
                }
                int index = readCardId.IndexOf('\0');
                if (index > 0)
                {
                    readCardId = readCardId.Substring(0, index);
                }
                readCardId = readCardId.TrimEnd(new char[1]);
                if (readCardId.Length > 0x20)
                {
                    readCardId = readCardId.Substring(0, 0x20);
                }
                readCardId = RW_X86_MW_RF35LT_M1.Decrypt(readCardId).Trim();
                if (readCardId.Length > 0)
                {
                    readCardId = readCardId.Remove(readCardId.Length - 1).Trim();
                }
                if (readCardId != cardId)
                {
                    dv_beep(icdev, 20);
                    // The message ends with '|' followed by the id actually read from the card.
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + readCardId);
                }
                str = password.PadRight(0x1f) + "/";
                str = RW_X86_MW_RF35LT_M1.Encrypt(str);
                byte[] bytes = Encoding.Default.GetBytes(str.Trim());
                int writeStatus = swr_4442(icdev, 0x40, 0x20, bytes);
                if (writeStatus != 0)
                {
                    dv_beep(icdev, 20);
                    message = writeStatus + ",";
                    throw new ApplicationException(message);
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                // Closes the handle on every path out of the try, including the id mismatch and a
                // failed write.
                ic_exit(icdev);
            }
        }

        public decimal GetCardAmt()
        {
            string str;
            int icdev = this.getcardInfo();
            StringBuilder r_string = new StringBuilder(32);
            // Reads the balance field at offset 0x60.
            if (srd_4442(icdev, 0x60, 0x20, r_string) != 0)
            {
                dv_beep(icdev, 20);
                str = icdev + ",读卡余额失败!";
                ic_exit(icdev);
                throw new ApplicationException(str);
            }
            string s = r_string.ToString();
            int index = s.IndexOf('\0');
            if (index > 0)
            {
                s = s.Substring(0, index);
            }
            s = s.TrimEnd(new char[1]);
            if (s.Length > 0x20)
            {
                s = s.Substring(0, 0x20);
            }
            string amountText = RW_X86_MW_RF35LT_M1.Decrypt(s).Trim();
            if (amountText.Length > 0)
            {
                amountText = amountText.Remove(amountText.Length - 1).Trim();
            }
            decimal result = 0M;
            // A field that does not parse, including an empty one, yields 0 instead of throwing.
            // Parsing uses the current culture, as the amount.ToString() in SetCardAmt does.
            decimal.TryParse(amountText, out result);
            ic_exit(icdev);
            return result;
        }

        public void SetCardAmt(string cardId, decimal amount)
        {
            string message;
            // amount.ToString() uses the current culture. For example, 12.50m becomes "12.50"
            // before it is padded to 31 characters plus '/'.
            string old = amount.ToString();
            string str = cardId;
            Encoding.Default.GetString(this._DevRwPass ?? new byte[0]);
            // Opens the device itself instead of calling getcardInfo, so it repeats the port and
            // auto_init checks here.
            if (this._PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }
            int icdev = auto_init(this._PortNum, this._BaudRate);
            if (icdev < 0)
            {
                ic_exit(icdev);
                message = icdev + ",初始读写器失败!";
                throw new ApplicationException(message);
            }
            // If the user declines a prompt, the method returns without writing and without an
            // error.
            if (!this.of_check_icrw_pass(icdev))
            {
                ic_exit(icdev);
            }
            else
            {
                StringBuilder r_string = new StringBuilder(32);
                if (srd_4442(icdev, 0x20, 0x20, r_string) != 0)
                {
                    dv_beep(icdev, 20);
                    ic_exit(icdev);
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }
                string source = r_string.ToString();
                int index = source.IndexOf('\0');
                if (index > 0)
                {
                    source = source.Substring(0, index);
                }
                source = source.TrimEnd(new char[1]);
                if (source.Length > 0x20)
                {
                    source = source.Substring(0, 0x20);
                }
                source = RW_X86_MW_RF35LT_M1.Decrypt(source).Trim();
                if (source.Length > 0)
                {
                    source = source.Remove(source.Length - 1).Trim();
                }
                // Refuses to write a balance unless the id read from the card equals cardId
                // exactly.
                if (source != str)
                {
                    dv_beep(icdev, 20);
                    ic_exit(icdev);
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + source);
                }
                old = old.PadRight(0x1f) + "/";
                old = RW_X86_MW_RF35LT_M1.Encrypt(old);
                byte[] bytes = Encoding.Default.GetBytes(old);
                // Writes the encrypted balance at offset 0x60.
                if (swr_4442(icdev, 0x60, 0x20, bytes) != 0)
                {
                    dv_beep(icdev, 20);
                    ic_exit(icdev);
                    throw new ApplicationException("写余额失败!");
                }
                else
                {
                    ic_exit(icdev);
                }
            }
        }

        public void BlankOut(string cardId)
        {
        }

        /// <summary>
        /// Converts a card that does not yet carry the marker. It rejects marked and blank-pattern
        /// cards, verifies the code FFFFFF, sets the fixed new code with wsc_4442, then writes the
        /// marker and a NUL at 0x80. On success the handle stays open because its callers go on to
        /// use it.
        /// </summary>
        private bool of_convert_icrw_pass(int icdev)
        {
            StringBuilder r_string = new StringBuilder();
            if (srd_4442(icdev, 0x80, 7, r_string) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            string str = r_string.ToString();
            if (str.Length > 7)
            {
                str = str.Substring(0, 7);
            }
            if (str == "CYDEVO")
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("这已经是当前系统发放的卡，无需转换，请换卡！");
            }
            r_string.Remove(0, r_string.Length);
            // Reads the first 7 bytes of the id region. The fixed pattern or the marker text there
            // rejects the card.
            if (srd_4442(icdev, 0x20, 7, r_string) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            string str2 = r_string.ToString();
            if (str2.Length > 7)
            {
                str2 = str2.Substring(0, 7);
            }
            byte[] buffer2 = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            if ((str2.ToString().IndexOf(Encoding.Default.GetString(buffer2)) >= 0) || (str2.ToString().IndexOf("CYDEVO") == 0))
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("空卡不能转换，请换卡！");
            }
            int counter = 0;
            int readStatus = rsct_4442(icdev, out counter);
            if (readStatus < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读密码计数器失败!");
            }
            if ((counter < 3) && (this.mCurrentInfo != null))
            {
                DialogResult result = this.mCurrentInfo("你的IC卡操作密码尝试次数只有" + counter + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？");
                if (result == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
            }
            // The code check must succeed before wsc_4442 changes the code. The marker is written
            // only after the new code is set, so a failure in between leaves the marker unwritten.
            r_string = new StringBuilder();
            r_string.Append("FFFFFF");
            StringBuilder hex = new StringBuilder();
            asc_hex(r_string, hex, 3);
            byte[] p_string = Encoding.Default.GetBytes(hex.ToString());
            short checkStatus = csc_4442(icdev, 3, p_string);
            if (checkStatus != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确!");
            }
            r_string.Remove(0, r_string.Length);
            r_string.Append("362438");
            hex.Remove(0, hex.Length);
            asc_hex(r_string, hex, 3);
            byte[] w_string = Encoding.Default.GetBytes(hex.ToString());
            int changeStatus = wsc_4442(icdev, 3, w_string);
            if (changeStatus != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("改密码失败!");
            }
            r_string.Remove(0, r_string.Length);
            r_string.Append("CYDEVO");
            // The explicit NUL makes the data 7 bytes, the length passed to swr_4442.
            byte[] data = Encoding.Default.GetBytes(r_string.ToString() + "\0");
            if (swr_4442(icdev, 0x80, 7, data) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("写卡失败!");
            }
            return true;
        }

        public bool SetIcrwPass()
        {
            int counter;
            // Turns the bytes kept by Init back into text. That text is passed through
            // RW_X86_MW_RF35LT_M1.Decrypt below to give oldpass.
            string oldpass = Encoding.Default.GetString(this._DevRwPass ?? new byte[0]);
            if (this._PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }
            int icdev = auto_init(this._PortNum, this._BaudRate);
            try
            {
                if (icdev < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }

                oldpass = oldpass ?? "";
                oldpass = RW_X86_MW_RF35LT_M1.Decrypt(oldpass);
                StringBuilder r_string = new StringBuilder();
                if (srd_4442(icdev, 0x20, 7, r_string) != 0)
                {
                    throw new ApplicationException("读卡数据失败!不能写卡!");
                }
                string str2 = r_string.ToString();
                if (str2.Length > 7)
                {
                    str2 = str2.Substring(0, 7);
                }
                byte[] buffer2 = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
                // The card passes in two cases. Either its id region contains the fixed pattern
                // and oldpass is empty or FFFFFF, or the region reads CYDEVO and oldpass has six
                // characters. Example: a pattern card with a six-character oldpass other than
                // FFFFFF fails.
                if ((str2.ToString().IndexOf(Encoding.Default.GetString(buffer2)) < 0) || ((oldpass != "") && (oldpass != "FFFFFF")))
                {
                    if ((str2.ToString() != "CYDEVO") || (oldpass.Length != 6))
                    {
                        if ((str2.ToString() == "CYDEVO") && (oldpass.Length == 0))
                        {
                            // The CYDEVO case with no configured code gets its own message. All
                            // other mismatches share the message below.
                            throw new ApplicationException("未在后台数据库中设置IC卡标识，请设置后再继续！");
                        }
                        throw new ApplicationException("已发卡或是不合法卡！请换卡");
                    }
                }
                if (rsct_4442(icdev, out counter) < 0)
                {
                    throw new ApplicationException("读密码计数器失败!不能写卡!");
                }
                if ((counter < 3) && (this.mCurrentInfo != null))
                {
                    DialogResult result = this.mCurrentInfo("你的IC卡操作密码尝试次数只有" + counter + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？");
                    if (result == DialogResult.No)
                    {
                        ic_exit(icdev);
                        return false;
                    }
                }
                // An empty code falls back to FFFFFF for the verification step.
                if (oldpass.Length == 0)
                {
                    oldpass = "FFFFFF";
                }
                // Verifies with oldpass, then writes the fixed new code, then writes the marker at
                // 0x80. Each step runs only after the previous one has succeeded.
                r_string = new StringBuilder();
                r_string.Append(oldpass);
                StringBuilder hex = new StringBuilder();
                asc_hex(r_string, hex, 3);
                byte[] p_string = Encoding.Default.GetBytes(hex.ToString());
                short checkStatus = csc_4442(icdev, 3, p_string);
                if (checkStatus != 0)
                {
                    throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确");
                }
                r_string.Remove(0, r_string.Length);
                r_string.Append("362438");
                hex.Remove(0, hex.Length);
                asc_hex(r_string, hex, 3);
                byte[] w_string = Encoding.Default.GetBytes(hex.ToString());
                int changeStatus = wsc_4442(icdev, 3, w_string);
                if (changeStatus != 0)
                {
                    throw new ApplicationException("改密码失败!");
                }
                r_string.Remove(0, r_string.Length);
                r_string.Append("CYDEVO");
                byte[] data = Encoding.Default.GetBytes(r_string.ToString() + "\0");
                if (swr_4442(icdev, 0x80, 7, data) != 0)
                {
                    throw new ApplicationException("写卡失败!");
                }
                return true;
            }
            catch (Exception exception)
            {
                // Every failure inside the try beeps before the exception is rethrown. The finally
                // closes the handle on all paths.
                dv_beep(icdev, 20);
                throw exception;
            }
            finally
            {
                ic_exit(icdev);
            }
        }

        public bool SetCardNumber(string cardId, int cardNum)
        {
            string str = cardId;
            if (this._PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }
            int icdev = auto_init(this._PortNum, this._BaudRate);
            try
            {
                if (icdev < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }
                // A declined prompt returns false without writing anything.
                if (!this.of_check_icrw_pass(icdev))
                {
                    ic_exit(icdev);
                    return false;
                }
                else
                {
                    StringBuilder r_string = new StringBuilder(32);
                    if (srd_4442(icdev, 0x20, 0x20, r_string) != 0)
                    {
                        throw new ApplicationException("读卡号失败!不能写卡!");
                    }
                    string source = r_string.ToString();
                    int index = source.IndexOf('\0');
                    if (index > 0)
                    {
                        source = source.Substring(0, index);
                    }
                    source = source.TrimEnd(new char[1]);
                    if (source.Length > 0x20)
                    {
                        source = source.Substring(0, 0x20);
                    }
                    source = RW_X86_MW_RF35LT_M1.Decrypt(source).Trim();
                    if (source.Length > 0)
                    {
                        source = source.Remove(source.Length - 1).Trim();
                    }
                    if (source != str)
                    {
                        dv_beep(icdev, 20);
                        ic_exit(icdev);
                        throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + source);
                    }
                    string s = cardNum.ToString();
                    s = s.PadRight(0x1f) + "/";
                    s = RW_X86_MW_RF35LT_M1.Encrypt(s);
                    byte[] bytes = Encoding.Default.GetBytes(s);
                    // Writes at offset 0x87, directly after the 7-byte marker field at 0x80. A
                    // non-zero status returns false rather than throwing.
                    if (swr_4442(icdev, 0x87, 0x20, bytes) != 0)
                    {
                        return false;
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception, including the id mismatch, becomes a false result, so callers see
                // only success or failure.
                string message = exception.Message;
                return false;
            }
            finally
            {
                // The beep and ic_exit run on every exit, success included.
                dv_beep(icdev, 20);
                ic_exit(icdev);
            }
            return true;
        }

        public override string ToString()
        {
            // Returns the fixed text SLE4442 whatever the device state.
            return "SLE4442";
        }
    }
}
