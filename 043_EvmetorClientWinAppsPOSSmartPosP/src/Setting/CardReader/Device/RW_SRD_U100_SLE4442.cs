/*
 * Reads and writes an SLE4442 memory card through the native reader library Mwic_32_0607.dll. The
 * card holds a card id, a password, a balance and a card number, each as a fixed 32-byte encrypted
 * text field. Init must run first to set the port and the reader password. The read and write
 * methods then open the reader with ic_usbinit, and all of them except SetIcrwPass go through
 * of_check_icrw_pass before touching the data. That check looks for the ISSSOFT marker at byte
 * 128, may convert an older card through of_convert_icrw_pass, and verifies the security code.
 * Values are written as value.PadRight(31) + '/' passed through Encrypt; readers cut at the first
 * NUL, run Decrypt and drop the trailing '/'. mCurrentInfo, when set, asks the user before risky
 * steps, and ic_exit releases the handle on the return and error paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.CardReader.Device
{
    /// <summary>
    /// Card memory layout used below: the id at bytes 32–63, the password at 64–95, the balance at
    /// 96–127, the seven-character ISSSOFT marker at 128–134, and the card number at 135–166.
    /// </summary>
    public class RW_SRD_U100_SLE4442 : IReadWriter
    {
        /// <summary>
        /// Callback set through SetUserInfos; its Invoke(message) result is compared with
        /// DialogResult.No. When it is null, every prompt is skipped and the code carries on as if
        /// the user had agreed.
        /// </summary>
        private SetUserInfo mCurrentInfo;
        #region -- const/static ..

        //卡初始化模式
        private readonly Byte _LoadMode;
        #endregion

        #region SRD_32_0612.dll
        /// <summary>
        /// Every entry point comes from the same native library. Return values are checked as 0 for
        /// success for reads, writes and code checks, and as negative for failure for ic_usbinit
        /// and rsct_4442.
        /// </summary>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "ic_init", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int ic_init(short poud, int baud);			//读卡器初始化

        /// <summary>
        /// 加载usb端口
        /// </summary>
        /// <returns></returns>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "ic_usbinit", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int ic_usbinit();

        /// <summary>
        /// Called with the handle from ic_usbinit to release the reader. Callers invoke it even
        /// when opening failed, passing the negative result.
        /// </summary>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "ic_exit", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short ic_exit(int icdev);			//读卡器退出
        /// <summary>
        /// Reads the device version string into ver, up to len bytes.
        /// </summary>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "srd_ver", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short srd_ver(int icdev, int len, byte[] ver);	//读取版本号

        /// <summary>
        /// Reads the device status into number.
        /// </summary>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "get_status", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short get_status(int icdev, ref short number);

        /// <summary>
        /// Sounds the buzzer. This class calls it with time 20 to signal a failed card operation
        /// before throwing or returning false.
        /// </summary>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "dv_beep", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short dv_beep(int icdev, short time);	//蜂鸣器

        /// <summary>
        /// 检查4442卡是否插入，返回-27表示卡插入
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "chk_4442", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short chk_4442(int icdev);

        /// <summary>
        /// 读卡密码计算器
        ///     返回参数为0成功;否则表示失败。
        /// </summary>
        /// <param name="icdev">通讯设备表示符</param>
        /// <param name="counter">读出的密码计数值</param>
        /// <returns></returns>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "rsct_4442", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int rsct_4442(int icdev, out int counter);

        /// <summary>
        /// Writes len bytes from w_string starting at card byte offset. The card only accepts
        /// writes after csc_4442 has verified the security code in the same session, which is why
        /// of_check_icrw_pass runs first.
        /// </summary>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "swr_4442", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int swr_4442(int icdev, int offset, int len, byte[] w_string);	//指定地址写数据

        /// <summary>
        /// Unlike its neighbours, this declares no CharSet or CallingConvention, so the DllImport
        /// defaults apply: Ansi marshalling of the StringBuilder and the platform default calling
        /// convention. Offset and length are short here, while swr_4442 takes int.
        /// </summary>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "srd_4442")]
        public static extern int srd_4442(int icdev, short offset, short len, StringBuilder r_string);	//指定地址读数据

        /// <summary>
        /// Presents len bytes of security code to the card. On the SLE4442, a failed comparison
        /// uses up one attempt of the error counter read by rsct_4442.
        /// </summary>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "csc_4442", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short csc_4442(int icdev, short len, byte[] p_string);	//校验密码
        /// <summary>
        /// Replaces the card's security code with len bytes. It is only accepted after a successful
        /// csc_4442.
        /// </summary>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "wsc_4442", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short wsc_4442(int icdev, short len, byte[] p_string);	//修改密码
        /// <summary>
        /// Reads len bytes of the stored security code into p_string.
        /// </summary>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "rsc_4442", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rsc_4442(int icdev, short len, byte[] p_string);

        /// <summary>
        /// Converts the text in asc into hex according to the library, for length units. This class
        /// always passes 3, matching the 3-byte SLE4442 security code.
        /// </summary>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "asc_hex", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short asc_hex(StringBuilder asc, StringBuilder hex, int length);

        /// <summary>
        /// Reverse conversion of hex bytes into ASCII for length units.
        /// </summary>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "hex_asc", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 hex_asc(Byte[] hex, Byte[] asc, Int32 length);

        #region SAM卡
        /// <summary>
        /// SAM卡复位
        /// </summary>
        /// <param name="icdev">通讯设备标识符</param>
        /// <param name="cardSet">SLOT选择和卡的电压选择</param>
        /// <param name="len">ATR长度</param>
        /// <param name="receive_data">ATR字符串</param>
        /// <returns></returns>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "sam_slt_reset", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short sam_slt_reset(Int32 icdev, Byte cardSet, ref Int16 len, Byte[] receive_data);

        /// <summary>
        /// Sends the command send_cmd of sLen bytes to the SAM slot and receives rLen bytes of
        /// reply into receive_data.
        /// </summary>
        [DllImport("Mwic_32_0607.dll", EntryPoint = "sam_slt_protocol", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short sam_slt_protocol(Int32 icdev, Byte CardType, Int16 sLen, Byte[] send_cmd, ref Int16 rLen, Byte[] receive_data);
        #endregion


        #endregion

        #region Fields
        /// <summary>
        /// Holds the device handle.
        /// </summary>
        private Int32 _hDev = -1;
        /// <summary>
        /// Set by Init: 1–4 for a COMn port, 1 for USB, -1 when no reader is configured. Any
        /// negative value makes the card operations throw before opening the reader.
        /// </summary>
        private Int16 _PortNum = -1;//端口号:-1表示通过对话框选择
        /// <summary>
        /// Set by Init from its baudrate argument.
        /// </summary>
        private Int32 _BaudRate = 9600;//通讯速率，一般为9600
        #endregion

        #region 写卡固定值
        /// <summary>
        /// 卡密码为空
        /// </summary>
        private readonly Byte[] _KeyPassNull = new Byte[] { 0XFF, 0XFF, 0XFF, 0XFF, 0XFF, 0XFF };
        /// <summary>
        /// Six bytes that Init builds from devRwPass: default 0xFF bytes, overwritten by the low 8
        /// bits of up to six characters. For example, "AB" gives 'A','B',0xFF,0xFF,0xFF,0xFF. It
        /// stays null until Init takes the reader branch, and readers then treat it as an empty
        /// byte array.
        /// </summary>
        private Byte[] _DevRwPass;
        /// <summary>
        /// 当前系统发放的卡的密码
        /// </summary>
        private const string CardSecurityCode = "<card-security-code>";
        #endregion

        #region --Con
        /// <summary>
        /// Leaves _PortNum at -1, so Init must be called before any card operation, or getcardInfo
        /// and the others throw.
        /// </summary>
        public RW_SRD_U100_SLE4442()
        {
        }
        #endregion

        #region --Public..
        /// <summary>
        /// Parses port and stores the connection settings and the reader password; it does not open
        /// the device.
        /// </summary>
        public void Init(string port,
            int baudrate,
            string devRwPass, int devRwPassType = 0)
        {
            try
            {
                // An empty port or "NONE", in any case, marks the reader as absent. _DevRwPass and
                // _BaudRate are then left untouched.
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    _PortNum = -1;//表示没有读卡器
                }
                else
                {
                    // Any port other than exactly "USB" is read as a three-letter prefix followed
                    // by a number: "COM3" gives Substring(3) = "3" and so port 3.
                    if (port != "USB")
                    {
                        // A non-numeric suffix such as "COMX" sets -1 and returns before the baud
                        // rate and password are stored. A port shorter than three characters makes
                        // Substring throw, which the catch below turns into an
                        // ApplicationException.
                        if (!Int16.TryParse(port.Substring(3), out this._PortNum))
                        {
                            _PortNum = -1;
                            return;
                        }
                        else
                        {
                            // Only ports 1 to 4 are accepted; "COM5" leaves _PortNum at -1.
                            if (_PortNum < 1 || _PortNum > 4)
                            {
                                _PortNum = -1;
                                return;
                            }
                        }
                    }
                    else
                    {
                        _PortNum = 1;//USB只有一个可用设备
                    }
                    _BaudRate = baudrate;
                    // Starts from all 0xFF so that a short or empty devRwPass leaves the remaining
                    // bytes at 0xFF.
                    _DevRwPass = new Byte[] { 0XFF, 0XFF, 0XFF, 0XFF, 0XFF, 0XFF };
                    if (!string.IsNullOrEmpty(devRwPass))
                    {

                        char[] tx = devRwPass.ToCharArray();
                        
                        // Copies at most six characters; longer text is cut. Each char is cast to
                        // byte, keeping only its low 8 bits.
                        for (int i = 0; i < tx.Length&&i<6; i++)
                        {
                            _DevRwPass[i] = (byte)tx[i];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Resetting here makes a half-finished Init look unconfigured to the card methods.
                _PortNum = -1;//表示没有读卡器
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Opens and checks the card through getcardInfo, reads the 32-byte id field at offset 32,
        /// and decodes it. A field that was never written gives an empty string rather than an
        /// error.
        /// </summary>
        public string GetCardId()
        {
            Int32 hDevice = this.getcardInfo();
            // Capacity 33 leaves room for 32 bytes plus a terminator from the native read.
            StringBuilder row_data = new StringBuilder(33);
            if (srd_4442(hDevice, 32, 32, row_data) != 0)
            {
                dv_beep(hDevice, 20);
                String errMsg = hDevice.ToString() + ",读卡号失败!不能写卡!";
                ic_exit(hDevice);
                throw new ApplicationException(errMsg);
            }
            #region 读出的卡号
            string strCardId = row_data.ToString();
            Byte[] defaultCardIdBytes = new Byte[] { 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255 };
            // The field counts as unwritten if it contains the text Encoding.Default makes of 24
            // bytes of 255, or if it starts with ISSSOFT. It is then emptied before decoding.
            if ((strCardId.IndexOf(Encoding.Default.GetString(defaultCardIdBytes)) >= 0) ||
                strCardId.IndexOf("ISSSOFT") == 0)//表示没有写卡号
            {
                strCardId = "";
            }
            // Cuts at the first NUL only when it is not the first character. A field starting with
            // NUL is left to TrimEnd, which removes only trailing NULs.
            int index = strCardId.IndexOf('\0');
            if (index > 0)
                strCardId = strCardId.Substring(0, index);

            strCardId = strCardId.TrimEnd('\0');//去掉后面的空字符
            if (strCardId.Length > 32)
                strCardId = strCardId.Substring(0, 32);
            // Decrypt reverses Encrypt. The result is value + spaces + '/', so Trim followed by
            // removing the last character leaves the bare id. For example, "1001" written as
            // "1001" + 27 spaces + "/" reads back as "1001".
            strCardId = Decrypt(strCardId).Trim();
            if (strCardId.Length > 0)
                strCardId = strCardId.Remove(strCardId.Length - 1);//删除最后一个结束符号
            // Right-aligns to at least 32 characters, keeps the first 32, and trims. For ids
            // already within 32 characters, the net effect is a trim.
            strCardId = strCardId.PadLeft(32).Substring(0, 32).Trim();
            #endregion
            ic_exit(hDevice);
            return strCardId;

        }

        /// <summary>
        /// Writes cardId into the 32-byte id field after the security check in getcardInfo. An id
        /// longer than 31 characters makes the field longer than 32 characters, and swr_4442 is
        /// still told to write 32 bytes.
        /// </summary>
        public void SetCardId(string cardId)
        {


            #region 写卡的卡号
            Int32 hDevice = this.getcardInfo();
            //写卡号
            string sGetNo = cardId.PadRight(31) + '/';
            sGetNo = Encrypt(sGetNo);
            // Encrypt can shift characters outside ASCII, and Encoding.Default determines the
            // bytes actually written. Reading back goes through the same encoding.
            Byte[] w_data = Encoding.Default.GetBytes(sGetNo);//转换成ASC形式
            var iRet = swr_4442(hDevice, 32, 32, w_data);
            if (iRet != 0)
            {
                dv_beep(hDevice, 20);
                String errMsg = iRet.ToString() + ",";
                ic_exit(hDevice);
                throw new ApplicationException(errMsg);
            }
            #endregion
            ic_exit(hDevice);
        }

        /// <summary>
        /// Reads and decodes the 32-byte password field at offset 64, the same way GetCardId
        /// decodes the id but without the blank-card test. An unwritten field is decoded like any
        /// other text.
        /// </summary>
        public string GetCardPass()
        {

            #region 取得密码
            Int32 hDevice = this.getcardInfo();
            StringBuilder row_data_Pass = new StringBuilder(33);
            if (srd_4442(hDevice, 64, 32, row_data_Pass) != 0)
            {
                dv_beep(hDevice, 20);//蜂鸣器
                ic_exit(hDevice);
                throw new ApplicationException("读密码失败!");
            }
            #region 读出的卡密码
            string strCardPass = row_data_Pass.ToString();

            int index = strCardPass.IndexOf('\0');
            if (index > 0)
                strCardPass = strCardPass.Substring(0, index);

            strCardPass = strCardPass.TrimEnd('\0');//去掉后面的空字符

            if (strCardPass.Length > 32)
                strCardPass = strCardPass.Substring(0, 32);
            strCardPass = Decrypt(strCardPass).Trim();
            if (strCardPass.Length > 0)
                strCardPass = strCardPass.Remove(strCardPass.Length - 1).Trim();//删除最后一个结束符号
            ic_exit(hDevice);
            return strCardPass;
            #endregion
            #endregion
        }

        /// <summary>
        /// Writes a new password only if the card's stored id matches cardId exactly after
        /// decoding. A mismatch beeps and throws with the id that was read appended after '|'.
        /// </summary>
        public void SetCardPass(string cardId,string password)
        {
            Int32 hDevice = this.getcardInfo();


            #region    写卡操作
            try
            {
                #region 读卡号
                StringBuilder row_data = new StringBuilder(33);
                if (srd_4442(hDevice, 32, 32, row_data) != 0)
                {
                    dv_beep(hDevice, 20);
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }
                String strCardID = row_data.ToString();
                // Limits the raw read to 32 characters before the NUL cut. The same limit is
                // applied again after TrimEnd.
                if (strCardID.Length >= 32)
                    strCardID = strCardID.Substring(0, 32);
                int index = strCardID.IndexOf('\0');
                if (index > 0)
                    strCardID = strCardID.Substring(0, index);

                strCardID = strCardID.TrimEnd('\0');//去掉后面的空字符
                if (strCardID.Length > 32)
                    strCardID = strCardID.Substring(0, 32);
                strCardID = Decrypt(strCardID).Trim();
                if (strCardID.Length > 0)
                    strCardID = strCardID.Remove(strCardID.Length - 1).Trim();//删除最后一个结束符号

                if (strCardID != cardId)
                {
                    dv_beep(hDevice, 20);//蜂鸣器
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + strCardID);
                }

                #endregion

                string sCardPass = password.PadRight(31) + '/';
                sCardPass = Encrypt(sCardPass);
                // Trim runs on the encrypted text, so any leading or trailing whitespace it
                // contains is dropped before encoding, and the byte array can be shorter than the
                // 32 bytes requested.
                Byte[] pass_data = System.Text.Encoding.Default.GetBytes(sCardPass.Trim());
                var iRet = swr_4442(hDevice, 64, 32, pass_data);
                if (iRet != 0)
                {
                    dv_beep(hDevice, 20);
                    throw new ApplicationException(iRet.ToString() + ",");
                }
                return;//写成功
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Releases the reader on success and on every exception, including a failed open
                // check in getcardInfo, which has already called ic_exit itself.
                ic_exit(hDevice);
            }
            #endregion
        }

        /// <summary>
        /// Reads and decodes the 32-byte balance field at offset 96 and parses it as decimal with
        /// the current culture. Text that does not parse, such as an empty field, returns 0 because
        /// TryParse sets amount to 0.
        /// </summary>
        public Decimal GetCardAmt()
        {
            #region 余额
            Int32 hDevice = this.getcardInfo();
            StringBuilder row_data = new StringBuilder(33);
            // The handle is cast to Int16 here, while the other reads pass the Int32 handle
            // directly.
            if (srd_4442((Int16)hDevice, 96, 32, row_data) != 0)
            {
                dv_beep(hDevice, 20);//蜂鸣器
                String errMsg = hDevice.ToString() + ",读卡余额失败!";
                ic_exit(hDevice);
                throw new ApplicationException(errMsg);
            }

            #region 读出的余额
            string strCardMoney = row_data.ToString();

            int index = strCardMoney.IndexOf('\0');
            if (index > 0)
                strCardMoney = strCardMoney.Substring(0, index);

            strCardMoney = strCardMoney.TrimEnd('\0');//去掉后面的空字符

            if (strCardMoney.Length > 32)
                strCardMoney = strCardMoney.Substring(0, 32);
            strCardMoney = Decrypt(strCardMoney).Trim();
            if (strCardMoney.Length > 0)
                strCardMoney = strCardMoney.Remove(strCardMoney.Length - 1).Trim();//删除最后一个结束符号

            decimal amount;
            decimal.TryParse(strCardMoney, out amount);
            ic_exit(hDevice);
            return amount;
            #endregion

            #endregion

        }

        /// <summary>
        /// Opens the reader itself instead of through getcardInfo. As a result, a user declining
        /// the prompt in of_check_icrw_pass returns silently instead of throwing. The card id read
        /// from the card must match cardId before the new balance is written.
        /// </summary>
        public void SetCardAmt(string cardId, decimal amount)
        {
            #region 写卡操作
            decimal dAmount = amount;
            string defaultcardId = cardId;

            // Builds the reader password text, but it is not used later in this method.
            string defaultCardPass = Encoding.Default.GetString(_DevRwPass ?? new byte[0]);

            // Same precondition as getcardInfo: Init must have set a usable port.
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }

            var readerDeviceKey = ic_usbinit();

            if (readerDeviceKey < 0)
            {
                ic_exit(readerDeviceKey);
                throw new ApplicationException(readerDeviceKey.ToString() + ",初始读写器失败!");
            }
            else
            {
                // of_check_icrw_pass closes the handle and throws on read, counter or
                // security-code failures. A false result only means the user declined, and it is
                // closed here once more.
                if (!of_check_icrw_pass(readerDeviceKey))//验证当前卡片是否是在当前系统发行
                {
                    ic_exit(readerDeviceKey);
                    return;
                }

                #region 读卡号
                StringBuilder row_data = new StringBuilder(33);
                if (srd_4442(readerDeviceKey, 32, 32, row_data) != 0)
                {
                    dv_beep(readerDeviceKey, 20);
                    ic_exit(readerDeviceKey);
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }
                String strCardID = row_data.ToString();

                int index = strCardID.IndexOf('\0');
                if (index > 0)
                    strCardID = strCardID.Substring(0, index);

                strCardID = strCardID.TrimEnd('\0');//去掉后面的空字符

                if (strCardID.Length > 32)
                    strCardID = strCardID.Substring(0, 32);
                strCardID = Decrypt(strCardID).Trim();
                if (strCardID.Length > 0)
                    strCardID = strCardID.Remove(strCardID.Length - 1).Trim();//删除最后一个结束符号

                if (strCardID != defaultcardId)//卡号
                {
                    dv_beep(readerDeviceKey, 20);//蜂鸣器
                    ic_exit(readerDeviceKey);//读卡器退出
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + strCardID);
                }

                #endregion

                //写余额(96-128)
                var sGetAmt = dAmount.ToString();
                sGetAmt = sGetAmt.PadRight(31) + '/';
                sGetAmt = Encrypt(sGetAmt);
                Byte[] w_data = Encoding.Default.GetBytes(sGetAmt);//转换成ASC形式
                if (swr_4442(readerDeviceKey, 96, 32, w_data) != 0)
                {
                    dv_beep(readerDeviceKey, 20);//蜂鸣器
                    ic_exit(readerDeviceKey);//读卡器退出
                    throw new ApplicationException("写卡失败!");
                }
                ic_exit(readerDeviceKey);//读卡器退出
            }
            #endregion
        }

        public void BlankOut(string cardId)
        {
        }

        #region 写入读卡器密码
        /// <summary>
        /// 修改卡密码
        /// </summary>
        /// <returns></returns>
        public bool SetIcrwPass()
        {
            // Turns the six _DevRwPass bytes into text with Encoding.Default. If Init has not
            // built them, the text is empty.
            String defaultCardPass = Encoding.Default.GetString(_DevRwPass ?? new byte[0]);
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }
            // Opens the reader but does not call of_check_icrw_pass, because this method is what
            // first installs the security code and the ISSSOFT marker.
            var icdev = ic_usbinit();
            try
            {
                if (icdev < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }

                defaultCardPass = defaultCardPass ?? "";
                //先解密这个字符串=====================================
                defaultCardPass = Decrypt(defaultCardPass);
                //1.判断该卡是否是已使用过的会员卡(如有的话就退出设置读卡器口令初始,没有就继续)
                //把 icrw_pass=ISSSOFT 作为该卡已用关键词，区分未使用的卡
                //读出 32 - 39 的数据到 r_data
                #region 读卡数据
                StringBuilder row_data = new StringBuilder();
                // Reads seven bytes starting at the id field (offset 32), not at the marker
                // position 128 that of_check_icrw_pass reads.
                if (srd_4442(icdev, 32, 7, row_data) != 0)
                {
                    throw new ApplicationException("读卡数据失败!不能写卡!");
                }
                String strData = row_data.ToString();
                // Keeps seven characters for comparison with ISSSOFT.
                if (strData.Length > 7)
                    strData = strData.Substring(0, 7);
                //表示空卡(仅写了卡号的卡)
                Byte[] defaultCardIdBytes = new Byte[] { 255, 255, 255, 255, 255, 255 };
                //此处需要再度验证,确保该卡合法
                if (strData.ToString().IndexOf(Encoding.Default.GetString(defaultCardIdBytes)) < 0
                    || (defaultCardPass != "" && defaultCardPass != Decrypt(Encoding.Default.GetString(new Byte[] { 255, 255, 255, 255, 255, 255 }))))//不是空卡或口令不符
                {
                    // Continues only when the data reads ISSSOFT and the reader password has six
                    // characters. It throws for ISSSOFT with an empty password and for every other
                    // combination that reaches this block.
                    if (strData.ToString() == "ISSSOFT" && defaultCardPass.Length == 6)//从老卡转换
                    {

                    }
                    else if (strData.ToString() == "ISSSOFT" && defaultCardPass.Length == 0)
                    {
                        throw new ApplicationException("未在后台数据库中设置IC卡标识，请设置后再继续！");
                    }
                    else//当前系统发行的卡或老系统卡
                    {
                        throw new ApplicationException("已发卡或是不合法卡！请换卡");
                    }
                }
                #endregion

                #region 读密码计数器
                Int32 iValue;//密码计数值
                // A negative result from the native call means the counter could not be read.
                if (rsct_4442(icdev, out iValue) < 0)
                {
                    throw new ApplicationException("读密码计数器失败!不能写卡!");
                }
                // A full SLE4442 error counter is 3. A lower value means earlier comparisons
                // failed, and each further wrong code uses up another attempt.
                if (iValue < 3)
                {
                    if (mCurrentInfo != null && mCurrentInfo.Invoke("你的IC卡操作密码尝试次数只有" + iValue.ToString() + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
                    {
                        ic_exit(icdev);
                        return false;
                    }
                }
                #endregion

                //判断是否为空卡
                if (defaultCardPass == "")
                {
                    // An empty reader password falls back to "FFFFFF", the text also used by
                    // of_convert_icrw_pass for cards still on their factory code.
                    defaultCardPass = "FFFFFF";
                }

                //输出数据为16进制
                StringBuilder source_data = new StringBuilder();
                source_data.Append(defaultCardPass);
                StringBuilder input_data = new StringBuilder();
                // Length 3 matches the 3-byte code. The converted text, encoded with
                // Encoding.Default, is what csc_4442 compares with the card.
                asc_hex(source_data, input_data, 3);
                Byte[] hex_data = Encoding.Default.GetBytes(input_data.ToString());

                // This comparison must succeed before wsc_4442 and swr_4442 are accepted by the
                // card.
                if (csc_4442(icdev, 3, hex_data) != 0)
                {
                    throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确");
                }
                #region 修改卡密码
                // The StringBuilders are cleared and reused for the new code so that no old text
                // remains.
                source_data.Remove(0, source_data.Length);
                //更改为新密码
                source_data.Append(CardSecurityCode);

                input_data.Remove(0, input_data.Length);
                asc_hex(source_data, input_data, 3);
                Byte[] hex_data_pass = Encoding.Default.GetBytes(input_data.ToString());
                if (wsc_4442(icdev, 3, hex_data_pass) != 0)
                {
                    throw new ApplicationException("改密码失败!");
                }
                #endregion

                //写卡1
                row_data.Remove(0, row_data.Length);
                // Writes the seven-character marker at offset 128, where of_check_icrw_pass looks
                // for it to recognise a card issued by this system.
                row_data.Append("ISSSOFT");
                Byte[] w_data;
                w_data = Encoding.Default.GetBytes(row_data.ToString());
                if (swr_4442(icdev, 128, 7, w_data) != 0)
                {
                    throw new ApplicationException("写卡失败!");
                }
                return true;//写成功
            }
            catch (Exception ex)
            {
                // On failure the buzzer sounds and the handle is closed before rethrowing. The
                // finally block calls ic_exit again.
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw ex;
            }
            finally
            {
                ic_exit(icdev);
            }
        }
        #endregion

        /// <summary>
        /// Writes cardNum into the card-number field at offset 135 after the same security check
        /// and id match as SetCardAmt. Unlike the other writers it reports failure by returning
        /// false: any exception, a declined prompt or a failed write all end as false.
        /// </summary>
        public Boolean SetCardNumber(string cardId, int cardNum)
        {
            #region 写卡操作

            string defaultcardId = cardId;
            // This check sits outside the try, so a missing port throws instead of returning
            // false.
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }
            var readerDeviceKey = ic_usbinit();
            try
            {
                if (readerDeviceKey < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }
                else
                {
                    if (!of_check_icrw_pass(readerDeviceKey))//验证当前卡片是否是在当前系统发行
                    {
                        ic_exit(readerDeviceKey);
                        return false;
                    }

                    #region 读卡号
                    StringBuilder row_data = new StringBuilder(33);
                    if (srd_4442(readerDeviceKey, 32, 32, row_data) != 0)
                    {
                        throw new ApplicationException("读卡号失败!不能写卡!");
                    }
                    String strCardID = row_data.ToString();

                    int index = strCardID.IndexOf('\0');
                    if (index > 0)
                        strCardID = strCardID.Substring(0, index);

                    strCardID = strCardID.TrimEnd('\0');//去掉后面的空字符

                    if (strCardID.Length > 32)
                        strCardID = strCardID.Substring(0, 32);
                    strCardID = Decrypt(strCardID).Trim();
                    if (strCardID.Length > 0)
                        strCardID = strCardID.Remove(strCardID.Length - 1).Trim();//删除最后一个结束符号

                    if (strCardID != defaultcardId)//卡号
                    {
                        dv_beep(readerDeviceKey, 20);//蜂鸣器
                        ic_exit(readerDeviceKey);//读卡器退出
                        throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + strCardID);
                    }

                    #endregion                    

                    // For example, 7 becomes "7" + 30 spaces + "/", and then Encrypt runs on it,
                    // like the other 32-character fields.
                    var cardNumber = cardNum.ToString();
                    cardNumber = cardNumber.PadRight(31) + '/';
                    cardNumber = Encrypt(cardNumber);
                    Byte[] w_data_ = Encoding.Default.GetBytes(cardNumber);//转换成ASC形式
                    if (swr_4442(readerDeviceKey, 135, 32, w_data_) != 0)
                    {
                        return false;//写失败
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Runs on every path, so the buzzer also sounds after a successful write.
                dv_beep(readerDeviceKey, 20);//蜂鸣器
                ic_exit(readerDeviceKey);//读卡器退出
            }
            #endregion
            return true;
        }

        public void MakCard(String cardId)
        {
        }
        
        /// <summary>
        /// 设置当前操作用户
        /// </summary>
        /// <param name="CurrentInfo"></param>
        public void SetUserInfos(SetUserInfo CurrentInfo)
        {
            // Replaces the prompt callback for later operations. Passing null turns off the
            // prompts, so card checks continue without asking.
            mCurrentInfo = CurrentInfo;
        }
        #endregion

        #region Private..
        /// <summary>
        /// 卡号/密码加密方式
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private static string Encrypt(string source)
        {
            // Keeps the character count and swaps the string end for end. Then character j is
            // raised by (len - j - 3) * 2. For a 32-character field, that runs from +58 at j = 0
            // down to -4 at j = 31.
            if (source.Length == 0)
            { return ""; }
            char[] string_char = source.ToCharArray();
            for (int i = 0; i < string_char.Length; i++)
            {
                // Only the first half swaps with its mirror position. The middle character of an
                // odd length stays in place.
                if (i <= string_char.Length / 2 - 1)
                {
                    char temp = string_char[i];
                    string_char[i] = string_char[string_char.Length - 1 - i];
                    string_char[string_char.Length - 1 - i] = temp;
                }
            }
            StringBuilder sb = new StringBuilder();
            for (int j = 0; j < string_char.Length; j++)
            {
                // Worked example: "AB" reverses to "BA". Then 'B' (66) plus (2-1-2)*2 = -2 gives
                // '@', and 'A' (65) plus -4 gives '=', so the result is "@=". A code point pushed
                // below zero makes Convert.ToChar throw.
                char chart = Convert.ToChar(Convert.ToInt32(string_char[j]) + ((string_char.Length - (j + 1) - 2) * 2));
                sb.Append(chart);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Undoes Encrypt in the reverse order: first it removes the per-position offsets, then it
        /// reverses the string. Both steps depend only on the length, so the input must have
        /// exactly the length Encrypt produced. A field cut at an early NUL yields different
        /// characters.
        /// </summary>
        public static string Decrypt(string source)
        {
            if (source.Length == 0)
            { return ""; }
            char[] string_char = source.ToCharArray();
            int len = string_char.Length;
            StringBuilder sb = new StringBuilder();
            for (int j = 0; j < len; j++)
            {
                // For "@=": '@' (64) minus -2 gives 'B', and '=' (61) minus -4 gives 'A'. The
                // reversal below then restores "AB".
                char chart = Convert.ToChar(Convert.ToInt32(string_char[j]) - ((len - (j + 1) - 2) * 2));
                sb.Append(chart);
            }
            string_char = sb.ToString().ToCharArray();
            for (int i = 0; i < string_char.Length; i++)
            {
                if (i <= string_char.Length / 2 - 1)
                {
                    char temp = string_char[i];
                    string_char[i] = string_char[string_char.Length - 1 - i];
                    string_char[string_char.Length - 1 - i] = temp;
                }
            }
            return new string(string_char);
        }

        /// <summary>
        /// 加载读卡器并打开
        /// </summary>
        /// <returns></returns>
        private int getcardInfo()
        {
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }
            int hDevice = -1;
            hDevice = ic_usbinit();
            if (hDevice < 0)
            {
                // ic_exit is called with the negative failure code, since no valid handle exists.
                ic_exit(hDevice);
                throw new ApplicationException(hDevice.ToString() + ",初始读写器失败!");
            }
            // A false result, meaning the user declined the prompt, is turned into the same
            // exception as a failed open.
            if (!of_check_icrw_pass(hDevice))
            {
                ic_exit(hDevice);
                throw new ApplicationException(hDevice.ToString() + ",初始读写器失败!");
            }
            return hDevice;
        }

        /// <summary>
        /// 确认卡片是否是发行的同时，转换会员卡到当前系统
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        private bool of_check_icrw_pass(int icdev)
        {
            //1.判断该卡是否是已使用过的会员卡(如有的话就退出设置读卡器口令初始,没有就继续)
            //把 icrw_pass=ISSSOFT 作为该卡已用关键词，区分未使用的卡
            //读出 128 - 135 的数据到 r_data
            StringBuilder row_data = new StringBuilder();
            if (srd_4442(icdev, 128, 7, row_data) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            String strData = row_data.ToString();
            if (strData.Length > 7)
                strData = strData.Substring(0, 7);
            // With no callback, a card lacking the marker is not converted and goes straight to
            // the security-code check, which then decides whether it is accepted.
            if (strData != "ISSSOFT" && mCurrentInfo != null)
            {
                //判断是否是老系统发放的卡
                if (mCurrentInfo.Invoke("你的IC卡是新卡或是老版本系统发放的，如是老卡请确认是否将其转为当前系统发放的卡？~n注意：一经转换将不能再在原系统中使用，否则可能导致IC卡报废。~n是否继续？") == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
                return of_convert_icrw_pass(icdev);//转换老IC卡的卡号和密码到当前IC卡(当老IC卡使用时先读卡信息,读取卡的密码和未使用的信息)
            }
            //读密码计数器
            Int32 iValue;//密码计数值
            if (rsct_4442(icdev, out iValue) < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读密码计数器失败!");
            }
            if (iValue < 3)
            {
                if (mCurrentInfo != null && mCurrentInfo.Invoke("你的IC卡操作密码尝试次数只有" + iValue.ToString() + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
            }

            //验证当前卡片密码
            StringBuilder source_data = new StringBuilder();
            source_data.Append(CardSecurityCode);
            StringBuilder input_data = new StringBuilder();
            // The same 3-unit asc_hex conversion used when the code was installed, so a card
            // issued by SetIcrwPass compares equal.
            asc_hex(source_data, input_data, 3);
            Byte[] hex_data = Encoding.Default.GetBytes(input_data.ToString());
            if (csc_4442(icdev, 3, hex_data) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 非法卡!");
            }
            return true;
        }

        /// <summary>
        /// 用旧的IC卡内容转换为当前系统的IC卡
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        private bool of_convert_icrw_pass(int icdev)
        {
            #region 读卡数据
            StringBuilder row_data = new StringBuilder();
            if (srd_4442(icdev, 128, 7, row_data) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            String strData = row_data.ToString();
            if (strData.Length > 7)
                strData = strData.Substring(0, 7);
            if (strData == "ISSSOFT")
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("这已经是当前系统发放的卡，无需转换，请换卡！");
            }
            #endregion
            #region 读卡号
            row_data.Remove(0, row_data.Length);
            // Reads only the first seven bytes of the id field, enough to tell a blank card from a
            // written one.
            if (srd_4442(icdev, 32, 7, row_data) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            String strCardId = row_data.ToString();
            if (strCardId.Length > 7)
                strCardId = strCardId.Substring(0, 7);
            Byte[] defaultCardIdBytes = new Byte[] { 255, 255, 255, 255, 255, 255, 255 };
            // Seven bytes of 255, or an id area starting with ISSSOFT, counts as blank. Converting
            // such a card is refused.
            if ((strCardId.ToString().IndexOf(Encoding.Default.GetString(defaultCardIdBytes)) >= 0) ||
                strCardId.ToString().IndexOf("ISSSOFT") == 0)//表示没有写卡号
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("空卡不能转换，请换卡！");
            }
            #endregion
            //读密码计数器
            Int32 iValue;//密码计数值
            if (rsct_4442(icdev, out iValue) < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读密码计数器失败!");
            }
            if (iValue < 3)
            {
                if (mCurrentInfo != null && mCurrentInfo.Invoke("你的IC卡操作密码尝试次数只有" + iValue.ToString() + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
            }

            //输出数据为16进制
            StringBuilder source_data = new StringBuilder();
            // Assumes the old card still has the default code. If the old system changed it,
            // csc_4442 fails and one attempt of the error counter is used up.
            source_data.Append("FFFFFF");//不再解密，直接使用默认密码
            StringBuilder input_data = new StringBuilder();
            asc_hex(source_data, input_data, 3);
            Byte[] hex_data = Encoding.Default.GetBytes(input_data.ToString());

            if (csc_4442(icdev, 3, hex_data) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确!");
            }
            #region 修改卡密码
            source_data.Remove(0, source_data.Length);
            //更改为新密码
            source_data.Append(CardSecurityCode);

            input_data.Remove(0, input_data.Length);
            asc_hex(source_data, input_data, 3);
            Byte[] hex_data_pass = Encoding.Default.GetBytes(input_data.ToString());
            if (wsc_4442(icdev, 3, hex_data_pass) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("改密码失败!");
            }
            #endregion

            //写入模标识
            row_data.Remove(0, row_data.Length);
            // Stored without encryption, so of_check_icrw_pass can compare the raw seven
            // characters with ISSSOFT.
            row_data.Append("ISSSOFT");//不再加密码，直接保存
            Byte[] w_data;
            w_data = Encoding.Default.GetBytes(row_data.ToString());
            if (swr_4442(icdev, 128, 7, w_data) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("写卡失败!");
            }
            return true;//写成功
        }
        #endregion
    }
}
