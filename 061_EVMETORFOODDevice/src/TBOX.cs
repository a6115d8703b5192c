/*
 * Reads and writes a card through the native gbbb.dll library, passing data through a file. A
 * request is written to the GBTAX file under the application folder, a named command is issued
 * with TaxComm, and read results are taken back from that same file. Init must run first to set
 * the port, baud rate and six-byte key. Every card operation then calls PrepareRwCard, and any
 * non-zero result becomes an ApplicationException. The balance is stored as scaled integer text,
 * scrambled by Encrypt and restored by Decrypt; the password, balance and blank-out operations
 * first read the card's id and compare it.
 */
using System;
using IReadWriter = EVMETOR.Renbenor.Device.IReadWriter;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace EVMETOR.FOOD.Device
{
    public class TBOX : IReadWriter
    {
        /// <summary>
        /// One exchange file used by every command of every instance; it is overwritten before each
        /// command.
        /// </summary>
        private string filePath = System.Windows.Forms.Application.StartupPath + @"\GBTAX";

        [DllImport("gbbb.dll")]
        public static extern short SetBaud(short iComNo, ushort pmBaud);//设置与GBS16G读卡器的通讯速率

        [DllImport("gbbb.dll")]
        public static extern Int16 TaxComm(string strCmd, Int16 bDD, Int16 zero);//发送命令函数，既然是函数自然要有返回值

        /// <summary>
        /// Reverses the characters, then shifts each by (length - j - 3) * 2 code units, where j is
        /// its new position. For "1234": reversed it is "4321", and shifts of 2, 0, -2 and -4 give
        /// "630-". Empty input returns empty.
        /// </summary>
        public static string Encrypt(string source)
        {
            if (source.Length == 0)
            {
                return "";
            }

            char[] chArray = source.ToCharArray();
            for (int i = 0; i < chArray.Length; i++)
            {
                // Only indexes in the first half swap, so each pair swaps once; the middle
                // character of an odd-length string stays put.
                if (i <= (chArray.Length / 2 - 1))
                {
                    char ch = chArray[i];
                    chArray[i] = chArray[(chArray.Length - 1) - i];
                    chArray[(chArray.Length - 1) - i] = ch;
                }
            }
            StringBuilder builder = new StringBuilder();
            for (int j = 0; j < chArray.Length; j++)
            {
                char ch2 = System.Convert.ToChar((int)(System.Convert.ToInt16(chArray[j]) + ((((chArray.Length - (j + 1)) - 2) * 2)))); builder.Append(ch2);
            }


            return builder.ToString();
        }

        /// <summary>
        /// Inverse of Encrypt: it first undoes the shifts using the same position formula on the
        /// scrambled string, then reverses, so "630-" gives "4321" and then "1234".
        /// </summary>
        public static string Decrypt(string source)
        {
            if (source.Length == 0)
            {
                return "";
            }
            char[] chArray = source.ToCharArray();
            int length = chArray.Length;
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                char ch = System.Convert.ToChar((int)(System.Convert.ToInt16(chArray[i]) - (((length - (i + 1)) - 2) * 2)));
                builder.Append(ch);
            }
            chArray = builder.ToString().ToCharArray();
            for (int j = 0; j < chArray.Length; j++)
            {
                if (j <= ((chArray.Length / 2) - 1))
                {
                    char ch2 = chArray[j];
                    chArray[j] = chArray[(chArray.Length - 1) - j];
                    chArray[(chArray.Length - 1) - j] = ch2;
                }
            }
            return new string(chArray);
        }
        /// <summary>
        /// Zero-based port index; -1 means no usable reader, which makes PrepareRwCard throw.
        /// </summary>
        private short _PortNum = -1;
        private ushort _BaudRate = 9600;
        /// <summary>
        /// Six-byte key that PrepareRwCard loads for normal card access; built by Init.
        /// </summary>
        private byte[] _DevRwPass = null;
        private readonly byte[] _KeyPassNull = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };//出厂时为: 0xFF 0xFF 0xFF 0xFF 0xFF 0xFF

        /// <summary>
        /// An empty port or "NONE" means no reader. Otherwise the text after the first three
        /// characters must parse to 1–4: "COM3" gives 3, stored as index 2. Anything else leaves
        /// the port at -1 without an error. The key starts as six 0xFF bytes, and each of the first
        /// six characters of devRwPass overwrites one byte with the low byte of its char code, so
        /// "1234" leaves 0xFF in the last two. Unexpected errors set the port to -1 and are
        /// rethrown as ApplicationException.
        /// </summary>
        public void Init(string port, int baudrate, string devRwPass)
        {
            try
            {
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    _PortNum = -1;
                    return;
                }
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
                _PortNum--;
                _BaudRate = (ushort)baudrate;

                _DevRwPass = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    char[] cPass = devRwPass.ToCharArray();
                    for (int i = 0; i < cPass.Length && i < 6; i++)
                    {
                        _DevRwPass[i] = (byte)cPass[i];
                    }
                }

            }
            catch (Exception ex)
            {
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + ex.Message);
            }
        }

        #region Common
        private void PrepareRwCard()
        {
            PrepareRwCard(null);
        }
        /// <summary>
        /// Order matters: set the baud rate, find a card, then write the key to the exchange file
        /// and issue RF_LOAD_PWD. A null keyPass means the key from Init. Any failing step throws
        /// with the returned code, and a failed file write reports -1.
        /// </summary>
        private void PrepareRwCard(byte[] keyPass)
        {
            short funcRes = -1;
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数未初始!");
            }

            funcRes = SetBaud(_PortNum, _BaudRate);
            if (funcRes != 0)
            {
                throw new ApplicationException("读卡器初始化失败！编号：" + funcRes);
            }

            funcRes = TaxComm("RF_FIND_CARD", 0, 0);
            if (funcRes != 0)
            {
                throw new ApplicationException("寻卡失败！编号：" + funcRes);
            }

            byte[] pass = keyPass == null ? _DevRwPass : keyPass;
            if (WriteFlie(filePath, pass))
            {
                funcRes = TaxComm("RF_LOAD_PWD", 0, 0);
            }
            else
            {
                funcRes = -1;
            }
            if (funcRes != 0)
            {
                throw new ApplicationException("装载密码失败！编号：" + funcRes);
            }
        }

        /// <summary>
        /// Prepares the card with _KeyPassNull, then issues RF_MODIFY_PWD_EX with a seven-byte
        /// request: a 0x02 lead byte followed by the Init key. Init must have succeeded, otherwise
        /// PrepareRwCard throws before _DevRwPass is read.
        /// </summary>
        public void MakCard(string cardId)
        {
            PrepareRwCard(_KeyPassNull);
            byte[] data = new byte[7];
            data[0] = 0x02;//改密码块
            Array.Copy(_DevRwPass, 0, data, 1, _DevRwPass.Length);
            int psResult = -1;

            if (WriteFlie(filePath, data))
            {
                psResult = TaxComm("RF_MODIFY_PWD_EX", 0, 0);
            }

            if (psResult != 0)
            {
                throw new ApplicationException("制卡更改读写密码失败！编号：" + psResult);
            }
        }

        #endregion

        #region ICard

        /// <summary>
        /// Requests selector 0x00 through RF_READ_CARD_EX and decodes the file as ASCII. The text
        /// is cut at the first NUL after position 0 and trailing NULs are trimmed, so "A123\0\0"
        /// gives "A123". A failed command throws with its code, and a missing or unreadable file
        /// throws with -1.
        /// </summary>
        public string GetCardId()
        {
            int psResult = -1;
            string cardId = string.Empty;

            PrepareRwCard();

            byte[] outBytes; string retStr; int index;
            byte[] data = new byte[2] { 0x02, 0x00 };//读卡号块
            if (WriteFlie(filePath, data))
            {
                psResult = TaxComm("RF_READ_CARD_EX", 0, 0);
            }
            if (psResult == 0)
            {
                outBytes = null;
                if (ReadFlie(filePath, out outBytes))
                {
                    retStr = System.Text.Encoding.ASCII.GetString(outBytes);
                    index = retStr.IndexOf('\0');
                    if (index > 0)
                    {
                        retStr = retStr.Substring(0, index);
                    }
                    cardId = retStr.TrimEnd('\0');
                }
                else
                {
                    throw new ApplicationException("读卡号失败！编号：-1");
                }
            }
            else
            {
                throw new ApplicationException("读卡号失败！编号：" + psResult);
            }

            return cardId;
        }

        /// <summary>
        /// The id is trimmed, cut to 16 characters and copied after the two lead bytes of an
        /// 18-byte request. A shorter id leaves zero bytes, which GetCardId trims when reading.
        /// This method does not compare against the card's current id.
        /// </summary>
        public void SetCardId(string cardId)
        {
            int psResult = -1;

            cardId = cardId.Trim();
            if (cardId.Length > 16) { cardId = cardId.Substring(0, 16); }
            byte[] bCardId = System.Text.Encoding.ASCII.GetBytes(cardId);
            byte[] data = new byte[2 + 16];
            data[0] = 0x02;//写卡号块
            data[1] = 0x00;
            Array.Copy(bCardId, 0, data, 2, bCardId.Length);

            PrepareRwCard();
            if (WriteFlie(filePath, data))
            {
                psResult = TaxComm("RF_WRITE_CARD_EX", 0, 0);
            }

            if (psResult != 0)
            {
                throw new ApplicationException("写卡号失败！编号：" + psResult);
            }
        }

        /// <summary>
        /// Reads selector 0x02; every NUL character is removed and surrounding whitespace trimmed.
        /// Errors are handled as in GetCardId.
        /// </summary>
        public string GetCardPass()
        {
            int psResult = -1;
            string cardPass = string.Empty;

            PrepareRwCard();

            byte[] outBytes;
            byte[] data = new byte[2] { 0x02, 0x02 };//读密码块
            if (WriteFlie(filePath, data))
            {
                psResult = TaxComm("RF_READ_CARD_EX", 0, 0);
            }
            if (psResult == 0)
            {
                outBytes = null;
                if (ReadFlie(filePath, out outBytes))
                {
                    cardPass = System.Text.Encoding.ASCII.GetString(outBytes).Replace("\0", "").Trim();
                }
                else
                {
                    throw new ApplicationException("读卡密码失败！编号：-1");
                }
            }
            else
            {
                throw new ApplicationException("读卡密码失败！编号：" + psResult);
            }
            return cardPass;
        }

        /// <summary>
        /// Reads the card id first and throws if it differs from cardId, ignoring case and
        /// surrounding spaces. The trimmed password is encoded with the system default code page,
        /// where one character may take more than one byte; at most 16 bytes are copied and the
        /// rest stay zero.
        /// </summary>
        public void SetCardPass(string cardId, string password)
        {
            string psCardId = GetCardId();
            if (!psCardId.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
            {
                throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改密码!");
            }

            byte[] bPass = System.Text.Encoding.Default.GetBytes(password.Trim());
            var PassLen = 16;
            if (bPass.Length < 16)
            {
                PassLen = bPass.Length;
            }
            if (cardId.Length > 16) { cardId = cardId.Substring(0, 16); }
            byte[] data = new byte[2 + 16];
            data[0] = 0x02;//写密码块
            data[1] = 0x02;
            Array.Copy(bPass, 0, data, 2, PassLen);

            int psResult = -1;
            PrepareRwCard();
            if (WriteFlie(filePath, data))
            {
                psResult = TaxComm("RF_WRITE_CARD_EX", 0, 0);
            }

            if (psResult != 0)
            {
                throw new ApplicationException("写卡密码失败！编号：" + psResult);
            }
        }

        /// <summary>
        /// Decodes selector 0x01, trims trailing NULs, runs Decrypt and reads an integer in
        /// ten-thousandths: "125000" gives 12.5. Text that does not parse leaves 0, so the result
        /// is 0 rather than an error.
        /// </summary>
        public decimal GetCardAmt()
        {
            int psResult = -1;
            string balance = string.Empty;
            decimal cardAmt = 0;

            PrepareRwCard();

            byte[] outBytes;
            byte[] data = new byte[2] { 0x02, 0x01 };//读余额块
            if (WriteFlie(filePath, data))
            {
                psResult = TaxComm("RF_READ_CARD_EX", 0, 0);
            }
            if (psResult == 0)
            {
                outBytes = null;
                if (ReadFlie(filePath, out outBytes))
                {
                    balance = System.Text.Encoding.ASCII.GetString(outBytes);
                    balance = balance.TrimEnd('\0');
                    balance = Decrypt(balance);
                    int intAmt = 0;
                    int.TryParse(balance, out intAmt);
                    cardAmt = (decimal)intAmt / 10000;
                }
                else
                {
                    throw new ApplicationException("读卡金额失败！编号：-1");
                }
            }
            else
            {
                throw new ApplicationException("读卡金额失败！编号：" + psResult);
            }

            return cardAmt;
        }

        /// <summary>
        /// After the id check, the amount is multiplied by 10000 and the int cast truncates toward
        /// zero: 12.34567 gives 123456, which is then scrambled with Encrypt. The cast throws
        /// OverflowException for amounts beyond about 214748.3647 in magnitude. At most 16 bytes go
        /// into the request.
        /// </summary>
        public void SetCardAmt(string cardId, decimal amount)
        {
            string psCardId = GetCardId();
            if (!psCardId.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
            {
                throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额!");
            }

            int intAmt = (int)(amount * 10000);
            string strAmt = Encrypt(intAmt.ToString());
            byte[] bAmt = System.Text.Encoding.Default.GetBytes(strAmt);

            byte[] data = new byte[2 + 16];
            data[0] = 0x02;//写余额块
            data[1] = 0x01;
            var amtLen = 16;
            if (bAmt.Length < amtLen)
            {
                amtLen = bAmt.Length;
            }
            Array.Copy(bAmt, 0, data, 2, amtLen);

            int psResult = -1;
            PrepareRwCard();
            if (WriteFlie(filePath, data))
            {
                psResult = TaxComm("RF_WRITE_CARD_EX", 0, 0);
            }

            if (psResult != 0)
            {
                throw new ApplicationException("写金额失败！编号：" + psResult);
            }
        }

        /// <summary>
        /// After the id check, prepares the card with the Init key and issues RF_MODIFY_PWD_EX with
        /// a 0x02 lead byte followed by the _KeyPassNull bytes, the reverse of MakCard.
        /// </summary>
        public void BlankOut(string cardId)
        {
            string psCardId = GetCardId();
            if (!psCardId.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase))
            {
                throw new ApplicationException("写的卡号与卡的卡号不一致，不能修改!");
            }

            byte[] data = new byte[7];
            data[0] = 0x02;//改密码块
            Array.Copy(_KeyPassNull, 0, data, 1, _KeyPassNull.Length);
            int psResult = -1;

            PrepareRwCard();
            if (WriteFlie(filePath, data))
            {
                psResult = TaxComm("RF_MODIFY_PWD_EX", 0, 0);
            }

            if (psResult != 0)
            {
                throw new ApplicationException("还原出厂读写密码失败！编号：" + psResult);
            }
        }

        #endregion

        #region MyFile

        /// <summary>
        /// Creates or overwrites the file, trying up to three times with 100 ms pauses while the
        /// stream is not writable, then writes all of data. Any exception returns false, and both
        /// streams are closed in every case.
        /// </summary>
        static private bool WriteFlie(string filePath, byte[] data)
        {
            FileStream fStream = null;
            BinaryWriter bStream = null;
            bool b_ret = false;
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    fStream = System.IO.File.Create(filePath);
                    if (fStream.CanWrite) { break; }
                    fStream.Close();
                    System.Threading.Thread.Sleep(100);
                }

                bStream = new BinaryWriter(fStream);

                bStream.Write(data, 0, data.Length);

                bStream.Flush();
                fStream.Flush();

                b_ret = true;
            }
            catch (Exception)
            {
                b_ret = false;
            }
            finally
            {
                if (bStream != null)
                    bStream.Close();
                if (fStream != null)
                    fStream.Close();
            }
            return b_ret;
        }

        /// <summary>
        /// Returns false if the file is absent. Otherwise it reads in 1024-byte chunks into memory
        /// until Read returns 0, so the whole file comes back. Any exception returns false, leaving
        /// data null.
        /// </summary>
        static private bool ReadFlie(string filePath, out byte[] data)
        {
            bool b_ret = false;
            data = null;

            FileStream fStream = null;
            BinaryReader bStream = null;
            MemoryStream mStream = null;
            try
            {
                if (!System.IO.File.Exists(filePath))
                {
                    return b_ret;
                }

                int i = 0;
                for (i = 0; i < 3; i++)
                {
                    fStream = System.IO.File.OpenRead(filePath);
                    if (fStream.CanRead) { break; }
                    fStream.Close();
                    System.Threading.Thread.Sleep(100);
                }

                bStream = new BinaryReader(fStream);
                mStream = new MemoryStream();

                byte[] buffer = new byte[1024];//设置数据流的大小
                int len = 0;
                do
                {
                    len = bStream.Read(buffer, 0, buffer.Length);
                    if (len > 0)
                        mStream.Write(buffer, 0, len);
                } while (len > 0);//当len为0时表示文本文本已经读取完毕
                //文件内容
                data = mStream.ToArray();

                b_ret = true;
            }
            catch (Exception)
            {
                b_ret = false;
            }
            finally
            {
                if (mStream != null)
                    mStream.Close();
                if (bStream != null)
                    bStream.Close();
                if (fStream != null)
                    fStream.Close();
            }

            return b_ret;
        }
        #endregion

        #region Not Found
        public bool SetCardNumber(string cardId, int cardNum)//库存卡不需要设置卡次，固此处返回True
        {
            return true;
        }

        public bool SetIcrwPass()//库存卡不需要改读写器密码，固此处返回True
        {
            return true;
        } 
        #endregion

        public override string ToString()
        {
            return "天宝TBOX";
        }
    }
}
