/*
 * Drives a contactless card reader through native functions declared with DllImport, and
 * implements IReadWriter on top of them for M1 cards. Each card keeps three 16-byte blocks: a card
 * ID text in block 8, an encoded balance in block 9 and a password text in block 10. Init must run
 * first. It checks the port setting, opens the reader once as a test, closes it again, and stores
 * the port number and the six-byte card key. Each card method then calls PrepareRwCard, which
 * opens the reader into _hDev, waits for a card and authenticates block 8. The method then reads
 * or writes, beeps short on success or long on failure, and closes the handle in its finally
 * block. Balances are stored as integers scaled by 10000 and scrambled by Encrypt, and GetCardAmt
 * reverses this with Decrypt.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
namespace EVMETOR.Renbenor.Device {
    /// <summary>
    /// 新大陆读卡器
    /// </summary>
    public class X3_U110LM_M1 : IReadWriter {

        /// <summary>[API]
        /// 打开读卡器接口
        /// </summary>
        /// <param name="port">串口号，0～7，上限视具体硬件而定，USB 口为100</param>
        /// <returns>>0 表示操作成功，负数表示操作失败</returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
            SetLastError = true)]
        public static extern int ic_init(short port);

        /// <summary>[API]
        /// 关闭读卡器接口
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <returns>= 0 表示操作成功，负数表示操作失败</returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
            SetLastError = true)]
        public static extern short ic_exit(Int32 icdev);

        /// <summary>[API]
        /// 自动探测读卡器设备
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="state">如果读卡器为无线形式，则state[0]是读卡器通讯状态(0 成功，1 失败)，state[1]为读卡器电量(1～100)</param>
        /// <returns>= 0 表示操作成功，负数表示操作失败</returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
            SetLastError = true)]
        public static extern short get_status(Int32 icdev, [MarshalAs(UnmanagedType.LPArray)] byte[] state);

        /// <summary>[API]
        /// 控制读卡器发出提示音
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="time">单位为10毫秒，时间2到10范围内，声音为一声短音；10到50范围内，声音为一声长音；50到200范围内，声音为两声长音</param>
        /// <returns>= 0 表示操作成功，负数表示操作失败</returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
            SetLastError = true)]
        public static extern short dv_beep(Int32 icdev, short time);

        /// <summary>
        /// 检查读卡器是否连接卡，适于4442卡
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <returns>=0为成功,负数为不成功</returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern short chk_card(Int32 icdev);

        /// <summary>
        /// 强制卡进入4442或1604等的方式，通常处理方式为read_card或write_card
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="mode">0,试探卡类型，1:产生PCK_RST信号</param>
        /// <returns></returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern short setsc_md(int icdev, short mode);

        /// <summary>[API]
        /// 将可读字符串转换为十六进制数
        /// </summary>
        /// <param name="asc">ASCII字符串</param>
        /// <param name="hex">十六进制串</param>
        /// <param name="length">转换长度，指ASCII字符串长度</param>
        /// <returns> =  0 表示操作成功，负数表示操作失败</returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
            SetLastError = true)]
        public static extern Int16 asc_hex([MarshalAs(UnmanagedType.LPArray)] byte[] asc, [MarshalAs(UnmanagedType.LPArray)] byte[] hex, Int32 length);

        /// <summary>[API]
        /// 将十六进制数转换为可读字符串
        /// </summary>
        /// <param name="hex">十六进制数据</param>
        /// <param name="asc">out,转换后数据</param>
        /// <param name="length">要求转换长度，全数据长度</param>
        /// <returns> =  0 表示操作成功，负数表示操作失败</returns>
        [DllImport("Libraries\\mwpd_32.dll", ExactSpelling = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
            SetLastError = true)]
        public static extern Int16 hex_asc([MarshalAs(UnmanagedType.LPArray)] byte[] hex, [MarshalAs(UnmanagedType.LPArray)] byte[] asc, Int32 length);

        /**********卡片接口***************/
        /// <summary>[API]
        /// 在读卡区域探测与读卡器适配4442 的卡，如果存在则显示卡的版本信息
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="len">默认为16</param>
        /// <param name="databuff">返回版本号信息</param>
        /// <returns> = 0 表示操作成功，负数表示操作失败
        /// </returns>
        [DllImport("Libraries\\mwpd_32.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi,
            SetLastError = true)]
        public static extern Int16 srd_ver(Int32 icdev, Int16 len, [MarshalAs(UnmanagedType.LPArray)] byte[] databuff);

        /// <summary>[API]
        /// 读取库版本号
        /// </summary>
        /// <param name="ver">返回版本号信息</param>
        /// <returns>= 0 表示操作成功，负数表示操作失败</returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
            SetLastError = true)]
        public static extern short lib_ver([MarshalAs(UnmanagedType.LPArray)] byte[] ver);

        /// <summary>[API]
        /// 写4442卡
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="offset">要求写入的数据位置</param>
        /// <param name="len">要求写入数据的长度</param>
        /// <param name="w_string">长度为 len 的数据区域</param>
        /// <returns>= 0 表示操作成功，负数表示操作失败</returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
         SetLastError = true)]
        public static extern short swr_4442(Int32 icdev, Int16 offset, Int16 len, [MarshalAs(UnmanagedType.LPArray)]byte[] w_string);

        /// <summary>[API]
        /// 读4442 型卡，卡有密码验证，因此应该首先调用chk_4442验证密码
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="offset">要求读取数据的区域偏移量（范围在32～255 之间）</param>
        /// <param name="len">要求读取数据的长度</param>
        /// <param name="r_string">长度为 len 的数据区域</param>
        /// <returns></returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
        SetLastError = true)]
        public static extern short srd_4442(Int32 icdev, Int16 offset, Int16 len, [MarshalAs(UnmanagedType.LPArray)]byte[] r_string);

        /// <summary>[API]
        /// 验证 4442 型卡密码
        /// </summary>
        /// <param name="icdev">卡片上电</param>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
         SetLastError = true)]
        public static extern short chk_4442(Int32 icdev);

        /// <summary>[API]
        /// 用来写4442型卡
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="len">数据长度,默认值为3个字节</param>
        /// <param name="p_string">写入数据存储区缓冲</param>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
         SetLastError = true)]
        public static extern short csc_4442(Int32 icdev, Int16 len, [MarshalAs(UnmanagedType.LPArray)]byte[] p_string);

        /// <summary>[API]
        /// 用来向卡写安全存储区，注意安全存储区只有 4 字节，因此应设置 len 为 4
        /// </summary>
        /// <param name="icdev"></param>
        /// <param name="len">数据长度,默认值为3个字节</param>
        /// <param name="p_string"></param>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
         SetLastError = true)]
        public static extern short wsc_4442(Int32 icdev, Int16 len, [MarshalAs(UnmanagedType.LPArray)]byte[] p_string);

        /// <summary>[API]
        /// 用来读 4442 卡的安全存储区, 注意安全存储区只有 4 字节, 因此应设置 len 为 4
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="len">数据长度,默认值为4个字节</param>
        /// <param name="p_string">读出数据存储区缓冲</param>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
         SetLastError = true)]
        public static extern short rsc_4442(Int32 icdev, Int16 len, [MarshalAs(UnmanagedType.LPArray)]byte[] p_string);

        /// <summary>[API]
        /// 用来向卡读安全存储区的剩余擦写次数
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <returns>= 0 表示操作成功，负数表示操作失败</returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
         SetLastError = true)]
        public static extern short rsct_4442(Int32 icdev, [Out]out byte counter); //ucCounter

        /// <summary>
        /// 搜寻 M1 卡，并返回卡类型与卡片序列号，在多卡情况，应该调用Anticoll防碰撞方法
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="mode">设定寻卡方式0:IDLE方式,1:ALL方式</param>
        /// <param name="_Snr">卡片序列号</param>
        /// <param name="_Snrlen">序列号长度，一般为 4 字节</param>
        /// <returns>
        /// =  0 表示操作成功，负数表示操作失败
        /// </returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern short rf_card(Int32 icdev, short mode, [MarshalAs(UnmanagedType.LPArray), Out]byte[] _Snr, [MarshalAs(UnmanagedType.LPArray), Out]byte[] _Snrlen);


        /// <summary>[API]
        /// 验证 M1 卡密码，第一个参数表示验证密码类型，第二个参数表明要求验证的卡区号，第三个参数为要求验证的密码
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="mode">验证在主控制器上的密码 A:0，验证在主控制器上的密码 B:4</param>
        /// <param name="blocknr">要求验证的卡区号</param>
        /// <param name="key">为6字节的密码</param>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
         SetLastError = true)]
        public static extern short rf_authentication_key(Int32 icdev, short mode, short blocknr, [MarshalAs(UnmanagedType.LPArray), Out]byte[] key);

        /// <summary>[API]
        /// 读 M1 卡，16 个字节的数据，该参数表明要求读取的区域号*
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="blocknr">要求读取的区域，每个区域可以 16 个字节</param>
        /// <param name="data">读取数据存放区域</param>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
         SetLastError = true)]
        public static extern short rf_read(Int32 icdev, short blocknr, [MarshalAs(UnmanagedType.LPArray), Out]byte[] data);


        /// <summary>[API]
        /// 向 M1 卡写入 16 个数据，参数为要求写入数据的卡区号
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="blocknr">要求写入的区域，每个区域可以 16 个字节</param>
        /// <param name="data">要求写入的数据</param>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
         SetLastError = true)]
        public static extern short rf_write(Int32 icdev, short blocknr, [MarshalAs(UnmanagedType.LPArray)]byte[] data);

        /**********维护接口***************/
        /// <summary>[API]
        /// 清除读卡器液晶屏幕显示内容
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <returns>= 0 表示操作成功，负数表示操作失败</returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
        SetLastError = true)]
        public static extern short lcd_clear(Int32 icdev);

        /// <summary>[API]
        /// 读卡器发出语音提示
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="number">声音编号，0～99</param>
        /// <returns>= 0 表示操作成功，负数表示操作失败</returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
        SetLastError = true)]
        public static extern short voice_display(Int32 icdev, short number);

        /// <summary>
        /// 将某数据显示在读卡器液晶显示屏幕上某个位置。读卡器的屏幕位置是一样的，除非是VFD显示的类型的读卡器，因此第二个参数为列和行的先后
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="row">开始显示的行位置</param>
        /// <param name="column">开始显示的列位置</param>
        /// <param name="len">要求显示字符串长度，如果 row = 1， len 小于 12，row=2 时，len 小于 17， 最大可以显示 17*4 个字符（取决设备）</param>
        /// <param name="disp_buf">要求显示数据，其中一部放在第二行显示</param>
        /// <returns>= 0 表示操作成功，负数表示操作失败</returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
         SetLastError = true)]
        public static extern short lcd_display_string(Int32 icdev, short row, short column, short len,
        [MarshalAs(UnmanagedType.LPArray)]byte[] disp_buf);

        /// <summary>[API]
        /// 控制键盘输入方式，并阻塞等待，直到用户输入密码或超时
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="pw_len">要求输入密码的长度</param>
        /// <param name="timeout">超时时间(TimeOut*50 毫秒)</param>
        /// <param name="encrypt">加密算法(不加密0/明文0xFF/DES加密1/三密钥3DES加密2/16字节有序密钥值0x81)</param>
        /// <param name="des_key">加密密钥（如16字节）</param>
        /// <param name="data_buffer">加密后密码</param>
        /// <returns></returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
        SetLastError = true)]
        public static extern short get_keyboard_input(Int32 icdev, short pw_len, short timeout, short encrypt,
        [MarshalAs(UnmanagedType.LPArray), In]byte[] des_key, [MarshalAs(UnmanagedType.LPArray), Out]byte[] data_buffer);

        /// <summary>[API]
        /// CPU 卡复位
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="data_buffer">ATS应答数据</param>
        /// <returns></returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
        SetLastError = true)]
        public static extern short cpu_reset(Int32 icdev,
        [MarshalAs(UnmanagedType.LPArray), Out]byte[] data_buffer);

        /// <summary>[API]
        /// CPU 卡发送指令（仅符合T=0,T=1 协议的CPU卡可以使用）
        /// </summary>
        /// <param name="icdev">设备标识符</param>
        /// <param name="len">发送的指令长度</param>
        /// <param name="send_cmd">发送13.56MHz非接触CPU卡的指令</param>
        /// <param name="receive_data">卡片执行指令命令后返回的信息</param>
        /// <returns></returns>
        [DllImport("Libraries\\mwpd_32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall,
        SetLastError = true)]
        public static extern short cpu_protocol(Int32 icdev, short len, [MarshalAs(UnmanagedType.LPArray), In]byte[] send_cmd,
        [MarshalAs(UnmanagedType.LPArray), Out]byte[] receive_data);

        /// <summary>
        /// 加密处理
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Encrypt(string source) {
            // Reverses the text, then shifts the character at position i of the reversed text by
            // 2*(n-i-3), where n is the length. For "123", reversal gives "321", and shifts of 0,
            // -2 and -4 turn it into "30-". The length never changes, so Decrypt can recompute the
            // same shifts. An empty string returns at once, and a null string throws
            // NullReferenceException on the Length access.
            if (source.Length == 0) {
                return "";
            }
            Char[] cs = source.ToCharArray();
            for (int i = 0; i < cs.Length; i++) {
                // Swapping only while i is below n/2 reverses the array in place; with an odd
                // length the middle character stays where it is.
                if (i <= (cs.Length / 2 - 1)) {
                    Char tmp = cs[i];
                    cs[i] = cs[cs.Length - 1 - i];
                    cs[cs.Length - 1 - i] = tmp;
                }
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < cs.Length; i++) {
                // Only the last two positions get negative shifts (-2 and -4), so Convert.ToChar
                // throws OverflowException when a character code there is too small to absorb
                // them. For the digit strings from SetCardAmt, n is at most 11, so shifts stay
                // between -4 and +16 and every result is still an ASCII character.
                Char s = Convert.ToChar(Convert.ToInt32(cs[i]) + ((cs.Length - (i + 1) - 2) * 2));
                sb.Append(s);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 解密处理
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Decrypt(string source) {
            // Undoes Encrypt in the opposite order. It first subtracts the same position shifts,
            // which depend only on the unchanged length, and then reverses the text. "30-" becomes
            // "321" and then "123". The order matters because the shifts belong to positions of
            // the reversed text.
            if (source.Length == 0) {
                return "";
            }
            Char[] cs = source.ToCharArray();
            int sourceLength = cs.Length;
            StringBuilder sbTemp = new StringBuilder();
            for (int i = 0; i < sourceLength; i++) {
                // Subtracting a negative shift adds to the code, so '-' in the last place of a
                // three-character input gains 4 and becomes '1'.
                Char s = Convert.ToChar(Convert.ToInt32(cs[i]) - ((sourceLength - (i + 1) - 2) * 2));
                sbTemp.Append(s);
            }
            cs = sbTemp.ToString().ToCharArray();
            for (int i = 0; i < cs.Length; i++) {
                // The same in-place reversal as in Encrypt, applied after the shifts are removed.
                if (i <= (cs.Length / 2 - 1)) {
                    Char tmp = cs[i];
                    cs[i] = cs[cs.Length - 1 - i];
                    cs[cs.Length - 1 - i] = tmp;
                }
            }
            return new String(cs);
        }

        /// <summary>
        /// 初始化读卡器
        /// </summary>
        public void Init(string port, int baudrate, string devRwPass) {
            //? hDev: 设备打开句柄;
            int hDev = 0;
            // Any exception in here, including Substring on a port string shorter than three
            // characters such as "CO", resets _PortNum to -1. It is then rethrown as an
            // ApplicationException carrying the original message.
            try {
                // A null or empty port, or "NONE" in any letter case, shows a message and leaves
                // _PortNum at -1, so a later PrepareRwCard throws.
                if (String.IsNullOrEmpty(port) || port.Equals("NONE", StringComparison.InvariantCultureIgnoreCase)) {
                    System.Windows.Forms.MessageBox.Show("请先设置读卡器的接口数据!");
                    this._PortNum = -1;
                    return;
                }

                // The comparison with "USB" is case-sensitive. "usb" therefore takes the COM path,
                // where Substring(3) yields "", TryParse fails and _PortNum becomes -1.
                if (port != "USB") {//非 USB接口，读取串口号,注:系统中串口号为：COM1-COM4}
                    // Skips the first three characters and parses the rest. "COM3" gives 3, and
                    // "COM12" gives 12, which the range check below then rejects.
                    if (!short.TryParse(port.Substring(3), out this._PortNum)) {
                        this._PortNum = -1;
                        return;
                    }

                    // Only COM1 to COM4 are accepted; anything else leaves the reader marked as
                    // not initialised.
                    if (this._PortNum < 1 || this._PortNum > 4) {
                        this._PortNum = -1;
                        return;
                    }
                } else {
                    // 101 is stored so that subtracting one gives 100, the USB port number from
                    // the ic_init description.
                    this._PortNum = 101;
                }
                //系统中串口号为：COM1-COM8,内部端口值为0-7}
                Int16 nPortNum = Convert.ToInt16(this._PortNum - 1);
                // The library port is _PortNum minus one: COM3 gives 2 and USB gives 100. This
                // first open only tests that the reader answers.
                hDev = ic_init(nPortNum);
                // On failure, _PortNum stays set and _DevRwPass is not assigned. Later card
                // operations therefore still try this port, and PrepareRwCard falls back to the
                // six-0xFF key.
                if (hDev < 0) {
                    System.Windows.Forms.MessageBox.Show("初始化读卡器接口失败!");
                    ic_exit(hDev);
                    return;
                }
                this._BaudRate = baudrate;
                // Starts from six 0xFF bytes, so any key position that devRwPass does not fill
                // stays 0xFF.
                this._DevRwPass = new byte[]{255, 255, 255, 255, 255, 255};//10进制;=> 0xff字符数组
                if (!string.IsNullOrEmpty(devRwPass)) {
                    var rws = devRwPass.ToCharArray();
                    // At most the first six characters are used. "1234" gives 0x31 0x32 0x33 0x34
                    // 0xFF 0xFF, and a longer string is cut after six characters.
                    for (int i = 0; i < rws.Length && i < 6; i++) {
                        // The cast keeps only the low 8 bits of each character, so only
                        // single-byte characters reproduce their code exactly.
                        this._DevRwPass[i] = (byte)rws[i];
                    }
                }
            } catch (Exception ex) {
                this._PortNum = -1;
                throw new ApplicationException("读卡器参数初始失败!\r\n\r\n" + ex.Message);
            } finally {
                // Closes the test handle whenever ic_init returned a non-negative value, on
                // success as well, so Init leaves no handle open and each card operation opens its
                // own.
                if (hDev >= 0) {
                    ic_exit(hDev);
                }
            }
        }

        /// <summary>
        /// 准备读写卡
        /// </summary>
        /// <returns>句柄</returns>
        private uint PrepareRwCard() {
            // Passing null makes PrepareRwCard use the key stored by Init, or the six-0xFF default
            // when Init never set one.
            return PrepareRwCard(null);
        }

        /// <summary>
        /// 准备读写卡
        /// </summary>
        /// <returns>句柄</returns>
        private uint PrepareRwCard(byte[] keyPass) {
            // Needs a successful Init. It opens the reader into _hDev and leaves it open for the
            // caller, whose finally block must close it and reset _hDev. Every failure throws
            // ApplicationException, possibly with _hDev still open, which the callers' finally
            // blocks handle.
            Int16 status = -1;
            uint handle = 0;
            // These receive the card serial number and its length from rf_card. Five bytes covers
            // the usual four-byte serial plus room.
            byte[] powerday = new byte[5];
            byte[] counter = new byte[5];
            // _PortNum is -1 until Init accepts a port, and after any failed Init.
            if (this._PortNum < 0) {
                throw new ApplicationException("读写器参数未初始!");
            }
            Int16 nPortNum = Convert.ToInt16(this._PortNum - 1);
            this._hDev = ic_init(nPortNum);
            if (this._hDev < 0) {
                throw new ApplicationException("初始读写器失败!");
            }
            //寻找放置在感应区内的卡,如果有两张卡，需要防冲突处理，调用anticol
            bool bSuccess = false;
            // Polls up to 100 times back to back, with no pause, in mode 0 (IDLE per the rf_card
            // description). A card must already lie in the field or be placed there almost at
            // once, and the last status appears in the error message.
            for (int i = 0; i < 100; i++) {
                status = rf_card(this._hDev, 0, powerday, counter);
                if (status == 0) {
                    bSuccess = true;
                    break;
                }
            }
            if (!bSuccess) {
                throw new ApplicationException(string.Format("寻卡失败，请将卡放置到刷卡区域{0}", status));
            }
            // Fallback key of six 0xFF bytes, used when no key was passed and Init stored none.
            byte[] key = new Byte[6];  //密码缓冲区
            for (int i = 0; i < 6; i++) {
                key[i] = 0xff;
            }
            // The key comes from keyPass if given, else from the key saved by Init, else from this
            // buffer copied onto itself. The source must hold at least six bytes or Array.Copy
            // throws ArgumentException, and only its first six bytes are used.
            Array.Copy(keyPass ?? this._DevRwPass ?? key, key, 6);
            //进行寻卡成功后，进行验卡密码    
            Int16 nState = rf_authentication_key(this._hDev, 0, 8, key);
            // Authentication uses mode 0 (key A per the rf_authentication_key description) on
            // block 8. The callers only touch blocks 8, 9 and 10, which belong to the same
            // four-block sector (8 to 11) in the standard M1 layout.
            if (nState != 0) {
                throw new ApplicationException("验证卡密码失败!");
            }
            return handle;
        }

        /// <summary>
        /// 制卡
        /// </summary>
        /// <param name="cardId">卡ID</param>
        public void MakCard(string cardId) {
            // Sends nothing to the card. It only closes any handle left open and marks _hDev as
            // closed.
            try {

            }
            finally {
                if (this._hDev >= 0) {
                    ic_exit(this._hDev);
                }
                this._hDev = -1;
            }
        }

        /// <summary>
        /// 读卡ID
        /// </summary>
        /// <returns>卡ID</returns>
        public string GetCardId() {
            // Opens and authenticates through PrepareRwCard, then reads block 8 as 16 bytes in
            // Encoding.Default and cuts the text at the first NUL. "A001" followed by twelve zero
            // bytes returns "A001". On success the beep is 10 units (100 ms); on failure it is 50
            // units (500 ms) before the exception is rethrown.
            try {
                Int16 status = -1;
                PrepareRwCard();
                byte[] buffer16 = new Byte[16]; //密码缓冲区
                status = rf_read(this._hDev, 8, buffer16);
                if (status != 0) {
                    throw new ApplicationException("读卡号失败!");
                }
                dv_beep(this._hDev, 10);
                string tmp = System.Text.Encoding.Default.GetString(buffer16);
                int offset = tmp.IndexOf('\0');
                // The test is offset > 0, so a block whose first byte is NUL is not cut. Only its
                // trailing NULs are trimmed.
                if (offset > 0) tmp = tmp.Substring(0, offset);
                return tmp.TrimEnd('\0');
            } catch (Exception ex) {
                // Beeps only when the reader was opened. If ic_init failed, _hDev is negative and
                // no beep is tried.
                if (this._hDev >= 0) {
                    dv_beep(this._hDev, 50);
                }
                throw ex;
            }
            finally {
                // Runs on success and failure alike, so the reader is always released and _hDev =
                // -1 tells the next call that no handle is open.
                if (this._hDev >= 0) {
                    ic_exit(this._hDev);
                }
                this._hDev = -1;
            }
        }

        /// <summary>
        /// 设置卡ID
        /// </summary>
        /// <param name="cardId">卡ID</param>
        public void SetCardId(string cardId) {
            try {
                Int16 status = -1;
                PrepareRwCard();
                byte[] buffer = new byte[16]; //密码缓冲区
                // The ID is trimmed and encoded with Encoding.Default into a zero-filled 16-byte
                // block. Longer input keeps only its first 16 bytes. A null cardId throws inside
                // the try, so it still gets the failure beep and the handle is closed.
                byte[] cardIdBytes = System.Text.Encoding.Default.GetBytes(cardId.Trim());
                if (cardIdBytes.Length > 16) //取前16位
                {
                    Array.Copy(cardIdBytes, buffer, 16);
                } else {
                    Array.Copy(cardIdBytes, buffer, cardIdBytes.Length);
                }
                // Block 8 is the block that GetCardId returns and that SetCardPass, SetCardAmt and
                // BlankOut compare against.
                status = rf_write(this._hDev, 8, buffer);
                if (status != 0) {
                    throw new ApplicationException("写卡号失败!");
                }
                if (status != 0) {
                    throw new ApplicationException("验证写卡数据失败!");
                }
                dv_beep(this._hDev, 10);
            } catch (Exception ex) {
                if (this._hDev >= 0) {
                    dv_beep(this._hDev, 50);
                }
                throw ex;
            }
            finally {
                if (this._hDev >= 0) {
                    ic_exit(this._hDev);
                }
                this._hDev = -1;
            }
        }

        /// <summary>
        /// 获取卡的密码(只对卡对应有效)
        /// </summary>
        /// <returns>卡密码</returns>
        public string GetCardPass() {
            try {
                Int16 status = -1;
                PrepareRwCard();
                byte[] buffer16 = new Byte[16]; //密码缓冲区
                // Reads block 10 and strips only trailing NULs. Unlike GetCardId, a NUL in the
                // middle stays in the returned text.
                status = rf_read(this._hDev, 10, buffer16);
                if (status != 0) {
                    throw new ApplicationException("读卡密码失败!");
                }
                dv_beep(this._hDev, 10);
                string pass = System.Text.Encoding.Default.GetString(buffer16);
                return pass.TrimEnd('\0');
            } catch (Exception ex) {
                if (this._hDev >= 0) {
                    dv_beep(this._hDev, 50);
                }
                throw ex;
            }
            finally {
                if (this._hDev >= 0) {
                    ic_exit(this._hDev);
                }
                this._hDev = -1;
            }
        }

        /// <summary>
        /// 设置卡的密码(只对卡对应有效)
        /// </summary>
        /// <param name="cardId">卡ID</param>
        /// <param name="password">密码</param>
        public void SetCardPass(string cardId, string password) {
            try {
                Int16 status = -1;
                PrepareRwCard();
                byte[] buffer = new byte[16]; //密码缓冲区
                // Reads block 8 first and checks it against cardId before anything is written, so
                // a wrong card fails with nothing changed.
                status = rf_read(this._hDev, 8, buffer);
                if (status != 0) {
                    throw new ApplicationException("读卡号失败!");
                }
                // This beep comes after the read, so a successful call beeps twice: once here and
                // once after the write.
                dv_beep(this._hDev, 10);
                string tmp = System.Text.Encoding.Default.GetString(buffer);
                int offset = tmp.IndexOf('\0');
                if (offset > 0) tmp = tmp.Substring(0, offset);
                tmp = tmp.TrimEnd('\0');
                // Both sides are compared after trimming and without regard to letter case, so
                // "a001" matches a card holding "A001".
                if (!tmp.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase)) {
                    throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额!");
                }
                buffer = new byte[16]; //密码缓冲区
                // The password is trimmed, encoded and zero-padded or cut to 16 bytes, in the same
                // way as SetCardId, and then written to block 10.
                byte[] passwordBytes = System.Text.Encoding.Default.GetBytes(password.Trim());
                if (passwordBytes.Length > 16) //取前16位
                {
                    Array.Copy(passwordBytes, buffer, 16);
                } else {
                    Array.Copy(passwordBytes, buffer, passwordBytes.Length);
                }
                status = rf_write(this._hDev, 10, buffer);
                if (status != 0) {
                    throw new ApplicationException("写卡密码失败!");
                }
                if (status != 0) {
                    throw new ApplicationException("验证写卡数据失败!");
                }
                dv_beep(this._hDev, 10);
            } catch (Exception ex) {
                if (this._hDev >= 0) {
                    dv_beep(this._hDev, 50);
                }
                throw ex;
            }
            finally {
                if (this._hDev >= 0) {
                    ic_exit(this._hDev);
                }
                this._hDev = -1;
            }
        }

        /// <summary>
        /// 获取卡金额
        /// </summary>
        /// <returns>金额</returns>
        public decimal GetCardAmt() {
            // Reads block 9, cuts it at the first NUL, decodes it with Decrypt, parses an integer
            // and divides by 10000. "64250-" decrypts to "125000", which gives 12.5.
            try {

                Int16 status = -1;
                PrepareRwCard();
                byte[] buffer16 = new Byte[16]; //密码缓冲区
                status = rf_read(this._hDev, 9, buffer16);
                if (status != 0) {
                    throw new ApplicationException("读卡金额失败!");
                }
                dv_beep(this._hDev, 10);
                string amt = System.Text.Encoding.Default.GetString(buffer16);
                int offset = amt.IndexOf('\0');
                if (offset > 0) amt = amt.Substring(0, offset);
                amt = amt.TrimEnd('\0');
                amt = Decrypt(amt);
                // A failed parse leaves 0, so unreadable or blank data (for example "" after
                // BlankOut) returns a balance of 0 instead of throwing.
                int cardamt = 0; int.TryParse(amt, out cardamt);
                // Dividing by 10000 restores the four decimal places that SetCardAmt scaled away.
                decimal money = decimal.Parse(cardamt.ToString()) / 10000;
                return money;
            } catch (Exception ex) {
                if (this._hDev >= 0) {
                    dv_beep(this._hDev, 50);
                }
                throw ex;
            }
            finally {
                if (this._hDev >= 0) {
                    ic_exit(this._hDev);
                }
                this._hDev = -1;
            }
        }

        /// <summary>
        /// 设置卡的金额
        /// </summary>
        /// <param name="cardId">卡ID</param>
        /// <param name="amount">金额</param>
        public void SetCardAmt(string cardId, decimal amount) {
            // Checks the card ID in block 8 first and writes the balance to block 9 only when it
            // matches. Unlike SetCardPass, there is no beep after the read.
            try {

                Int16 status = -1;
                string tmp = null;
                byte[] buffer = new byte[16]; //密码缓冲区
                PrepareRwCard();
                status = rf_read(this._hDev, 8, buffer);
                if (status != 0) {
                    throw new ApplicationException("读卡号失败!");
                }
                tmp = System.Text.Encoding.Default.GetString(buffer);
                int offset = tmp.IndexOf('\0');
                if (offset > 0) tmp = tmp.Substring(0, offset);
                tmp = tmp.TrimEnd('\0');
                if (!tmp.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase)) {
                    throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改余额!");
                }
                // The decimal-to-int conversion drops any fraction beyond four places: 12.5 gives
                // 125000, and 0.12345 gives 1234. Amounts outside the int range after scaling
                // throw OverflowException, which is caught, beeped and rethrown.
                int nAmt = (int)(amount * 10000);//防止0.1浮点误差
                // 125000 encodes to "64250-", which GetCardAmt turns back into 12.5.
                tmp = Encrypt(nAmt.ToString());
                buffer = new byte[16]; //密码缓冲区
                // An int prints as at most 11 characters and Encrypt keeps the length, so the
                // encoded balance always fits in the 16-byte block; the rest stays zero.
                byte[] b16 = System.Text.Encoding.Default.GetBytes(tmp);
                if (b16.Length > 16) //取前16位
                {
                    Array.Copy(b16, buffer, 16);
                } else {
                    Array.Copy(b16, buffer, b16.Length);
                }
                status = rf_write(this._hDev, 9, buffer);
                if (status != 0) {
                    throw new ApplicationException("写卡金额失败!");
                }
                if (status != 0) {
                    throw new ApplicationException("验证写卡数据失败!");
                }
                dv_beep(this._hDev, 10);
            } catch (Exception ex) {
                if (this._hDev >= 0) {
                    dv_beep(this._hDev, 50);
                }
                throw ex;
            }
            finally {
                if (this._hDev >= 0) {
                    ic_exit(this._hDev);
                }
                this._hDev = -1;
            }
        }

        /// <summary>
        /// 卡回收
        /// </summary>
        /// <param name="cardId"></param>
        public void BlankOut(string cardId) {
            // Reads block 8 and compares it with cardId after trimming only trailing NULs, with no
            // cut at the first NUL. It then writes zeros to blocks 8, 9 and 10.
            try {
                byte[] buffer = new byte[16];
                string tmp = null;
                PrepareRwCard();
                Int16 status = rf_read(this._hDev, 8, buffer);
                if (status != 0) {
                    throw new ApplicationException("读卡号失败!");
                }
                tmp = System.Text.Encoding.Default.GetString(buffer);
                tmp = tmp.TrimEnd('\0');
                if (!tmp.Equals(cardId.Trim(), StringComparison.InvariantCultureIgnoreCase)) {
                    throw new ApplicationException("要写的卡号与卡的卡号不一致，不能修改!");
                }
                if (status != 0) {
                    throw new ApplicationException("还原出厂读写密码失败!");
                }
                buffer = new byte[16]; //密码缓冲区
                status = rf_write(this._hDev, 8, buffer);
                // Each write runs only if the one before it succeeded. A failure partway leaves
                // the earlier blocks already zeroed and then throws. After full success, GetCardId
                // returns "" and GetCardAmt returns 0.
                if (status == 0) status = rf_write(this._hDev, 9, buffer);
                if (status == 0) status = rf_write(this._hDev, 10, buffer);
                if (status != 0) {
                    throw new ApplicationException("回收卡失败!");
                }
                dv_beep(this._hDev, 10);
            } catch (Exception ex) {
                if (this._hDev >= 0) {
                    dv_beep(this._hDev, 50);
                }
                throw ex;
            }
            finally {
                if (this._hDev >= 0) {
                    ic_exit(this._hDev);
                }
                this._hDev = -1;
            }
        }

        /// <summary>
        /// 设置消费者的消费次数
        /// </summary>
        /// <param name="cardId">卡ID</param>
        /// <param name="cardNum">消费者的消费次数</param>
        public bool SetCardNumber(string cardId, int cardNum) {
            // Returns true without opening the reader or using cardId or cardNum.
            return true;
        }

        /// <summary>
        /// 设置读卡器密码
        /// </summary>
        /// <returns></returns>
        public Boolean SetIcrwPass() {
            // Returns true without any reader call.
            return true;
        }

        /// <summary>
        /// The open reader handle, or -1 when none is open. PrepareRwCard sets it and every card
        /// method closes it and resets it in finally. Calls that overlap on one instance would
        /// share this single field.
        /// </summary>
        private int _hDev = -1;

        /// <summary>
        /// Stays -1 until Init accepts a port. After that it holds 1 to 4 for COM1 to COM4 or 101
        /// for USB, and the library receives this value minus one.
        /// </summary>
        private short _PortNum = -1;

        /// <summary>
        /// Holds the baud rate passed to Init, and 9600 until then.
        /// </summary>
        private int _BaudRate = 9600;

        /// <summary>
        /// 0xFF,字符数组
        /// </summary>
        private readonly byte[] _KeyPassNull = new byte[] { 255, 255, 255, 255, 255, 255 };

        /// <summary>
        /// 设备读写口令
        /// </summary>
        private byte[] _DevRwPass;

        public int icdev, ICstate;
    }
}
