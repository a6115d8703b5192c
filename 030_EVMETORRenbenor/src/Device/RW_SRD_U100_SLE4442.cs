/*
 * Stores a card id, password, balance and use count on an SLE4442 memory card through a native
 * reader library. Each reading or writing method opens the reader with ic_usbinit, presents the
 * card's security code (through getcardInfo and of_check_icrw_pass, or the same steps inline),
 * handles its data area and closes with ic_exit. The areas are at 32 (id), 64 (password), 96
 * (amount) and 135 (count), and a seven-character "ISSSOFT" marker at 128 flags an issued card.
 * Values are padded to 31 characters plus "/" and encrypted before writing; reads decrypt them and
 * drop the last character. Init must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EVMETOR.Hardware;
 

 
namespace EVMETOR.Renbenor.Device 
{
    public class RW_SRD_U100_SLE4442 : IReadWriter
    {
        #region 外部动态库
        //打开串口或USB口函数
        [DllImport("Libraries\\Mwic_32_0607.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int ic_init(Int16 poud, Int32 baud);

        [DllImport("Libraries\\Mwic_32_0607.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int ic_usbinit();

        //关闭串口或USB口函数
        [DllImport("Libraries\\Mwic_32_0607.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 ic_exit(Int32 icdev);

        //读写器型号检测
        [DllImport("Libraries\\Mwic_32_0607.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 srd_ver(Int32 icdev, Int32 len, byte[] ver);

        //取得读写器的状态
        [DllImport("Libraries\\Mwic_32_0607.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 get_status(Int32 icdev, ref Int16 number);

        //读写器蜂鸣器指示

        [DllImport("Libraries\\Mwic_32_0607.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 dv_beep(Int32 icdev, Int16 time);


        //检查SLE4442卡
        [DllImport("Libraries\\Mwic_32_0607.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 chk_4442(Int32 icdev);

        //读SLE4442卡密码错误计数器

        [DllImport("Libraries\\Mwic_32_0607.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 rsct_4442(Int32 icdev, out Int32 counter);

        //写SLE4442卡
        [DllImport("Libraries\\Mwic_32_0607.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 swr_4442(Int32 icdev, Int32 offset, Int32 len, byte[] w_string);

        //读SLE4442卡
        [DllImport("Libraries\\Mwic_32_0607.dll")]
        
        public static extern Int32 srd_4442(Int32 icdev, Int16 offset, Int16 len, StringBuilder r_string);

        //SLE442卡校验密码
        [DllImport("Libraries\\Mwic_32_0607.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 csc_4442(Int32 icdev, Int16 len, byte[] p_string);

        //SLE442卡修改密码
        [DllImport("Libraries\\Mwic_32_0607.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 wsc_4442(Int32 icdev, Int16 len, byte[] p_string);

        //SLE442卡读修改密码
        [DllImport("Libraries\\Mwic_32_0607.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rsc_4442(Int32 icdev, Int16 len, byte[] p_string);

        //ASC码转HEX码
        [DllImport("Libraries\\Mwic_32_0607.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 asc_hex(StringBuilder asc, StringBuilder hex, Int32 length);

        //HEX码转ASC码
        [DllImport("Libraries\\Mwic_32_0607.dll", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 hex_asc(byte[] hex, byte[] asc, Int32 length);



        //SAM卡通讯控制
        [DllImport("Libraries\\Mwic_32_0607.dll", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 sam_slt_reset(Int32 icdev, byte cardSet, ref Int16 len, byte[] receive_data);

        //发送SAM卡指令，将返回指令保存在缓冲区
        [DllImport("Libraries\\Mwic_32_0607.dll", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 sam_slt_protocol(Int32 icdev, byte CardType, Int16 sLen, byte[] send_cmd, ref Int16 rLen, byte[] receive_data);

        #endregion


        #region 委托
        /// <summary>
        /// Confirmation callback that takes a prompt and returns the user's answer. When it is null
        /// no prompt appears, so an unmarked card is never offered conversion and a low retry
        /// counter does not stop the operation.
        /// </summary>
        private SetUserInfo mCurrentInfo;
        /// <summary>
        /// 设置用户信息
        /// </summary>
        /// <param name="CurrentInfo"></param>
        public void SetUserInfos(SetUserInfo CurrentInfo)
        {
            this.mCurrentInfo = CurrentInfo;
        }
        #endregion

        #region 加密/解密
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="source">需要加密的字符串</param>
        /// <returns>加密后的字符串</returns>
        public static string Encrypt(string source)
        {
            // A null source throws on Length, and an empty one returns an empty string.
            if (source.Length == 0)
            {
                return "";
            }
            char[] charString = source.ToCharArray();

            // Swaps mirror positions for the first half only, which reverses the array; with an
            // odd length the middle character stays put.
            for (int i = 0; i < charString.Length; i++)
            {
                if (i <= charString.Length / 2 - 1)
                {
                    char temp = charString[i];
                    charString[i] = charString[(charString.Length - 1) - i];
                    charString[charString.Length - 1 - i] = temp;
                }
            }

            StringBuilder buider = new StringBuilder();
            for (int i = 0; i < charString.Length; i++)
            {
                // Each character is shifted by (length - i - 3) * 2, which turns negative for the
                // last two. Example: "abc" reverses to "cba", then shifts of 0, -2 and -4 give
                // "c`]". Convert.ToChar throws OverflowException if a result drops below zero.
                char c = Convert.ToChar(Convert.ToInt32(charString[i]) + ((charString.Length - (i + 1) - 2) * 2));
                buider.Append(c);
            }
            return buider.ToString();
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Decrypt(string source)
        {
            if (source.Length == 0)
            {
                return "";
            }

            char[] charString = source.ToCharArray();

            int length = charString.Length;

            StringBuilder builder = new StringBuilder();

            // Undoes the shift first and then the reversal, the reverse order of Encrypt: "c`]"
            // becomes "cba" and then "abc". A character code smaller than its shift throws
            // OverflowException.
            for (int i = 0; i < length; i++)
            {
                char sc = Convert.ToChar(Convert.ToInt32(charString[i]) - ((length - (i + 1) - 2) * 2));
                builder.Append(sc);
            }
            charString = builder.ToString().ToCharArray();
            for (int i = 0; i < charString.Length; i++)
            {
                if (i <= charString.Length / 2 - 1)
                {
                    char temp = charString[i];
                    charString[i] = charString[(charString.Length - 1) - i];
                    charString[charString.Length - 1 - i] = temp;
                }
            }
            return new string(charString);
        }
        #endregion

        #region 操作函数
        /// <summary>
        /// A value of -1 means not initialised, and the card operations refuse to run then. Init
        /// sets 1 to 4 for COM1 to COM4, or 1 for USB, but opening always goes through ic_usbinit,
        /// so the value serves only as that flag.
        /// </summary>
        short _PortNum = -1;
        Int32 _BaudRate = 9600;
        /// <summary>
        /// Six bytes that Init fills with 0xFF and then overwrites with the low bytes of the first
        /// six characters of devRwPass.
        /// </summary>
        byte[] _DevRwPass;
        readonly byte[] _KeyPassNull = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
        /// <summary>
        /// 接口参数初始化
        /// </summary>
        /// <param name="port">通讯端口 com1-com4</param>
        /// <param name="baudrate">波特率 默认9600</param>
        public void Init(string port, int baudrate, string devRwPass)
        {
            try
            {
                // A missing port or "NONE" is the only case that shows a message; the other
                // invalid ports below just leave _PortNum at -1 and return.
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    System.Windows.Forms.MessageBox.Show("请先设置读卡器的接口数据!");
                    _PortNum = -1;
                    return;
                }

                if (port != "USB")
                {
                    // Expects "COMn", so "COM3" parses to 3. Text shorter than three characters
                    // makes Substring throw, which the catch turns into an ApplicationException.
                    // The USB test is case-sensitive, so "usb" leaves an empty tail that fails to
                    // parse.
                    if (Int16.TryParse(port.Substring(3), out _PortNum) == false)
                    {
                        _PortNum = -1;
                        return;
                    }
                    else
                    {
                        if (_PortNum < 1 || _PortNum > 4)
                        {
                            _PortNum = -1;
                            return;
                        }
                    }
                }
                else
                    _PortNum = 1;

                _BaudRate = baudrate;
                _DevRwPass = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    char[] pass = devRwPass.ToCharArray();
                    // Example: "12" gives 0x31, 0x32, 0xFF, 0xFF, 0xFF, 0xFF. Characters past the
                    // sixth are ignored, and each char is cut to its low byte.
                    for (int i = 0; i < pass.Length && i < 6; i++)
                    {
                        _DevRwPass[i] = (byte)pass[i];
                    }
                }
            }
            catch (Exception exp)
            {
                // Any failure during parsing leaves the reader marked as not initialised before
                // the error is reported.
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + exp.Message);
            }
        }

        /// <summary>
        /// 读卡号
        /// </summary>
        /// <returns></returns>
        public string GetCardId()
        {

            // getcardInfo returns an open, verified handle, which this method must close on every
            // path.
            int icdev = getcardInfo();

            StringBuilder r_string = new StringBuilder(33);
            // Reads 32 bytes of the id area, starting at address 32.
            if (srd_4442(icdev, 32, 32, r_string) != 0)
            {
                dv_beep(icdev, 20);
                string retStr = icdev + ",读卡号失败!不能写卡!";
                ic_exit(icdev);
                throw new ApplicationException(retStr);
            }
            string cardID = r_string.ToString();
            byte[] emptyData = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            // A card whose id text contains what 24 0xFF bytes decode to, or starts with the
            // marker text, counts as blank and yields an empty id.
            if (cardID.IndexOf(System.Text.Encoding.Default.GetString(emptyData)) >= 0 || cardID.IndexOf("ISSSOFT") == 0)
            {
                cardID = "";
            }

            // Cuts at the first NUL. A NUL at index 0 is skipped here, and only trailing NULs are
            // trimmed on the next line.
            int idx = cardID.IndexOf('\0');
            if (idx > 0) cardID = cardID.Substring(0, idx);

            cardID = cardID.TrimEnd(new char[] { '\0' });

            if (cardID.Length > 32)
                cardID = cardID.Substring(0, 32);
            //解密
            cardID = RW_X86_MW_RF35LT_M1.Decrypt(cardID).Trim();
            // Drops the final character, the position where the writers put "/" before encrypting.
            if (cardID.Length > 0)
                cardID = cardID.Remove(cardID.Length - 1);
            //处理成32位长度
            cardID = cardID.PadLeft(32).Substring(0, 32).Trim();


            ic_exit(icdev);
            return cardID;
        }

        /// <summary>
        /// 获取读卡器信息
        /// </summary>
        /// <returns></returns>
        private int getcardInfo()
        {
            // Checked first, so nothing is opened before Init has succeeded.
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }

            int icdev = -1;
            // A negative handle means the reader could not be opened.
            icdev = ic_usbinit();
            if (icdev < 0)
            {
                ic_exit(icdev);
                string retStr = icdev + ",初始读写器失败!";
                throw new ApplicationException(retStr);
            }

            // A false result closes the handle and throws, so a caller only ever receives a
            // verified handle.
            if (of_check_icrw_pass(icdev) == false)
            {
                ic_exit(icdev);
                string retStr = icdev + ",初始读写器失败!";
                throw new ApplicationException(retStr);
            }

            // The caller owns this handle and must pass it to ic_exit.
            return icdev;
        }

        /// <summary>
        /// 校验密码
        /// </summary>
        private bool of_check_icrw_pass(int icdev)
        {
            StringBuilder strbuill = new StringBuilder();
            // The first seven bytes at address 128 hold the marker that is written when a card is
            // issued or converted.
            if (srd_4442(icdev, 128, 7, strbuill) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            string cardFlag = strbuill.ToString();
            if (cardFlag.Length > 7)
                cardFlag = cardFlag.Substring(0, 7);
            // When a callback is set, an unmarked card is treated as new or as coming from the old
            // system, and if the user agrees, conversion replaces the rest of this check.
            if (cardFlag != "ISSSOFT" && mCurrentInfo != null)//老卡信息转换
            {
                DialogResult result = mCurrentInfo("你的IC卡是新卡或是老版本系统发放的，如是老卡请确认是否将其转为当前系统发放的卡？~n注意：一经转换将不能再在原系统中使用，否则可能导致IC卡报废。~n是否继续？");
                if (result == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
                // Returns the conversion result directly, so a converted card skips the counter
                // and code checks below; conversion has already presented the old code and set the
                // new one.
                return of_convert_icrw_pass(icdev); //老卡转换
            }

            //校验密码计数器
            int counter = 0;
            // The counter holds the remaining attempts at presenting the security code. A value
            // below 3 points to failed attempts elsewhere, and the user may stop before another
            // try.
            if (rsct_4442(icdev, out counter) < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读密码计数器失败!");
            }
            if (counter < 3)
            {
                if (mCurrentInfo != null && mCurrentInfo("你的IC卡操作密码尝试次数只有" + counter + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
            } 

            StringBuilder asc = new StringBuilder();
            asc.Append("362438"); //默认的读写器密码

            StringBuilder hex = new StringBuilder();
            asc_hex(asc, hex, 3);
            // AscToBytes turns the six hex digits into three bytes, so "362438" becomes 0x36,
            // 0x24, 0x38, which csc_4442 presents as the card's security code.
            byte[] pwd = AscToBytes(asc.ToString());

            // A mismatch closes the handle before throwing, so each error path in this method
            // leaves the reader closed.
            if (csc_4442(icdev, 3, pwd) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 非法卡!");
            }
            return true;
        }

        /// <summary>
        /// 校验老的密码，并修改新的密码
        /// </summary>
        private bool of_convert_icrw_pass(int icdev)
        {
            StringBuilder strbuill = new StringBuilder();
            if (srd_4442(icdev, 128, 7, strbuill) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            string s = strbuill.ToString();
            if (s.Length > 7)
                s = s.Substring(0, 7);
            // Refuses a card that already carries the marker at 128.
            if (s == "ISSSOFT")
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("这已经是当前系统发放的卡，无需转换，请换卡！");
            }
            // Clears the buffer so the next read does not append to the marker text.
            strbuill.Remove(0, strbuill.Length);
            //读卡号
            if (srd_4442(icdev, 32, 7, strbuill) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            s = strbuill.ToString();
            if (s.Length > 7)
                s = s.Substring(0, 7);
            byte[] nulPass = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            // Reads seven bytes of the id area, where 0xFF text or text starting with the marker
            // means no id was ever written, so there is nothing to convert.
            if (s.ToString().IndexOf(System.Text.Encoding.Default.GetString(nulPass)) >= 0 || s.ToString().IndexOf("ISSSOFT") == 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("空卡不能转换，请换卡！");
            }

            //检验密码计数器
            int counter = 0;
            if (rsct_4442(icdev, out counter) < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读密码计数器失败!");
            }
            if (counter < 3)
            {
                if (mCurrentInfo != null && mCurrentInfo("你的IC卡操作密码尝试次数只有" + counter + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
            }

            StringBuilder asc = new StringBuilder();
            // An old card is expected to still use the code 0xFF 0xFF 0xFF.
            asc.Append("FFFFFF"); //老密码

            StringBuilder hex = new StringBuilder();
            asc_hex(asc, hex, 3);
            byte[] pwd = AscToBytes(asc.ToString());

            if (csc_4442(icdev, 3, pwd) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确!");
            }

            //修改密码
            asc.Remove(0, asc.Length);
            asc.Append("362438"); //新密码
            hex.Remove(0, hex.Length);
            asc_hex(asc, hex, 3);
            byte[] pwd1 = AscToBytes(asc.ToString());
            // Changes the code to 0x36 0x24 0x38, the same bytes that of_check_icrw_pass presents.
            if (wsc_4442(icdev, 3, pwd1) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("改密码失败!");
            }

            strbuill.Remove(0, strbuill.Length);
            strbuill.Append("ISSSOFT");
            // The marker is written last. A card whose code change failed therefore still lacks it
            // and is offered conversion again, instead of being checked against a code it does not
            // have.
            byte[] Data1 = System.Text.Encoding.Default.GetBytes(strbuill.ToString());
            //写标识数据
            if (swr_4442(icdev, 128, 7, Data1) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("写卡失败!");
            }
            return true;
        }

        private static byte[] AscToBytes(string asc)
        {
            // Reads pairs of hex digits. An odd trailing digit is ignored, and a non-hex pair
            // throws FormatException.
            byte[] bytes = new byte[asc.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(asc.Substring(i * 2, 2), 16);
            return bytes;
        }

        /// <summary>
        /// 写卡号
        /// </summary>
        /// <param name="cardId"></param>
        public void SetCardId(string cardId)
        {
            int icdev = getcardInfo();

            // The id is padded to 31 characters and ends with "/", giving 32 characters of plain
            // text. An id longer than 31 stays longer, but only a length of 32 is passed to the
            // write.
            string ss = cardId.PadRight(31) + "/";
            ss = RW_X86_MW_RF35LT_M1.Encrypt(ss);
            byte[] w_data = System.Text.Encoding.Default.GetBytes(ss);

            // Overwrites the id area without checking what it held before.
            int ret = swr_4442(icdev, 32, 32, w_data);
            if (ret != 0)
            {
                dv_beep(icdev, 20);
                string retStr = ret + ",";
                ic_exit(icdev);
                throw new ApplicationException(retStr);
            }
            ic_exit(icdev);
        }

        /// <summary>
        /// 读密码
        /// </summary>
        /// <returns></returns>
        public string GetCardPass()
        {
            int icdev = getcardInfo();

            StringBuilder r_string = new StringBuilder(33);
            // Uses the same decoding as GetCardId, applied to the password area at 64, but without
            // the blank-card test.
            if (srd_4442(icdev, 64, 32, r_string) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读密码失败!");
            }

            string cardInputPass = r_string.ToString();
            int idx = cardInputPass.IndexOf('\0');
            if (idx > 0) cardInputPass = cardInputPass.Substring(0, idx);
            cardInputPass = cardInputPass.TrimEnd(new char[] { '\0' });

            if (cardInputPass.Length > 32)
                cardInputPass = cardInputPass.Substring(0, 32);
            //解密
            cardInputPass = RW_X86_MW_RF35LT_M1.Decrypt(cardInputPass).Trim();
            if (cardInputPass.Length > 0)
                cardInputPass = cardInputPass.Remove(cardInputPass.Length - 1).Trim();

            ic_exit(icdev);
            return cardInputPass;
        }

        /// <summary>
        /// 写密码
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        public void SetCardPass(string cardId, string password)
        {
            int icdev = getcardInfo();
            // The try/finally closes the handle on every path, so the throws inside do not call
            // ic_exit themselves.
            try
            {
                //读卡号
                StringBuilder r_string = new StringBuilder(33);
                if (srd_4442(icdev, 32, 32, r_string) != 0)
                {
                    dv_beep(icdev, 20);
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }
                string cardID = r_string.ToString();
                if (cardID.Length >= 32)
                    cardID = cardID.Substring(0, 32);
                int idx = cardID.IndexOf('\0');
                if (idx > 0) cardID = cardID.Substring(0, idx);
                cardID = cardID.TrimEnd(new char[] { '\0' });

                if (cardID.Length > 32)
                    cardID = cardID.Substring(0, 32);
                //解密
                cardID = RW_X86_MW_RF35LT_M1.Decrypt(cardID).Trim();
                if (cardID.Length > 0)
                    cardID = cardID.Remove(cardID.Length - 1).Trim();
                // The password is written only when the id decoded from the card equals cardId
                // exactly, including case.
                if (cardID != cardId)
                {
                    dv_beep(icdev, 20);
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + cardID);
                }


                //加密
                var encryptstr = password.PadRight(31) + "/";
                // Uses the same 31-characters-plus-"/" layout as the id and goes to the password
                // area at 64.
                encryptstr = RW_X86_MW_RF35LT_M1.Encrypt(encryptstr);
                //写数据
                byte[] w_data = System.Text.Encoding.Default.GetBytes(encryptstr.Trim());
                int ret = swr_4442(icdev, 64, 32, w_data);
                if (ret != 0)
                {
                    dv_beep(icdev, 20);
                    string retStr = ret + ",";
                    throw new ApplicationException(retStr);
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                ic_exit(icdev);
            }
        }

        /// <summary>
        /// 读取金额
        /// </summary>
        /// <returns></returns>
        public decimal GetCardAmt()
        {

            int icdev = getcardInfo();

            StringBuilder r_string = new StringBuilder(33);
            if (srd_4442(icdev, 96, 32, r_string) != 0)
            {
                dv_beep(icdev, 20);
                string retStr = icdev + ",读卡余额失败!";
                ic_exit(icdev);
                throw new ApplicationException(retStr);
            }

            string Amt = r_string.ToString();
          
            int idx = Amt.IndexOf('\0');
            if (idx > 0) Amt = Amt.Substring(0, idx);

            Amt = Amt.TrimEnd(new char[] { '\0' });

            if (Amt.Length > 32)
                Amt = Amt.Substring(0, 32);
            //解密
            Amt = RW_X86_MW_RF35LT_M1.Decrypt(Amt).Trim();
            if (Amt.Length > 0)
                Amt = Amt.Remove(Amt.Length - 1).Trim();

            decimal dAmt;
            // An unreadable or blank amount leaves dAmt at 0 instead of throwing. Parsing uses the
            // current culture, the same one decimal.ToString uses in SetCardAmt on this machine.
            decimal.TryParse(Amt, out dAmt);

            ic_exit(icdev);
            return dAmt;
        }

        /// <summary>
        /// 写金额
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public void SetCardAmt(string cardId, decimal amount)
        {
            string CardID;
            decimal Amt = amount;
            CardID = cardId;
            string _DevRwPass = System.Text.Encoding.Default.GetString(this._DevRwPass ?? new byte[0]);

            // Repeats getcardInfo's steps inline, except that a declined confirmation returns
            // silently instead of throwing.
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }
            int icdev = -1;

            icdev = ic_usbinit();
            if (icdev < 0)
            {
                ic_exit(icdev);
                string retStr = icdev + ",初始读写器失败!";
                throw new ApplicationException(retStr);
            }

            if (of_check_icrw_pass(icdev) == false)
            {
                ic_exit(icdev);
                return;
            }

            //读卡号

            StringBuilder r_string = new StringBuilder(33);
            if (srd_4442(icdev, 32, 32, r_string) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡号失败!不能写卡!");
            }
            string cardID = r_string.ToString();
            int idx = cardID.IndexOf('\0');
            if (idx > 0) cardID = cardID.Substring(0, idx);
            cardID = cardID.TrimEnd(new char[] { '\0' });

            if (cardID.Length > 32)
                cardID = cardID.Substring(0, 32);
            //解密
            cardID = RW_X86_MW_RF35LT_M1.Decrypt(cardID).Trim();
            if (cardID.Length > 0)
                cardID = cardID.Remove(cardID.Length - 1).Trim();

            // The balance is written only to the card whose decoded id equals cardId.
            if (cardID != CardID)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + cardID);
            }

            //写余额

            //加密
            string s = Amt.ToString();
            // Example: 12.50m becomes "12.50", padded to 31 characters plus "/", which makes 32
            // characters before encryption.
            s = s.PadRight(31) + "/";

            s = RW_X86_MW_RF35LT_M1.Encrypt(s);

            byte[] w_data = System.Text.Encoding.Default.GetBytes(s);
            if (swr_4442(icdev, 96, 32, w_data) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("写卡失败!");
            }
            ic_exit(icdev);
        }

        /// <summary>
        /// 表卡数据
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public void BlankOut(string cardId)
        { }

        /// <summary>
        /// 写卡密码
        /// </summary>
        /// <returns></returns>
        public bool SetIcrwPass()
        {
            string _DevRwPass = System.Text.Encoding.Default.GetString(this._DevRwPass ?? new byte[0]);
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }
            
            int icdev = ic_usbinit();
            try
            {
                
                if (icdev < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }
                _DevRwPass = _DevRwPass ?? "";
                // The configured code bytes are decoded with Encoding.Default and then passed
                // through this class's Decrypt.
                _DevRwPass = Decrypt(_DevRwPass);
 

                StringBuilder strbuill = new StringBuilder();
                // Reads seven bytes from the id area at 32 to decide whether the card may be
                // issued.
                if (srd_4442(icdev, 32, 7, strbuill) != 0)
                {
                    throw new ApplicationException("读卡数据失败!不能写卡!");
                }
                string cardFlag = strbuill.ToString();
                if (cardFlag.Length > 7)
                    cardFlag = cardFlag.Substring(0, 7);
                // Issuing goes ahead when those bytes contain the 0xFF text and the setting is
                // empty or equals the decrypted 0xFF text, which is what Init leaves when given no
                // password. It also goes ahead when the bytes read "ISSSOFT" and the setting has
                // six characters. "ISSSOFT" with an empty setting asks for the database setting,
                // and any other card is refused.
                if (
                    (cardFlag.ToString().IndexOf(System.Text.Encoding.Default.GetString(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff })) < 0)||
                    !((_DevRwPass == "")|| (_DevRwPass == Decrypt(System.Text.Encoding.Default.GetString(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff }))))
                    )
                {
                    if( cardFlag.ToString() == "ISSSOFT" && _DevRwPass.Length==6)
                    {

                    }
                    else
                    {
                        if (cardFlag.ToString() == "ISSSOFT" && _DevRwPass.Length == 0)
                            throw new ApplicationException("未在后台数据库中设置IC卡标识，请设置后再继续！");
                        else throw new ApplicationException("已发卡或是不合法卡！请换卡");
                    }
                    

                }

                //检验密码计数器
                int counter = 0;
                if (rsct_4442(icdev, out counter) < 0)
                {
                    throw new ApplicationException("读密码计数器失败!不能写卡!");
                }
                if (counter < 3)
                {
                    if (mCurrentInfo != null && mCurrentInfo("你的IC卡操作密码尝试次数只有" + counter + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
                    {
                        ic_exit(icdev);
                        return false;
                    }
                }

                // An empty setting falls back to FFFFFF, the code a blank card is expected to
                // have. Any other setting must be hex digits, or AscToBytes throws
                // FormatException.
                if (_DevRwPass.Length == 0)
                    _DevRwPass = "FFFFFF";//新密码

                StringBuilder asc = new StringBuilder();
                asc.Append(_DevRwPass); //老密码

                StringBuilder hex = new StringBuilder();
                asc_hex(asc, hex, 3);
                byte[] pwd = AscToBytes(asc.ToString());
                if (csc_4442(icdev, 3, pwd) != 0)
                {
                    throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确");
                }

                asc.Remove(0, asc.Length);
                asc.Append("362438");//默认密码
                //修改密码
                hex.Remove(0, hex.Length);
                asc_hex(asc, hex, 3);
                byte[] pwd1 = AscToBytes(asc.ToString());
                // Replaces the card's code with 0x36 0x24 0x38, the bytes that every later
                // of_check_icrw_pass presents.
                if (wsc_4442(icdev, 3, pwd1) != 0)
                {
                    throw new ApplicationException("改密码失败!");
                }

                // The marker is written after the code change, in the same order as
                // of_convert_icrw_pass.
                strbuill.Remove(0, strbuill.Length);
                strbuill.Append("ISSSOFT");
                byte[] Data = System.Text.Encoding.Default.GetBytes(strbuill.ToString());
                //写标识数据
                if (swr_4442(icdev, 128, 7, Data) != 0)
                {
                    throw new ApplicationException("写卡失败!");
                }
                return true;
            }
            catch (Exception exp)
            {
                // Beeps and closes the handle on failure before rethrowing; the finally below
                // closes it on the success and declined paths too.
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw exp;
            }
            finally
            {
                ic_exit(icdev);
            }
        }

        /// <summary>
        /// 写卡次数
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public bool SetCardNumber(string cardId, int cardNum)
        {
            string CardID = cardId;

            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }
            int icdev = ic_usbinit();
            try
            {
                if (icdev < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }
                // Runs the full verification, including the conversion prompt for an unmarked
                // card.
                if (of_check_icrw_pass(icdev) == false)
                {
                    ic_exit(icdev);
                    return false;
                }
                //读卡号
                StringBuilder r_string = new StringBuilder(33);
                if (srd_4442(icdev, 32, 32, r_string) != 0)
                {
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }
                string cardID = r_string.ToString();
                int idx = cardID.IndexOf('\0');
                if (idx > 0) cardID = cardID.Substring(0, idx);
                cardID = cardID.TrimEnd(new char[] { '\0' });

                if (cardID.Length > 32)
                    cardID = cardID.Substring(0, 32);
                //解密
                cardID = RW_X86_MW_RF35LT_M1.Decrypt(cardID).Trim();
                if (cardID.Length > 0)
                    cardID = cardID.Remove(cardID.Length - 1).Trim();

                // The count is written only to the card whose decoded id matches cardId.
                if (cardID != CardID)
                {
                    dv_beep(icdev, 20);
                    ic_exit(icdev);
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + cardID);
                }

                //写次数
                string s = cardNum.ToString();
                // Example: 5 becomes "5", padded to 31 characters plus "/" before encryption.
                s = s.PadRight(31) + "/";
                s = RW_X86_MW_RF35LT_M1.Encrypt(s);
                byte[] w_data = System.Text.Encoding.Default.GetBytes(s);


                // The count area starts at 135, directly after the seven marker bytes at 128 to
                // 134.
                if(swr_4442(icdev, 135, 32, w_data) != 0)
                {
                    // A failed write returns false instead of throwing, and the finally still
                    // beeps and closes the handle.
                    return false;
                }

            }
            catch(Exception exp)
            {
                string emsg = exp.Message;
                throw;
            }
            finally 
            {
                // Beeps on every exit, success included, and then closes the handle.
                dv_beep(icdev, 20);
                ic_exit(icdev);

            }
            return true;
        } 

        /// <summary>
        /// 制卡
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public void MakCard(string cardId)
        { }

        #endregion
    }
}
