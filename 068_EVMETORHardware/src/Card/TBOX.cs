/*
 * Drives a card reader through two native calls from gbbb.dll: SetBaud configures the serial port
 * and TaxComm runs a command named by a string. Parameters and results pass through a file named
 * GBTAX in the application's startup folder, not through the call arguments. Each operation writes
 * its request bytes to that file and runs a command, and read operations then load the file back.
 * Requests start with store mode 0x02 and an index byte: 0 for card number, 1 for balance, 2 for
 * password. PrepareRwCard, which needs Init to have run, must succeed before each command.
 * SetCardAmt, SetCardPass and BlankOut first check the card number through GetCardId.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.Core;
using EVMETOR.Core.Utils;

namespace EVMETOR.Hardware.Card
{
    /// <summary>
    /// 天保公司的标准ic卡读写器
    /// </summary>
    public class TBOX : ICardReader
    {
        /// <summary>
        /// 端口号
        /// </summary>
        private short _PortNum = -1;

        /// <summary>
        /// 读写器临时文件
        /// </summary>
        private string filePath = Application.StartupPath + @"\GBTAX";

        /// <summary>
        /// 初始通讯波特率
        /// </summary>
        private ushort _BaudRate = 9600;

        /// <summary>
        /// 空卡密码
        /// </summary>
        private readonly byte[] _KeyPassNull = { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };

        /// <summary>
        /// 读写器上的密码
        /// </summary>
        private byte[] _DevRwPass;

        #region DLL函数

        /// <summary>
        /// Takes the zero-based port and the baud rate; PrepareRwCard treats any non-zero return as
        /// a failed setup.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Libraries\\gbbb.dll")]
        public static extern short SetBaud(short iComNo, ushort pmBaud);

        /// <summary>
        /// strCmd names the command. Callers here always pass 0 for the two numeric arguments and
        /// treat any non-zero return as failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Libraries\\gbbb.dll")]
        public static extern short TaxComm(string strCmd, short bDD, short zero);
        #endregion

        #region Utils
        /// <summary>
        /// Reverses the string, then adds (n − i − 3) × 2 to the character at position i, where n
        /// is the length. For example "1234" reverses to "4321", and offsets +2, 0, −2, −4 turn it
        /// into "630-". An empty input returns an empty string.
        /// </summary>
        public static string Encrypt(string source)//加密
        {
            if (source.Length == 0) return "";
            char[] sourceChar = source.ToCharArray();
            for (int i = 0; i < sourceChar.Length; i++)
            {
                if (i <= sourceChar.Length / 2 - 1) //长度为奇数，给取长度整数。
                {
                    char cTemp = sourceChar[i];
                    sourceChar[i] = sourceChar[sourceChar.Length - 1 - i];
                    sourceChar[sourceChar.Length - 1 - i] = cTemp;
                }
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < sourceChar.Length; i++)
            {
                char cE;
                cE = Convert.ToChar(Convert.ToInt32(sourceChar[i]) + ((sourceChar.Length - (i + 1) - 2) * 2));
                sb.Append(cE);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Subtracts the same position offsets Encrypt added, then reverses, so Decrypt(Encrypt(s))
        /// gives back s: "630-" becomes "4321" and then "1234". The offsets depend on the total
        /// length, so a cut-off ciphertext does not decode to a prefix of the plain text.
        /// </summary>
        public static string Decrypt(string source)//解密
        {
            if (source.Length == 0) return "";
            char[] sourceArray = source.ToCharArray();
            int iLen = sourceArray.Length;

            StringBuilder outputBD = new StringBuilder();

            for (int i = 0; i < iLen; i++)
            {
                char cOutput;
                cOutput = Convert.ToChar(Convert.ToInt32(sourceArray[i]) - ((iLen - (i + 1) - 2) * 2));
                outputBD.Append(cOutput);
            }

            sourceArray = outputBD.ToString().ToCharArray();
            for (int i = 0; i < sourceArray.Length; i++)
            {
                if (i <= sourceArray.Length / 2 - 1) //长度为奇数，给取长度整数。
                {
                    char cTemp = sourceArray[i];
                    sourceArray[i] = sourceArray[sourceArray.Length - 1 - i];
                    sourceArray[sourceArray.Length - 1 - i] = cTemp;
                }
            }
            return new string(sourceArray);
        }

        #endregion

        #region ICardReader 接口实现

        /// <summary>
        /// The same text is returned by ToString.
        /// </summary>
        public string Name
        {
            get { return "天宝TBOX"; }
        }

        /// <summary>
        /// 读写器参数初始化
        /// </summary>
        /// <param name="port">串口</param>
        /// <param name="baudrate">波特率</param>
        /// <param name="devRwPass">读写器初始已有密码</param>
        public void Init(string port, int baudrate, string devRwPass)
        {
            // "COM2" becomes port 1, and only COM1 to COM4 are kept. A port string shorter than
            // three characters makes Substring throw; the catch then clears _PortNum and rethrows
            // an ApplicationException. Empty, "NONE", non-numeric or out-of-range ports set -1 and
            // return without an error.
            try
            {
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    _PortNum = -1;
                    return;
                }

                //用户COM1,2,3,4代替系统端口0,1,2,3
                if (!short.TryParse(port.Substring(3), out _PortNum))
                {
                    _PortNum = -1;
                    return;
                }
                if (_PortNum < 1 || _PortNum > 4)
                {
                    _PortNum = -1;
                    return;
                }
                _PortNum -= 1;
                _BaudRate = (ushort)baudrate;

                // The bytes of the text "FFFFFF" (0x46 each), with up to six characters of
                // devRwPass cast to their low byte written over them; the result is always six
                // bytes long.
                _DevRwPass = Encoding.Default.GetBytes("FFFFFF");
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    var tmpWords = devRwPass.ToCharArray();
                    for (int i = 0; i < tmpWords.Length && i < 6; i++)
                    {
                        _DevRwPass[i] = (byte)tmpWords[i];
                    }
                }
            }
            catch (Exception ex)
            {
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// 准备读写卡设备
        /// </summary>
        private void PrepareRwCard()
        {
            // No key means the reader key from Init is loaded.
            PrepareRwCard(null);
        }

        //加入kepPass参数的目的是为了制卡的时候使用ffffff密码
        private void PrepareRwCard(byte[] keyPass)
        {
            // Sets the port speed, finds a card, writes the key to the temporary file and runs
            // RF_LOAD_PWD, in that order. A failed file write becomes status -1 in the error
            // message. No handle is kept, so nothing needs closing afterwards.
            short rtn = -1;
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }
            //读写器串口设置
            rtn = SetBaud(_PortNum, _BaudRate);
            if (rtn != 0)
            {
                throw new ApplicationException("读卡器初始化失败！编号：" + rtn);
            }

            rtn = TaxComm("RF_FIND_CARD", 0, 0);
            if (rtn != 0)
            {
                throw new ApplicationException("寻卡失败！编号："+rtn);
            }

            byte[] key = (keyPass == null ? _DevRwPass : keyPass);
            if (WriteFlie(filePath, key))
            {
                rtn = TaxComm("RF_LOAD_PWD", 0, 0);
            }
            else
            {
                rtn = -1;
            }
            if (rtn != 0)
            {
                throw new ApplicationException("装载密码失败！编号："+rtn);
            }
        }

        public void MakCard(string cardId)
        {
            // Opens a new card with the blank key, then writes 0x02 followed by the six _DevRwPass
            // bytes and runs RF_MODIFY_PWD_EX to make that the card's key. The seven-byte buffer
            // fits exactly six key bytes, the length Init gives _DevRwPass. The card number is not
            // written here; SetCardId writes it.
            PrepareRwCard(_KeyPassNull);
            var buffer = new byte[7];
            buffer[0] = 0x02;
            Array.Copy(_DevRwPass, 0, buffer, 1, _DevRwPass.Length);

            int iRtn = -1;

            // iRtn stays -1 when the file cannot be written, so that case reports the same error
            // as a failed command.
            if (WriteFlie(filePath, buffer))
            {
                iRtn = TaxComm("RF_MODIFY_PWD_EX", 0, 0);
            }

            if (iRtn != 0)
            {
                throw new ApplicationException("制卡更改读写密码失败！编号："+iRtn);
            }
        }

        /// <summary>
        /// Asks for index 0, the card number. On success the file contents are cleaned and passed
        /// to SIEncrypt.pbDecrypt, and any failure throws with the status code.
        /// </summary>
        public string GetCardId(string defautpass = "")
        {
            int iRtn = -1;
            string strId = string.Empty;

            PrepareRwCard();
            if (WriteFlie(filePath, new byte[] { 0x02, 0x00 }))
            {
                iRtn = TaxComm("RF_READ_CARD_EX", 0, 0);
            }

            if (iRtn == 0)
            {
                byte[] buffer = null;
                if (ReadFlie(filePath, out buffer))
                {
                    // Encoding.ASCII turns bytes above 0x7F into '?', so those characters are
                    // dropped along with the NULs.
                    strId = Encoding.ASCII.GetString(buffer).Replace("\0", "").Trim().Replace("?", "").Trim();
                    strId = SIEncrypt.pbDecrypt(strId);
                }
                else
                {
                    throw new ApplicationException("读卡号失败！编号：-1");
                }
            }
            else
            {
                throw new ApplicationException("读卡号失败！编号："+iRtn);
            }
            return strId;
        }

        public string GetCardId_UnEncrypted(string defautpass = "")
        {
            throw new NotImplementedException(Name + "：当前不支持此操作");
        }

        /// <summary>
        /// The encrypted id is cut to 16 characters and placed after the mode and index bytes in an
        /// 18-byte buffer. Shorter ids leave zero bytes behind, which GetCardId removes, and
        /// non-ASCII characters are stored as '?'.
        /// </summary>
        public void SetCardId(string cardId)
        {
            int iRtn = -1;
            cardId = SIEncrypt.pbEncrypt(cardId.Trim());
            if (cardId.Length > 16)
            {
                cardId = cardId.Substring(0, 16);
            }
            var bCardId = Encoding.ASCII.GetBytes(cardId);
            var buffer = new byte[18];
            buffer[0] = 0x02; //StoreMode
            buffer[1] = 0x00; //CardId Index
            Array.Copy(bCardId, 0, buffer, 2, bCardId.Length);
            PrepareRwCard();
            if (WriteFlie(filePath, buffer))
            {
                iRtn = TaxComm("RF_WRITE_CARD_EX", 0, 0);
            }
            if (iRtn != 0)
            {
                throw new ApplicationException("写卡号失败！编号："+iRtn);
            }
        }

        /// <summary>
        /// Reads index 2 and returns it as ASCII without NULs or surrounding whitespace; unlike the
        /// number and the balance, it is not decrypted.
        /// </summary>
        public string GetCardPass()
        {
            int iRtn = -1;
            string strPass = string.Empty;
            PrepareRwCard();
            if (WriteFlie(filePath, new byte[] { 0x02, 0x02 }))
            {
                iRtn = TaxComm("RF_READ_CARD_EX", 0, 0);
            }

            if (iRtn == 0)
            {
                byte[] buffer = null;
                if (ReadFlie(filePath, out buffer))
                {
                    strPass = Encoding.ASCII.GetString(buffer).Replace("\0", "").Trim();
                }
                else
                {
                    throw new ApplicationException("读卡密码失败！编号：-1");
                }
            }
            else
            {
                throw new ApplicationException("读卡密码失败！编号："+iRtn);
            }
            return strPass;
        }

        /// <summary>
        /// The card check in GetCardId opens the reader and reads on its own, and PrepareRwCard
        /// runs again before the write. The password is stored unencrypted, with its
        /// default-encoding bytes limited to 16 by len.
        /// </summary>
        public void SetCardPass(string cardId, string password)
        {
            //先判断现在插的卡和要修改的卡号是否一致，不一致提示不能修改
            if (!GetCardId("").Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
            {
                throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改密码!");
            }

            var damnPassword = Encoding.Default.GetBytes(password.Trim());
            int len = 16;
            if (damnPassword.Length < len)
            {
                len = damnPassword.Length;
            }
            if (password.Length > 16)
            {
                password = password.Substring(0, 16);
            }
            var buffer = new byte[18];
            buffer[0] = 0x02; //StoreMode
            buffer[1] = 0x02; //无用,,CardPass Index
            Array.Copy(damnPassword, 0, buffer, 2, len);

            int iRtn = -1;
            PrepareRwCard();
            if (WriteFlie(filePath, buffer))
            {
                iRtn = TaxComm("RF_WRITE_CARD_EX", 0, 0);
            }
            if (iRtn != 0)
            {
                throw new ApplicationException("写卡密码失败！编号：" + iRtn);
            }
        }

        /// <summary>
        /// The balance is stored as an integer count of 1/10000 units, encrypted with Encrypt. File
        /// text "630-" decrypts to "1234", which gives 0.1234. Text that does not parse as an int
        /// gives 0 rather than an error.
        /// </summary>
        public decimal GetCardAmt()
        {
            int iRtn = -1;
            string strAmt = string.Empty;
            var wallet = 0M;

            PrepareRwCard();
            if (WriteFlie(filePath, new byte[] { 0x02, 0x01 }))
            {
                iRtn = TaxComm("RF_READ_CARD_EX", 0, 0);
            }
            if (iRtn == 0)
            {
                byte[] buffer = null;
                if (ReadFlie(filePath, out buffer))
                {
                    var money = Decrypt(Encoding.ASCII.GetString(buffer).TrimEnd('\0'));
                    int iMoney = 0;
                    int.TryParse(money, out iMoney);
                    wallet = (decimal)iMoney / 10000;
                }
                else
                {
                    throw new ApplicationException("读卡金额失败！编号：-1");
                }
            }
            else
            {
                throw new ApplicationException("读卡金额失败！编号："+iRtn);
            }

            return wallet;
        }

        /// <summary>
        /// After the card check the amount is scaled by 10000 and cut to an int, so 12.34 becomes
        /// 123400 and digits past the fourth decimal are dropped. The decimal-to-int cast throws
        /// OverflowException above 214748.3647 in either direction. The encrypted text is written
        /// at index 1, limited to 16 bytes.
        /// </summary>
        public void SetCardAmt(string cardId, decimal amount)
        {
            //先判断现在插的卡和要修改的卡号是否一致，不一致提示不能修改
            if (!GetCardId("").Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
            {
                throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额!");
            }
            int money = (int)(amount*10000); //元乘以10000
            var strAmount = Encrypt(money.ToString());
            var bAmount = Encoding.Default.GetBytes(strAmount);
            var buffer = new byte[18]; //2 readmode + 16 string
            buffer[0] = 0x02; //StoreMode
            buffer[1] = 0x01;
            int dataLen = 16;
            if (bAmount.Length < dataLen)
            {
                dataLen = bAmount.Length;
            }
            Array.Copy(bAmount, 0, buffer, 2, dataLen);
            
            int iRtn = -1;
            PrepareRwCard();
            if (WriteFlie(filePath, buffer))
            {
                iRtn = TaxComm("RF_WRITE_CARD_EX", 0, 0);
            }
            if (iRtn != 0)
            {
                throw new ApplicationException("写金额失败！编号："+iRtn);
            }
        }

        //将卡上信息清空
        public void BlankOut(string cardId)
        {
            // Checks the card number, opens the card with the current reader key, then uses
            // RF_MODIFY_PWD_EX to set the card key back to six 0xFF bytes. That is the blank key
            // MakCard opens new cards with.
            if (!GetCardId("").Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
            {
                throw new ApplicationException("写的卡号与卡的卡号不一致，不能修改!");
            }
            var buffer = new byte[7];
            buffer[0] = 0x02;
            Array.Copy(_KeyPassNull, 0, buffer, 1, _KeyPassNull.Length);

            int iRtn = -1;

            PrepareRwCard();
            if (WriteFlie(filePath, buffer))
            {
                iRtn = TaxComm("RF_MODIFY_PWD_EX", 0, 0);
            }

            if (iRtn != 0)
            {
                throw new ApplicationException("还原出厂读写密码失败！编号："+iRtn);
            }
        }

        //写入天保的临时文件
        private static bool WriteFlie(string filePath, byte[] data)
        {
            // File.Create makes the file or empties an existing one. Up to three handles are
            // tried, with a 100 ms pause after each that cannot write. Every exception, including
            // a write to a closed stream after three failed attempts, is caught and reported as
            // false.
            FileStream fs = null;
            BinaryWriter writer = null;
            bool bRtn = false;
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    fs = File.Create(filePath);
                    if (fs.CanWrite) break;
                    fs.Close();
                    Thread.Sleep(100);
                }
                writer = new BinaryWriter(fs);
                writer.Write(data, 0, data.Length);
                writer.Flush();
                fs.Flush();
                bRtn = true;
            }
            catch (Exception)
            {
                bRtn = false;
            }
            finally
            {
                if (writer != null) writer.Close();
                if (fs != null) fs.Close();
            }
            return bRtn;
        }

        //读取TBOX的临时文件
        private static bool ReadFlie(string filePath, out byte[] data)
        {
            // Returns false with data null when the file is missing; otherwise it reads the whole
            // file in 1 KB chunks, and an empty file returns true with an empty array. Callers
            // read it only after TaxComm returned 0; before that the file holds the request bytes
            // they wrote.
            bool bRtn = false;
            data = null;

            FileStream fs = null;
            BinaryReader reader = null;
            MemoryStream stream = null;
            try
            {
                if (!File.Exists(filePath)) return bRtn;

                for (int i = 0; i < 3; i++)
                {
                    fs = File.OpenRead(filePath);
                    if (fs.CanRead) break;
                    fs.Close();
                    Thread.Sleep(100);
                }

                reader = new BinaryReader(fs);
                stream = new MemoryStream();
                var temp = new byte[1024];
                int count = 0;
                do
                {
                    count = reader.Read(temp, 0, temp.Length);
                    if (count > 0) stream.Write(temp, 0, count);
                } while (count > 0);

                data = stream.ToArray();
                bRtn = true;
            }
            catch (Exception)
            {
                bRtn = false;
            }
            finally
            {
                if (stream != null) stream.Close();
                if (reader != null) reader.Close();
                if (fs != null) fs.Close();
            }

            return bRtn;
        }

        #endregion

        //设置卡 计次卡次数
        //cardNum：要设置的卡的次数
        //return true：设置成功   false 设置失败
        public bool SetCardNumber(string cardId, int cardNum)
        {
            // Returns true without contacting the reader.
            return true;
        }

        //设置 IC卡 密码
        public bool SetIcrwPass()
        {
            // Returns true without contacting the reader.
            return true;
        }

        public override string ToString()
        {
            return "天宝TBOX";
        }

        public string GetZ7MemberNo(string defautpass = "")
        {
            // This reader has no member-number read, so any call throws.
            throw new NotSupportedException();
        }
    }
}
