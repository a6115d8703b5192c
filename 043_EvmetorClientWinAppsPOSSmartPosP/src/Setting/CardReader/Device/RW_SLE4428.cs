/*
 * Reads and writes fields on an SLE4428 memory card through the native Mwic_32_0607 reader
 * library, at fixed card offsets: 32 for the card ID, 64 for a password, 96 for the balance, 128
 * for a 7-character marker and 135 for a card number. Init must run first to store the port and
 * baud rate. Each public operation then opens the reader with auto_init, runs the access-code
 * check, does its reads or writes and closes the handle with ic_exit. Each field is a 32-character
 * record (the value padded to 31 characters plus a trailing "/") scrambled by Encrypt and restored
 * by Decrypt. Writes to the balance, password and card number first re-read the card ID and refuse
 * to write if it differs from the caller's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.CardReader;
using System.Runtime.InteropServices;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.CardReader.Device
{
    public class RW_SLE4428 : IReadWriter, IUserInfo
    {
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        #region Ori
        private readonly byte _LoadMode = 0;        //加载模式,0表示静态加载,1表示动态加载

        private IntPtr _hDev = INVALID_HANDLE_VALUE;
        /// <summary>
        /// Zero-based serial port number set by Init (0–3 for COM1–COM4); -1 means not configured,
        /// and every device operation throws while it is negative.
        /// </summary>
        private Int16 _PortNum = -1;
        /// <summary>
        /// Baud rate handed to auto_init; Init replaces the 9600 default with the caller's value.
        /// </summary>
        private Int32 _BaudRate = 9600;
        private readonly Byte[] _KeyPassNull = new Byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
        /// <summary>
        /// Access-code bytes built by Init; SetIcrwPass turns them back into text and decrypts them
        /// as the card's current code, reading null as empty.
        /// </summary>
        private byte[] _DevRwPass = null;

        /// <summary>
        /// Yes/no prompt callback; when it is null every prompt is skipped and the operation
        /// carries on as if the answer were yes.
        /// </summary>
        private SetUserInfo mCurrentInfo;

        #endregion

        public RW_SLE4428()
        {
        }

        #region IReadWriter 成员
        /// <summary>
        /// 设置交互信息函数
        /// </summary>
        /// <param name="CurrentInfo"></param>
        public void SetUserInfos(SetUserInfo CurrentInfo)
        {
            // Stored for of_check_icrw_pass, of_convert_icrw_pass and SetIcrwPass, which show
            // their warnings through it.
            this.mCurrentInfo = CurrentInfo;
        }

        /// <summary>
        /// 初始设备,需要设置端口,端口速率
        /// </summary>
        /// <param name="port">com1</param>
        /// <param name="baudrate">9600</param>
        public void Init(string port, int baudrate, string devRwPass, int devRwPassType = 0)
        {
            // Validates and stores the port, baud rate and access code; an unusable port leaves
            // _PortNum at -1 instead of throwing, so the error only shows at the next card
            // operation.
            try
            {
                // An empty port or "NONE" in any letter case leaves the reader unconfigured with
                // no error.
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    this._PortNum = -1;
                    return;
                }

                // The number after the first three characters is parsed, e.g. "COM3" gives 3; a
                // port string shorter than three characters makes Substring throw, which the catch
                // turns into an ApplicationException with the port cleared.
                if (!short.TryParse(port.Substring(3), out this._PortNum))
                {
                    this._PortNum = -1;
                    return;
                }
                // Only COM1 to COM4 are accepted; any other number disables the reader silently.
                if (this._PortNum < 1 || this._PortNum > 4)
                {
                    this._PortNum = -1;
                    return;
                }
                // Kept zero-based, so "COM3" is stored as 2 and passed to auto_init that way.
                this._PortNum = (short)(this._PortNum - 1);
                this._BaudRate = baudrate;
                // Bytes in the system default ANSI code page; a null password becomes an empty
                // array.
                this._DevRwPass = Encoding.Default.GetBytes(devRwPass ?? "");


                // The first six characters are then copied again as the low byte of each char,
                // overwriting the code-page bytes at the same positions; e.g. "FFFF" gives 0x46
                // four times.
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    char[] temp = devRwPass.ToCharArray();
                    for (int i = 0; i < temp.Length && i < 6; i++)
                    {
                        this._DevRwPass[i] = (byte)temp[i];
                    }
                }
            }
            catch (Exception ex)
            {
                this._PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + ex.Message);
            }



        }

        public void MakCard(string cardId)
        {

        }
        /// <summary>
        /// Returns the decoded card ID from offset 32, or an empty string when the area holds the
        /// 0xFF fill or starts with the marker text.
        /// </summary>
        public string GetCardId()
        {
            // getcardInfo opens and verifies the reader; from here on every path of this method
            // must call ic_exit.
            int icdev = this.getcardInfo();


            // Capacity 33 gives the native read room for 32 characters plus a terminating NUL.
            StringBuilder sData = new StringBuilder(33);
            if (srd_4428(icdev, 32, 32, sData) != 0)
            {
                //失败声音
                dv_beep(icdev, 20);
                string err = icdev.ToString() + ",读卡号失败!不能写卡!";

                ic_exit(icdev);
                throw new ApplicationException(err);
            }
            string strData = sData.ToString();

            byte[] temp = { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            // A run of 24 0xFF bytes anywhere, or a leading "ISSSOFT", counts as no card ID; the
            // string becomes empty, Decrypt returns "" for it, and the method returns "".
            if (strData.IndexOf(System.Text.Encoding.Default.GetString(temp)) >= 0 || strData.IndexOf("ISSSOFT") == 0)
            {
                strData = "";
            }

            // Cuts at the first NUL after position 0; the TrimEnd that follows drops any trailing
            // NULs left over.
            int index = strData.IndexOf('\0');
            if (index > 0)
            {
                strData = strData.Substring(0, index);
            }
            strData = strData.TrimEnd('\0');
            // At most one 32-character encrypted record is decrypted, because the per-character
            // offsets in Decrypt depend on the string length.
            if (strData.Length >= 32)
                strData = strData.Substring(0, 32);
            // Decrypt can throw OverflowException when a shifted code leaves the char range; the
            // handle is closed before the exception passes on.
            try { strData = Decrypt(strData).Trim(); }
            catch { ic_exit(icdev); throw; }

            // Drops the trailing "/" terminator; e.g. "1234" + 27 spaces + "/" becomes "1234" + 27
            // spaces, which the Trim below clears.
            if (strData.Length > 0)
                strData = strData.Remove(strData.Length - 1);

            // For a string of 32 characters or fewer this amounts to a Trim, so the returned ID
            // has no surrounding spaces.
            strData = strData.PadLeft(32).Substring(0, 32).Trim();

            ic_exit(icdev);
            return strData;
        }

        /// <summary>
        /// Writes cardId as an encrypted record at offset 32 without reading what the card holds
        /// first; a nonzero write result beeps, closes the handle and throws with the library's
        /// error code in the message.
        /// </summary>
        public void SetCardId(string cardId)
        {
            int icdev = this.getcardInfo();


            // Record layout used by every field: value padded right to 31 characters, then "/" as
            // the 32nd, e.g. "A1" becomes "A1" + 29 spaces + "/".
            string pData = cardId.PadRight(31) + "/";
            pData = Encrypt(pData);
            byte[] temp = Encoding.Default.GetBytes(pData);
            int Err = swr_4428(icdev, 32, 32, temp);
            if (Err != 0)
            {
                //失败声音
                dv_beep(icdev, 20);
                string err = Err.ToString() + ",";

                ic_exit(icdev);
                throw new ApplicationException(err);
            }
            ic_exit(icdev);
        }

        /// <summary>
        /// Reads the password record at offset 64 and decodes it the same way as the card ID, but
        /// without the 0xFF-fill or marker test.
        /// </summary>
        public string GetCardPass()
        {
            int icdev = this.getcardInfo();


            StringBuilder sData = new StringBuilder(33);
            //卡密码
            if (srd_4428(icdev, 64, 32, sData) != 0)
            {
                //失败声音
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读密码失败!");
            }
            string strData = sData.ToString();
            int index = strData.IndexOf('\0');
            if (index > 0)
            {
                strData = strData.Substring(0, index);
            }
            strData = strData.TrimEnd('\0');
            if (strData.Length > 32)
                strData = strData.Substring(0, 32);
            strData = Decrypt(strData).Trim();

            if (strData.Length > 0)
                strData = strData.Remove(strData.Length - 1);

            strData = strData.PadLeft(32).Substring(0, 32).Trim();

            ic_exit(icdev);
            return strData;
        }

        /// <summary>
        /// Before writing the new password at offset 64, the card ID at offset 32 is decoded and
        /// compared with cardId; a mismatch beeps, closes the handle and throws with the ID read
        /// appended after "p|".
        /// </summary>
        public void SetCardPass(string cardId, string password)
        {
            int icdev = this.getcardInfo();

            string strData, pData;
            StringBuilder sData = new StringBuilder(33);
            if (srd_4428(icdev, 32, 32, sData) != 0)
            {
                //失败声音
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡号失败!不能写卡!");
            }
            strData = sData.ToString();
            if (strData.Length >= 32)
            {
                strData = strData.Substring(0, 32);
            }
            int index = strData.IndexOf('\0');
            if (index > 0)
            {
                strData = strData.Substring(0, index);
            }
            strData = strData.TrimEnd('\0');
            if (strData.Length > 32)
                strData = strData.Substring(0, 32);
            strData = Decrypt(strData).Trim();
            if (strData.Length > 0)
                strData = strData.Remove(strData.Length - 1);
            strData = strData.PadLeft(32).Substring(0, 32).Trim();
            //先比较写卡卡号的一致性
            if (strData != cardId)
            {
                //失败声音
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!p|" + strData);
            }

            pData = password.PadRight(31) + "/";
            pData = Encrypt(pData);

            byte[] temp = Encoding.Default.GetBytes(pData);

            //卡密码
            int Err = swr_4428(icdev, 64, 32, temp);

            if (Err != 0)
            {
                //失败声音
                dv_beep(icdev, 20);
                string err = Err.ToString() + ",";

                ic_exit(icdev);
                throw new ApplicationException(err);
            }
            ic_exit(icdev);
        }

        /// <summary>
        /// Returns the balance stored at offset 96; text that decimal.TryParse rejects under the
        /// current culture yields 0 rather than an error.
        /// </summary>
        public decimal GetCardAmt()
        {
            int icdev = this.getcardInfo();


            StringBuilder sData = new StringBuilder(33);
            if (srd_4428((short)icdev, 96, 32, sData) != 0)
            {
                //失败声音
                dv_beep(icdev, 20);

                string err = icdev.ToString() + ",读卡余额失败!";
                ic_exit(icdev);
                throw new ApplicationException(err);
            }
            string strData = sData.ToString();
            int index = strData.IndexOf('\0');
            if (index > 0)
            {
                strData = strData.Substring(0, index);
            }
            strData = strData.TrimEnd('\0');
            if (strData.Length > 32)
                strData = strData.Substring(0, 32);
            strData = Decrypt(strData).Trim();
            if (strData.Length > 0)
                strData = strData.Remove(strData.Length - 1).Trim();

            decimal amt;
            decimal.TryParse(strData, out amt);

            ic_exit(icdev);

            return amt;
        }

        /// <summary>
        /// Opens the reader directly instead of through getcardInfo, but performs the same port
        /// check, auto_init and access check, reports a declined check with its own message, and
        /// writes only if the card ID read equals cardId.
        /// </summary>
        public void SetCardAmt(string cardId, decimal amount)
        {
            decimal writeAmt = amount;
            string writeCardid = cardId;
            string currentRwPass = System.Text.Encoding.Default.GetString(_DevRwPass ?? new byte[0]);

            if (_PortNum < 0)
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");

            int icdev = auto_init(this._PortNum, this._BaudRate);
            if (icdev < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException(icdev.ToString() + ",初始读写器失败!");
            }

            //**************检查密码是否正确
            if (!this.of_check_icrw_pass(icdev))
            {
                ic_exit(icdev);
                throw new ApplicationException("IC卡校验已取消,未写卡!");
            }


            string strData, pData;
            StringBuilder sData = new StringBuilder(33);
            if (srd_4428(icdev, 32, 32, sData) != 0)
            {
                //失败声音
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡号失败!不能写卡!");
            }
            strData = sData.ToString();
            int index = strData.IndexOf('\0');
            if (index > 0)
            {
                strData = strData.Substring(0, index);
            }
            strData = strData.TrimEnd('\0');
            if (strData.Length >= 32)
                strData = strData.Substring(0, 32);

            strData = Decrypt(strData).Trim();
            if (strData.Length > 0)
                strData = strData.Remove(strData.Length - 1).Trim();

            strData = strData.PadLeft(32).Substring(0, 32).Trim();
            //先比较写卡卡号的一致性
            if (strData != writeCardid)
            {
                //失败声音
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + strData);
            }



            // decimal.ToString uses the current culture, e.g. 12.5 becomes "12.5" + 27 spaces +
            // "/" before encryption; GetCardAmt parses it back under the current culture.
            pData = writeAmt.ToString();
            pData = pData.PadRight(31) + "/";
            pData = Encrypt(pData);

            byte[] temp = Encoding.Default.GetBytes(pData);

            //余额
            if (swr_4428(icdev, 96, 32, temp) != 0)
            {
                //失败声音
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("写卡余额失败!");
            }
            ic_exit(icdev);
        }

        /// <summary>
        /// 清除卡内信息无扣款收费卡
        /// </summary>
        /// <param name="iccardId"></param>
        public void BlankOut(string cardId)
        {
            // Not supported by this reader; every call throws.
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        /// Opens the reader on the configured port and runs the access check, returning a live
        /// handle the caller must release with ic_exit; on failure, including a declined prompt, it
        /// closes the handle and throws.
        /// </summary>
        private int getcardInfo()
        {
            if (_PortNum < 0)
                throw new ApplicationException("读写器参数未初始!");

            int icdev = -1;
            icdev = auto_init(this._PortNum, this._BaudRate);
            if (icdev < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException(icdev.ToString() + ",初始读写器失败!");
            }

            if (!this.of_check_icrw_pass(icdev))
            {
                ic_exit(icdev);
                throw new ApplicationException(icdev.ToString() + ",初始读写器失败!");
            }

            return icdev;
        }

        #region 系统自用的一些方法
        /// <summary>
        /// 检测IC卡的操作密码是否跟已经设置的一致
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        private bool of_check_icrw_pass(int icdev)
        {
            // Presents the access code to the card and returns true when it is accepted; returns
            // false, with the handle closed, when the user answers No to a prompt, and throws on
            // read or verification errors.
            StringBuilder sData = new StringBuilder();
            // The 7 bytes at offset 128 hold "ISSSOFT" on cards prepared by of_convert_icrw_pass
            // or SetIcrwPass.
            if (srd_4428(icdev, 128, 7, sData) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }

            string strData = sData.ToString();
            if (strData.Length > 7)
                strData = strData.Substring(0, 7);
            // A card without the marker goes to of_convert_icrw_pass if the user agrees; with no
            // callback set this branch is skipped and the card is verified with "3624" directly.
            if (strData != "ISSSOFT" && this.mCurrentInfo != null)
            {
                //ISSSOFT
                if (this.mCurrentInfo("你的IC卡是新卡或是老版本系统发放的，如是老卡请确认是否将其转为当前系统发放的卡？~n注意：一经转换将不能再在原系统中使用，否则可能导致IC卡报废。~n是否继续？") == System.Windows.Forms.DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
                return of_convert_icrw_pass(icdev);
            }



            int counter = 0;
            // A negative rsct_4428 result is treated as a read failure; the counter is then
            // compared with 8 and a lower value triggers a warning prompt.
            if (rsct_4428(icdev, out counter) < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读密码计数器失败!");
            }
            if (counter < 8 && this.mCurrentInfo != null)
            {
                if (this.mCurrentInfo("你的IC卡操作密码尝试次数只有" + counter.ToString() + "次,少于正常的8次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == System.Windows.Forms.DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
            }

            StringBuilder pass = new StringBuilder();
            pass.Append("3624");
            StringBuilder icPass = new StringBuilder();
            // The text "3624" passes through asc_hex with length 2, and the bytes of the resulting
            // string are what csc_4428 presents to the card.
            asc_hex(pass, icPass, 2);
            byte[] temp = Encoding.Default.GetBytes(icPass.ToString());
            // A nonzero csc_4428 result means the card rejected the code.
            if (csc_4428(icdev, 2, temp) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 非法卡!");
            }
            return true;
        }

        /// <summary>
        /// 转换这系统的授权密码
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        private bool of_convert_icrw_pass(int icdev)
        {
            // Moves a card from the access code "FFFF" to "3624" and writes the marker: it
            // verifies "FFFF", changes the code with wsc_4428, then writes "ISSSOFT" at offset
            // 128, each step running only after the previous one returned 0.
            StringBuilder sData = new StringBuilder();
            if (srd_4428(icdev, 128, 7, sData) != 0)
            {
                //失败声音
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }

            // A card that already carries the marker is refused.
            if (sData.ToString().Trim() == "ISSSOFT")
            {
                //失败声音
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("这已经是当前系统发放的卡，无需转换，请换卡！");
            }

            sData.Remove(0, sData.Length);
            // The first 7 bytes of the card ID area are read so that a card with no ID, shown by a
            // 0xFF run or a leading marker, is refused.
            if (srd_4428(icdev, 32, 7, sData) != 0)
            {
                //失败声音
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            byte[] temp = { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            if (sData.ToString().IndexOf(System.Text.Encoding.Default.GetString(temp)) >= 0 || sData.ToString().IndexOf("ISSSOFT") == 0)
            {
                //失败声音
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("空卡不能转换，请换卡！");
            }

            int counter = 0;
            if (rsct_4428(icdev, out counter) < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读密码计数器失败!");
            }
            if (counter < 8 && this.mCurrentInfo != null)
            {
                if (this.mCurrentInfo("你的IC卡操作密码尝试次数只有" + counter.ToString() + "次,少于正常的8次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == System.Windows.Forms.DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
            }


            // The card must first accept "FFFF" before the code is rewritten to "3624".
            StringBuilder pass = new StringBuilder();
            pass.Append("FFFF");
            StringBuilder icPass = new StringBuilder();
            asc_hex(pass, icPass, 2);
            byte[] temp1 = Encoding.Default.GetBytes(icPass.ToString());
            if (csc_4428(icdev, 2, temp1) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确!");
            }
            pass.Remove(0, pass.Length);
            pass.Append("3624");
            icPass.Remove(0, icPass.Length);
            asc_hex(pass, icPass, 2);
            byte[] temp2 = Encoding.Default.GetBytes(icPass.ToString());
            if (wsc_4428(icdev, 2, temp2) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("改密码失败!");
            }

            sData.Remove(0, sData.Length);
            sData.Append("ISSSOFT");
            byte[] temp3 = Encoding.Default.GetBytes(sData.ToString());
            // The marker is written last, only after the new code is in place.
            if (swr_4428(icdev, 128, 7, temp3) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("写卡失败!");
            }

            return true;
        }
        #endregion

        #region 特殊方法
        /// <summary>
        /// 复位并获取IC卡权限
        /// </summary>
        /// <returns></returns>
        public bool SetIcrwPass()
        {
            // Prepares a card for this system: verifies its current code (the Init password after
            // Decrypt, or "FFFF" when empty), changes it to "3624" and writes the marker at offset
            // 128; it returns false only when the user declines the low-counter prompt.
            string currentRwPass = System.Text.Encoding.Default.GetString(this._DevRwPass ?? new byte[0]);
            if (_PortNum < 0)
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");

            int icdev = auto_init(this._PortNum, this._BaudRate);
            try
            {

                if (icdev < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }

                currentRwPass = currentRwPass ?? "";
                // The Init password is run through Decrypt before use; an empty one stays empty.
                currentRwPass = Decrypt(currentRwPass);
                // Card power is switched on before any read; a nonzero result aborts through the
                // catch below.
                if (turn_on(icdev) != 0)
                {
                    throw new ApplicationException("上电失败!");
                }

                StringBuilder sData = new StringBuilder();
                //读卡标示
                if (srd_4428(icdev, 32, 7, sData) != 0)
                {
                    throw new ApplicationException("读卡数据失败!不能写卡!");
                }

                string strData = sData.ToString();
                if (strData.Length > 7)
                    strData = strData.Substring(0, 7);

                byte[] temp3 = { 0xff, 0xff, 0xff, 0xff };
                // Accepted cards are either those whose ID area contains four 0xFF bytes while the
                // code is empty or "FFFF", or those whose 7 bytes equal "ISSSOFT" with a
                // 4-character code; an "ISSSOFT" card with no code gets its own message.
                if (sData.ToString().IndexOf(System.Text.Encoding.Default.GetString(temp3)) < 0 || (currentRwPass != "" && currentRwPass != "FFFF"))
                {
                    if (sData.ToString() != "ISSSOFT" || currentRwPass.Length != 4)
                    {
                        if (sData.ToString() == "ISSSOFT" && currentRwPass.Length == 0)
                        {
                            throw new ApplicationException("未在后台数据库中设置IC卡标识，请设置后再继续！");
                        }
                        throw new ApplicationException("已发卡或是不合法卡！请换卡");
                    }
                }

                int counter = 0;
                if (rsct_4428(icdev, out counter) < 0)
                {
                    throw new ApplicationException("读密码计数器失败!不能写卡!");
                }
                if (counter < 8 && this.mCurrentInfo != null)
                {
                    if (this.mCurrentInfo("你的IC卡操作密码尝试次数只有" + counter.ToString() + "次,少于正常的8次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == System.Windows.Forms.DialogResult.No)
                    {
                        ic_exit(icdev);
                        return false;
                    }
                }

                // An empty code means the card is presented with "FFFF".
                if (currentRwPass.Length == 0)
                    currentRwPass = "FFFF";

                //**************************校验卡密码
                StringBuilder pass = new StringBuilder();
                pass.Append(currentRwPass);
                StringBuilder icPass = new StringBuilder();
                asc_hex(pass, icPass, 2);

                byte[] temp = Encoding.Default.GetBytes(icPass.ToString());
                // From here the steps match of_convert_icrw_pass: verify the current code, change
                // it to "3624", then write the marker.
                if (csc_4428(icdev, 2, temp) != 0)
                {
                    throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确");
                }

                pass.Remove(0, pass.Length);
                pass.Append("3624");
                icPass.Remove(0, icPass.Length);
                asc_hex(pass, icPass, 2);

                byte[] temp1 = Encoding.Default.GetBytes(icPass.ToString());
                if (wsc_4428(icdev, 2, temp1) != 0)
                {
                    throw new ApplicationException("改密码失败!");
                }

                sData.Remove(0, sData.Length);
                sData.Append("ISSSOFT");
                byte[] temp2 = Encoding.Default.GetBytes(sData.ToString());
                if (swr_4428(icdev, 128, 7, temp2) != 0)
                {
                    throw new ApplicationException("写卡失败!");
                }
                return true;

            }
            catch(Exception ex)
            {
                // Every failure beeps and closes the handle before the exception is rethrown; the
                // finally block also calls ic_exit on every exit.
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
        /// Writes cardNum as an encrypted record at offset 135 after the access check and a card ID
        /// match; it returns false if the user declines a prompt or the write returns nonzero, and
        /// throws on other failures.
        /// </summary>
        public bool SetCardNumber(string cardId, int cardNum)
        {
            string writeCardid = cardId;

            if (_PortNum < 0)
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");

            int icdev = auto_init(this._PortNum, this._BaudRate);

            try
            {

                if (icdev < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }


                //**************检查密码是否正确
                if (!this.of_check_icrw_pass(icdev))
                {
                    ic_exit(icdev);
                    return false;
                }

                string strData, pData;

                StringBuilder sData = new StringBuilder(33);
                if (srd_4428(icdev, 32, 32, sData) != 0)
                {
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }
                strData = sData.ToString();
                int index = strData.IndexOf('\0');
                if (index > 0)
                {
                    strData = strData.Substring(0, index);
                }
                strData = strData.TrimEnd('\0');
                if (strData.Length >= 32)
                    strData = strData.Substring(0, 32);

                strData = Decrypt(strData).Trim();
                if (strData.Length > 0)
                    strData = strData.Remove(strData.Length - 1);

                strData = strData.PadLeft(32).Substring(0, 32).Trim();
                //先比较写卡卡号的一致性
                if (strData != writeCardid)
                {
                    //失败声音
                    dv_beep(icdev, 20);
                    ic_exit(icdev);
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + strData);
                }


                // e.g. 5 becomes "5" + 30 spaces + "/" before encryption.
                pData = cardNum.ToString();
                pData = pData.PadRight(31) + "/";
                pData = Encrypt(pData);
                byte[] temp = Encoding.Default.GetBytes(pData);

                // Offset 135 follows directly after the 7-byte marker at 128.
                if (swr_4428(icdev, 135, 32, temp) != 0)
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
                // Beeps and closes the handle on every exit, success included.
                dv_beep(icdev, 20);
                ic_exit(icdev);
            }
            return true;
        }


        /// <summary>
        /// Name reported for this reader type.
        /// </summary>
        public override string ToString()
        {
            return "SLE4428";
        }
        #endregion

        #region DLL

        /// <summary>
        /// Bindings to the Mwic_32_0607 native library. The code treats a negative auto_init result
        /// as failure and otherwise uses it as the device handle; for srd_4428, swr_4428, csc_4428
        /// and wsc_4428 any nonzero result counts as failure.
        /// </summary>
        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "auto_init")]
        private static extern Int32 auto_init(Int32 port, Int32 baud);

        [DllImport("Mwic_32_0607", EntryPoint = "srd_4428")]
        private static extern Int32 srd_4428(Int32 icdev, Int16 offset, Int16 len, StringBuilder r_string);

        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "setsc_md")]
        private static extern Int32 setsc_md(Int32 icdev, Int32 mode);

        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "get_status")]
        private static extern Int16 get_status(Int32 icdev, ref Int32 state);

        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "ic_exit")]
        private static extern Int32 ic_exit(Int32 icdev);

        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "dv_beep")]
        private static extern Int32 dv_beep(Int32 icdev, Int32 time);

        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "swr_4428")]
        private static extern Int32 swr_4428(Int32 icdev, Int32 offset, Int32 len, byte[] data);

        [DllImport("Mwic_32_0607", EntryPoint = "csc_4428", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true)]
        private static extern Int16 csc_4428(Int32 icdev, Int32 len, [MarshalAs(UnmanagedType.LPArray)] byte[] p_string);

        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "asc_hex")]
        private static extern Int16 asc_hex(StringBuilder asc, StringBuilder hex, Int32 le);

        [DllImport("Mwic_32_0607", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "rsct_4428")]
        private static extern Int32 rsct_4428(Int32 icdev, out int counter);

        [DllImport("Mwic_32_0607", EntryPoint = "turn_on")]
        private static extern Int32 turn_on(Int32 icdev);

        [DllImport("Mwic_32_0607", EntryPoint = "turn_off")]
        private static extern Int32 turn_off(Int32 icdev);


        [DllImport("Mwic_32_0607", EntryPoint = "wsc_4428")]
        private static extern Int32 wsc_4428(Int32 icdev, Int32 len, [MarshalAs(UnmanagedType.LPArray)] byte[] w_string);

        [DllImport("Mwic_32_0607", EntryPoint = "swr_4428")]
        private static extern int swr_4428(Int64 icdev, Int32 offset, Int32 len, StringBuilder w_string);


        #endregion

        #region
        /// <summary>
        /// Reverses the characters, then shifts the character at position i by (n - i - 3) * 2 for
        /// a string of length n. For a 32-character record, position 0 moves up by 58, position 29
        /// stays, 30 moves down by 2 and 31 by 4; "AB/" becomes "/@=". Convert.ToChar throws
        /// OverflowException if a shifted code leaves the char range.
        /// </summary>
        private static string Encrypt(string source)
        {
            if (source.Length == 0)
                return "";

            char[] array = source.ToCharArray();
            for (int i = 0; i < array.Length; i++)
            {
                // Only positions in the first half swap with their mirror, so each pair swaps once
                // and an odd middle character stays put.
                if (i <= array.Length / 2 - 1)
                {
                    char ctemp = array[i];
                    array[i] = array[array.Length - 1 - i];
                    array[array.Length - 1 - i] = ctemp;
                }
            }
            StringBuilder enTxt = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                char ctemp = Convert.ToChar(Convert.ToInt32(array[i]) + ((array.Length - (i + 1) - 2) * 2));
                enTxt.Append(ctemp);
            }
            return enTxt.ToString();
        }

        /// <summary>
        /// Undoes Encrypt: subtracts the same per-position offset, which depends only on the
        /// length, then reverses; "/@=" gives back "AB/". The input must be exactly the characters
        /// Encrypt produced, which is why callers cut read data to 32 characters first.
        /// </summary>
        public static string Decrypt(string source)
        {
            if (source.Length == 0)
                return "";

            char[] array = source.ToCharArray();
            int length = array.Length;
            StringBuilder deTxt = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                char ctemp = Convert.ToChar(Convert.ToInt32(array[i]) - ((length - (i + 1) - 2) * 2));
                deTxt.Append(ctemp);
            }
            array = deTxt.ToString().ToCharArray();
            for (int i = 0; i < array.Length; i++)
            {
                if (i <= array.Length / 2 - 1)
                {
                    char ctemp = array[i];
                    array[i] = array[array.Length - 1 - i];
                    array[array.Length - 1 - i] = ctemp;
                }
            }
            return new string(array);
        }
        #endregion
    }
}
