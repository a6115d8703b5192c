/*
 * Drives an SLE4428 contact card through the native MWIC_32 reader library. The card operations
 * open the reader with auto_init on the port set by Init, check or convert the card's access code
 * through of_check_icrw_pass, read or write one fixed record, then release the handle with
 * ic_exit. Id, password, balance and count are 32-byte records: the value padded to 31 characters,
 * a trailing '/', then passed through the Encrypt of the type aliased as RW_X86_MW_RF35LT_M1. Most
 * reads reverse this with Decrypt and drop the last character. A seven-character issue mark at
 * offset 128 separates cards set up by this system from new or older ones.
 */
using System;
using IReadWriter = EVMETOR.Renbenor.Device.IReadWriter;
using EVMETOR.Hardware;
using RW_X86_MW_RF35LT_M1 = EVMETOR.FOOD.Device.TBOX;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EVMETOR.FOOD.Device
{
    public class RW_SLE4428 : IReadWriter, IUserInfo
    {
        private IntPtr _hDev = INVALID_HANDLE_VALUE;
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        /// <summary>
        /// Callback that shows a question and returns the user's choice. When it is null, no prompt
        /// is shown, and a card without the issue mark is not converted but goes straight to the
        /// counter and code check.
        /// </summary>
        private SetUserInfo mCurrentInfo = null;
        /// <summary>
        /// Zero-based port index passed to auto_init. -1 means Init has not set a usable port, and
        /// the card operations throw on it.
        /// </summary>
        private short _PortNum = -1;
        private int _BaudRate = 9600;
        private readonly byte _LoadMode;
        /// <summary>
        /// Reader password bytes built by Init; SetCardAmt and SetIcrwPass turn them back into a
        /// string with the default encoding.
        /// </summary>
        private byte[] _DevRwPass = null;
        private readonly byte[] _KeyPassNull = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };

        /// <summary>
        /// auto_init returns a device handle, negative on failure; that handle is the icdev passed
        /// to every other call.
        /// </summary>
        [DllImport("MWIC_32.dll", EntryPoint = "auto_init", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int auto_init(int port, int baud);

        //读SLE4428卡数据
        [DllImport("MWIC_32.dll", EntryPoint = "srd_4428")]
        public static extern int srd_4428(int icdev, short offset, short len, StringBuilder r_string);

        //设置操作方式
        [DllImport("MWIC_32.dll", EntryPoint = "setsc_md", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int setsc_md(int icdev, int mode);

        //取读写器状态
        [DllImport("MWIC_32.dll", EntryPoint = "get_status", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short get_status(int icdev, ref int state);

        //释放串行口资源
        [DllImport("MWIC_32.dll", EntryPoint = "ic_exit", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int ic_exit(int icdev);

        //蜂鸣器鸣响
        [DllImport("MWIC_32.dll", EntryPoint = "dv_beep", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int dv_beep(int icdev, int time);

        //write 4428 IC interface
        [DllImport("MWIC_32.dll", EntryPoint = "swr_4428", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int swr_4428(int icdev, int offset, int len, byte[] data);

        /// <summary>
        /// csc_4428 presents len bytes of an access code to the card; the callers treat any nonzero
        /// result as a rejection.
        /// </summary>
        [DllImport("MWIC_32.dll", EntryPoint = "csc_4428", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern short csc_4428(int icdev, int len, StringBuilder p_string);

        //ASCII转换成Hex
        [DllImport("MWIC_32.dll", EntryPoint = "asc_hex", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short asc_hex(StringBuilder asc, StringBuilder hex, int le);

        //读SLE4428密码计数器
        [DllImport("MWIC_32.dll", EntryPoint = "rsct_4428", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int rsct_4428(int icdev, out int counter);

        /// <summary>
        /// turn_on powers the card; SetIcrwPass calls it before presenting the code.
        /// </summary>
        [DllImport("MWIC_32.dll", EntryPoint = "turn_on")]
        public static extern int turn_on(int icdev);

        [DllImport("MWIC_32.dll", EntryPoint = "turn_off")]
        public static extern int turn_off(int icdev);
        
        //write sle4428 ic interface  置存储区写保护位
        [DllImport("MWIC_32.dll", EntryPoint = "wsc_4428")]
        public static extern int wsc_4428(int icdev, int len, [
            MarshalAs(UnmanagedType.LPArray)]
         byte[] w_string
        );

        //write 4428 IC interface
        [DllImport("MWIC_32.dll", EntryPoint = "swr_4428")]
        public static extern int swr_4428(
         int icdev,     //连接描述符
         int offset, //起始地址为0
         int len,    //写入长度
         StringBuilder w_string
      );



        #region 初始化

        /// <summary>
        /// Stores the prompt callback used by of_check_icrw_pass and of_convert_icrw_pass; passing
        /// null disables the prompts.
        /// </summary>
        public void SetUserInfos(SetUserInfo CurrentInfo)
        {
            mCurrentInfo = CurrentInfo;
        }

        /// <summary>
        /// 初始化读写器参数: 串行口(COM1-COM4)、波特率和读写器密码
        /// </summary>
        /// <param name="port">串行口名称,如COM1;为空或NONE表示无设备</param>
        /// <param name="baudrate">波特率</param>
        /// <param name="devRwPass">读写器密码</param>
        public void Init(string port, int baudrate, string devRwPass)
        {
            try
            {
                // Empty or NONE means no reader; _PortNum stays -1, so later card operations
                // throw.
                if (String.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    this._PortNum = -1;
                    return;
                }
                // Takes everything after the first three characters, so COM3 gives 3. A name
                // shorter than three characters makes Substring throw, and the catch then resets
                // _PortNum and raises an ApplicationException.
                if (!short.TryParse(port.Substring(3), out this._PortNum))
                {
                    this._PortNum = -1;
                    return;
                }
                // Only COM1 to COM4 are accepted.
                if (this._PortNum < 1 || this._PortNum > 4)
                {
                    this._PortNum = -1;
                    return;
                }
                // Stored zero-based: COM3 becomes 2.
                this._PortNum = (short)(this._PortNum - 1);

                this._BaudRate = baudrate;

                // The buffer starts at 4 bytes and grows to hold a reader password of up to 6
                // characters.
                this._DevRwPass = new byte[] { 0xff, 0xff, 0xff, 0xff };
                // Example: "12" gives the bytes of '1' and '2', then 0xFF, 0xFF; "12345678"
                // resizes the buffer to 6 and keeps the first six characters. Each char is cast to
                // a byte, which keeps only its low 8 bits.
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    char[] chs = devRwPass.ToCharArray();
                    if (chs.Length > this._DevRwPass.Length)
                        Array.Resize(ref this._DevRwPass, Math.Min(chs.Length, 6));
                    for (int i = 0; i < chs.Length && i < 6; i++)
                    {
                        this._DevRwPass[i] = (byte)chs[i];
                    }
                }


            }
            catch (Exception ex)
            {
                this._PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// 抹掉原IC卡上的信息
        /// </summary>
        public void MakCard(string cardId)
        {
        }

        #endregion

        #region  卡号相关

        /// <summary>
        /// 获取卡上的卡号
        /// </summary>
        public string GetCardId()
        {
            // getcardInfo returns an open handle with the code already accepted, so every exit
            // path below must call ic_exit.
            int icdev = getcardInfo();
            // A StringBuilder is marshalled as a buffer of its capacity; 33 leaves one more than
            // the 32 bytes read.
            StringBuilder r_string = new StringBuilder(33);
            // Card id record: 32 bytes at 0x20.
            if (srd_4428(icdev, 0x0020, 32, r_string) != 0)
            {
                dv_beep(icdev, 20);
                string errMsg = icdev.ToString() + ",读卡号失败!不能写卡!";
                ic_exit(icdev);
                throw new ApplicationException(errMsg);
            }

            string temp = r_string.ToString();
            // A run of 24 0xFF bytes, or text that starts with the issue mark, counts as no id and
            // leads to an empty result.
            if (temp.IndexOf(System.Text.Encoding.Default.GetString(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff })) >= 0
                || temp.IndexOf("ISSSOFT") == 0)
            {
                temp = "";
            }

            if (temp.Length >= 32)
                temp = temp.Substring(0, 32);
            // A Decrypt failure still releases the reader before rethrowing.
            try { temp = RW_X86_MW_RF35LT_M1.Decrypt(temp).Trim(); }
            catch { ic_exit(icdev); throw; }
            if (temp.Length > 0)
            {
                // Drops the '/' that SetCardId appends. If Decrypt returns what SetCardId
                // encrypted, "A123" written as A123, 27 spaces and '/' comes back as A123.
                temp = temp.Remove(temp.Length - 1);
            }

            // PadLeft(32).Substring(0, 32) caps the text at 32 characters before the padding
            // spaces are trimmed.
            temp = temp.PadLeft(32).Substring(0, 32).Trim();
            ic_exit(icdev);
            return temp;
        }

        /// <summary>
        /// Opens the reader and validates the card; the caller owns the returned handle and must
        /// release it with ic_exit.
        /// </summary>
        private int getcardInfo()
        {
            // Init must have set a port first.
            if (this._PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }

            int icdev = -1;
            icdev = auto_init(this._PortNum, this._BaudRate);
            // auto_init signals failure with a negative handle.
            if (icdev < 0)
            {
                ic_exit(icdev);
                string errMsg = icdev.ToString() + ",初始读写器失败!";
                throw new ApplicationException(errMsg);
            }

            // False means the user declined a prompt, so the card is not used; exceptions from the
            // check pass straight through.
            if (!of_check_icrw_pass(icdev))
            {
                ic_exit(icdev);
                string errMsg = icdev.ToString() + ",初始读写器失败!";
                throw new ApplicationException(errMsg);
            }

            return icdev;
        }

        /// <summary>
        /// 检测IC卡密码是否正确
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        private bool of_check_icrw_pass(int icdev)
        {
            // Reads the seven-byte issue mark at offset 128.
            StringBuilder r_string = new StringBuilder();
            if (srd_4428(icdev, 128, 7, r_string) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            string temp = r_string.ToString();
            if (temp.Length > 0)
            {
                // Trims the read so a correctly marked card compares equal to "ISSSOFT" here.
                temp = temp.Trim();
            }

            // A card without the mark is offered for conversion, and declining releases the handle
            // and returns false. With no callback set, this block is skipped and the card goes on
            // to the counter and code check.
            if (temp != "ISSSOFT")
            {
                if (this.mCurrentInfo != null)
                {
                    DialogResult res = this.mCurrentInfo("你的IC卡是新卡或是老版本系统发放的，如是老卡请确认是否将其转为当前系统发放的卡？~n注意：一经转换将不能再在原系统中使用，否则可能导致IC卡报废。~n是否继续？");
                    if (res == DialogResult.No)
                    {
                        ic_exit(icdev);
                        return false;
                    }

                    // After a conversion, its result is returned directly, so the counter and code
                    // check below do not run.
                    return this.of_convert_icrw_pass(icdev);
                }
            }

            int counter = 0;
            // The retry counter is read before the code is presented, so a count below 3 can be
            // confirmed with the user first.
            if (rsct_4428(icdev, out counter) < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读密码计数器失败!");
            }

            if (counter < 3 && this.mCurrentInfo != null && this.mCurrentInfo("你的IC卡操作密码尝试次数只有" + counter.ToString() + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
            {
                ic_exit(icdev);
                return false;
            }

            //校验密码
            StringBuilder password = new StringBuilder();
            password.Append("3624");
            StringBuilder pass = new StringBuilder();
            // The system code is converted from ASCII to hex and two bytes of it are presented; a
            // rejection releases the handle and throws.
            asc_hex(password, pass, 2);
            if (csc_4428(icdev, 2, pass) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 非法卡!");
            }

            // On success the handle stays open for the caller.
            return true;
        }

        /// <summary>
        /// 原卡密码和FFFF做校验将原卡转换成标准的卡
        /// </summary>
        /// <param name="icdev"></param>
        private bool of_convert_icrw_pass(int icdev)
        {
            // Converts an older card: it checks the default "FFFF" code, writes the system code,
            // then writes the issue mark. The handle is released on every failure path; on success
            // it stays open for the caller.
            StringBuilder r_string = new StringBuilder();
            if (srd_4428(icdev, 128, 7, r_string) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            // A card that already carries the mark is refused.
            if (r_string.ToString().Trim() == "ISSSOFT")
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("这已经是当前系统发放的卡，无需转换，请换卡！");
            }

            r_string.Remove(0, r_string.Length);
            // Reads the first seven bytes of the id record at 32. A run of 0xFF bytes there, or
            // the mark itself, means the card holds no id and cannot be converted.
            if (srd_4428(icdev, 32, 7, r_string) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            if (r_string.ToString().IndexOf(System.Text.Encoding.Default.GetString(new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff })) >= 0
                || r_string.ToString().IndexOf("ISSSOFT") == 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("空卡不能转换，请换卡！");
            }

            int counter = 0;
            // Same low-counter confirmation as in of_check_icrw_pass.
            if (rsct_4428(icdev, out counter) < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读密码计数器失败!");
            }

            if (counter < 3 && this.mCurrentInfo != null && this.mCurrentInfo("你的IC卡操作密码尝试次数只有" + counter.ToString() + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
            {
                ic_exit(icdev);
                return false;
            }


            //校验密码
            StringBuilder password = new StringBuilder();
            password.Append("FFFF");
            StringBuilder pass = new StringBuilder();
            // Three bytes of the default code are presented here, where of_check_icrw_pass
            // presents two bytes of the system code.
            asc_hex(password, pass, 3);
            if (csc_4428(icdev, 3, pass) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确!");
            }

            //更改密码
            password.Remove(0, password.Length);
            password.Append("3624");
            pass.Remove(0, pass.Length);
            asc_hex(password, pass, 3);

            // The hex form of the system code is passed to wsc_4428 as default-encoding bytes.
            byte[] b = System.Text.Encoding.Default.GetBytes(pass.ToString());
            if (wsc_4428(icdev, 3, b) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("改密码失败!");
            }

            //更改卡标识
            r_string.Remove(0, r_string.Length);
            r_string.Append("ISSSOFT");
            byte[] wBuffer = System.Text.Encoding.Default.GetBytes(r_string.ToString());
            // The mark is written last, so when the code change fails, the card's mark area is
            // left as it was.
            if (swr_4428(icdev, 128, 7, wBuffer) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("写卡失败!");
            }

            return true;

        }

        /// <summary>
        /// 设置卡上的卡号
        /// </summary>
        /// <param name="cardId">指定要设置的卡号</param>
        public void SetCardId(string cardId)
        {
            int icdev = getcardInfo();

            // Record format: id padded to 31 characters plus '/'. PadRight does not cut, so an id
            // longer than 31 characters stays longer.
            string cardCode = cardId.PadRight(31) + "/";
            cardCode = RW_X86_MW_RF35LT_M1.Encrypt(cardCode);
            byte[] wBuffer = System.Text.Encoding.Default.GetBytes(cardCode);
            // Writes 32 bytes at 0x20, the area GetCardId reads; a nonzero return code becomes the
            // exception message.
            int flag = swr_4428(icdev, 0x20, 32, wBuffer);
            if (flag != 0)
            {
                dv_beep(icdev, 20);
                string errMsg = flag.ToString() + ",";
                ic_exit(icdev);
                throw new ApplicationException(errMsg);
            }

            ic_exit(icdev);
        }

        #endregion

        #region 卡密码相关

        /// <summary>
        /// 获取IC卡的密码
        /// </summary>
        public string GetCardPass()
        {
            int icdev = getcardInfo();

            //读取密码
            StringBuilder r_string = new StringBuilder(33);
            // Password record: 32 bytes at offset 64, in the same padded, '/'-terminated,
            // encrypted form as the id.
            if (srd_4428(icdev, 64, 32, r_string) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读密码失败!");
            }
            string pass = r_string.ToString();
            pass = RW_X86_MW_RF35LT_M1.Decrypt(pass).Trim();
            if (pass.Length > 0)
            {
                pass = pass.Remove(pass.Length - 1);
            }

            pass = pass.PadLeft(32).Substring(0, 32).Trim();

            ic_exit(icdev);

            return pass;
        }

        /// <summary>
        /// 设置IC卡操作密码
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <param name="password">密码</param>
        public void SetCardPass(string cardId, string password)
        {
            int icdev = getcardInfo();

            //读取卡号
            StringBuilder r_string = new StringBuilder(33);
            // Reads the id first, so the password is only written to the card whose id matches
            // cardId.
            if (srd_4428(icdev, 32, 32, r_string) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡号失败!不能写卡!");
            }

            string temp = r_string.ToString();
            temp = RW_X86_MW_RF35LT_M1.Decrypt(temp).Trim();
            if (temp.Length > 0)
            {
                temp = temp.Remove(temp.Length - 1);
            }

            temp = temp.PadLeft(32).Substring(0, 32).Trim();
            // Exact, case-sensitive comparison; the id read from the card follows '|' in the
            // message.
            if (temp != cardId)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + temp);
            }


            // Written at 64 in the same 31 characters plus '/' form.
            string cardPSw = password.ToString().PadRight(31) + "/";
            cardPSw = RW_X86_MW_RF35LT_M1.Encrypt(cardPSw);
            byte[] wBuffer = System.Text.Encoding.Default.GetBytes(cardPSw);
            int flag = swr_4428(icdev, 64, 32, wBuffer);
            if (flag != 0)
            {
                dv_beep(icdev, 20);
                string errMsg = flag.ToString() + ",";
                ic_exit(icdev);
                throw new ApplicationException(errMsg);
            }

            ic_exit(icdev);
        }

        #endregion

        #region 卡金额、余额相关
        /// <summary>
        /// 获取卡余额
        /// </summary>
        public decimal GetCardAmt()
        {
            int icdev = getcardInfo();
            StringBuilder r_string = new StringBuilder(33);
            // Balance record: 32 bytes at 96.
            if (srd_4428((short)icdev, 96, 32, r_string) != 0)
            {
                dv_beep(icdev, 20);
                string errMsg = icdev.ToString() + ",读卡余额失败!";
                ic_exit(icdev);
                throw new ApplicationException(errMsg);
            }

            string restr = r_string.ToString();
            if (restr.Length > 0)
            {
                // Here the last character is dropped and the text padded and trimmed before
                // Decrypt, the reverse of the order used for the id.
                restr = restr.Remove(restr.Length - 1);
            }
            restr = restr.PadLeft(32).Substring(0, 32).Trim();
            decimal ret;
            // If TryParse fails, ret stays 0, so an unreadable balance is returned as zero.
            decimal.TryParse(RW_X86_MW_RF35LT_M1.Decrypt(restr).Trim(), out ret);
            ic_exit(icdev);
            return ret;
        }

        /// <summary>
        /// 设置卡余额(清零再写入)
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <param name="amount">余额</param>
        public void SetCardAmt(string cardId, decimal amount)
        {
            string strErrMsg, devCardId, devCardPwd, strData;
            decimal cardAmt = amount;

            devCardId = cardId;
            devCardPwd = Encoding.Default.GetString(this._DevRwPass ?? new byte[0]);
            // Opens the reader directly instead of through getcardInfo; a declined check throws a
            // cancellation message here instead of returning.
            if (this._PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }

            int icdev = auto_init(this._PortNum, this._BaudRate);
            if (icdev < 0)
            {
                ic_exit(icdev);
                strErrMsg = icdev.ToString() + ",初始读写器失败!";
                throw new ApplicationException(strErrMsg);
            }

            //校验卡密码是否正确 并改为当前系统密码
            if (!of_check_icrw_pass(icdev))
            {
                ic_exit(icdev);
                throw new ApplicationException("IC卡校验已取消,未写卡!");
            }

            //卡上信息
            StringBuilder temp = new StringBuilder(33);
            if (srd_4428(icdev, 32, 32, temp) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡号失败!不能写卡!");
            }

            devCardId = temp.ToString();
            // The id is cut, decrypted and stripped as in GetCardId. A mismatch stops the method
            // before the balance is touched.
            if (devCardId.Length >= 32)
                devCardId = devCardId.Substring(0, 32);
            devCardId = RW_X86_MW_RF35LT_M1.Decrypt(devCardId).Trim();
            if (devCardId.Length > 0)
            {
                devCardId = devCardId.Remove(devCardId.Length - 1).Trim();
            }

            if (devCardId != cardId)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + devCardId);
            }

            // decimal.ToString keeps the scale and uses the current culture, so 12.50m becomes
            // "12.50" before it is padded to 31 characters and given its '/'.
            strData = cardAmt.ToString();
            strData = strData.PadRight(31) + "/";
            strData = RW_X86_MW_RF35LT_M1.Encrypt(strData);
            byte[] b = System.Text.Encoding.Default.GetBytes(strData);

            // Writes the balance at 0x60 (96). A failed write throws.
            if (swr_4428(icdev, 0x60, 32, b) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("写卡余额失败!");
            }

            ic_exit(icdev);
        }
        #endregion


        /// <summary>
        /// 对卡操作完成或是放弃后的操作
        /// </summary>
        public void BlankOut(string cardId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Issues a blank card: presents the configured or default code, checks the id area, then
        /// writes the system code and the issue mark. Returns true or throws, and the handle is
        /// released on both paths.
        /// </summary>
        public bool SetIcrwPass()
        {
            // The reader password from Init as a string; it is passed through Decrypt below.
            string strPws = Encoding.Default.GetString(this._DevRwPass ?? new byte[0]);
            if (this._PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }
            int icdev = auto_init(this._PortNum, this._BaudRate);
            if (icdev < 0)
            {
                ic_exit(icdev);
                string strErrMsg = icdev.ToString() + ",初始读写器失败!";
                throw new ApplicationException(strErrMsg);
            }

            // Releases the handle from the first auto_init call and opens the reader a second time.
            ic_exit(icdev);
            icdev = auto_init(this._PortNum, this._BaudRate);
            try
            {
                if (icdev < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }

                strPws = strPws ?? "";
                strPws = RW_X86_MW_RF35LT_M1.Decrypt(strPws);

                #region

                if (turn_on(icdev) != 0)
                {
                    throw new ApplicationException("上电失败!");
                }

                //判断是否该发卡
                StringBuilder r_string = new StringBuilder();

                //校验密码
                if (strPws.Length == 0)
                    strPws = "FFFF";
                // An empty decrypted password falls back to the same default code the conversion
                // path uses.
                StringBuilder password = new StringBuilder();
                password.Append(strPws);
                StringBuilder pass = new StringBuilder();
                asc_hex(password, pass, 2);
                // Two hex bytes of the code are presented; a rejection throws, and the catch
                // releases the handle.
                if (csc_4428(icdev, 2, pass) != 0)
                {
                    throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确");
                }

                if (srd_4428(icdev, 32, 7, r_string) != 0)
                {
                    throw new ApplicationException("读卡数据失败!不能写卡!");
                }

                // Continues only when the seven bytes at 32 contain a run of four 0xFF bytes and
                // the code is the default, or when they are exactly the mark and the code has four
                // characters; anything else throws.
                if ((r_string.ToString().IndexOf(Encoding.Default.GetString(new byte[] { 0xff, 0xff, 0xff, 0xff })) < 0 || !(strPws == "" || strPws == "FFFF"))
                   && !(r_string.ToString() == "ISSSOFT" && strPws.Length == 4)
                    )
                {
                    if (r_string.ToString() == "ISSSOFT" && strPws.Length == 0)
                    {
                        throw new ApplicationException("未在后台数据库中设置IC卡标识，请设置后再继续！");
                    }
                    else
                    {
                        throw new ApplicationException("已发卡或是不合法卡！请换卡");
                    }
                }



                //更改密码
                password.Remove(0, password.Length);
                password.Append("3624");
                asc_hex(password, pass, 3);

                byte[] b = System.Text.Encoding.Default.GetBytes(pass.ToString());
                // Writes three bytes of the system code's hex form as the card's new code.
                if (wsc_4428(icdev, 3, b) != 0)
                {
                    throw new ApplicationException("改密码失败!");
                }

                //更改卡标识
                r_string.Remove(0, r_string.Length);
                r_string.Append("ISSSOFT");
                // Uses the StringBuilder overload of swr_4428 to write the mark at 128.
                if (swr_4428(icdev, 128, 7, r_string) != 0)
                {
                    throw new ApplicationException("写卡失败!");
                }

                return true;
                #endregion
            }
            catch (Exception ex)
            {
                // Failures beep and release. The finally calls ic_exit as well, so a successful
                // call also releases the handle.
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw ex;
            }
            finally
            {
                ic_exit(icdev);
            }
        }

        /// <summary>
        /// 设置卡次数
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <param name="cardNum">次数</param>
        /// <returns>成功与否</returns>
        public bool SetCardNumber(string cardId, int cardNum)
        {
            string devCardId, strData;

            decimal num = new decimal();
            num = cardNum;
            devCardId = cardId;
            // Requires Init to have set a port.
            if (this._PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }

            // The try starts right after auto_init, so the finally beeps and releases the handle
            // on every path, including a negative handle and a declined check.
            int icdev = auto_init(this._PortNum, this._BaudRate);
            try
            {
                if (icdev < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }

                //校验卡密码是否正确 并改为当前系统密码
                if (!of_check_icrw_pass(icdev))
                {
                    ic_exit(icdev);
                    return false;
                }

                //卡上信息
                StringBuilder temp = new StringBuilder(33);
                if (srd_4428(icdev, 32, 32, temp) != 0)
                {
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }

                devCardId = temp.ToString();
                if (devCardId.Length >= 32)
                    devCardId = devCardId.Substring(0, 32);
                devCardId = RW_X86_MW_RF35LT_M1.Decrypt(devCardId).Trim();
                if (devCardId.Length > 0)
                {
                    devCardId = devCardId.Remove(devCardId.Length - 1).Trim();
                }

                if (devCardId != cardId)
                {
                    dv_beep(icdev, 20);
                    ic_exit(icdev);
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + devCardId);
                }

                // cardNum is widened to decimal and formatted like the balance, so 5 becomes "5"
                // plus padding and '/'.
                strData = num.ToString();
                strData = strData.PadRight(31) + "/";
                strData = RW_X86_MW_RF35LT_M1.Encrypt(strData);
                byte[] b = System.Text.Encoding.Default.GetBytes(strData);

                // Count record: 32 bytes at 135, just after the seven-byte mark at 128 to 134. A
                // failed write returns false instead of throwing.
                if (swr_4428(icdev, 135, 32, b) != 0)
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
    }





}
