/*
 * Declares P/Invoke bindings to a set of native scale-communication libraries, loaded from a
 * Libraries subfolder, plus two layout types used to pass records to them. Every member is a
 * static extern with no managed body, so behaviour, return codes and threading rules come entirely
 * from the native libraries. No state is kept on the managed side. Callers pass connection
 * handles, addresses, ports and file paths on each call, and the PBus and SMScaleAPI groups pair
 * connect and disconnect calls around transfers.
 */
namespace EVMETOR.Renbenor.Device.Balance
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    public class Win32Uility
    {
        /// <summary>
        /// No CharSet is given, so string arguments are marshaled as ANSI char pointers, and the
        /// default Winapi calling convention applies. The library is loaded on the first call, so a
        /// missing file surfaces then as DllNotFoundException rather than at startup.
        /// </summary>
        [DllImport(@"Libraries\TransferEth.dll")]
        public static extern int Transfer_Ethernet(string szTrfout);

        [DllImport(@"Libraries\Transfereth_new.dll")]
        public static extern int Transfer_Ethernet_EX(string szTrfout, int nKey);

        [DllImport(@"Libraries\Pethnet.dll")]
        public static extern int addprice(int hWnd, string addr, string filename);

        [DllImport(@"Libraries\Pethnet.dll")]
        public static extern int dnallprice(int hWnd, string addr, string filename);

        /// <summary>
        /// C# long is 64-bit and char marshals as a single ANSI byte by default, so the native
        /// signature must match those widths.
        /// </summary>
        [DllImport(@"Libraries\FBa.dll")]
        public static extern long DownAllPLU(long hWnd, long chenhao, string addr, string filename, long ComStyle, char Flag);

        [DllImport(@"Libraries\FBa.dll")]
        public static extern long DownAddPLU(long hWnd, long chenhao, string addr, string filename, long ComStyle, char Flag);

        /// <summary>
        /// The managed array is passed as a pointer to its first element, and SizeConst declares
        /// four elements.
        /// </summary>
        [DllImport(@"Libraries\PBusDrv.dll")]
        public static extern int PBusTransferPLUCluster(
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] TPlu[] PPLUCluster);

        /// <summary>
        /// Connection-style overload; it binds to the driver's connect export rather than the PLU
        /// cluster transfer export used by the overload above.
        /// </summary>
        [DllImport(@"Libraries\PBusDrv.dll", EntryPoint = "PBusConnect")]
        public static extern int PBusTransferPLUCluster(StringBuilder zkfile, StringBuilder cfgfile, int serialno,
                                                        StringBuilder com, int baudrate);

        [DllImport(@"Libraries\PBusDrv.dll")]
        public static extern int PBusDisConnect(int serialno);

        /// <summary>
        /// StringBuilder arguments are passed as writable buffers, so their capacity bounds what
        /// the native side may write back.
        /// </summary>
        [DllImport(@"Libraries\PBusDrv.dll")]
        public static extern int PBusConnectEx(StringBuilder zkfile, StringBuilder cfgfile, StringBuilder IPAddr);

        [DllImport(@"Libraries\PBusDrv.dll")]
        public static extern int PBusDisConnectEx(StringBuilder zkfile);

        [DllImport(@"Libraries\PBusDrv.dll")]
        public static extern int PBusTransferHotkey(ref long[] hotkeytable, long tableindex);

        [DllImport(@"Libraries\PBusDrv.dll")]
        public static extern int PBusTransferMessage(int Id, StringBuilder msg, int DataLen);

        /// <summary>
        /// The ScsDll functions take the port number and return their status as double, not as an
        /// integer.
        /// </summary>
        [DllImport(@"Libraries\ScsDll.dll")]
        public static extern double scTestConnectAstra(string IpAddress, double PortNo);

        [DllImport(@"Libraries\ScsDll.dll")]
        public static extern double scDeleteAllDataAstra(string IpAddress, double PortNo);

        [DllImport(@"Libraries\ScsDll.dll")]
        public static extern double scSendKeyAstra(string KeyData, string IpAddress, double PortNo);

        [DllImport(@"Libraries\ScsDll.dll")]
        public static extern double scDelTotalAstra(string IpAddress, double PortNo, int nMode);

        [DllImport(@"Libraries\ScsDll.dll")]
        public static extern double scSendPluAstra(string PluData, string IpAddress, double PortNo);


        //plusend.dll
        [DllImport(@"Libraries\Plusend.dll")]
        public static extern int F_Ctrl(string as_path, string as_ctrlstr);

        [DllImport(@"Libraries\Plusend.dll")]
        public static extern int F_DibCtrl(string as_path, int scalecode, string ip, int ai_mode);

        /// <summary>
        /// Both F_DibCtrl overloads share one export name and are chosen by the managed argument
        /// list, so each signature must match how the native export reads its arguments.
        /// </summary>
        [DllImport(@"Libraries\Plusend.dll")]
        public static extern int F_DibCtrl(string mStr, string as_pach, int ai_scalecode, int ai_groupcode, long al_Code, int ai_Price, int ai_QuickCode, int ai_BestBefore, int ai_ExtraDate, int ai_Tare, int ai_LabelFormat, int ai_DeptCode, int ai_PriceType, int ai_vat);

        [DllImport(@"Libraries\Plusend.dll")]
        public static extern int F_Describe(string as_pach, int ai_scale, int ai_group, long ai_plu, string as_d1, string d2, string d3);

        [DllImport(@"Libraries\SMScale.dll")]
        public static extern bool WritePLUtoScales(String as_filename, String as_iplist);

        /// <summary>
        /// Binds F_Describe to runwait.dll with the same parameter types as RunWait. The compiler
        /// tells it apart from the Plusend overload by those parameter types.
        /// </summary>
        [DllImport(@"Libraries/runwait.dll")]
        public static extern UInt32 F_Describe(string command, UInt32 style);

        [DllImport(@"Libraries\SXComDll.dll")]
        public static extern void PLUTransferFunc();
        

        [DllImport(@"Libraries/DBAPI.dll")]
        public static extern int DBDownloadQuick(string DBConfig);

        [DllImport(@"Libraries\runwait.dll")]
        public static extern UInt32 RunWait(string command, UInt32 style);

        [DllImport(@"Libraries\Dibalscop.dll")]
        public static extern string DataSend();

        /// <summary>
        /// EntryPoint maps the native export ConnectScale onto the managed name Connect, and
        /// StdCall is stated explicitly rather than left to the default.
        /// </summary>
        [DllImport(@"Libraries\SMScaleAPI.dll", EntryPoint = "ConnectScale", CallingConvention = CallingConvention.StdCall)]
        public static extern int Connect(string IPAddr, int Port);

        [DllImport(@"Libraries\SMScaleAPI.dll", EntryPoint = "CloseConnect", CallingConvention = CallingConvention.StdCall)]
        public static extern int Disconnect(int sock);

        [DllImport(@"Libraries\MScaleAPI.dll", EntryPoint = "SendLPlu", CallingConvention = CallingConvention.StdCall)]
        public static extern int SendLabelPLU(int sock, ref PluFIle PLUData);


        /// <summary>
        /// Sequential layout with a one-element inline pointer array, so the native side sees a
        /// struct holding a single pointer-sized field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class row
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public IntPtr[] data;
        }

        /// <summary>
        /// No StructLayout is set, so the struct gets the default sequential layout. Its fields
        /// must keep this declaration order and these types because the native side reads them by
        /// offset, and the byte and short fields are placed between the ints under default
        /// alignment.
        /// </summary>
        public struct TPlu
        {
            public string Name;
            public int LFCode;
            public string code;
            public int barcode;
            public int unitprice;
            public int weightunit;
            public int deptment;
            public double tare;
            public int shleftime;
            public int packagetype;
            public int packageweight;
            public int tolerance;
            public byte message1;
            public byte reserved;
            public short reserved1;
            public byte message2;
            public byte reserved2;
            public byte multilabel;
            public byte rebate;
            public int account;
        }
    }
}
