/*
 * Reads and writes a memory card through the native Mwic_32 library, using fixed slots: an encoded
 * card number at offset 32, a password at 64 and an amount at 96 (32 bytes each), a seven-byte
 * marker at 128 and a count at 135. Init must run first to turn a port name into a zero-based port
 * number. Each card method then opens the reader with auto_init, checks the card with
 * of_check_icrw_pass (which can hand off to of_convert_icrw_pass) and closes it with ic_exit. Text
 * values are padded to 31 characters plus a '/' and passed through SIEncrypt before writing; reads
 * strip nulls, pass the text back through SIEncrypt and drop the last character. SetIcrwPass
 * issues a card by moving its operation password from the configured or default value to the fixed
 * one and writing the marker.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Management;
using System.Security.Cryptography;
using EVMETOR.Core.Utils;
using System.Windows.Forms;

namespace EVMETOR.Hardware.Card
{
    /// <summary>
    /// Between calls it keeps only the port, baud rate, reader password bytes and prompt callback;
    /// every card method opens its own device handle in a local and closes it before returning or
    /// throwing.
    /// </summary>
    public class RW_SLE4442 : ICardReader, IUserInfo
    {
        static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        private IntPtr _hDev = INVALID_HANDLE_VALUE;
        /// <summary>
        /// -1 means no reader is configured; the card methods refuse to run until Init stores a
        /// zero-based value from 0 to 3.
        /// </summary>
        private Int16 _PortNum = -1;
        private Int32 _BaudRate = 9600;   /* 读卡时的波特率 */
        private readonly byte[] _KeyPassNull = { 0xFF, 0xFF, 0xFF, 0XFF, 0XFF, 0XFF }; /* 空密码  备用*/

        [DllImport(@"Libraries\Mwic_32.dll", EntryPoint = "auto_init", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int auto_init(Int32 port, Int32 baud);
        [DllImport(@"Libraries\Mwic_32.dll", EntryPoint = "srd_4442")]
        public static extern int srd_4442(Int32 icdev, Int16 offset, Int16 len, StringBuilder r_string);
        [DllImport(@"Libraries\Mwic_32.dll", EntryPoint = "setsc_md", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int setsc_md(Int32 icdev, Int32 mode);
        [DllImport(@"Libraries\Mwic_32.dll", EntryPoint = "get_status", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 get_status(Int32 icdev, ref Int32 state);
        [DllImport(@"Libraries\Mwic_32.dll", EntryPoint = "ic_exit", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 ic_exit(Int32 icdev);
        [DllImport(@"Libraries\Mwic_32.dll", EntryPoint = "dv_beep", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 dv_beep(Int32 icdev, Int32 time);
        [DllImport(@"Libraries\Mwic_32.dll", EntryPoint = "swr_4442", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 swr_4442(Int32 icdev, Int32 offset, Int32 len, byte[] data);
        [DllImport(@"Libraries\Mwic_32.dll", EntryPoint = "csc_4442", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern short csc_4442(int icdev, int len, [MarshalAs(UnmanagedType.LPArray)]
            byte[] p_string);
        [DllImport(@"Libraries\Mwic_32.dll", EntryPoint = "asc_hex", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern short asc_hex(StringBuilder asc, StringBuilder hex, Int32 le);
        [DllImport(@"Libraries\Mwic_32.dll", EntryPoint = "rsct_4442", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 rsct_4442(Int32 icdev, out Int32 counter);

        [DllImport(@"Libraries\Mwic_32.dll", EntryPoint = "wsc_4442", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 wsc_4442(Int32 icdev, Int32 len, [MarshalAs(UnmanagedType.LPArray)]
            byte[] w_string);

        [DllImport(@"Libraries\Mwic_32.dll", EntryPoint = "swr_4442", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int Swr_4442(int icdev, int offset, int len, [MarshalAs(UnmanagedType.LPArray)]
            byte[] w_string);
        #region ICardReader 成员

        public string Name
        {
            get { return "明华澳汉SLE4442"; }
        }
        public void Init(string port, Int32 baudrate, string devRwPass)
        {
            try
            {
                // An empty name or "NONE" switches the reader off without an error; later card
                // calls then throw because the port stays -1.
                if (string.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase))
                {
                    _PortNum = -1;
                    return;
                }

                // Substring(3) skips a three-character prefix, so "COM3" parses as 3. A name
                // shorter than three characters makes Substring throw, and the catch below turns
                // that into an ApplicationException. A tail that is not a number sets the port to
                // -1 with no error.
                if (Int16.TryParse(port.Substring(3), out _PortNum) == false)
                {
                    _PortNum = -1;
                    return;
                }
                // Only ports 1 to 4 are accepted; anything else disables the reader.
                if (_PortNum >= 1 && _PortNum <= 4)
                { }
                else
                {
                    _PortNum = -1; return;
                }
                // Converts to zero-based for auto_init: "COM3" becomes 2.
                _PortNum -= 1;
                //读写器参数
                _BaudRate = baudrate;
                // The early returns come before this point, so an invalid port leaves _DevRwPass
                // null; SetCardAmt and SetIcrwPass cope with that through ?? new byte[0]. The
                // default is six bytes of "FFFFFF", and up to the first six characters of
                // devRwPass overwrite them in place. For example, "AB" gives "ABFFFF". The (byte)
                // cast keeps only the low 8 bits of each char.
                _DevRwPass = Encoding.Default.GetBytes("FFFFFF");
                if (!string.IsNullOrEmpty(devRwPass))
                {
                    char[] chars = devRwPass.ToCharArray();
                    for (int i = 0; i < chars.Length && i < 6; i++)
                    {
                        _DevRwPass[i] = (byte)chars[i];
                    }

                }

            }
            catch (Exception ex)
            {
                // Any parsing failure resets the port, so a failed Init leaves the reader unusable
                // rather than half-configured.
                _PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + ex.Message);
            }
        }

        public void MakCard(string cardId)
        {

        }


        #endregion

        #region IUserInfo 成员

        /// <summary>
        /// Called with a question text (lines separated by "~n"). An answer of DialogResult.No
        /// aborts the operation. While null, every prompt is skipped and the code takes its default
        /// branch.
        /// </summary>
        private SetUserInfo mCurrentInfo;

        /// <summary>
        /// Without a callback, of_check_icrw_pass never offers conversion. An unmarked card then
        /// goes straight to verification with the fixed operation password.
        /// </summary>
        public void SetUserInfos(SetUserInfo CurrentInfo)
        {
            ///// 设定当前用户信息
            mCurrentInfo = CurrentInfo;
        }

        #endregion


        /// <summary>
        ///  获取IC卡中的逻辑卡号
        /// </summary>
        /// <param name="defautpass">卡密码</param>
        /// <returns></returns>
        public string GetCardId(string defautpass = "")
        {
            Int32 icdev;
            // getcardInfo returns an opened and verified handle, so every exit below must call
            // ic_exit on it.
            icdev = getcardInfo();

            StringBuilder cardid = new StringBuilder(32);
            // Card-number slot: 32 bytes starting at offset 32.
            Int32 ln_ret = srd_4442(icdev, 32, 32, cardid);
            if (ln_ret != 0)
            {
                dv_beep(icdev, 20);
                string errmeg = icdev.ToString() + ",读卡号失败!不能写卡!";
                ic_exit(icdev);
                throw new ApplicationException(errmeg);
            }
            string strCardId = cardid.ToString();

            byte[] _KeyPassNull1 = { 0xFF, 0xFF, 0xFF, 0XFF, 0XFF, 0XFF, 0XFF, 0xFF, 0xFF, 0xFF, 0XFF, 0XFF, 0XFF, 0XFF, 0XFF, 0XFF, 0XFF, 0XFF, 0XFF, 0XFF, 0XFF, 0XFF, 0XFF, 0XFF }; //备用
            // A run of 24 0xFF bytes (decoded with Encoding.Default), or marker text at the start,
            // is treated as a card with no number. The transform below then runs on an empty
            // string.
            if (strCardId.IndexOf(Encoding.Default.GetString(_KeyPassNull1)) >= 0 || strCardId.IndexOf("CYDEVO") == 0)
            {
                strCardId = ""; //新卡
            }
            // Cuts at the first embedded null only when it is past position 0. A leading null is
            // left in place, because TrimEnd removes only trailing nulls.
            int x = strCardId.IndexOf('\0');
            if (x > 0)
                strCardId = strCardId.Substring(0, strCardId.IndexOf('\0'));
            strCardId = strCardId.TrimEnd('\0');
            if (strCardId.Length > 32)
                strCardId = strCardId.Substring(0, 32);

            // After the transform, the last character is the '/' that SetCardId appended. For
            // example, "A123" is stored as "A123" plus 27 spaces plus "/" (32 characters), and
            // dropping the '/' leaves 31.
            strCardId = SIEncrypt.pbDecrypt(strCardId);    //读取卡的密文转换成明文
            if (strCardId.Length > 0)
            {
                strCardId = strCardId.Remove(strCardId.Length - 1);
            }
            // PadLeft(32) then Substring(0, 32) caps the result at 32 characters taken from the
            // left, and Trim removes the space padding. Continuing the example, the result is
            // "A123".
            strCardId = strCardId.PadLeft(32).Substring(0, 32).Trim();
            ic_exit(icdev);
            return strCardId;
        }
        /// <summary>
        ///  获取IC卡中卡明文的卡号
        /// </summary>
        /// <param name="defautpass">卡密码</param>
        /// <returns></returns>
        public string GetCardId_UnEncrypted(string defautpass = "")
        {
            throw new NotImplementedException(Name + "：当前不支持此操作");
        }

        byte[] _DevRwPass;  //读写器的密码，1.卡操作，2.写卡

        /// <summary>
        /// 获取卡的物理编号信息
        /// </summary>
        /// <returns></returns>
        private Int32 getcardInfo()
        {
            // Refuses to run when Init was never called or rejected the port.
            if (_PortNum < 0)
            {
                //判断是否有指定读写器
                throw new ApplicationException("读写器参数未初始!");
            }

            //connect
            Int32 icdev = -1;
            // A negative value from auto_init means the reader could not be opened.
            icdev = auto_init(_PortNum, _BaudRate);
            if (icdev < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException(icdev.ToString() + ",初始读写器失败!");
            }
            else
            {
                // Verification may prompt and convert the card. A false result means the user
                // declined, and it is reported here as an initialisation failure.
                if (of_check_icrw_pass(icdev) == false)  //读卡操作的物理卡密码
                {
                    ic_exit(icdev);
                    throw new ApplicationException(icdev.ToString() + ",初始读写器失败!");
                }
            }

            // The caller owns the handle and must release it with ic_exit.
            return icdev;
        }

        /// <summary>
        /// 验证读卡的密码
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        private bool of_check_icrw_pass(Int32 icdev)
        {
            StringBuilder cardid = new StringBuilder();
            // Marker slot: seven bytes at offset 128, written by the conversion and issue paths as
            // "CYDEVO" followed by a null. The null ends the marshaled string, so a marked card
            // reads back as the six-character text.
            Int32 ln_ret = srd_4442(icdev, 128, 7, cardid);
            if (ln_ret != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            string strField = cardid.ToString();

            if (strField.Length > 7)
                strField = strField.Substring(0, 7);
            // An unmarked card with a callback present is offered conversion. A marked card, or
            // any card when there is no callback, is verified with the fixed password below.
            if (strField != "CYDEVO" && mCurrentInfo != null)//不是自己的卡就验证能不能转换
            {
                if (mCurrentInfo("你的IC卡是新卡或是老版本系统发放的，如是老卡请确认是否将其转为当前系统发放的卡？~n注意：一经转换将不能再在原系统中使用，否则可能导致IC卡报废。~n是否继续？") == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }
                // Conversion's result becomes this method's result; on success the device stays
                // open for the caller.
                return of_convert_icrw_pass(icdev);
            }
            else //是自己的卡，直接验证密码
            {
                //验证操作密码限制
                Int32 iCount = 0;
                // A negative return from rsct_4442 is a failure. A counter below 3 triggers a
                // warning that the user can decline, using the threshold stated in the prompt
                // text.
                if (rsct_4442(icdev, out iCount) < 0)
                {
                    ic_exit(icdev);
                    throw new ApplicationException("读密码计数器失败!");
                }
                if (iCount < 3)
                    if (mCurrentInfo != null && mCurrentInfo("你的IC卡操作密码尝试次数只有" + iCount.ToString() + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
                    {
                        ic_exit(icdev);
                        return false;
                    }

                //设置操作密码
                StringBuilder wh = new StringBuilder();
                // The six-character fixed password text goes through asc_hex with a length of 3,
                // and the resulting bytes go to csc_4442, also with a length of 3. A nonzero
                // result throws, so a marked card holding a different password ends in an
                // exception rather than false.
                wh.Append("362438");    // 设定操作的写卡密码(3字节)
                //操作密码
                StringBuilder cpwd = new StringBuilder();
                asc_hex(wh, cpwd, 3);
                byte[] _ModePass = Encoding.Default.GetBytes(cpwd.ToString());

                ln_ret = csc_4442(icdev, 3, _ModePass);  //验证卡操作密码
                if (ln_ret != 0)
                {
                    ic_exit(icdev);
                    throw new ApplicationException("密码校验失败! 非法卡!");
                }
            }
            // Returns with the device still open; the caller closes it.
            return true;
        }

        /// <summary>
        /// 设置IC卡号。注意：“卡号”和“面值”的加密后的字符长度必须都是32，否则读写出错!!
        /// </summary>
        /// <param name="cardId">卡号</param>
        public void SetCardId(string cardId)
        {
            Int32 icdev;
            icdev = getcardInfo();

            //加密 密文卡 
            string mc = cardId.PadRight(31) + '/';
            mc = SIEncrypt.pbEncrypt(mc);
            byte[] _KeyPassLogic = Encoding.Default.GetBytes(mc);

            //写卡号
            int ln_ret = swr_4442(icdev, 32, 32, _KeyPassLogic); //“数据区”的开始位置为32，逻辑卡号保存在此处
            if (ln_ret != 0)
            {
                dv_beep(icdev, 20);
                // The message carries only the native return code.
                string errmeg = ln_ret.ToString() + ",";
                ic_exit(icdev);
                throw new ApplicationException(errmeg);
            }
            ic_exit(icdev);
        }


        #region 密码操作
        /// <summary>
        /// 获取物理卡的当前密码
        /// </summary>
        /// <returns></returns>
        public string GetCardPass()
        {
            Int32 icdev;
            icdev = getcardInfo();
            // 读取物理卡
            StringBuilder cardid = new StringBuilder(32);
            // Password slot: 32 bytes starting at offset 64.
            int ln_ret = srd_4442(icdev, 64, 32, cardid);
            if (ln_ret != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读密码失败!");
            }
            string pass = cardid.ToString();
            int x = pass.IndexOf('\0');
            if (x > 0)
                pass = pass.Substring(0, pass.IndexOf('\0'));
            pass = pass.TrimEnd('\0');
            if (pass.Length > 32)
                pass = pass.Substring(0, 32);

            pass = SIEncrypt.pbDecrypt(pass); //读出来的密文密码解密
            //从解密后的密码中解析出来密码
            if (pass.Length > 0)
            {
                // Dropping the '/' and then trimming leaves the stored text. For example, "1234"
                // plus 27 spaces plus "/" becomes "1234".
                pass = pass.Remove(pass.Length - 1).Trim();   //取密码,去掉空格
            }
            ic_exit(icdev);
            return pass;
        }

        /// <summary>
        /// 设置物理卡的密码
        /// </summary>
        public void SetCardPass(string cardId, string password)
        {
            Int32 icdev;
            icdev = getcardInfo();
            // The finally block calls ic_exit on every path once getcardInfo has succeeded, so the
            // throws inside do not close the device themselves.
            try
            {
                //读取并校验IC卡中的物理卡号及面值
                StringBuilder cardid = new StringBuilder(32);
                Int32 ln_ret = srd_4442(icdev, 32, 32, cardid);    //逻辑卡号保存在此处
                if (ln_ret != 0)
                {
                    dv_beep(icdev, 20);
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }

                string strCardId = cardid.ToString();
                if (strCardId.Length >= 32) strCardId = strCardId.Substring(0, 32);
                int x = strCardId.IndexOf('\0');
                if (x > 0)
                    strCardId = strCardId.Substring(0, strCardId.IndexOf('\0'));
                strCardId = strCardId.TrimEnd('\0');
                if (strCardId.Length > 32)
                    strCardId = strCardId.Substring(0, 32);

                // This decode trims before dropping the last character. The result is compared
                // exactly with cardId.
                strCardId = SIEncrypt.pbDecrypt(strCardId).Trim() ; //读取卡的密文转换成明文
                if (strCardId.Length > 0)
                {
                    strCardId = strCardId.Remove(strCardId.Length - 1).Trim();
                }
                // On a mismatch, the message carries the number read from the card after a '|'.
                if (strCardId != cardId) //物理卡好和密码卡号是否一致
                {
                    dv_beep(icdev, 20);
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + strCardId);
                }
                //写密码
                string PasswordHX = password.PadRight(31) + '/';
                // The padded 32-character password goes through SIEncrypt.pbDecrypt, and the outer
                // spaces are trimmed before the bytes are taken.
                PasswordHX = SIEncrypt.pbDecrypt(PasswordHX); //将明文密钥转换成密文密码
                byte[] _Keypw = Encoding.Default.GetBytes(PasswordHX.Trim());

                // Written to the password slot at offset 64 with a fixed length of 32.
                ln_ret = swr_4442(icdev, 64, 32, _Keypw);  //密码保存在此处
                if (ln_ret != 0)
                {
                    dv_beep(icdev, 20);
                    throw new ApplicationException(ln_ret.ToString() + ",");
                }
                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ic_exit(icdev);
            }
        }
        #endregion

        #region 卡面值
        /// <summary>
        /// 获取物理卡中面值
        /// </summary>
        /// <returns></returns>
        public decimal GetCardAmt()
        {
            Int32 icdev;
            icdev = getcardInfo();

            //读取面值 
            StringBuilder cardid = new StringBuilder(32);
            // Amount slot: 32 bytes starting at offset 96.
            int ln_ret = srd_4442((short)icdev, 96, 32, cardid);
            if (ln_ret != 0)
            {
                dv_beep(icdev, 20);
                string errmeg = icdev.ToString() + ",读卡余额失败!";
                ic_exit(icdev);
                throw new ApplicationException(errmeg);
            }
            string amt = cardid.ToString();
            int x = amt.IndexOf('\0');
            if (x > 0)
                amt = amt.Substring(0, amt.IndexOf('\0'));
            amt = amt.TrimEnd('\0');
            if (amt.Length > 32)
                amt = amt.Substring(0, 32);
            //从解密后的面值中解析出来金额
            amt = SIEncrypt.pbDecrypt(amt);  //读取物理卡面值的密文转换成明文
            if (amt.Length > 0)
            {
                amt = amt.Remove(amt.Length - 1).Trim();   //取卡面值,去掉空格
            }
            decimal _Amt;
            // If parsing fails, _Amt stays 0, so an unreadable amount is returned as zero. For
            // example, "150.5" plus padding plus "/" decodes to 150.5.
            decimal.TryParse(amt, out _Amt);
            ic_exit(icdev);
            return _Amt;
        }
        /// <summary>
        /// 设置物理卡的面值
        /// </summary>
        /// <param name="amount">卡面值</param>
        public void SetCardAmt(string cardId, decimal amount)
        {

            string strCardIDPlain = cardId;
            decimal curAmt = amount;
            string strOldPass = System.Text.Encoding.Default.GetString(_DevRwPass ?? new byte[0]);
            // Repeats getcardInfo inline, with one difference: when verification returns false,
            // this method returns without writing instead of throwing.
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }
            //connect
            Int32 icdev;
            icdev = auto_init(_PortNum, _BaudRate);
            if (icdev < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException(icdev.ToString() + ",初始读写器失败!");
            }
            else
            {
                if (of_check_icrw_pass(icdev) == false)  //读卡操作的物理卡密码
                {
                    ic_exit(icdev);
                    return ;
                }
            }

            //读取并校验IC卡中的物理卡号及面值
            StringBuilder cardid = new StringBuilder(32);
            // Reads and decodes the card-number slot the same way as GetCardId, so the amount is
            // written only to the card whose number matches cardId.
            Int32 ln_ret = srd_4442(icdev, 32, 32, cardid);
            if (ln_ret != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡号失败!不能写卡!");
            }
            string strCardId = cardid.ToString();
            int x = strCardId.IndexOf('\0');
            if (x > 0)
                strCardId = strCardId.Substring(0, strCardId.IndexOf('\0'));
            strCardId = strCardId.TrimEnd('\0');
            if (strCardId.Length > 32)
                strCardId = strCardId.Substring(0, 32);
            strCardId = SIEncrypt.pbDecrypt(strCardId);  //读取卡的密文转换成明文
            if (strCardId.Length > 0)
            {
                strCardId = strCardId.Remove(strCardId.Length - 1).Trim();
            }
            if (strCardId != strCardIDPlain) //物理卡好和密码卡号是否一致
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + strCardId);
            }

            //写面值
            //用明文转换成密文
            string strMoney = curAmt.ToString();
            strMoney = strMoney.PadRight(31) + '/';

            strMoney = SIEncrypt.pbDecrypt(strMoney);  //将明文密钥转换成密文密码;交易的时候会将密码加密，此处不需要加密

            byte[] _Keypw = Encoding.Default.GetBytes(strMoney);
            // Written to the amount slot at offset 96 with a fixed length of 32.
            ln_ret = swr_4442(icdev, 96, 32, _Keypw);
            if (ln_ret != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("写余额失败!");
            }
            ic_exit(icdev);
        }
        #endregion
        public void BlankOut(string cardId)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 校验老卡、转换卡
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        bool of_convert_icrw_pass(Int32 icdev)
        {
            StringBuilder cardid = new StringBuilder();
            // Re-reads the marker slot. An already marked card is refused, because it needs no
            // conversion.
            Int32 ln_ret = srd_4442(icdev, 128, 7, cardid);
            if (ln_ret != 0)
            {
                dv_beep(icdev, 20);

                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            string strField = cardid.ToString();
            if (strField.Length > 7)
                strField = strField.Substring(0, 7);
            if (strField == "CYDEVO")
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("这已经是当前系统发放的卡，无需转换，请换卡！");
            }

            cardid.Remove(0, cardid.Length);
            // Reads only the first seven bytes of the card-number slot. A run of seven 0xFF bytes,
            // or marker text at the start, counts as blank, and blank cards are refused.
            ln_ret = srd_4442(icdev, 32, 7, cardid);
            if (ln_ret != 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("读卡数据失败!不能写卡!");
            }
            string strField2 = cardid.ToString();
            if (strField2.Length > 7)
                strField2 = strField2.Substring(0, 7);
            byte[] _KeyPassNull1 = { 0xFF, 0xFF, 0xFF, 0XFF, 0XFF, 0XFF, 0XFF }; //备用
            if (strField2.IndexOf(Encoding.Default.GetString(_KeyPassNull1)) >= 0 || strField2.IndexOf("CYDEVO") == 0)
            {
                dv_beep(icdev, 20);
                ic_exit(icdev);
                throw new ApplicationException("空卡不能转换，请换卡！"); //新卡
            }

            Int32 iCount = 0;
            // Same counter check as in of_check_icrw_pass, made before any password attempt.
            if (rsct_4442(icdev, out iCount) < 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("读密码计数器失败!");
            }
            if (iCount < 3)
                if (mCurrentInfo != null && mCurrentInfo("你的IC卡操作密码尝试次数只有" + iCount.ToString() + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
                {
                    ic_exit(icdev);
                    return false;
                }

            //设置操作密码
            StringBuilder wh = new StringBuilder();
            // The card must still accept the default password "FFFFFF". Only after that check
            // succeeds is the fixed password written with wsc_4442.
            wh.Append("FFFFFF");    // 设定操作的写卡密码(3字节)
            //操作密码
            StringBuilder cpwd = new StringBuilder();
            asc_hex(wh, cpwd, 3);
            byte[] _ModePass = Encoding.Default.GetBytes(cpwd.ToString());

            ln_ret = csc_4442(icdev, 3, _ModePass);  //验证卡操作密码
            if (ln_ret != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确!");
            }

            wh.Remove(0, wh.Length);
            wh.Append("362438");    // 卡操作的写卡密码(3字节)  
            //操作密码
            cpwd.Remove(0, cpwd.Length);
            asc_hex(wh, cpwd, 3);
            byte[] _NewModePass = Encoding.Default.GetBytes(cpwd.ToString());

            ln_ret = wsc_4442(icdev, 3, _NewModePass);  //修改卡的操作密码
            if (ln_ret != 0)
            {
                    ic_exit(icdev);
                    throw new ApplicationException("改密码失败!");
            }

            cardid.Remove(0, cardid.Length);
            // The six marker characters plus a null make exactly the seven bytes written at offset
            // 128. From then on, of_check_icrw_pass takes the marked branch for this card.
            cardid.Append("CYDEVO");
            byte[] _WCardPass = Encoding.Default.GetBytes(cardid.ToString() + "\0");
            ln_ret = swr_4442(icdev, 128, 7, _WCardPass);
            if (ln_ret != 0)
            {
                ic_exit(icdev);
                throw new ApplicationException("写卡失败!");
            }

            // Leaves the device open; getcardInfo returns this same handle to its caller.
            return true;
        }

        /// <summary>
        /// 发放卡时，使用的“操作密码”
        /// </summary>
        /// <returns></returns>
        public bool SetIcrwPass()
        {
            // Turns the reader password bytes from Init into text; a null array becomes an empty
            // string.
            string strOldPass = System.Text.Encoding.Default.GetString(_DevRwPass ?? new byte[0]);
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }
            //connect
            Int32 icdev = -1;
            // auto_init runs before the try block, so the finally block always calls ic_exit, even
            // with a negative handle. The catch block beeps on the same handle and rethrows.
            icdev = auto_init(_PortNum, _BaudRate);
            try
            {
                if (icdev < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }
                strOldPass = strOldPass ?? "";
                // The transformed text is used below as the card's current operation password.
                strOldPass = SIEncrypt.pbDecrypt(strOldPass);  // 将密码表里的: 转换成密文密码

                StringBuilder cardid = new StringBuilder();
                // Reads the first seven bytes of the card-number slot, not the marker slot.
                int ln_ret = srd_4442(icdev, 32, 7, cardid);
                if (ln_ret != 0)
                {
                    throw new ApplicationException("读卡数据失败!不能写卡!");
                }
                string strField = cardid.ToString();
                if (strField.Length > 7)
                    strField = strField.Substring(0, 7);
                byte[] _KeyPassNull1 = { 0xFF, 0xFF, 0xFF, 0XFF, 0XFF, 0XFF }; //备用
                // Goes straight on only if the slot contains the 0xFF run and the stored password
                // is empty or "FFFFFF". Otherwise it continues only if the slot text equals the
                // marker and the stored password is six characters long. For example, a written
                // slot with "FFFFFF" is refused as already issued.
                if (strField.ToString().IndexOf(Encoding.Default.GetString(_KeyPassNull1)) < 0
                    || strOldPass != "" && strOldPass != "FFFFFF"
                    )
                {
                    //已发卡或是不合法卡
                    if (strField.ToString() == "CYDEVO" && strOldPass.Length == 6)
                    {
                        //自己的卡，继续用后台设定的操作密码校验
                    }
                    else if (strField.ToString() == "CYDEVO" && strOldPass.Length == 0)
                    {
                        throw new ApplicationException("未在后台数据库中设置IC卡标识，请设置后再继续！"); 
                    }
                    else
                    {
                        throw new ApplicationException("已发卡或是不合法卡！请换卡"); 
                    }
                }

                Int32 iCount = 0;
                if (rsct_4442(icdev, out iCount) < 0)
                {
                    throw new ApplicationException("读密码计数器失败!不能写卡!");
                }
                if (iCount < 3)
                    if (mCurrentInfo != null && mCurrentInfo("你的IC卡操作密码尝试次数只有" + iCount.ToString() + "次,少于正常的3次。可能是在其它设备上被错误读写。多次尝试不正确的密码可能导致IC卡报废。是否继续？") == DialogResult.No)
                    {
                        ic_exit(icdev);
                        return false;
                    }
                //转换卡
                    if (strOldPass.Length == 0)
                    {
                        //兼容原来使用默认密码的情况
                        strOldPass = "FFFFFF";
                    }
                    #region 操作密码
                    //设置操作密码
                    StringBuilder wh = new StringBuilder();
                    // Verifies the current password, changes it to the fixed one with wsc_4442,
                    // then writes the marker. This is the same order that of_convert_icrw_pass
                    // uses.
                    wh.Append(strOldPass);    // 后台设定的IC卡密码(3字节)
                    //操作密码
                    StringBuilder cpwd = new StringBuilder();
                    asc_hex(wh, cpwd, 3);
                    byte[] _ModePass = Encoding.Default.GetBytes(cpwd.ToString());

                    ln_ret = csc_4442(icdev, 3, _ModePass);  //验证卡操作密码
                    if (ln_ret != 0)
                    {
                        throw new ApplicationException("密码校验失败! 请确认后台数据库中的IC卡标识设置正确"); 
                    }

                    wh.Remove(0, wh.Length);
                    wh.Append("362438");    // 卡操作的写卡密码(3字节)  
                    //操作密码
                    cpwd.Remove(0, cpwd.Length);
                    asc_hex(wh, cpwd, 3);
                    byte[] _NewModePass = Encoding.Default.GetBytes(cpwd.ToString());

                    ln_ret = wsc_4442(icdev, 3, _NewModePass);  //修改卡的操作密码
                    if (ln_ret != 0)
                    {
                        throw new ApplicationException("改密码失败!"); 
                    }
                    #endregion

                    cardid.Remove(0, cardid.Length);
                    cardid.Append("CYDEVO");
                    byte[] _WCardPass = Encoding.Default.GetBytes(cardid.ToString() + "\0");
                    ln_ret = swr_4442(icdev, 128, 7, _WCardPass);
                    if (ln_ret != 0)
                    {
                        throw new ApplicationException("写卡失败!"); 
                    }
                // The finally block still runs, so the device is closed after a successful issue.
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

        public bool SetCardNumber(string cardId, int cardNum)
        {
            string strCardIDPlain = cardId;
            if (_PortNum < 0)
            {
                throw new ApplicationException("读写器参数不正确,请先设置读卡器的接口数据!");
            }
            //connect
            Int32 icdev = -1;
            // auto_init runs before the try block, so the finally block always beeps and calls
            // ic_exit, on success and on failure alike.
            icdev = auto_init(_PortNum, _BaudRate);
            try
            {
                if (icdev < 0)
                {
                    throw new ApplicationException("初始化读卡器接口失败!");
                }

                // A declined prompt returns false with no write.
                if (of_check_icrw_pass(icdev) == false)  //读卡操作的物理卡密码
                {
                    ic_exit(icdev);
                    return false;
                }

                //读取并校验IC卡中的物理卡号及面值
                StringBuilder cardid = new StringBuilder(32);
                // The same decode and comparison as in SetCardAmt protect the count from being
                // written to a different card.
                Int32 ln_ret = srd_4442(icdev, 32, 32, cardid);
                if (ln_ret != 0)
                {
                    throw new ApplicationException("读卡号失败!不能写卡!");
                }
                string strCardId = cardid.ToString();
                int x = strCardId.IndexOf('\0');
                if (x > 0)
                    strCardId = strCardId.Substring(0, strCardId.IndexOf('\0'));
                strCardId = strCardId.TrimEnd('\0');
                if (strCardId.Length > 32)
                    strCardId = strCardId.Substring(0, 32);
                strCardId = SIEncrypt.pbDecrypt(strCardId);  //读取卡的密文转换成明文
                if (strCardId.Length > 0)
                {
                    strCardId = strCardId.Remove(strCardId.Length - 1).Trim();
                }
                if (strCardId != strCardIDPlain) //物理卡好和密码卡号是否一致
                {
                    dv_beep(icdev, 20);

                    ic_exit(icdev);
                    throw new ApplicationException("读出的卡号和当前充值的卡号不一致,不能写卡!|" + strCardId);
                }
                //写需要计次卡
                string strCardNum = cardNum.ToString();
                strCardNum = strCardNum.PadRight(31) + '/';
                strCardNum = SIEncrypt.pbDecrypt(strCardNum);  //将明文密钥转换成密文密码;交易的时候会将密码加密，此处不需要加密
                byte[] _KeyPassLogic2 = Encoding.Default.GetBytes(strCardNum);
                // Offset 135 is 128 + 7, the first byte after the marker slot; the count occupies
                // 32 bytes from there.
                ln_ret = swr_4442(icdev, 135, 32, _KeyPassLogic2);
                if (ln_ret != 0)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a card-number mismatch or a failed read, is turned into
                // a false result and its message is dropped, so callers see only the boolean.
                string msg = ex.Message;
                return false;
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
            return "SLE4442";
        }




        /// <summary>
        /// 获取卡的物理编号信息,Z7物理卡，返回卡面会员号
        /// </summary>
        /// <returns></returns>
        public string GetZ7MemberNo(string defautpass = "")
        {
            throw new NotImplementedException();
        }

    }
}
