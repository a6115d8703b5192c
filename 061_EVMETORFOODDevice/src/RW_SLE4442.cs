/*
 * Reads and writes an SLE4442 memory card through the Mwic_32.dll reader functions. The card id,
 * password, balance and card number are stored as encrypted 32-byte fields at 0x20, 0x40, 0x60 and
 * 0x87, and a seven-byte system marker sits at 0x80. Init must run first to set the port and baud
 * rate. A card operation then opens the reader, checks the marker, unlocks the card with the fixed
 * card password through of_check_icrw_pass, reads or writes, and releases the reader with ic_exit.
 * Unmarked cards can be converted by of_convert_icrw_pass, and SetIcrwPass issues a blank card.
 * The optional SetUserInfo callback asks the user to confirm risky steps.
 */
using System;
using IReadWriter = EVMETOR.Renbenor.Device.IReadWriter;
using EVMETOR.Hardware;
using RW_X86_MW_RF35LT_M1 = EVMETOR.FOOD.Device.TBOX;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Device
{
    public class RW_SLE4442 : IReadWriter ,IUserInfo
    {
        //动态库引入读写函数指针
        [DllImport("Mwic_32.dll", EntryPoint = "auto_init", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public extern static int auto_init(int port, int baud);

        /// <summary>
        /// Reads len bytes starting at the card offset into r_string. Every caller treats a nonzero
        /// return as failure.
        /// </summary>
        [DllImport("Mwic_32.dll", EntryPoint = "srd_4442")]
        public static extern int srd_4442(int icdev, Int16 offset, Int16 len, StringBuilder r_string);

        [DllImport("Mwic_32.dll", EntryPoint = "setsc_md", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public extern static int setsc_md(int icdev, int mode);

        [DllImport("Mwic_32.dll", EntryPoint = "get_status", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public extern static Int16 get_status(Int32 icdev, ref Int32 state); //判断是否有新的COS卡未判断是否有新的COS卡未进入操作区内

        [DllImport("Mwic_32.dll", EntryPoint = "ic_exit", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public extern static int ic_exit(Int32 icdev); //释放读写器资源

        [DllImport("Mwic_32.dll", EntryPoint = "dv_beep", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public extern static int dv_beep(Int32 icdev, Int32 time); //接口动作蜂鸣

        [DllImport("Mwic_32.dll", EntryPoint = "swr_4442", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public extern static int swr_4442(Int32 icdev, Int32 offset, Int32 len, byte[] data);

        /// <summary>
        /// Presents the card password to unlock writing. Callers pass 3 as the length, together
        /// with the bytes produced by asc_hex.
        /// </summary>
        [DllImport("Mwic_32.dll", EntryPoint = "csc_4442", CharSet = CharSet.Auto, SetLastError = true, ExactSpelling = true)]
        public extern static Int16 csc_4442(Int32 icdev, Int32 len, 
                            [MarshalAs(UnmanagedType.LPArray)] Byte[] p_string);

        /// <summary>
        /// Callers pass the password text through this with length 3 before handing the result to
        /// csc_4442 or wsc_4442.
        /// </summary>
        [DllImport("Mwic_32.dll", EntryPoint = "asc_hex", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 asc_hex(StringBuilder asc, StringBuilder hex, int le);

        /// <summary>
        /// Reads the remaining password attempt counter. Callers warn when it is below 3 and throw
        /// when the call returns a negative value.
        /// </summary>
        [DllImport("Mwic_32.dll", EntryPoint = "rsct_4442", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public extern static int rsct_4442(Int32 icdev, out Int32 counter);

        [DllImport("Mwic_32.dll", EntryPoint = "wsc_4442", CharSet = CharSet.Auto, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public extern static int wsc_4442(Int32 icdev, Int32 len, 
                            [MarshalAs(UnmanagedType.LPArray)] Byte[] w_string);

        //-------------------------------------------------------------------------------------------------------
        //写数据到用户区(密码已由csc_4442校验通过后才能使用)
        //icdev:(输入端口号或者USB口标识符)
        //len:(数据长度)
        //w_string:(写入字符串)
        //return 0表示成功，非0表示失败
        //-------------------------------------------------------------------------------------------------------
        [DllImport("Mwic_32.dll", EntryPoint = "swr_4442", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public extern static int Swr_4442(Int32 icdev, Int32 offset,Int32 len,
                            [MarshalAs(UnmanagedType.LPArray)] Byte[] w_string);


        // 设置当前发卡机DLL 日志层相关的数据
        SetUserInfo mCurrentInfo;
        /// <summary>
        /// The callback is optional. When it is null, the conversion prompt and the low-counter
        /// warnings are skipped, so an unmarked card is not converted and goes straight to password
        /// verification.
        /// </summary>
        public void SetUserInfos(SetUserInfo CurrentInfo)
        {
            mCurrentInfo = CurrentInfo;
        }

    
        #region IReadWriter 成员
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        private IntPtr _hDev = INVALID_HANDLE_VALUE;
        /// <summary>
        /// -1 means the reader is not initialised or the port was invalid. Otherwise the value is 0
        /// to 3, one less than the COM number.
        /// </summary>
        private Int16 _PortNum = -1;
        private int _BaudRate = 9600;
      
        private readonly byte _LoadMode;

        /// <summary>
        /// Six 0xFF bytes. SetIcrwPass searches the first seven bytes of the id field for this run
        /// to recognise a card that was never written.
        /// </summary>
        private readonly byte[] _KeyPassNull = new byte[6] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
     
        /// <summary>
        /// Bytes of the devRwPass text given to Init. SetIcrwPass and SetCardAmt decode them back
        /// into a string.
        /// </summary>
        private byte[] _DevRwPass;
        /// <summary>
        /// 初始化读卡器相关参数
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baudrate"></param>
        /// <param name="devRwPass"></param>
        public void Init(string port, int baudrate, string devRwPass)
        {
            try
            {
                // An empty port or NONE disables the reader without an error. Later card calls
                // then throw that the parameters are not set.
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    _PortNum = -1;
                    return;
                }
                // The number is taken after the first three characters, so "COM3" gives 3 and
                // "COM" gives an empty string that fails to parse. A name shorter than three
                // characters throws, and the catch below handles it.
                if (!Int16.TryParse(port.Substring(3), out _PortNum))
                {
                    _PortNum = -1;
                    return;
                }
                // Only COM1 to COM4 are accepted. The value is then made zero-based, so COM3
                // becomes 2 when passed to auto_init.
                if (_PortNum < 1 || _PortNum > 4)
                {
                    _PortNum = -1;
                    return;
                }
                _PortNum--;

                _BaudRate = baudrate;
                // A null password becomes an empty array. For a non-empty one, the first six bytes
                // at most are overwritten with the low byte of each character.
                _DevRwPass = Encoding.Default.GetBytes(devRwPass ?? "");
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    char[] mTemp = devRwPass.ToCharArray();
                    for (int i = 0; i < mTemp.Length && i < 6; i++)
                    {
                        _DevRwPass[i] = (byte)mTemp[i];
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception leaves the reader disabled, and its message is wrapped in the
                // thrown ApplicationException.
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + ex.Message);
            }
        }
        /// <summary>
        /// 制作卡
        /// </summary>
        /// <param name="cardId"></param>
        public void MakCard(string cardId)
        {
           
        }
        public string GetCardId()
        {
            // getcardInfo opens and unlocks the reader. The 32-byte id field at 0x20 is then read,
            // cleaned and decrypted.
            int icdev = getcardInfo();
            StringBuilder _s = new StringBuilder(32);
            if (srd_4442(icdev, 0x20, 32, _s) != 0)
            {
                dv_beep(icdev, 20);
                string msg = ((int)icdev).ToString() + ",读卡号失败!不能写卡!";
                ic_exit(icdev);
                throw new ApplicationException(msg);
            }
            string cardId = _s.ToString();
            byte[] _KeyPassNull = new byte[] { 
                0xff,0xff,0xff,0xff,0xff,0xff,0xff,0xff
                ,0xff,0xff,0xff,0xff,0xff,0xff,0xff,0xff
                ,0xff,0xff,0xff,0xff,0xff,0xff,0xff,0xff
            };
            // A field containing 24 0xFF characters, meaning it was never written, or a field
            // starting with the system marker gives an empty id.
            if ((cardId.IndexOf(Encoding.Default.GetString(_KeyPassNull)) >= 0) || (cardId.IndexOf("CYDEVO") == 0)
                )
                cardId = "";
            // The text is cut at the first NUL only when that NUL is not at position 0. Since 0xff
            // & 0x00 is 0, TrimEnd then removes trailing NUL characters.
            int endlen = cardId.IndexOf('\0');
            if (endlen > 0) { cardId = cardId.Substring(0, endlen); }

            cardId = cardId.TrimEnd(new char[] { (char)(0xff&0x00) });
            if (cardId.Length > 32)
            {
                cardId = cardId.Substring(0, 32);
            } 
            cardId = RW_X86_MW_RF35LT_M1.Decrypt(cardId).Trim();
            // SetCardId pads the id to 31 characters and appends "/" before Encrypt. When Decrypt
            // returns that text, the "/" is the last character and is dropped here.
            if (cardId.Length > 0)//去掉后面加密时增加的校验位等
            {
                cardId = cardId.Remove(cardId.Length - 1);
            }
            // For text of up to 32 characters this only trims. Longer text is cut to its first 32
            // characters before trimming.
            cardId = cardId.PadLeft(32).Substring(0, 32).Trim();//读出来前面部分需要补空格,后面不要
            ic_exit(icdev);
            return cardId;
        }

        /// <summary>
        /// Returns an opened reader handle whose card is already unlocked. The caller owns the
        /// handle and must call ic_exit.
        /// </summary>
        private int getcardInfo()
        {
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }
            int icdev = -1;
            icdev = auto_init(_PortNum, _BaudRate); //初始化，返回负值表示失败，正值为卡设备标识符，表示成功
            if (icdev < 0)
            {
                ic_exit(icdev);
                string msg = ((int)icdev).ToString() + ",初始读写器失败!";
                throw new ApplicationException(msg);
            }
            // of_check_icrw_pass releases the reader itself before returning false, for example
            // when the user declines conversion, and this path then reports an init failure.
            if (!of_check_icrw_pass(icdev))
            {
                ic_exit(icdev);
                string msg = ((int)icdev).ToString() + ",初始读写器失败!";
                throw new ApplicationException(msg);
            }
            return icdev;
        }

               #region 读取、券或是修改IC的操作密码
        /// <summary>
        /// 读取、券或是修改IC的操作密码。如果是老卡，转换为当前系统的卡
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        private bool of_check_icrw_pass(int icdev)
        {
            StringBuilder _s = new StringBuilder();
            // Reads the seven-byte field at 0x80, where a card issued by this class holds the
            // marker followed by a NUL.
            if (srd_4442(icdev, 0x80, 7, _s) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            string cardId = _s.ToString();
            if (cardId.Length > 7) { cardId = cardId.Substring(0, 7); }
            //非当前系统卡进行转换
            if ((cardId != "CYDEVO" && mCurrentInfo != null))
            {
                // Only when a callback is set can an unmarked card be converted. A No answer
                // releases the reader and returns false. A Yes hands the card to
                // of_convert_icrw_pass, which unlocks it with the FFFFFF key instead of the check
                // below.
                if (mCurrentInfo("你的IC卡是新卡或是老版本系统发放的，如是老卡请确认是否将其转为当前系统发放的卡？~n" +
                                      "注意：一经转换将不能再在原系统中使用，否则可能导致IC卡报废。~n" +
                                      "是否继续？") == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
                // On success the conversion leaves the reader open, and getcardInfo returns the
                // same icdev to its caller.
                return of_convert_icrw_pass(icdev);
            }
            //检查操作密码尝试次数...
            Int32 counter = 0;
            // A negative return means the counter could not be read. Any value below 3 triggers
            // the warning when a callback exists.
            if (rsct_4442(icdev, out counter) < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读密码计数器失败!");
            }
            if (counter < 3 && mCurrentInfo != null
                  && mCurrentInfo.Invoke("你的IC卡操作密码尝试次数只有" + counter.ToString() + "次,少于正常的3次。"  +
                  "可能是在其它设备上被错误读写。" +
                  "多次尝试不正确的密码可能导致IC卡报废。" +
                  "是否继续？") == DialogResult.No)
            {
                ic_exit(icdev);
                return false;
            }
           
            StringBuilder _pw = new StringBuilder();
            _pw.Append("YOUR_CARD_PSC");
            StringBuilder _pw_hex = new StringBuilder();
            // The fixed card password is converted and presented with length 3. A failed
            // verification releases the reader and throws.
            asc_hex(_pw, _pw_hex, 3);
            Byte[] _hex = System.Text.Encoding.Default.GetBytes(_pw_hex.ToString());
            // 校验密码，具读写权限
            if (csc_4442(icdev, 0x03, _hex) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 非法卡!");
            }
           
            return true;
        }
        #endregion

        /// <summary>
        /// Overwrites the id field without comparing it with the card's current id. The text is
        /// padded to 31 characters plus "/", so "A123" becomes 32 characters before Encrypt.
        /// </summary>
        public void SetCardId(string cardId)
        {
            int icdev = getcardInfo();
            string _card_id = cardId.PadRight(31) + "/";
            _card_id = RW_X86_MW_RF35LT_M1.Encrypt(_card_id);
            Byte[] _BufferPass = System.Text.Encoding.Default.GetBytes(_card_id);
            int rc;
            // Writes 32 bytes at 0x20, the same field that GetCardId and the id checks read.
            rc = swr_4442(icdev, 0x20, 32, _BufferPass);
            if (rc != 0)
            {
                dv_beep(icdev, 20);
                string msg = rc.ToString() + ",";
                ic_exit(icdev);
                throw new ApplicationException(msg);
            }
            ic_exit(icdev);
          
        }

       
        /// <summary>
        /// 获得卡密码
        /// </summary>
        /// <returns></returns>
        public string GetCardPass()
        {
            // Follows the same read path as GetCardId, but on the 0x40 field and without the blank
            // and marker checks or the final PadLeft step.
            int icdev = getcardInfo();
            StringBuilder _s = new StringBuilder(32);
            if (srd_4442(icdev, 0x40, 32, _s) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读密码失败!");
            }
            string cardPass = _s.ToString();

            int endlen = cardPass.IndexOf('\0');
            if (endlen > 0) { cardPass = cardPass.Substring(0, endlen); }
            cardPass = cardPass.TrimEnd(new char[] { (char)(0xff&0x00) });
            if (cardPass.Length > 32)
            {
                cardPass = cardPass.Substring(0, 32);
            }
            cardPass = RW_X86_MW_RF35LT_M1.Decrypt(cardPass).Trim();
            if (cardPass.Length > 0)
            {
                cardPass = cardPass.Remove(cardPass.Length - 1).Trim();//去掉后面加密时增加的校验位
            }
            ic_exit(icdev);
            return cardPass;
        }
        /// <summary>
        /// 设置卡密码
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="password"></param>
        public void SetCardPass(string cardId, string password)
        {
            // The card in the reader must carry the same decrypted id as cardId before the
            // password field is written. The finally block releases the reader on every path.
            int icdev = getcardInfo();
            try
            {
                //检查读卡号
                StringBuilder _s = new StringBuilder(32);
                if (srd_4442(icdev, 0x20, 32, _s) != 0)
                {
                    dv_beep(icdev, 20);
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }
                string cardId1 = _s.ToString();
                if (cardId1.Length >= 32) { cardId1 = cardId1.Substring(0, 32); }
                int endPos1 = cardId1.IndexOf('\0');
                if (endPos1 > 0) { cardId1 = cardId1.Substring(0, endPos1); }
                cardId1 = cardId1.TrimEnd(new char[] { (char)(0xff & 0x00) });
                if (cardId1.Length > 32)
                {
                    cardId1 = cardId1.Substring(0, 32);
                }
                cardId1 = RW_X86_MW_RF35LT_M1.Decrypt(cardId1).Trim();
                if (cardId1.Length > 0)
                    cardId1 =     //去掉后面加密时增加的校验位
                        cardId1.Remove(cardId1.Length - 1).Trim();
                if (cardId1 != cardId)
                {
                    dv_beep(icdev, 20);
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + cardId1 );
                }
                // Padded like the id, to 31 characters plus "/". Unlike SetCardId and SetCardAmt,
                // the encrypted text is trimmed before it is encoded.
                string Pass = password.PadRight(31) + "/";
                Pass = RW_X86_MW_RF35LT_M1.Encrypt(Pass);

                Byte[] _BufferPass;
                _BufferPass = System.Text.Encoding.Default.GetBytes(Pass.Trim());
                int rc;
               
                // Writes 32 bytes at 0x40, the field GetCardPass reads.
                rc = swr_4442(icdev, 0x40, 32, _BufferPass);
                if (rc != 0)
                {
                    dv_beep(icdev, 20);
                    string msg = rc.ToString() + ",";
                    throw new ApplicationException(msg);
                }
            }
            catch (System.Exception err)
            {
              throw err;
            }
            finally
            {
                ic_exit(icdev);
            }
        }
     
        /// <summary>
        /// 获取当前卡余额
        /// </summary>
        /// <returns></returns>
        public decimal GetCardAmt()
        {
            int icdev = getcardInfo();
            StringBuilder _s = new StringBuilder(32);
            if (srd_4442((Int16)icdev, 0x60, 32, _s) != 0) //将卡中数据读到 buffer
            {
                dv_beep(icdev, 20);
                string msg = ((int)icdev).ToString() + ",读卡余额失败!";
                ic_exit(icdev);
                throw new ApplicationException(msg);
            }
            string amt = _s.ToString();
            int endPos = amt.IndexOf('\0');
            if (endPos > 0) { amt = amt.Substring(0, endPos); }
            amt = amt.TrimEnd(new Char[] { (char)(0xff & 0x00) });
            if (amt.Length > 32)
            {
                amt = amt.Substring(0, 32);
            }
            amt = RW_X86_MW_RF35LT_M1.Decrypt(amt).Trim();
            if (amt.Length > 0)
                amt = amt.Remove(amt.Length - 1).Trim();//去掉后面加密时增加的校验位
            decimal mAmount;
            // An unparsable or empty field yields 0, because the TryParse result is ignored and
            // mAmount then holds 0.
            decimal.TryParse(amt, out mAmount);
            ic_exit(icdev);
            return mAmount;
        }
        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <param name="amount">充值金额</param>
        public void SetCardAmt(string cardId,decimal amount)
        {
            // The amount replaces the stored balance rather than adding to it.
            decimal Amount = amount;
            string cardId1 = cardId;
            string Pass = Encoding.Default.GetString(_DevRwPass ?? new byte[0]);

            if (_PortNum < 0) throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            // Opens the reader directly instead of through getcardInfo. If of_check_icrw_pass
            // returns false, the method returns without writing and without an error.
            int icdev = auto_init(_PortNum, _BaudRate); //初始化，返回负值表示失败，正值为卡设备标识符，表示成功
            if (icdev < 0)
            {
                ic_exit(icdev);
                string msg = icdev.ToString() + ",初始读写器失败!";
                throw new ApplicationException(msg);
            }
            if (!of_check_icrw_pass(icdev))
            {
                ic_exit(icdev); return;
            }
            //检查读卡号
            StringBuilder _s = new StringBuilder(32);
            if (srd_4442(icdev, 0x20, 32, _s) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡号失败!不能写卡!");
            }
            string cardId2;
            cardId2 = _s.ToString();
            int endPos = cardId2.IndexOf('\0');
            if (endPos > 0) { cardId2 = cardId2.Substring(0, endPos); }
            cardId2 = cardId2.TrimEnd(new Char[] { (char)(0xff & 0x00) });
            if (cardId2.Length > 32)
            {
                cardId2 = cardId2.Substring(0, 32);
            }
            cardId2 = RW_X86_MW_RF35LT_M1.Decrypt(cardId2).Trim();
            if (cardId2.Length > 0)
                cardId2 =     //去掉后面加密时增加的校验位
                    cardId2.Remove(cardId2.Length - 1).Trim();
            // Writes only when the decrypted id on the card equals cardId exactly, including case
            // and inner spaces.
            if (cardId2 != cardId1)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + cardId2);
            }

            // decimal.ToString uses the current culture, so 12.50m gives "12.50" under a
            // dot-decimal culture. That text is padded to 31 characters plus "/" like the other
            // fields, and GetCardAmt parses it back the same way.
            string _amount = Amount.ToString();
            _amount = _amount.PadRight(31) + "/";
            _amount = RW_X86_MW_RF35LT_M1.Encrypt(_amount);
            Byte[] _BufferAmount;
            _BufferAmount = System.Text.Encoding.Default.GetBytes(_amount);
            // A failed balance write beeps, releases the reader and throws.
            if (swr_4442(icdev, 0x60, 32, _BufferAmount) != 0)//写余额
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("写余额失败!");
            }
            ic_exit(icdev);
        }
        public void BlankOut(string cardId)
        {
            // Always throws. No card is blanked through this interface.
            throw new NotSupportedException();
        }
        #endregion

        #region 转换老卡
        private bool of_convert_icrw_pass(int icdev)
        {
            // Converts a card issued elsewhere. The card must lack the marker and hold a non-blank
            // id. It is then unlocked with the FFFFFF key, given the fixed card password and
            // marked. On success the reader stays open.
            StringBuilder s_cardId = new StringBuilder();
            if (srd_4442(icdev, 0x80, 7, s_cardId) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            string cardId = s_cardId.ToString();
            if (cardId.Length > 7) { cardId = cardId.Substring(0, 7); }
            if (cardId == "CYDEVO")
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("这已经是当前系统发放的卡，无需转换，请换卡！");
            }
            // Reuses the buffer to read the first seven bytes of the id field.
            s_cardId.Remove(0, s_cardId.Length);
            if (srd_4442(icdev, 0x20, 7, s_cardId) != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            string oldcardId = s_cardId.ToString();
            if (oldcardId.Length > 7) { oldcardId = oldcardId.Substring(0, 7); }
            // Seven 0xFF characters mean the id field was never written, or it already starts with
            // the marker. Either card is refused, so blank cards must be issued through
            // SetIcrwPass.
            byte[] _blankData = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            if (((oldcardId.ToString().IndexOf(Encoding.Default.GetString(_blankData)) >= 0) 
                || (oldcardId.ToString().IndexOf("CYDEVO") == 0)))
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("空卡不能转换，请换卡！");
            }
           
            //检查操作密码尝试次数...
            Int32 counter = 0;
            if (rsct_4442(icdev, out counter) < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读密码计数器失败!");
            }
            if (counter < 3 && mCurrentInfo != null
                  && mCurrentInfo.Invoke("你的IC卡操作密码尝试次数只有" + counter.ToString() + "次,少于正常的3次。" + 
                  "可能是在其它设备上被错误读写。" +
                  "多次尝试不正确的密码可能导致IC卡报废。" + 
                  "是否继续？") == DialogResult.No)
            {
                ic_exit(icdev);
                return false;
            }
            StringBuilder _s = new StringBuilder();
            _s.Append("FFFFFF");
            StringBuilder _pw_hex = new StringBuilder();
            asc_hex(_s, _pw_hex, 3);
            Byte[] _hex = System.Text.Encoding.Default.GetBytes(_pw_hex.ToString());
            // 校验密码，具读写权限
            if (csc_4442(icdev, 0x03, _hex) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确!");
            }
           
            //写新密码
            _s.Remove(0, _s.Length);
            _s.Append("YOUR_CARD_PSC");
            _pw_hex.Remove(0, _pw_hex.Length);
            asc_hex(_s, _pw_hex, 3);
            Byte[] _new_pass = System.Text.Encoding.Default.GetBytes(_pw_hex.ToString());
            // The password is replaced before the marker is written, because a card with the
            // marker is later verified with the fixed password in of_check_icrw_pass.
            if (wsc_4442(icdev, 0x03, _new_pass) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("改密码失败!");
            }
            //写卡
            s_cardId.Remove(0, s_cardId.Length);
            s_cardId.Append("CYDEVO");
            Byte[] _writeB = System.Text.Encoding.Default.GetBytes(s_cardId.ToString() + "\0");
            // Writes the marker followed by a NUL, length 7.
            if (swr_4442(icdev, 0x80, 7, _writeB) != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("写卡失败!");              
            }
            return true;
           
        }
        #endregion

        #region 发卡修改IC的操作密码
        /// <summary>
        /// 发卡修改IC的操作密码
        /// </summary>
        /// <returns></returns>
        public bool SetIcrwPass()
        {
            // Issues a card using key, the decrypted devRwPass from Init. Two cases are accepted:
            // the first seven bytes at 0x20 contain six 0xFF bytes and key is empty or FFFFFF, or
            // those bytes read as the marker and key is six characters long. The card is unlocked
            // with key, given the fixed password and marked at 0x80.
            string key = Encoding.Default.GetString(_DevRwPass ?? new byte[0]);

            if (_PortNum < 0) throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            int icdev = auto_init(_PortNum, _BaudRate); //初始化，返回负值表示失败，正值为卡设备标识符，表示成功
            try
            {
                if (icdev < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }

                key = key == null ? "" : key;
                key = RW_X86_MW_RF35LT_M1.Decrypt(key); 
                StringBuilder _s = new StringBuilder();
                if (srd_4442(icdev, 0x20, 7, _s) != 0)
                {
                    throw new ApplicationException("读卡数据失败!不能写卡!");
                }
                string cardId = _s.ToString();
                if (cardId.Length > 7) { cardId = cardId.Substring(0, 7); }

                if ((cardId.ToString().IndexOf(Encoding.Default.GetString(_KeyPassNull)) < 0) 
                || ((key != "") && (key != "FFFFFF")))
                {
                    if (!(cardId.ToString() == "CYDEVO" && key.Length == 6))
                    {
                        // Marker data with an empty key asks for the card flag to be configured.
                        // Every other rejected case is reported as already issued or invalid.
                        if (cardId.ToString() == "CYDEVO" && key.Length == 0)
                        {
                            throw new ApplicationException("未在后台数据库中设置IC卡标识，请设置后再继续！");
                        }
                        else
                        {
                            throw new ApplicationException("已发卡或是不合法卡！请换卡");
                        }
                    }
                }
                Int32 counter = 0;
                if (rsct_4442(icdev, out counter) < 0)
                {
                    throw new ApplicationException("读密码计数器失败!不能写卡!");
                }
                if (counter < 3 && mCurrentInfo != null
                      && mCurrentInfo.Invoke("你的IC卡操作密码尝试次数只有" + counter.ToString() + "次,少于正常的3次。" +
                      "可能是在其它设备上被错误读写。" +
                      "多次尝试不正确的密码可能导致IC卡报废。" +
                      "是否继续？") == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
                // An empty key falls back to FFFFFF for verification.
                if (key.Length == 0) { key = "FFFFFF"; }
                #region 修改密码
                StringBuilder _pw = new StringBuilder();
                _pw.Append(key);
                StringBuilder _pw_hex = new StringBuilder();
                asc_hex(_pw, _pw_hex, 3);
                Byte[] _hex = System.Text.Encoding.Default.GetBytes(_pw_hex.ToString());
                // 校验密码，具读写权限
                if (csc_4442(icdev, 0x03, _hex) != 0)
                {
                    throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确");
                }
                //写新密码
                _pw.Remove(0, _pw.Length);
                _pw.Append("YOUR_CARD_PSC");
                _pw_hex.Remove(0, _pw_hex.Length);
                asc_hex(_pw, _pw_hex, 3);
                Byte[] _new_pass = System.Text.Encoding.Default.GetBytes(_pw_hex.ToString());
                if (wsc_4442(icdev, 0x03, _new_pass) != 0)
                {
                    throw new ApplicationException("改密码失败!");
                }
                _s.Remove(0, _s.Length);
                _s.Append("CYDEVO");
                Byte[] _BufferCardId = System.Text.Encoding.Default.GetBytes(_s.ToString() + "\0");
                if (swr_4442(icdev, 0x80, 7, _BufferCardId) != 0)
                {
                    throw new ApplicationException("写卡失败!");
                }
                #endregion
                return true;
            }
            catch (Exception err)
            {
                // Any failure inside the try beeps before it is rethrown, and finally releases the
                // reader.
                dv_beep(icdev, 20);
                // `throw err` resets the stack trace.
                throw err;
            }
            finally
            {
                ic_exit(icdev);
            }
        }
        #endregion

        #region 写卡号
        /// <summary>
        /// 写卡号
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public bool SetCardNumber(string cardId, int cardNum)
        {
            // Unlike the other writers, this method reports failures as false. Exceptions in the
            // try, including a failed init, a failed check and an id mismatch, are swallowed. Only
            // a missing Init throws.
            string cardId1 = cardId;
            if (_PortNum < 0) throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            int icdev = auto_init(_PortNum, _BaudRate); //初始化，返回负值表示失败，正值为卡设备标识符，表示成功
            try
            {
                if (icdev < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }
                if (!of_check_icrw_pass(icdev))
                {
                    ic_exit(icdev); return false;
                }
                //检查读卡号
                StringBuilder _s = new StringBuilder(32);
                if (srd_4442(icdev, 0x20, 32, _s) != 0)
                {
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }
                string cardId0 = _s.ToString();
                int endPos = cardId0.IndexOf('\0');
                if (endPos > 0) { cardId0 = cardId0.Substring(0, endPos); }
                cardId0 = cardId0.TrimEnd(new Char[] { (char)(0xff & 0x00) });
                if (cardId0.Length > 32)
                {
                    cardId0 = cardId0.Substring(0, 32);
                }
                cardId0 = RW_X86_MW_RF35LT_M1.Decrypt(cardId0).Trim();
                if (cardId0.Length > 0)
                    cardId0 =     //去掉后面加密时增加的校验位
                        cardId0.Remove(cardId0.Length - 1).Trim();
                if (cardId0 != cardId1)
                {
                    dv_beep(icdev, 20);
                    ic_exit(icdev);
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + cardId0);
                }
              
                // cardNum is written as decimal text padded to 31 characters plus "/", so 42
                // becomes "42" followed by 29 spaces and "/".
                string _card_id = cardNum.ToString();
                _card_id = _card_id.PadRight(31) + "/";
                _card_id = RW_X86_MW_RF35LT_M1.Encrypt(_card_id);
                Byte[] _BufferCardId = System.Text.Encoding.Default.GetBytes(_card_id);
                // Offset 0x87 lies seven bytes past the start of the marker field at 0x80.
                if (swr_4442(icdev, 0x87, 32, _BufferCardId) != 0)

                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Beeps and releases the reader on success as well as on failure.
                dv_beep(icdev, 20);
                ic_exit(icdev);
            }
            return true;
        }
        #endregion

        public override string ToString()
        {
            return "SLE4442";
        }
    }
}
