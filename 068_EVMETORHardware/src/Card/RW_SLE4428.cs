/*
 * Drives a serial SLE4428 memory-card reader through the MWIC_32 native library. It issues cards
 * and reads and writes an encrypted card id, password, amount and a numeric value, each held at a
 * fixed card offset. Init must run first: it turns a port name like "COM2" into a zero-based port
 * number and keeps the baud rate and reader password, and the card operations refuse to start
 * while the port is unset. Each card operation opens its own handle with auto_init, checks the
 * card (often through of_check_icrw_pass, which may convert an unmarked card to the "3624" code
 * and "ISSSOFT" marker), does its work and releases the handle with ic_exit. Text fields are
 * padded to 31 characters plus "/", encrypted with SIEncrypt and written as 32 bytes; reads cut
 * the raw text, decrypt it and drop the last character.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Core.Utils;

namespace EVMETOR.Hardware.Card
{
    /// <summary>
    /// Keeps no device handle open between calls, so each public card method opens and closes its
    /// own handle, but all of them need Init to have set a valid port first.
    /// </summary>
    public class RW_SLE4428:ICardReader,IUserInfo
    {
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        //读写设备句柄
        private IntPtr _hDev = INVALID_HANDLE_VALUE;
        /// <summary>
        /// Zero-based port passed to auto_init; -1 means Init was not called, rejected the port, or
        /// failed, and the card operations throw while it is negative.
        /// </summary>
        private short _PortNum = -1;
        /// <summary>
        /// Baud rate handed to auto_init; it stays 9600 until Init replaces it.
        /// </summary>
        private int _BaudRate = 9600;
        /// <summary>
        /// Reader password bytes set by Init, starting from the six bytes of "FFFFFF". It is null
        /// before Init, which is why SetCardAmt and SetIcrwPass fall back to an empty array.
        /// </summary>
        private byte[] _DevRwPass;
        private readonly byte[] _KeyPassNull = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };

        /// <summary>
        /// Optional confirmation callback returning a DialogResult. When it is null, every prompt
        /// is skipped: low-counter warnings are passed over, and of_check_icrw_pass does not offer
        /// to convert an unmarked card but goes straight to verifying it.
        /// </summary>
        private SetUserInfo mCurrentInfo = null;

        /// <summary>
        /// 初始化读写器
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        [DllImport("Libraries\\MWIC_32.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int auto_init(int port, int baud);
        /// <summary>
        /// 读卡器 
        /// </summary>
        [DllImport("Libraries\\MWIC_32.dll")]
        public static extern int srd_4428(int icdev, short offset, short len, System.Text.StringBuilder r_string);


        /// <summary>
        /// 设置串行卡为逻辑加密卡
        /// </summary>
        [DllImport("Libraries\\MWIC_32.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int setsc_md(int icdev, int mode);

        /// <summary>
        /// 获取状态
        /// </summary>
        [DllImport("Libraries\\MWIC_32.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short get_status(int icdev, ref int state);

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        [DllImport("Libraries\\MWIC_32.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int ic_exit(int icdev);

        /// <summary>
        /// Sounds the reader; called with 20 on several card failure paths and unconditionally in
        /// SetCardNumber's finally block.
        /// </summary>
        [DllImport("Libraries\\MWIC_32.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int dv_beep(int icdev, Int32 time);

        /// <summary>
        /// sle4428写卡
        /// </summary>
        /// <param name="icdev"></param>
        /// <param name="offset"></param>
        /// <param name="len"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        [DllImport("Libraries\\MWIC_32.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int swr_4428(int icdev, int offset, int len, byte[] data);
     
        #region 声明本系统所用函数
        /// <summary>
        /// Presents the card's security code; callers pass length 2 with bytes taken from asc_hex
        /// output and treat any nonzero return as a rejected code.
        /// </summary>
        [DllImport("Libraries\\MWIC_32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern short csc_4428(int icdev, int len, [MarshalAs(UnmanagedType.LPArray)] byte[] p_string);
        /// <summary>
        /// Callers give it four ASCII characters in asc with length 2, then send the text left in
        /// hex as the code bytes to csc_4428 or wsc_4428.
        /// </summary>
        [DllImport("Libraries\\MWIC_32.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short asc_hex(StringBuilder asc, StringBuilder hex, Int32 le);
        /// <summary>
        /// Fills counter with the remaining password-attempt count; a negative return is treated as
        /// a read failure, and callers warn through mCurrentInfo when the count is below 8.
        /// </summary>
        [DllImport("Libraries\\MWIC_32.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int rsct_4428(int icdev, out int counter);
        /// <summary>
        /// 打开天线
        /// </summary>
        [DllImport("Libraries\\MWIC_32.dll")]
        public static extern int turn_on(int icdev);
        /// <summary>
        /// 关闭天线
        /// </summary>
        [DllImport("Libraries\\MWIC_32.dll")]
        public static extern int turn_off(int icdev);
        /// <summary>
        /// 写密码
        /// </summary>
        [DllImport("Libraries\\MWIC_32.dll")]
        public static extern int wsc_4428(int icdev, int len, [MarshalAs(UnmanagedType.LPArray)]byte[] w_string);
        /// <summary>
        /// 写卡
        /// </summary>
        [DllImport("Libraries\\MWIC_32.dll")]
        public static extern int swr_4428(Int64 icdev, int offset, int len, StringBuilder w_string);
        #endregion

        /// <summary>
        /// Full display name of the reader model; ToString returns the shorter "SLE4428" instead.
        /// </summary>
        public string Name { get { return "明华澳汉SLE4428"; } }

        /// <summary>
        /// Stores the callback used by of_check_icrw_pass, of_convert_icrw_pass and SetIcrwPass;
        /// passing null turns their prompts off.
        /// </summary>
        public void SetUserInfos(SetUserInfo CurrentInfo)
        {
            mCurrentInfo = CurrentInfo;
        }

        /// <summary>
        /// 初始化读写器
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baudrate"></param>
        /// <param name="devRwPass"></param>
        public void Init(string port, int baudrate, string devRwPass)
        {
            try
            {
                // A missing port, or "NONE" in any case, leaves the reader unconfigured without an
                // error, so later card calls throw.
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    _PortNum = -1;
                    return;
                }
                // Drops the first three characters, so "COM3" parses as 3. A name shorter than
                // three characters makes Substring throw, which the catch turns into an
                // ApplicationException; a non-numeric tail just leaves the port unset.
                if (!short.TryParse(port.Substring(3), out _PortNum))
                {
                    _PortNum = -1;
                    return;
                }
                // Only ports 1 to 4 are accepted.
                if (_PortNum < 1 || _PortNum > 4)
                {
                    _PortNum = -1;
                    return;
                }
                // Stored zero-based for auto_init, so "COM3" becomes 2.
                _PortNum -= 1;
                _BaudRate = baudrate;

                this._DevRwPass = Encoding.Default.GetBytes("FFFFFF");
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    char[] tpwd = devRwPass.ToCharArray();
                    // Copies at most six characters and keeps the rest of the default, so "AB"
                    // gives the bytes of "ABFFFF". The cast keeps only the low byte of each
                    // character.
                    for (int i = 0; i < tpwd.Length && i < 6; i++)
                    {
                        _DevRwPass[i] = (byte)tpwd[i];
                    }
                }
            }
            catch (Exception ex)
            {
                // Marks the reader unconfigured before reporting, so a half-applied Init cannot be
                // used by later calls.
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!" + "\r\n\r\n" + ex.Message);
            }                       
        }

        /// <summary>
        /// 写卡钥
        /// </summary>
        /// <param name="cardId">卡号[15]</param>
        public void MakCard(string cardId)
        {
            
        }

        /// <summary>
        /// 读取加密卡号
        /// </summary>
        /// <param name="defautpass"></param>
        /// <returns></returns>
        public string GetCardId(string defautpass="")
        {
            // Opens the device and checks the card; from here every path must release the handle
            // with ic_exit.
            var icdev = getcardInfo();

            // Capacity 33 for the 32 characters read from offset 32.
            StringBuilder info = new StringBuilder(33);
            if (srd_4428(icdev, 32, 32, info) != 0)
            {
                dv_beep(icdev, 20);
                string errstr = icdev.ToString() + ",读卡号失败!不能写卡!";
                ic_exit(icdev);
                throw new ApplicationException(errstr);
            }

            string cardid = info.ToString();
            byte[] blank = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff,
                                      0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            // A field holding 24 consecutive 0xFF characters, or one starting with "ISSSOFT", is
            // treated as having no card id.
            if ((cardid.IndexOf(Encoding.Default.GetString(blank)) >= 0) || ((cardid).IndexOf("ISSSOFT") == 0))
            {
                cardid = "";
            }
            // Cuts at the first NUL unless it is the very first character; a leading NUL is left
            // for TrimEnd, which only removes NULs at the end.
            int ip =  cardid.IndexOf('\0');//cardNumStr.IndexOf（）表示是否有空行
            if (ip > 0)
            {
                cardid = cardid.Substring(0, ip);
            }
            cardid = cardid.TrimEnd('\0');
            if (cardid.Length >= 32)
            {
                cardid = cardid.Substring(0, 32);
            }
            // The text is capped at 32 characters to match the 32-byte field SetCardId writes. The
            // character removed afterwards is the slot where SetCardId appends "/" before
            // encrypting.
            cardid = SIEncrypt.pbDecrypt(cardid);
            if (cardid.Length > 0)
            {
                cardid = cardid.Remove(cardid.Length - 1);//去掉最后一位
            }

            // For results of 32 characters or fewer this only trims spaces, removing the
            // PadRight(31) padding; longer results keep their first 32 characters. Example: if
            // decryption returns the written text, "A12" stored as "A12" plus 28 spaces and "/"
            // reads back as "A12".
            cardid = cardid.PadLeft(32).Substring(0, 32).Trim();//用“ ”填充到32位
            ic_exit(icdev);
            return cardid;
        }



        /// <summary>
        /// Always throws NotImplementedException for this reader.
        /// </summary>
        public string GetCardId_UnEncrypted(string defautpass = "")
        {
            throw new NotImplementedException(Name + "：当前不支持此操作");
        }

        /// <summary>
        /// Shared opening step for the get and set methods: it requires a port from Init, opens the
        /// device and runs of_check_icrw_pass. On success the caller owns the returned handle and
        /// must call ic_exit; on any failure here the handle is released before throwing.
        /// </summary>
        private int getcardInfo()
        {
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }
            int icdev = -1;
           
            //打开明华读卡器
            icdev = auto_init(_PortNum, _BaudRate);
            // 初始化设备
            if (icdev < 0)
            {  
                // auto_init reports failure as a negative value, which is passed to ic_exit as is
                // and shown in the message.
                ic_exit(icdev);
                throw new ApplicationException(icdev.ToString() + ",初始读写器失败!");
            }
            // A false result means the user declined a prompt; it is reported with the same
            // message as an open failure.
            if (!of_check_icrw_pass(icdev))
            {
                ic_exit(icdev);
                throw new ApplicationException(icdev.ToString() + ",初始读写器失败!");
            }
            return icdev;
        }
        /// <summary>
        /// Reads the 7-byte marker at offset 128. An unmarked card with a callback set is offered
        /// for conversion; otherwise the attempt counter is checked and the card must accept the
        /// "3624" code. Returns false only when the user declines, and read or check failures
        /// release the handle and throw.
        /// </summary>
        private bool of_check_icrw_pass(int icdev)
        {
            StringBuilder cver = new StringBuilder();
            if (srd_4428((int)icdev, 128, 7, cver) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");            
            }

            string strVer = cver.ToString();
            // Only the first seven characters are compared, so anything read after the marker does
            // not matter.
            if (strVer.Length > 7)
            {
                strVer = strVer.Substring(0, 7);
            }

            // With no callback, an unmarked card is not converted and goes on to the "3624" check
            // below.
            if (strVer != "ISSSOFT" && mCurrentInfo != null)
            {
                if (mCurrentInfo("你的IC卡是新卡或是老版本系统发放的，如是老卡请确认是否将其转为当前系统发放的卡？~n" +
                "注意：一经转换将不能再在原系统中使用，否则可能导致IC卡报废。~n是否继续？") == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
                // A completed conversion has already verified and changed the code, so the counter
                // check and verification below are skipped.
                return of_convert_icrw_pass(icdev);
            }

            int i;//看操作密码尝试过几次
            if (rsct_4428(icdev, out i) < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读密码计数器失败!");
            }
            // Fewer than 8 remaining attempts points to earlier wrong codes; the user may stop
            // here before another code check is tried.
            if (i < 8 && mCurrentInfo != null && mCurrentInfo("你的IC卡操作密码尝试次数只有" + i.ToString() + "次,少于正常的8次。" + "可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
            {
                ic_exit(icdev);
                return false;
            }

            // On this path the card must already use "3624"; a rejected code releases the handle
            // and throws.
            StringBuilder scPasswordAsc = new StringBuilder();
            scPasswordAsc.Append("3624");
            StringBuilder scPasswordHex = new StringBuilder();
            asc_hex(scPasswordAsc, scPasswordHex, 2);
            byte[] bdata = Encoding.Default.GetBytes(scPasswordHex.ToString());
            if (csc_4428((int)icdev, 2, bdata) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 非法卡!");
            }
            return true;
        }

        /// <summary>
        /// Moves a card from the "FFFF" code to this system's. It refuses cards already marked or
        /// with a blank card id area, checks the attempt counter, verifies "FFFF", writes "3624" as
        /// the new code and last writes the "ISSSOFT" marker at offset 128. Because the marker
        /// comes last, a failed code change leaves the card unmarked, so it is offered for
        /// conversion again next time.
        /// </summary>
        private bool of_convert_icrw_pass(int icdev)
        {
            StringBuilder detectVer = new StringBuilder();
            if (srd_4428(icdev, 128, 7, detectVer) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            // A second check of the marker; the trimmed compare also matches a marker read with
            // surrounding spaces.
            if (detectVer.ToString().Trim() == "ISSSOFT")//检测是否已经发过的系统卡,如果是不需要转换
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("这已经是当前系统发放的卡，无需转换，请换卡！");
            }
           
            detectVer.Remove(0, detectVer.Length);
            // Reads the first seven bytes of the card id area at offset 32 to tell a blank card
            // from an old one.
            if (srd_4428((int)icdev, 32, 7, detectVer) != 0) //重读
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            byte[] blank = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            // Seven 0xFF characters anywhere, or text starting with "ISSSOFT", count as blank and
            // are refused.
            if (
              ((detectVer.ToString()).IndexOf(Encoding.Default.GetString(blank)) >= 0) ||
              ((detectVer.ToString()).IndexOf("ISSSOFT") == 0))
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("空卡不能转换，请换卡！");
            }


            int i;//看操作密码尝试过几次
            if (rsct_4428(icdev, out i) < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读密码计数器失败!");
            }
            if (i < 8 && mCurrentInfo != null && mCurrentInfo("你的IC卡操作密码尝试次数只有" + i.ToString() + "次,少于正常的8次。"
                + "可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
            {
                ic_exit(icdev);
                return false;
            }



            //验证老密码
            StringBuilder deviceScPasswordAsc = new StringBuilder();
            deviceScPasswordAsc.Append("FFFF");
            StringBuilder deviceScPasswordHex = new StringBuilder();
            asc_hex(deviceScPasswordAsc, deviceScPasswordHex, 2);
            byte[] dsdata = Encoding.Default.GetBytes(deviceScPasswordHex.ToString());
            // The current code must be verified before wsc_4428, since the card only takes a code
            // change after that.
            if (csc_4428((int)icdev, 2, dsdata) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确!");
            }

            //改密码
            deviceScPasswordAsc.Remove(0, deviceScPasswordAsc.Length);
            deviceScPasswordAsc.Append("3624");
            deviceScPasswordHex.Remove(0, deviceScPasswordHex.Length);
            asc_hex(deviceScPasswordAsc, deviceScPasswordHex, 2);
            byte[] dbdata = Encoding.Default.GetBytes(deviceScPasswordHex.ToString());

            if (wsc_4428((int)icdev, 2, dbdata) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("改密码失败!");
            }

            //写版本号
            detectVer.Remove(0, detectVer.Length);
            detectVer.Append("ISSSOFT");
            byte[] swdata = Encoding.Default.GetBytes(detectVer.ToString());
            // Writes the seven marker bytes at offset 128 that of_check_icrw_pass looks for; on
            // success the handle stays open for the caller.
            if (swr_4428((int)icdev, 128, 7, swdata) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("写卡失败!");
            }

            return true;
        }

        /// <summary>
        /// Writes the card id into the 32-byte field at offset 32 after the card check. Example:
        /// "12345" becomes "12345", 26 spaces and "/", 32 characters, before encryption. The handle
        /// is released on both success and failure.
        /// </summary>
        public void SetCardId(string cardId)
        {
            var icdev = getcardInfo();
            
            //组织写入的数据格式，31个字符(0-30)加一个结束符(31)
            string str = cardId.PadRight(31) + "/";
            str = SIEncrypt.pbEncrypt(str);
            byte[] strdata = Encoding.Default.GetBytes(str);
            //写用户卡号[15]
            int rph = swr_4428(icdev, 32, 32, strdata);
            if (rph != 0)
            {
                dv_beep(icdev, 20);
                string errstr = rph.ToString() + ",";
                ic_exit(icdev);
                throw new ApplicationException(errstr);
            }
            ic_exit(icdev);
        }

        /// <summary>
        /// 密码读密码
        /// </summary>
        /// <returns></returns>
        public string GetCardPass()
        {
            // Reads the field at offset 64 written by SetCardPass and returns it through the same
            // cut, decrypt, drop-last-character and trim steps as GetCardId, without the
            // blank-card test.
            var icdev = getcardInfo();

            //读数据口令
            StringBuilder realData = new StringBuilder(33);
            if (srd_4428(icdev, 64, 32, realData) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读密码失败!");
            }

            //原读出字段
            string cipherData = realData.ToString();

            int ip = cipherData.IndexOf('\0');//cardNumStr.IndexOf（）表示是否有空行
            if (ip > 0)
            {
                cipherData = cipherData.Substring(0, ip);
            }
            cipherData = cipherData.TrimEnd('\0');
            if (cipherData.Length > 32)
            {
                cipherData = cipherData.Substring(0, 32);
            }
            //读密码这里的解密方法必须和卡号的解密方法相同
            cipherData = SIEncrypt.pbDecrypt(cipherData);

            if (cipherData.Length > 0)
            {
                cipherData = cipherData.Remove(cipherData.Length - 1);//去掉最后一位
            }

            cipherData = cipherData.PadLeft(32).Substring(0, 32).Trim();//用“ ”填充到32位

            ic_exit(icdev);
            return cipherData;
        }

        /// <summary>
        /// 设置密码
        /// </summary>
        /// <param name="cardId">卡号[15]</param>
        /// <param name="password"></param>
        public void SetCardPass(string cardId, string password)
        {
            // Confirms the card belongs to cardId before writing. The compare is exact and
            // case-sensitive, so cardId must match the form GetCardId returns.
            var icdev = getcardInfo();

            //验证卡号
            StringBuilder _CardNo = new StringBuilder(33);
            if (srd_4428(icdev, 32, 32, _CardNo) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡号失败!不能写卡!");
            }


            //原读出字段
            string cardid = _CardNo.ToString();
            if (cardid.Length >= 32)
            {
                cardid = cardid.Substring(0, 32);
            }
            int ip = cardid.IndexOf('\0');//cardNumStr.IndexOf（）表示是否有空行
            if (ip > 0)
            {
                cardid = cardid.Substring(0, ip);
            }
            cardid = cardid.TrimEnd('\0');
            if (cardid.Length > 32)
            {
                cardid = cardid.Substring(0, 32);
            }
            // Unlike GetCardId, the decrypted text is trimmed before its last character is
            // removed, and there is no blank-card test.
            cardid = SIEncrypt.pbDecrypt(cardid).Trim();

            if (cardid.Length > 0)
            {
                cardid = cardid.Remove(cardid.Length - 1);//去掉最后一位
            }

            cardid = cardid.PadLeft(32).Substring(0, 32).Trim();//用“ ”填充到32位
            if (cardid != cardId)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                // The id read from the card follows "p|" in the message.
                throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!p|" + cardid);
            }


            // Same 31-plus-"/" layout as the card id, written as 32 bytes at offset 64.
            password = password.PadRight(31) + "/";
            password = SIEncrypt.pbEncrypt(password);            
            //写用户密码[15]
            byte[] encPassword=Encoding.Default.GetBytes(password); 
            int rph = swr_4428(icdev, 64,32, encPassword);
            if (rph != 0)
            {
                dv_beep(icdev, 20);
                string errstr = rph.ToString() + ",";
                ic_exit(icdev);
                throw new ApplicationException(errstr);
            }

            ic_exit(icdev);
        }
        /// <summary>
        /// 读卡面值
        /// </summary>
        public decimal GetCardAmt()
        {
            // Reads the 32-byte field at offset 96 written by SetCardAmt.
            var icdev = getcardInfo();

            StringBuilder _lpMoney = new StringBuilder(33);
            if (srd_4428((short)icdev, 96, 32, _lpMoney) != 0)
            {
                dv_beep(icdev, 20);
                String errstr = icdev.ToString() + ",读卡余额失败!";
                ic_exit(icdev);
                throw new ApplicationException(errstr);
            }

            string cipherAmt = _lpMoney.ToString();

            int ip = cipherAmt.IndexOf('\0');//cardNumStr.IndexOf（）表示是否有空行
            if (ip > 0)
            {
                cipherAmt = cipherAmt.Substring(0, ip);
            }
            cipherAmt = cipherAmt.TrimEnd('\0');
            if (cipherAmt.Length > 32)
            {
                cipherAmt = cipherAmt.Substring(0, 32);
            }

            cipherAmt = SIEncrypt.pbDecrypt(cipherAmt);

            if (cipherAmt.Length > 0)
            {
                // Trimming after the last character is removed keeps the padding spaces away from
                // the parser.
                cipherAmt = cipherAmt.Remove(cipherAmt.Length - 1).Trim();//去掉最后一位
            }

            decimal rdamt;
            // A failed parse, including an empty field, leaves rdamt at 0, so a blank or
            // unreadable amount reads as 0 instead of throwing. Parsing uses the current culture,
            // as does the ToString in SetCardAmt.
            decimal.TryParse(cipherAmt, out rdamt);
            ic_exit(icdev);
            return rdamt;
        }
        /// <summary>
        /// 写面值
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="amount"></param>
        public void SetCardAmt(string cardId, decimal amount)
        {
            // Opens and checks the card with the same steps as getcardInfo, written inline, but a
            // declined check is reported as a cancelled write. It then confirms the card id and
            // writes the amount at offset 96.
            decimal _Amt = amount;
            string _CardId = cardId;
            string _TestStr;
            string _Amts;

            //密钥
            string _DevRwStrPass = Encoding.Default.GetString(_DevRwPass ?? new byte[0]);
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }
            int icdev = auto_init(_PortNum, _BaudRate);
            if (icdev < 0)
            {
                // 初始化设备失败
                ic_exit(icdev);
                throw new ApplicationException(icdev.ToString() + ",初始读写器失败!");
            }
            if (!of_check_icrw_pass(icdev))
            {
                ic_exit(icdev);
                throw new ApplicationException("IC卡校验已取消,未写卡!");
            }

            
            //验证卡号
            StringBuilder _CardNo = new StringBuilder(33);
            if (srd_4428(icdev, 32, 32, _CardNo) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡号失败!不能写卡!");
            }
            //原读出字段
            _TestStr = _CardNo.ToString();
            int ip = _TestStr.IndexOf('\0');//cardNumStr.IndexOf（）表示是否有空行
            if (ip > 0)
            {
                _TestStr = _TestStr.Substring(0, ip);
            }
            _TestStr = _TestStr.TrimEnd('\0');
            if (_TestStr.Length >= 32)
            {
                _TestStr = _TestStr.Substring(0, 32);
            }
            _TestStr = SIEncrypt.pbDecrypt(_TestStr);

            if (_TestStr.Length > 0)
            {
                // Trimmed after the last character is dropped; the compare below is exact against
                // cardId.
                _TestStr = _TestStr.Remove(_TestStr.Length - 1).Trim();//去掉最后一位
            }

            _TestStr = _TestStr.PadLeft(32).Substring(0, 32).Trim();//用“ ”填充到32位
            if (_TestStr != _CardId)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + _TestStr);
            }


            // decimal.ToString keeps the scale, so 12.50m is stored as "12.50" padded to 31
            // characters plus "/".
            _Amts = _Amt.ToString();
            _Amts = _Amts.PadRight(31) + "/";
            _Amts = SIEncrypt.pbEncrypt(_Amts);
            byte[] _SendDate = Encoding.Default.GetBytes(_Amts);
            int _State = swr_4428(icdev, 96, 32, _SendDate);
            if (_State != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("写卡余额失败!");
            }

            ic_exit(icdev);
            return;

        }
        /// <summary>
        /// 卡消号
        /// </summary>
        /// <param name="cardId">卡号</param>
        public void BlankOut(string cardId)
        {
            // Always throws NotImplementedException.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Issues a new card without of_check_icrw_pass. It decrypts the configured reader password
        /// and powers the card, then screens it: blank cards and, with a four-character password,
        /// "ISSSOFT" cards pass. It then verifies the current code, writes "3624" and writes the
        /// marker at offset 128. Every exit after auto_init runs the finally block, so the handle
        /// is released, and failures beep before rethrowing.
        /// </summary>
        public bool SetIcrwPass()
        {
            string strPassword = Encoding.Default.GetString(_DevRwPass ?? new byte[0]);

            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }
            int icdev = auto_init(_PortNum, _BaudRate);
            
            try
            {
                if (icdev < 0)
                {
                    // 初始化设备失败
                    throw new ApplicationException("初始化读卡器接口失败!");
                }
                strPassword = strPassword ?? "";
                // The stored reader password bytes are decrypted before use; an empty result later
                // falls back to "FFFF".
                strPassword = SIEncrypt.pbDecrypt(strPassword);
                            
                //上电
                if (turn_on(icdev) != 0)
                {
                    throw new ApplicationException("上电失败!");
                }

                StringBuilder detectVer = new StringBuilder();
                // Reads seven bytes of the card id area at offset 32, not the marker area at 128,
                // to judge whether the card is blank.
                if (srd_4428(icdev, 32, 7, detectVer) != 0)
                {
                    throw new ApplicationException("读卡数据失败!不能写卡!");
                }

                string strVer = detectVer.ToString();
                if (strVer.Length > 7)
                {
                    strVer = strVer.Substring(0, 7);
                }
                byte[] blank = new byte[] { 0xff, 0xff, 0xff, 0xff };
                // The card proceeds when the read holds four 0xFF characters and the password is
                // empty or "FFFF", or when the read is exactly "ISSSOFT" and the password has four
                // characters; every other card is rejected below.
                if (
                  ((detectVer.ToString()).IndexOf(Encoding.Default.GetString(blank)) < 0) ||
                  (((strPassword != "") && (strPassword != "FFFF"))))
                {

                    if (detectVer.ToString() != "ISSSOFT" || strPassword.Length != 4)
                    {
                        // An "ISSSOFT" card with no configured password gets its own message; any
                        // other rejected card gets the general one.
                        if (detectVer.ToString() == "ISSSOFT" && (strPassword.Length == 0 || strPassword == ""))
                        {
                            throw new ApplicationException("未在后台数据库中设置IC卡标识，请设置后再继续！");
                        }
                        throw new ApplicationException("已发卡或是不合法卡！请换卡");
                    }
                }

                int i;//看操作密码尝试过几次
                if (rsct_4428(icdev, out i) < 0)
                {
                    throw new ApplicationException("读密码计数器失败!不能写卡!");
                }
                // Declining returns false; the finally block still releases the handle.
                if (i < 8 && mCurrentInfo != null && mCurrentInfo("你的IC卡操作密码尝试次数只有" + i.ToString() + "次,少于正常的8次。"
                    + "可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }

                //验证老密码--这里卡应该是新卡,密码为FFFF
                if (strPassword.Length == 0)
                {
                    strPassword = "FFFF";
                }
                StringBuilder deviceScPasswordAsc = new StringBuilder();
                deviceScPasswordAsc.Append(strPassword);
                StringBuilder deviceScPasswordHex = new StringBuilder();
                asc_hex(deviceScPasswordAsc, deviceScPasswordHex, 2);
                byte[] dsdata = Encoding.Default.GetBytes(deviceScPasswordHex.ToString());
                // A rejected code stops before the change below; the message points to the card
                // identifier set in the database.
                if (csc_4428(icdev, 2, dsdata) != 0)
                {
                    throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确");
                }

                //改密码
                deviceScPasswordAsc.Remove(0, deviceScPasswordAsc.Length);
                deviceScPasswordAsc.Append("3624");
                deviceScPasswordHex.Remove(0, deviceScPasswordHex.Length);
                asc_hex(deviceScPasswordAsc, deviceScPasswordHex, 2);
                byte[] dbdata = Encoding.Default.GetBytes(deviceScPasswordHex.ToString());

                if (wsc_4428(icdev, 2, dbdata) != 0)
                {
                    throw new ApplicationException("改密码失败!");
                }
                //写版本号
                detectVer.Remove(0, detectVer.Length);
                detectVer.Append("ISSSOFT");
                byte[] swdata = Encoding.Default.GetBytes(detectVer.ToString());
                // The marker is written after the code change, so a failed code change leaves the
                // card without it.
                if (swr_4428(icdev, 128, 7, swdata) != 0)
                {
                    throw new ApplicationException("写卡失败!");
                }

                return true;
            }
            catch (Exception ex)
            {
                dv_beep(icdev, 20);
                throw ex;
            }
            finally
            {
                ic_exit(icdev);
            }
        }

        /// <summary>
        /// 写卡片折扣标识
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <param name="cardNum">卡片折扣</param>
        public bool SetCardNumber(string cardId, int cardNum)
        {

            // Checks the card like SetCardAmt, then writes cardNum in the same encrypted
            // 31-plus-"/" layout as 32 bytes from offset 135. Returns false when the user declines
            // the check or the write fails, and true after a successful write; other failures
            // throw.
            string _CardId = cardId;
            string _TestStr;
            string _Nums;

            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }

            // Everything after auto_init sits inside try/finally, so the finally block beeps and
            // calls ic_exit on every path, success included.
            int icdev = auto_init(_PortNum, _BaudRate);
            try
            {

                // 初始化设备失败
                if (icdev < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }

                if (!of_check_icrw_pass(icdev))
                {
                    ic_exit(icdev);
                    return false;
                }
                //验证卡号
                StringBuilder _CardNo = new StringBuilder(33);
                if (srd_4428(icdev, 32, 32, _CardNo) != 0)
                {
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }

                //原读出字段
                _TestStr = _CardNo.ToString();


                int ip = _TestStr.IndexOf('\0');//cardNumStr.IndexOf（）表示是否有空行
                if (ip > 0)
                {
                    _TestStr = _TestStr.Substring(0, ip);
                }
                _TestStr = _TestStr.TrimEnd('\0');
                if (_TestStr.Length >= 32)
                {
                    _TestStr = _TestStr.Substring(0, 32);
                }

                _TestStr = SIEncrypt.pbDecrypt(_TestStr);

                if (_TestStr.Length > 0)
                {
                    _TestStr = _TestStr.Remove(_TestStr.Length - 1);//去掉最后一位
                }

                _TestStr = _TestStr.PadLeft(32).Substring(0, 32).Trim();//用“ ”填充到32位
                if (_TestStr != _CardId)
                {
                    dv_beep(icdev, 20);
                    ic_exit(icdev);
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + _TestStr);
                }

                // Example: 15 is stored as "15", 29 spaces and "/" before encryption.
                _Nums = cardNum.ToString();
                _Nums = _Nums.PadRight(31) + "/";
                _Nums = SIEncrypt.pbEncrypt(_Nums);
                byte[] _SendDate = Encoding.Default.GetBytes(_Nums);
                // Offset 135 follows the seven marker bytes at 128 to 134.
                int _State = swr_4428(icdev, 135, 32, _SendDate);
                if (_State != 0)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
            }
            return true;
        }

        public override string ToString()
        {
            return "SLE4428";
        }


        /// <summary>
        /// Always throws NotImplementedException.
        /// </summary>
        public string GetZ7MemberNo(string defautpass = "")
        {
            throw new NotImplementedException();
        }
    }
}
