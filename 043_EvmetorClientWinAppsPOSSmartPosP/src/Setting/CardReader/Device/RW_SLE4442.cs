/*
 * Reads and writes SLE4442 memory cards through the native Mwic_32_0607 reader library, storing a
 * card ID, an operation password, a balance and a redeem count as fixed 32-byte encrypted records
 * at offsets 32, 64, 96 and 135. Init must run first, because it sets the zero-based port, baud
 * rate and configured key that every card operation depends on. Each public operation opens the
 * reader with auto_init, checks or converts the card's access key through getcardInfo or
 * of_check_icrw_pass, reads or writes its record, and then closes the reader with ic_exit. Records
 * are written as the value padded to 31 characters plus a '/' terminator, passed through Encrypt,
 * and read back by stripping NULs, running Decrypt and dropping that terminator. A seven-character
 * marker at offset 128 tells cards already issued by this code apart from new or foreign cards,
 * and the optional SetUserInfo callback is asked to confirm risky steps such as converting a card
 * or going on with a low retry counter.
 */
using Evmetor.Client.WinApps.POS.PrintDriver;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.CardReader.Device
{
    /// <summary>
    /// SLE4442及SLE4428卡COS名称叫SLE4442
    /// </summary>
    public class RW_SLE4442 : IReadWriter, IUserInfo
    {
        /// <summary>
        /// Confirmation callback that receives a message and returns a DialogResult; it is set by
        /// SetUserInfos, and while it is null every confirmation prompt is skipped and the
        /// operation goes on.
        /// </summary>
        private SetUserInfo mCurrentInfo;
        private readonly byte _LoadMode;

        #region 变量


        /// <summary>
        /// Opens the reader on a zero-based port at the given baud rate and returns a device
        /// handle; callers treat any negative result as failure.
        /// </summary>
        [DllImport("Mwic_32_0607", EntryPoint = "auto_init", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int auto_init(int port, int baud);
        /// <summary>
        /// Reads len bytes from card memory starting at offset into r_string; callers treat any
        /// nonzero return as a failed read.
        /// </summary>
        [DllImport("Mwic_32_0607", EntryPoint = "srd_4442")]
        public static extern int srd_4442(int icdev, short offset, short len, StringBuilder r_string);

        [DllImport("Mwic_32_0607", EntryPoint = "setsc_md", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int setsc_md(int icdev, int mode);
        [DllImport("Mwic_32_0607", EntryPoint = "get_status", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short get_status(int icdev, ref int state);
        /// <summary>
        /// Closes a device handle from auto_init; every public card operation calls it before
        /// returning or throwing.
        /// </summary>
        [DllImport("Mwic_32_0607", EntryPoint = "ic_exit", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int ic_exit(int icdev);
        [DllImport("Mwic_32_0607", EntryPoint = "dv_beep", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int dv_beep(int icdev, int time);//发出蜂鸣声
        /// <summary>
        /// Writes len bytes of data at the given card offset; a nonzero return means the write
        /// failed.
        /// </summary>
        [DllImport("Mwic_32_0607", EntryPoint = "swr_4442", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int swr_4442(int icdev, int offset, int len, byte[] data);
        /// <summary>
        /// Presents the 3-byte card access key for verification; it must succeed before protected
        /// writes, and a nonzero return means the key was rejected.
        /// </summary>
        [DllImport("Mwic_32_0607", EntryPoint = "csc_4442", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern short csc_4442(int icdev, int len, [MarshalAs(UnmanagedType.LPArray)] byte[] p_string);

        /// <summary>
        /// The le argument is the number of output bytes, so each call here turns six hex
        /// characters into three bytes.
        /// </summary>
        [DllImport("Mwic_32_0607", EntryPoint = "asc_hex", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short asc_hex(StringBuilder asc, StringBuilder hex, int le);//将ASC码转为HEX      
        /// <summary>
        /// Reads the card's remaining key-verification attempts into counter; a negative return is
        /// a failed read, and each caller asks for confirmation when fewer than 3 remain.
        /// </summary>
        [DllImport("Mwic_32_0607", EntryPoint = "rsct_4442", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int rsct_4442(int icdev, out int counter);
        /// <summary>
        /// Replaces the card access key with len new bytes; it is only called right after csc_4442
        /// has accepted the current key.
        /// </summary>
        [DllImport("Mwic_32_0607", EntryPoint = "wsc_4442", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int wsc_4442(int icdev, int len, [MarshalAs(UnmanagedType.LPArray)] byte[] w_string);
        /// <summary>
        /// Second import of the same swr_4442 entry point, marshalling the buffer explicitly as an
        /// LPArray.
        /// </summary>
        [DllImport("Mwic_32_0607", EntryPoint = "swr_4442", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int Swr_4442(int icdev, int offset, int len, [MarshalAs(UnmanagedType.LPArray)] byte[] w_string);
        #endregion
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        private IntPtr _hDev = RW_SLE4442.INVALID_HANDLE_VALUE;//端口对象
        /// <summary>
        /// Zero-based serial port for auto_init; -1 means not configured, and every card operation
        /// checks for it and throws before touching the reader.
        /// </summary>
        private short _PortNum = -1;
        /// <summary>
        /// Baud rate for auto_init; Init overwrites the 9600 default.
        /// </summary>
        private int _BaudRate = 9600;
        /// <summary>
        /// Configured key text as bytes, set by Init; SetIcrwPass decodes it and runs it through
        /// Decrypt before comparing it and presenting it to the card.
        /// </summary>
        private byte[] _DevRwPass;
        private readonly byte[] _KeyPassNull = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };

        ///<summary>
        ///初始化IC RW RST设备初始为空的状态
        /// </summary>
        public RW_SLE4442() { }

        #region IReadWriter 成员
        /// <summary>
        /// 初始化IC RW RST设备初始为空的状态
        /// </summary>
        /// <param name="port">设备通讯口:COM1……COMn;NONE-无效</param>
        /// <param name="baudrate">通讯波特率</param>
        /// <param name="devRwPass">读卡器访问加密卡的密钥，用以验证身份, 例如:FFFFFF</param>
        public void Init(string port, int baudrate, string devRwPass, int devRwPassType = 0)
        {

            // Any exception while parsing the settings, such as a port name shorter than three
            // characters, clears the port so that later card operations refuse to run.
            try
            {
                #region 确定通讯端口
                // An empty port or "NONE" turns the reader off without raising an error.
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    _PortNum = -1; return;
                }
                // The port is read from everything after the first three characters, so "COM3"
                // gives 3; text that does not parse as a number disables the port.
                if (!short.TryParse(port.Substring(3), out _PortNum)) { _PortNum = -1; return; }
                // Only COM1 to COM4 are accepted, and anything else disables the port.
                if (_PortNum < 1 || _PortNum > 4) { _PortNum = -1; return; }
                // The native library counts ports from zero, so COM3 is stored as 2.
                _PortNum--;
                #endregion

                #region 获取读卡器密码
                _BaudRate = baudrate;
                // Builds the key bytes with the system default encoding; a null key becomes an
                // empty array.
                _DevRwPass = Encoding.Default.GetBytes(devRwPass ?? "");
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    // Overwrites the first six bytes with each character cast straight to a byte,
                    // so for "FFFFFF" all six bytes are 0x46.
                    char[] strs = devRwPass.ToCharArray();
                    for (int i = 0; i < strs.Length && i < 6; i++)
                        _DevRwPass[i] = (byte)strs[i];
                }
                #endregion
            }
            catch (Exception ex)
            {
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + ex.Message);
            }

        }






        /// <summary>
        /// 制卡，制备新的空卡
        /// </summary>
        /// <param name="cardId">卡号；为空表示空卡</param>
        public void MakCard(string cardId)
        {

        }


        /// <summary>
        /// 读卡卡ID
        /// </summary>
        /// <returns>返回字符串表示的卡号-第三方卡号</returns>
        public string GetCardId()
        {
            // getcardInfo returns an open, key-verified handle or throws, and this method must
            // close it with ic_exit on every path.
            int icdev;//端口标号
            icdev = getcardInfo();

            StringBuilder p_data = new StringBuilder(32);
            // The card ID record is 32 bytes at offset 32.
            if (srd_4442(icdev, 32, 32, p_data) != 0)
            {
                dv_beep(icdev, 20);
                string ss = icdev.ToString() + ",读卡号失败!不能写卡!";
                ic_exit(icdev);
                throw new ApplicationException(ss);
            }
            string cardid = p_data.ToString();

            // A run of 24 unwritten 0xFF bytes, decoded with the default encoding, marks an ID
            // area that was never written.
            var tempdevrwpass = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            // An ID area that is unwritten or begins with the issued-card marker counts as blank
            // and yields an empty ID instead of decrypting garbage.
            if (cardid.IndexOf(Encoding.Default.GetString(tempdevrwpass)) >= 0
                || cardid.IndexOf("ISSSOFT") == 0)
            {
                //空卡 
                cardid = "";
            }
            int i;
            // Cuts at the first NUL; a NUL in position 0 is not cut here but is stripped by the
            // TrimEnd below only if every character after it is also NUL.
            i = cardid.IndexOf('\0');
            if (i > 0) cardid = cardid.Substring(0, i);
            cardid = cardid.TrimEnd('\0');
            if (cardid.Length > 32)
                cardid = cardid.Substring(0, 32);
            // Decrypt restores the padded value plus '/', Trim removes nothing inside that, Remove
            // drops the '/', and the last Trim drops the padding; for "A123" the stored record
            // holds "A123", 27 spaces and '/'.
            cardid = Decrypt(cardid).Trim();
            if (cardid.Length > 0)
                cardid = cardid.Remove(cardid.Length - 1);
            // Caps the result at 32 characters; an ID shorter than 32 comes back unchanged after
            // the trim.
            cardid = cardid.PadLeft(32).Substring(0, 32).Trim();
            ic_exit(icdev);
            return cardid;
        }

        /// <summary>
        /// 写卡ID
        /// </summary>
        /// <param name="cardId">字符串表示的卡号-第三方卡号</param>
        public void SetCardId(string cardId)
        {
            // The handle from getcardInfo has already passed the key check, which the card needs
            // before it accepts the write at offset 32.
            int icdev;//端口标号
            icdev = getcardInfo();
            // Pads to 31 and adds '/' so the record is exactly 32 characters before encryption; an
            // ID longer than 31 characters is kept whole, making the record longer than 32.
            String strTempData = cardId.PadRight(31) + "/";

            // Encrypt keeps the length, so the default encoding gives 32 bytes when every
            // character encodes to a single byte.
            strTempData = Encrypt(strTempData);
            byte[] byte_sendbuff = Encoding.Default.GetBytes(strTempData);
            int status;
            // Writes the encrypted ID over the 32-byte ID area that GetCardId reads.
            status = swr_4442(icdev, 32, 32, byte_sendbuff);
            if (status != 0)
            {
                dv_beep(icdev, 20);
                string ss = status.ToString() + ",";
                ic_exit(icdev);

                throw new ApplicationException(ss);
            }
            ic_exit(icdev);
        }

        /// <summary>
        /// 读卡操作密码
        /// </summary>
        /// <returns></returns>
        public string GetCardPass()
        {
            // getcardInfo opens and verifies the reader; this method closes it on both the success
            // and failure paths.
            int icdev;//端口标号
            icdev = getcardInfo();
            StringBuilder p_data = new StringBuilder(32);
            // The password record is 32 bytes at offset 64 and is decoded the same way as the ID
            // record.
            if (srd_4442(icdev, 64, 32, p_data) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读密码失败!");
            }
            string cardid = p_data.ToString();
            int i;
            i = cardid.IndexOf('\0');
            if (i > 0) cardid = cardid.Substring(0, i);
            cardid = cardid.TrimEnd('\0');
            if (cardid.Length > 32) cardid = cardid.Substring(0, 32);
            cardid = Decrypt(cardid).Trim();
            // Removes the '/' terminator that SetCardPass appended and then the padding before it.
            if (cardid.Length > 0) cardid = cardid.Remove(cardid.Length - 1).Trim();

            ic_exit(icdev);
            return cardid;
        }

        /// <summary>
        /// 密码写卡
        /// </summary>
        /// <param name="password"></param>
        /// <param name="cardId">字符串表示的卡号-第三方卡号</param>
        public void SetCardPass(string cardId, string password)
        {
            // getcardInfo opens and verifies the reader before the try block, so the finally below
            // closes it whatever happens inside.
            int icdev;//端口标号
            icdev = getcardInfo();



            // The password is written only after the ID on the card has been decoded and matches
            // cardId, so a swapped card is refused.
            try
            {
                //** 检查卡上的卡号是否正确 
                StringBuilder p_data = new StringBuilder(32);
                if (srd_4442(icdev, 32, 32, p_data) != 0)
                {
                    dv_beep(icdev, 20);
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }
                string tempCardId = p_data.ToString();

                // Decodes the ID record the same way GetCardId does, without its blank-card check.
                if (tempCardId.Length >= 32) tempCardId = tempCardId.Substring(0, 32);
                int j;
                j = tempCardId.IndexOf('\0');
                if (j > 0) tempCardId = tempCardId.Substring(0, j);
                tempCardId = tempCardId.TrimEnd('\0');
                if (tempCardId.Length > 32)
                    tempCardId = tempCardId.Substring(0, 32);
                tempCardId = Decrypt(tempCardId).Trim();
                if (tempCardId.Length > 0) tempCardId = tempCardId.Remove(tempCardId.Length - 1).Trim();

                // The comparison is exact and case-sensitive after trimming; a mismatch beeps and
                // reports the ID that was read after the '|' separator.
                if (tempCardId != cardId)
                {
                    dv_beep(icdev, 20);
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + tempCardId);
                }

                // Uses the same 31-character padding and '/' terminator as the other records, so
                // GetCardPass can decode it.
                string strData = password.PadRight(31) + "/";
                strData = Encrypt(strData);
                byte[] byte_sendbuff = Encoding.Default.GetBytes(strData.Trim());

                //**写卡

                int status;
                // Writes the encrypted password over the 32-byte area at offset 64.
                status = swr_4442(icdev, 64, 32, byte_sendbuff);
                if (status != 0)
                {
                    dv_beep(icdev, 20);
                    string ss = status.ToString() + ",";
                    throw new ApplicationException(ss);
                }
            }
            catch (Exception exp) { throw exp; }
            finally
            {

                // Closes the reader on every path, including the ID mismatch and a failed write.
                ic_exit(icdev);
            }
        }


        /// <summary>
        /// 读卡余额
        /// </summary>
        /// <returns></returns>
        public decimal GetCardAmt()
        {
            // getcardInfo opens and verifies the reader, and every path below closes it.
            int icdev;//端口标号
            icdev = getcardInfo();
            StringBuilder amt = new StringBuilder(32);
            // The balance record is 32 bytes at offset 96.
            if (srd_4442((short)icdev, 96, 32, amt) != 0)
            {
                dv_beep(icdev, 20);
                string ss = icdev.ToString() + ",读卡余额失败!";
                ic_exit(icdev);
                throw new ApplicationException(ss);
            }
            string cardamt = amt.ToString();
            int i;
            i = cardamt.IndexOf('\0');
            if (i > 0) cardamt = cardamt.Substring(0, i);
            cardamt = cardamt.TrimEnd('\0');
            if (cardamt.Length > 32)
                cardamt = cardamt.Substring(0, 32);
            cardamt = Decrypt(cardamt).Trim();
            // Drops the '/' terminator and then the padding, leaving the decimal text that
            // SetCardAmt wrote.
            if (cardamt.Length > 0) cardamt = cardamt.Remove(cardamt.Length - 1).Trim();
            decimal card_amt;
            // Text that is not a valid decimal, including a blank record, yields 0 and does not
            // throw.
            decimal.TryParse(cardamt, out card_amt);
            ic_exit(icdev);
            return card_amt;
        }


        /// <summary>
        /// 卡充值 cardid 卡号 amount 充值金额
        /// </summary>
        /// <param name="cardId">字符串表示的卡号-第三方卡号</param>
        /// <param name="amount"></param>
        public void SetCardAmt(string cardId, decimal amount)
        {
            // Opens and verifies the reader inline instead of calling getcardInfo, so a declined
            // confirmation returns quietly without an exception.
            string icId;
            decimal amt = amount;
            icId = cardId;
            string icrwpasswd = System.Text.Encoding.Default.GetString(_DevRwPass ?? new byte[0]);
            // Refuses to run until Init has configured a usable port.
            if (_PortNum < 0) { throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!"); }
            int icdev;//端口标号
            icdev = auto_init(_PortNum, _BaudRate);  //初始读写头
            if (icdev < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException(icdev.ToString() + ",初始读写器失败!");
            }
            // The key check can return false when the user declines converting the card or
            // continuing with a low retry counter; the balance is then left unchanged and no error
            // is raised.
            if (!of_check_icrw_pass(icdev))
            {
                ic_exit(icdev);
                return;
            }
            //** 检查卡上的卡号是否正确 
            StringBuilder p_data = new StringBuilder(32);
            // Reads and decodes the ID record so the top-up is written only to the card whose ID
            // matches cardId.
            if (srd_4442(icdev, 32, 32, p_data) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡号失败!不能写卡!");
            }
            icId = p_data.ToString();

            int i = icId.IndexOf('\0');
            if (i > 0) icId = icId.Substring(0, i);
            icId = icId.TrimEnd('\0');
            if (icId.Length > 32)
                icId = icId.Substring(0, 32);
            icId = Decrypt(icId).Trim();
            if (icId.Length > 0) icId = icId.Remove(icId.Length - 1).Trim();
            // A mismatch beeps, closes the reader and reports the ID that was read after the '|'
            // separator.
            if (icId != cardId)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + icId);
            }

            // The amount is stored as its decimal text, padded and terminated like every other
            // record, so GetCardAmt can parse it back.
            string Mdata = amt.ToString();
            Mdata = Mdata.PadRight(31) + "/";
            Mdata = Encrypt(Mdata);
            byte[] byte_sendbuff = Encoding.Default.GetBytes(Mdata);
            // Overwrites the balance record at offset 96 with the new value instead of adding to
            // it.
            if (swr_4442(icdev, 96, 32, byte_sendbuff) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("写余额失败!");
            }
            ic_exit(icdev);
        }

        /// <summary>
        /// 清卡 
        /// </summary>
        /// <param name="cardId">字符串表示的卡号-第三方卡号</param>
        public void BlankOut(string cardId)
        {
            // Clearing a card always throws NotSupportedException on this reader.
            throw new NotSupportedException();
        }
        /// <summary>
        /// 设置可写卡的用户密码
        /// </summary>
        /// <returns>true-设定成功 false-设定不成功</returns>
        public bool SetIcrwPass()
        {
            // Decodes the configured key bytes from Init; when Init never stored them, an empty
            // key is used.
            string str = System.Text.Encoding.Default.GetString(_DevRwPass ?? new byte[0]);
            if (_PortNum < 0) { throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!"); }
            // The reader is opened before the try block so the finally below always closes it,
            // even when the handle is negative.
            int icdev = auto_init(_PortNum, _BaudRate);
            try
            {
                // A negative handle means the reader could not be opened.
                if (icdev < 0) throw new ApplicationException("初始化读卡器接口失败!");
                str = str ?? "";
                // The stored key is run through Decrypt before use; an empty key stays empty.
                str = Decrypt(str);  //密码解密
                int t_SetConterCycleTime;
                StringBuilder p_data = new StringBuilder();
                // Reads the first 7 bytes of the ID area to tell a blank card from a written one.
                if (srd_4442(icdev, 32, 7, p_data) != 0)
                { throw new ApplicationException("读卡数据失败!不能写卡!"); }
                string buffer = p_data.ToString();
                // Only the first 7 characters take part in the checks below.
                if (buffer.Length > 7)
                    buffer = buffer.Substring(0, 7);

                // Six 0xFF bytes show that the start of the ID area was never written.
                byte[] tempdevrwpass = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
                // Goes on with no check when the ID area is blank and the configured key is empty
                // or "FFFFFF"; otherwise the card passes only if those 7 bytes equal the marker
                // and the key has exactly 6 characters.
                if (buffer.ToString().IndexOf(System.Text.Encoding.Default.GetString(tempdevrwpass)) < 0
                    || (str != "" && str != "FFFFFF"))
                {
                    // Marker in the ID area and a 6-character key is the one non-blank case that
                    // goes on.
                    if (buffer.ToString() == "ISSSOFT" && str.Length == 6)
                    {
                        //do nothing
                    }
                    else if (buffer.ToString() == "ISSSOFT" && str.Length == 0)
                    {
                        // Marker in the ID area but no configured key is refused with a request to
                        // set the card key first.
                        throw new ApplicationException("未在后台数据库中设置IC卡标识，请设置后再继续！");
                    }
                    else
                    {
                        // Any other written card is treated as already issued or not usable and is
                        // refused.
                        throw new ApplicationException("已发卡或是不合法卡！请换卡");
                    }
                }
                // Reads the retry counter before presenting any key, since every rejected key
                // attempt uses one up.
                if (rsct_4442(icdev, out t_SetConterCycleTime) < 0)
                { throw new ApplicationException("读密码计数器失败!不能写卡!"); }
                // With fewer than 3 attempts left, the user may decline through the callback; the
                // reader is closed and false is returned.
                if (t_SetConterCycleTime < 3 && mCurrentInfo != null
                    && mCurrentInfo("你的IC卡操作密码尝试次数只有" + t_SetConterCycleTime.ToString() + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
                { ic_exit(icdev); return false; }
                // An empty key is presented as "FFFFFF".
                if (str.Length == 0) str = "FFFFFF";
                StringBuilder l_SetConterCycleTime = new StringBuilder();
                l_SetConterCycleTime.Append(str);
                StringBuilder u_SetConterCycleTime = new StringBuilder();
                // Turns the six hex characters of the key into the 3 bytes that csc_4442 checks.
                asc_hex(l_SetConterCycleTime, u_SetConterCycleTime, 3);
                byte[] newpasswdbuffer = System.Text.Encoding.Default.GetBytes(u_SetConterCycleTime.ToString());
                // Presents the current key; a rejection stops the issue before the key or the
                // marker changes.
                if (csc_4442(icdev, 3, newpasswdbuffer) != 0)
                { throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确"); }
                l_SetConterCycleTime.Remove(0, l_SetConterCycleTime.Length);
                // Sets the card key to the fixed value "362438", which of_check_icrw_pass presents
                // on every later operation.
                l_SetConterCycleTime.Append("362438");
                u_SetConterCycleTime.Remove(0, u_SetConterCycleTime.Length);
                asc_hex(l_SetConterCycleTime, u_SetConterCycleTime, 3);
                byte[] newpasswdbuffer1 = System.Text.Encoding.Default.GetBytes(u_SetConterCycleTime.ToString());
                // wsc_4442 replaces the key only after csc_4442 above has accepted the old one.
                if (wsc_4442(icdev, 3, newpasswdbuffer1) != 0) { throw new ApplicationException("改密码失败!"); }
                p_data.Remove(0, p_data.Length);
                // Writes the marker to offset 128 so of_check_icrw_pass recognises the card as
                // issued from now on.
                p_data.Append("ISSSOFT");
                byte[] bResetBuffer = System.Text.Encoding.Default.GetBytes(p_data.ToString());
                if (swr_4442(icdev, 128, 7, bResetBuffer) != 0)
                { throw new ApplicationException("写卡失败!"); }
            }
            catch (Exception exp) { dv_beep(icdev, 20); throw exp; }
            finally { ic_exit(icdev); }
            // Reached only when the key verify, key change and marker write have all succeeded.
            return true;
        }
        /// <summary>
        /// Stores the confirmation callback used by the key-check and card-issue prompts; passing
        /// null turns the prompts off.
        /// </summary>
        public void SetUserInfos(SetUserInfo CurrentInfo)
        {
            mCurrentInfo = CurrentInfo;
        }




        /// <summary>
        /// 在卡上设置可兑换次数
        /// </summary>
        /// <param name="cardId">不明功能</param>
        /// <param name="cardNum">指定的兑换次数</param>
        /// <returns>true-设定成功 false-设定不成功</returns>
        public bool SetCardNumber(string cardId, int cardNum)
        {
            // Opens the reader inline like SetCardAmt, and the finally block below beeps and
            // closes it on every path, success included.
            string icId = cardId;
            if (_PortNum < 0) { throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!"); }
            int icdev;//端口标号
            icdev = auto_init(_PortNum, _BaudRate);
            try
            {
                if (icdev < 0) throw new ApplicationException("初始化读卡器接口失败!");
                // A declined confirmation returns false without writing.
                if (!of_check_icrw_pass(icdev))
                {
                    ic_exit(icdev);
                    return false;
                }
                //** 检查卡上的卡号是否正确 

                StringBuilder p_data = new StringBuilder(32);
                // The count is written only after the ID on the card matches cardId.
                if (srd_4442(icdev, 32, 32, p_data) != 0)
                {
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }
                icId = p_data.ToString();

                int i = icId.IndexOf('\0');
                if (i > 0) icId = icId.Substring(0, i);
                icId = icId.TrimEnd('\0');
                if (icId.Length > 32)
                    icId = icId.Substring(0, 32);
                icId = Decrypt(icId).Trim();
                if (icId.Length > 0) icId = icId.Remove(icId.Length - 1).Trim();
                if (icId != cardId)
                {
                    dv_beep(icdev, 20);
                    ic_exit(icdev);
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + icId);
                }

                // The count is stored as decimal text with the usual padding and '/' terminator.
                string Mdata = cardNum.ToString();
                Mdata = Mdata.PadRight(31) + "/";
                Mdata = Encrypt(Mdata);
                byte[] byte_sendbuff = Encoding.Default.GetBytes(Mdata);
                // The count record starts at offset 135, right after the 7-byte marker at offset
                // 128.
                if (swr_4442(icdev, 135, 32, byte_sendbuff) != 0)
                {
                    // A failed write returns false instead of throwing.
                    return false;
                }
            }
            catch (Exception) { throw; }
            finally { dv_beep(icdev, 20); ic_exit(icdev); }
            return true;
        }
        /// <summary>
        /// Returns the fixed reader type name.
        /// </summary>
        public override string ToString()
        {
            return "SLE4442";
        }
        #endregion


        /// <summary>
        /// 获取通讯口标记,初始读写器及钱包访问密钥,并校验密钥
        /// </summary>
        /// <returns></returns>
        private int getcardInfo()
        {
            // Throws until Init has set a usable port.
            if (_PortNum < 0) { throw new ApplicationException("读写器参数未初始!"); }
            int icdev = -1;
            // The returned handle stays open for the caller, who must close it with ic_exit.
            icdev = auto_init(_PortNum, _BaudRate);
            if (icdev < 0) { ic_exit(icdev); throw new ApplicationException(icdev.ToString() + ",初始读写器失败!"); }
            // The card must pass the key check or be converted; when the user declines, this
            // throws instead of returning false.
            if (!of_check_icrw_pass(icdev)) { ic_exit(icdev); throw new ApplicationException(icdev.ToString() + ",初始读写器失败!"); }
            return icdev;
        }
        /// <summary>
        /// 检查读写器操作的密码
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        private bool of_check_icrw_pass(int icdev)
        {
            // Reads the 7-byte marker at offset 128 to choose between the normal key check and
            // converting the card.
            StringBuilder p_data = new StringBuilder();
            if (srd_4442(icdev, 128, 7, p_data) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            string buffer = p_data.ToString();
            if (buffer.Length > 7)
                buffer = buffer.Substring(0, 7);

            // A card without the marker is offered for conversion only when a callback is set;
            // with no callback it falls through and is checked against the fixed key.
            if (buffer != "ISSSOFT" && mCurrentInfo != null)
            {

                if (mCurrentInfo("你的IC卡是新卡或是老版本系统发放的，如是老卡请确认是否将其转为当前系统发放的卡？~n注意：一经转换将不能再在原系统中使用，否则可能导致IC卡报废。~n是否继续？") == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
                // On success the conversion leaves the reader open, verified under the new key, so
                // the caller can go on with its read or write.
                return of_convert_icrw_pass(icdev);
            }
            int t_SetConterCycleTime;
            // Reads the retry counter first, because presenting a wrong key uses one attempt.
            if (rsct_4442(icdev, out t_SetConterCycleTime) < 0)
            {
                ic_exit(icdev); throw new ApplicationException("读密码计数器失败!");
            }
            if (t_SetConterCycleTime < 3 && mCurrentInfo != null
                && mCurrentInfo("你的IC卡操作密码尝试次数只有" + t_SetConterCycleTime.ToString() + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
            { ic_exit(icdev); return false; }
            StringBuilder l_SetConterCycleTime = new StringBuilder();
            // Issued cards are verified with the fixed key that SetIcrwPass and
            // of_convert_icrw_pass set.
            l_SetConterCycleTime.Append("362438");
            StringBuilder u_SetConterCycleTime = new StringBuilder();
            asc_hex(l_SetConterCycleTime, u_SetConterCycleTime, 3);
            byte[] newpasswdbuffer = System.Text.Encoding.Default.GetBytes(u_SetConterCycleTime.ToString());
            // A rejected key throws after closing the reader; success leaves the handle open for
            // the caller.
            if (csc_4442(icdev, 3, newpasswdbuffer) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 非法卡!");
            }
            return true;
        }
        /// <summary>
        /// Converts a written card that has no marker: it verifies the default key "FFFFFF",
        /// changes it to the fixed key, and writes the marker.
        /// </summary>
        private bool of_convert_icrw_pass(int icdev)
        {
            StringBuilder p_data = new StringBuilder();
            if (srd_4442(icdev, 128, 7, p_data) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            string buffer = p_data.ToString();
            if (buffer.Length > 7)
                buffer = buffer.Substring(0, 7);

            // Re-checks the marker and refuses cards that are already converted.
            if (buffer == "ISSSOFT")
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("这已经是当前系统发放的卡，无需转换，请换卡！");
            }
            p_data.Remove(0, p_data.Length);
            // Reads the first 7 bytes of the ID area to refuse blank cards, which have nothing to
            // convert.
            if (srd_4442(icdev, 32, 7, p_data) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            string cardid = p_data.ToString();
            if (cardid.Length > 7)
                cardid = cardid.Substring(0, 7);
            // Seven 0xFF bytes mean the ID area was never written.
            byte[] tempdevrwpass = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            if (cardid.ToString().IndexOf(System.Text.Encoding.Default.GetString(tempdevrwpass)) >= 0
                || cardid.ToString().IndexOf("ISSSOFT") == 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("空卡不能转换，请换卡！");
            }
            // The retry counter is checked and confirmed before the default key is presented.
            int t_SetConterCycleTime;
            if (rsct_4442(icdev, out t_SetConterCycleTime) < 0)
            {
                ic_exit(icdev); throw new ApplicationException("读密码计数器失败!");
            }
            if (t_SetConterCycleTime < 3 &&
                mCurrentInfo != null && mCurrentInfo("你的IC卡操作密码尝试次数只有" + t_SetConterCycleTime.ToString() + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
            { ic_exit(icdev); return false; }
            StringBuilder l_SetConterCycleTime = new StringBuilder();
            // Only cards still using the default key can be converted; any other key is rejected
            // by csc_4442.
            l_SetConterCycleTime.Append("FFFFFF");
            StringBuilder u_SetConterCycleTime = new StringBuilder();
            asc_hex(l_SetConterCycleTime, u_SetConterCycleTime, 3);
            byte[] newpasswdbuffer = System.Text.Encoding.Default.GetBytes(u_SetConterCycleTime.ToString());
            if (csc_4442(icdev, 3, newpasswdbuffer) != 0)
            { ic_exit(icdev); throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确!"); }
            l_SetConterCycleTime.Remove(0, l_SetConterCycleTime.Length);
            // Sets the same fixed key that of_check_icrw_pass presents later.
            l_SetConterCycleTime.Append("362438");
            u_SetConterCycleTime.Remove(0, u_SetConterCycleTime.Length);
            asc_hex(l_SetConterCycleTime, u_SetConterCycleTime, 3);
            byte[] newpasswdbuffer1 = System.Text.Encoding.Default.GetBytes(u_SetConterCycleTime.ToString());
            if (wsc_4442(icdev, 3, newpasswdbuffer1) != 0)
            { ic_exit(icdev); throw new ApplicationException("改密码失败!"); }
            p_data.Remove(0, p_data.Length);
            p_data.Append("ISSSOFT");
            byte[] bResetBuffer = System.Text.Encoding.Default.GetBytes(p_data.ToString());
            // Writing the marker finishes the conversion, so later checks take the normal path.
            if (swr_4442(icdev, 128, 7, bResetBuffer) != 0)
            { ic_exit(icdev); throw new ApplicationException("写卡失败!"); }

            // Returns with the reader still open and verified; the caller closes it.
            return true;
        }

        /// <summary>
        /// Reverses the characters and then shifts each one by (length - i - 3) * 2; for "ab" the
        /// reversed "ba" becomes '`' (shift -2) and ']' (shift -4). Decrypt reverses this only for
        /// a string of the same length, and a shifted code below zero or above 65535 makes
        /// Convert.ToChar throw an OverflowException.
        /// </summary>
        private static string Encrypt(string source)
        {
            // Empty input returns empty, so no shift is computed.
            if (source.Length == 0)
            {
                return "";
            }
            char[] cs = source.ToCharArray();

            //倒序
            for (int i = 0; i < cs.Length; i++)
            {
                // Swaps only the first half with the second, so an odd-length string keeps its
                // middle character in place.
                if (i <= cs.Length / 2 - 1)
                {
                    char t = cs[i];
                    cs[i] = cs[cs.Length - 1 - i];
                    cs[cs.Length - 1 - i] = t;
                }
            }

            StringBuilder strReturn = new StringBuilder();
            for (int i = 0; i < cs.Length; i++)
            {
                // For a 32-character record the shift goes from +58 at index 0 down to -4 at index
                // 31.
                char c = System.Convert.ToChar((System.Convert.ToInt32(cs[i]) + ((cs.Length - (i + 1) - 2) * 2)));
                strReturn.Append(c);
            }
            return strReturn.ToString();
        }

        /// <summary>
        /// Inverts Encrypt by subtracting the same position-based shift and then undoing the
        /// reversal; "`]" gives "ba" and then "ab".
        /// </summary>
        public static string Decrypt(string source)
        {
            if (source.Length == 0)
            {
                return "";
            }
            char[] cs = source.ToCharArray();
            int charcounts = cs.Length;

            //解密移位
            StringBuilder strTmp = new StringBuilder();
            for (int i = 0; i < charcounts; i++)
            {
                // Uses the encrypted length to work out the shifts, so a record that was cut short
                // by a NUL or truncation decodes to different characters.
                char c = System.Convert.ToChar((System.Convert.ToInt32(cs[i]) - ((charcounts - (i + 1) - 2) * 2)));
                strTmp.Append(c);
            }
            //还原倒序
            cs = strTmp.ToString().ToCharArray();
            // Undoes the reversal last, in the opposite order to Encrypt, which reverses first and
            // shifts second.
            for (int i = 0; i < cs.Length; i++)
            {
                if (i <= cs.Length / 2 - 1)
                {
                    char t = cs[i];
                    cs[i] = cs[cs.Length - 1 - i];
                    cs[cs.Length - 1 - i] = t;
                }
            }
            return new string(cs);
        }
    }
}
