/*
 * Declares managed bindings to native electronic-scale driver libraries that send item and price
 * data to scales, along with the structs and callback delegates those calls marshal. Nearly every
 * member is a static extern that forwards to a native entry point. The managed logic is IPToUint,
 * which packs a dotted address into a uint for the Addr parameters of the two nested SDK classes,
 * and OnProgressEvent, a progress callback that clears a shared static success flag when a report
 * carries a failure code. The ExecTask-style calls return an IntPtr handle of the kind their
 * WaitForTask and StopTask partners accept.
 */
using System;
using System.Data.OleDb;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using PluFIle = EVMETOR.Renbenor.Device.Balance.PluFIle;
//using RALRILIO;

namespace EVMETOR.ElectronicScale
{
  /// <summary>
  /// Holds only declarations. Each extern binds a native function by its EntryPoint string, so the
  /// C# method name can differ from the native name, and several C# names or overloads can lead to
  /// one native function. Where no CharSet is given, string arguments cross as ANSI character
  /// pointers and StringBuilder arguments as writable ANSI buffers.
  /// </summary>
  public class Win32Uility
  {
    #region 台秤对接使用的dll
    /// <summary>
    /// 杭衡秤/顶尖秤(旧)/阿克拉斯/名南/耀华，马冀/小芸电子秤对接PC_CONSOLE程序
    /// </summary>
    /// <returns></returns>
    [DllImport("TransferEth.dll", EntryPoint = "Transfer_Ethernet")]
    public static extern long Transfer_Ethernet(string szTrfout);

    /// <summary>
    /// 托利多电子秤对接程序,程序生成
    /// </summary>
    /// <returns></returns>
    [DllImport("Transfereth_new.dll", EntryPoint = "Transfer_Ethernet_EX")]
    public static extern long Transfer_Ethernet_EX(string szTrfout, int nKey);

    /// <summary>
    /// 大华电子称传菜，DhScalePluNet.dll WriteDisk 程序生成
    /// </summary>
    /// <returns></returns>
    [DllImport("DhScalePluNet.dll", EntryPoint = "dhSendPluDefault")]
    public static extern int dhSendPluDefault();

    /// <summary>
    /// 大华电子称传菜，DhScalePluNet.dll WriteDisk 程序生成
    /// </summary>
    /// <returns></returns>
    [DllImport("Pethnet.dll", EntryPoint = "addprice")]
    public static extern int addprice(int hWnd, string addr, string filename);

    /// <summary>
    /// 大华电子称传菜，DhScalePluNet.dll WriteDisk 程序生成
    /// </summary>
    /// <returns></returns>
    [DllImport("Pethnet.dll", EntryPoint = "dnallprice")]
    public static extern int dnallprice(int hWnd, string addr, string filename);
    /// <summary>
    /// APOS电子秤，钻石，金石秤，芸顶秤对接程序，顶尖（旧）秤?
    /// </summary>
    /// <param name="hWnd"></param>
    /// <param name="chenhao"></param>
    /// <param name="addr"></param>
    /// <param name="filename"></param>
    /// <param name="ComStyle"></param>
    /// <param name="Flag"></param>
    /// <param name="sm"></param>
    /// <param name="iFB"></param>
    /// <returns></returns>
    [DllImport("FBa.dll", EntryPoint = "DownAllPLU")]
    public static extern int DownAllPLU(int hWnd, int chenhao, string addr, string filename, int ComStyle, char Flag, int sm, int iFB);

    /// <summary>
    /// 芸顶秤
    /// </summary>
    /// <param name="hWnd"></param>
    /// <param name="chenhao"></param>
    /// <param name="addr"></param>
    /// <param name="filename"></param>
    /// <param name="ComStyle"></param>
    /// <param name="Flag"></param>
    /// <param name="sm"></param>
    /// <param name="iFB"></param>
    /// <returns></returns>
    [DllImport("FBa.dll", EntryPoint = "DownAddPLU")]
    public static extern int DownAddPLU(int hWnd, int chenhao, string addr, string filename, int ComStyle, char Flag, int sm, int iFB);

    /// <summary>
    /// APOS 对接程序
    /// </summary>
    /// <param name="PPLUCluster"></param>
    /// <returns></returns>
    [DllImport("pbusdrv.dll", EntryPoint = "PBusTransferPLUCluster")]
    public static extern int PBusTransferPLUCluster([MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] TPlu[] PPLUCluster);

    /// <summary>
    /// APOS秤对接php程序
    /// </summary>
    /// <param name="zkfile"></param>
    /// <param name="cfgfile"></param>
    /// <param name="serialno"></param>
    /// <param name="com"></param>
    /// <param name="baudrate"></param>
    /// <returns></returns>
    [DllImport("pbusdrv.dll", EntryPoint = "PBusConnect")]
    public static extern int PBusTransferPLUCluster(StringBuilder zkfile, StringBuilder cfgfile, int serialno, StringBuilder com, int baudrate);

    /// <summary>
    /// The serialno argument identifies the connection in the same way as the serialno passed to
    /// the PBusConnect entry point above, which is declared under a PBusTransferPLUCluster
    /// overload.
    /// </summary>
    [DllImport("pbusdrv.dll", EntryPoint = "PBusDisConnect")]
    public static extern int PBusDisConnect(int serialno);

    /// <summary>
    /// APOS秤对接php程序
    /// </summary>
    /// <param name="zkfile"></param>
    /// <param name="cfgfile"></param>
    /// <param name="IPAddr"></param>
    /// <returns></returns>
    [DllImport("pbusdrv.dll", EntryPoint = "PBusConnectEx")]
    public static extern int PBusConnectEx(StringBuilder zkfile, StringBuilder cfgfile, StringBuilder IPAddr);

    /// <summary>
    /// APOS秤对接php程序
    /// </summary>
    /// <param name="zkfile"></param>
    /// <returns></returns>
    [DllImport("pbusdrv.dll", EntryPoint = "PBusDisConnectEx")]
    public static extern int PBusDisConnectEx(StringBuilder zkfile);

    [DllImport("pbusdrv.dll", EntryPoint = "PBusTransferHotkey")]
    public static extern int PBusTransferHotkey(ref long[] hotkeytable, long tableindex);

    /// <summary>
    /// msg is a StringBuilder, so the marshaler hands the native side a writable buffer sized from
    /// its Capacity and copies the native changes back after the call.
    /// </summary>
    [DllImport("pbusdrv.dll", EntryPoint = "PBusTransferMessage")]
    public static extern int PBusTransferMessage(int Id, StringBuilder msg, int DataLen);

    /// <summary>
    /// 雅加秤提供的秤对接
    /// </summary>
    /// <returns></returns>
    [DllImport("scsdll.dll", EntryPoint = "scTestConnectAstra")]
    public static extern double scTestConnectAstra(string IpAddress, double PortNo);
    /// <summary>
    /// 雅加秤对接
    /// </summary>
    /// <returns></returns>
    [DllImport("scsdll.dll", EntryPoint = "scDeleteAllDataAstra")]
    public static extern double scDeleteAllDataAstra(string IpAddress, double PortNo);

    /// <summary>
    /// 雅加秤对接
    /// </summary>
    /// <returns></returns>
    [DllImport("scsdll.dll", EntryPoint = "scSendKeyAstra")]
    public static extern double scSendKeyAstra(string KeyData, string IpAddress, double PortNo);

    /// <summary>
    /// Like the test, delete and key calls above, this passes the port as a double and returns a
    /// double result; nMode goes through unchanged.
    /// </summary>
    [DllImport("scsdll.dll", EntryPoint = "scDelTotalAstra")]
    public static extern double scDelTotalAstra(string IpAddress, double PortNo, int nMode);

    /// <summary>
    /// The record text comes first, ahead of the address and port, which is the same argument order
    /// as the key-sending call.
    /// </summary>
    [DllImport("scsdll.dll", EntryPoint = "scSendPluAstra")]
    public static extern double scSendPluAstra(string PluData, string IpAddress, double PortNo);

    /// <summary>
    /// Both arguments are plain strings marshaled as ANSI character pointers, and the int result is
    /// returned exactly as the native function gives it.
    /// </summary>
    [DllImport("plusend.dll", EntryPoint = "F_Ctrl")]
    public static extern int F_Ctrl(string as_path, string as_ctrlstr);

    /// <summary>
    /// This declaration and the next bind the same native F_DibCtrl entry point with different
    /// argument lists. C# picks between them only by the arguments at the call site, so the
    /// overload used must match what the native function actually reads.
    /// </summary>
    [DllImport("plusend.dll", EntryPoint = "F_DibCtrl")]
    public static extern int F_DibCtrl(string as_path, int scalecode, string ip, int ai_mode);

    /// <summary>
    /// al_Code is a C# long and so crosses as a 64-bit value, while every other numeric argument
    /// here crosses as a 32-bit int.
    /// </summary>
    [DllImport("plusend.dll", EntryPoint = "F_DibCtrl")]
    public static extern int F_DibCtrl(string mStr, string as_pach, int ai_scalecode, int ai_groupcode,
      long al_Code, int ai_Price, int ai_QuickCode, int ai_BestBefore, int ai_ExtraDate, int ai_Tare, int ai_LabelFormat,
      int ai_DeptCode, int ai_PriceType, int ai_vat);

    /// <summary>
    /// A same-named F_Describe overload further down binds a different library and entry point, so
    /// the argument list at a call site alone decides which native function runs. This one takes
    /// the path, scale, group and item numbers, followed by three description strings.
    /// </summary>
    [DllImport("plusend.dll", EntryPoint = "F_Describe")]
    public static extern int F_Describe(string as_pach, int ai_scale, int ai_group, long ai_plu, string as_d1, string d2, string d3);

    /// <summary>
    /// 聚秤
    /// </summary>
    /// <returns></returns>
    [DllImport("SMScale.dll", EntryPoint = "WritePLUtoScales")]
    public static extern bool WritePLUtoScales(string as_filename, string as_iplist);

    /// <summary>
    /// 聚秤秤
    /// </summary>
    /// <returns></returns>
    [DllImport("runwait.dll", EntryPoint = "RunWait")]
    public static extern uint F_Describe(string command, uint style);

    /// <summary>
    /// 迪堡秤
    /// </summary>
    /// <returns></returns>
    [DllImport("SXCOMDLL.dll", EntryPoint = "PLUTransferFunc")]
    public static extern void PLUTransferFunc();

    /// <summary>
    /// APOS智能秤全DB中文秤功能, 金星暑期秤,天王秤
    /// </summary>
    /// <returns></returns>
    [DllImport("DBAPI.dll", EntryPoint = "DBDownloadQuick")]
    public static extern int DBDownloadQuick(string DBConfig);

    /// <summary>
    /// 聚秤
    /// </summary>
    /// <returns></returns>
    [DllImport("runwait.dll", EntryPoint = "RunWait")]
    public static extern uint RunWait(string command, uint style);

    /// <summary>
    /// Takes no arguments; the marshaler converts the native return value into a managed string.
    /// </summary>
    [DllImport("Dibalscop.dll", EntryPoint = "DataSend")]
    public static extern string DataSend();

    /// <summary>
    /// Returns an int connection handle of the kind that Disconnect and SendLabelPLU take as sock.
    /// The address crosses as a string and the port as an int.
    /// </summary>
    [DllImport("SMScaleAPI.dll", EntryPoint = "ConnectScale", CallingConvention = CallingConvention.StdCall)]
    public static extern int Connect(string IPAddr, int Port);

    /// <summary>
    /// Expects the sock value that Connect returned.
    /// </summary>
    [DllImport("SMScaleAPI.dll", EntryPoint = "CloseConnect", CallingConvention = CallingConvention.StdCall)]
    public static extern int Disconnect(int sock);

    /// <summary>
    /// PLUData is the PluFIle type aliased by the using directive at the top. Because it is passed
    /// by reference, the native side receives a pointer to the record.
    /// </summary>
    [DllImport("SMScaleAPI.dll", EntryPoint = "SendLPlu", CallingConvention = CallingConvention.StdCall)]
    public static extern int SendLabelPLU(int sock, ref PluFIle PLUData);


    /// <summary>
    /// 传菜带DB中文秤(无纸)(连接)
    /// </summary>
    /// <returns></returns>
    [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleConnect")]
    public static extern int rtscaleConnect(StringBuilder RefLFZKFileName, StringBuilder RefCFGFileName, int SerialNO, string CommName, int BaudRate);

    /// <summary>
    /// 传菜带DB中文秤(无纸)(连接)
    /// </summary>
    /// <returns></returns>
    [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleConnectEx")]
    public static extern int rtscaleConnectEx(StringBuilder RefLFZKFileName, StringBuilder RefCFGFileName, string IPAddr);

    /// <summary>
    /// 传菜带DB中文秤(无纸)
    /// </summary>
    /// <returns></returns>
    [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleDisConnect", CallingConvention = CallingConvention.StdCall)]
    public static extern int rtscaleDisConnect(int SerialNO);

    /// <summary>
    /// 传菜带DB中文秤(无纸)
    /// </summary>
    /// <returns></returns>
    [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleDisConnectEx", CallingConvention = CallingConvention.StdCall)]
    public static extern int rtscaleDisConnectEx(string IPAddr);

    /// <summary>
    /// 传菜带DB中文秤(无纸)
    /// </summary>
    /// <returns></returns>
    [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleClearPLUData", CallingConvention = CallingConvention.StdCall)]
    public static extern int rtscaleClearPLUData();

    /// <summary>
    /// 传菜带DB中文秤(无纸)
    /// </summary>
    /// <returns></returns>
    [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleTransferPLUCluster", CallingConvention = CallingConvention.StdCall)]
    public static extern int rtscaleTransferPLUCluster(TPLUrecord[] PPLUCluster);

    /// <summary>
    /// 传菜带DB中文秤(无纸)
    /// </summary>
    /// <returns></returns>
    [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleTransferHotkey", CallingConvention = CallingConvention.StdCall)]
    public static extern int rtscaleTransferHotkey(ref int[] PHotkeyTable, int TableIndex);

    ////上面部分，配置文件不是必选，注意的是不能使用其他类型的电子称对接程序数据的读取

    /// <summary>
    /// 传菜双屏秤
    /// </summary>
    /// <returns></returns>
    [DllImport("rtslabelscaleW.dll", EntryPoint = "rtscaleConnect", ExactSpelling = false, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    public static extern int rtscaleConnectNew(string Addr, int BaudRate, ref int connid);

    /// <summary>
    /// 传菜带DB中文秤(无纸)
    /// </summary>
    /// <returns></returns>
    [DllImport("rtslabelscaleW.dll", EntryPoint = "rtscaleDownLoadPLU", ExactSpelling = false, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    public static extern int rtscaleDownLoadPLU(int connid, string PluJson, int ipack);

    /// <summary>
    /// 佳瑞秤
    /// </summary>
    /// <returns></returns>
    [DllImport("rtslabelscaleW.dll", EntryPoint = "rtscaleDisConnect", CallingConvention = CallingConvention.StdCall)]
    public static extern int rtscaleDisConnectNew(int connid);

    /// <summary>
    /// 佳瑞秤
    /// </summary>
    /// <returns></returns>
    [DllImport("MTScaleAPI.dll", EntryPoint = "ExecuteTaskInFile")]
    public static extern bool ExecuteTaskInFile(string szTaskID, string szInputFile, string szOutputFile, bool bSynch);

    /// <summary>
    /// 九亨秤
    /// </summary>
    /// <returns></returns>
    [DllImport("JHScale.dll", EntryPoint = "JHScale_TxDevice_Sim")]
    public static extern int JHScale_TxDevice_Sim();

    /// <summary>
    /// 九亨秤
    /// </summary>
    /// <returns></returns>
    [DllImport("JHScale.dll", EntryPoint = "JHScale_TxDevice")]
    public static extern int JHScale_TxDevice(byte[] pIP, byte[] pFileName);

    #endregion

    #region 新顶尖秤API

    /// <summary>
    /// Sequential layout keeps the field in declared order. The ByValArray attribute with SizeConst
    /// 1 embeds exactly one pointer-sized slot inline, not a pointer to a separate array.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class row
    {
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
      public IntPtr[] data = null;
    }

    #region 顶尖(新)(旧)

    /// <summary>
    /// UnManaged WinApi
    /// </summary>
    public class Win32UilityForAclasSDK
    {
      /// <summary>
      /// Every DllImport in this nested class uses this constant, so changing it retargets all of
      /// them at once.
      /// </summary>
      private const string LibraryName = "AclasSDK.dll";

      /// <summary>
      /// Down and ProtocolType None both have the value 0. This causes no conflict because they go
      /// to different parameters, ProcType and ProtocolType.
      /// </summary>
      public const uint ASSDK_ProcType_Down = 0x0000;
      public const uint ASSDK_ProtocolType_None = 0x0000;


      /// <summary>
      /// Together with Down, these give ProcType codes 0 to 3 for download, upload, edit and
      /// delete.
      /// </summary>
      public const uint ASSDK_ProcType_UP = 0x0001;
      public const uint ASSDK_ProcType_Edit = 0x0002;
      public const uint ASSDK_ProcType_Del = 0x0003;

      /// <summary>
      /// These are the codes OnProgressEvent tests. Codes 0 and 1 pass, while 2 and every other
      /// value is logged and treated as a failure.
      /// </summary>
      public const int ASSDK_Err_Success = 0;
      public const int ASSDK_Err_Progress = 1;
      public const int ASSDK_Err_Terminate = 2;

      /// <summary>
      /// Starts true and is shared by every caller through the static field. The only write in this
      /// code is OnProgressEvent setting it to false, so after one failed report it stays false
      /// until something sets it back.
      /// </summary>
      public static bool IsSuccess = true;

      /// <summary>
      /// Adjuct defaults to null, so callers may make this call with no arguments.
      /// </summary>
      [DllImport(LibraryName)]
      public static extern bool AclasSDK_Initialize(Pointer Adjuct = null);

      [DllImport(LibraryName)]
      public static extern void AclasSDK_Finalize();

      /// <summary>
      /// The struct is passed by reference, so the native side writes device details into the
      /// caller's TASSDKDeviceInfo. Its fixed-size byte arrays should already have their declared
      /// lengths, because the marshaler rejects embedded arrays whose length differs from
      /// SizeConst.
      /// </summary>
      [DllImport(LibraryName, CharSet = CharSet.Ansi)]
      public static extern bool AclasSDK_GetDevicesInfo(uint Addr, uint Port, uint ProtocolType, ref TASSDKDeviceInfo DeviceInfo);


      /// <summary>
      /// Under the default ANSI rule, the runtime looks for the exact name and then for the same
      /// name ending in A. The returned IntPtr is the task handle that the WaitForTask and StopTask
      /// calls below take. The OnProgress delegate instance must stay referenced until the task
      /// ends, because the marshaler does not keep it alive after this call returns.
      /// </summary>
      [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
      public static extern IntPtr AclasSDK_ExecTask(
    uint Addr,
    uint Port,
    uint ProtocolType,
    uint ProcType,
    uint DataType, string FileName,
    TASSDKOnProgressEvent OnProgress,
    Pointer lpUserData
  );

      /// <summary>
      /// The A-suffixed form binds the ANSI entry point directly and marshals FileName as an ANSI
      /// string.
      /// </summary>
      [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
      public static extern IntPtr AclasSDK_ExecTaskA(uint Addr, uint Port, uint ProtocolType,
    uint ProcType,
    uint DataType, string FileName,
    TASSDKOnProgressEvent OnProgress,
    Pointer lpUserData
  );

      /// <summary>
      /// The W-suffixed form marshals FileName as a UTF-16 string through the LPWStr attribute, so
      /// it can carry file names outside the ANSI code page.
      /// </summary>
      [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
      public static extern IntPtr AclasSDK_ExecTaskW(uint Addr, uint Port, uint ProtocolType,
    uint ProcType,
    uint DataType, [MarshalAs(UnmanagedType.LPWStr)] string FileName,
    TASSDKOnProgressEvent OnProgress,
    Pointer lpUserData
  );

      /// <summary>
      /// Takes a handle returned by one of the ExecTask variants above.
      /// </summary>
      [DllImport(LibraryName)]
      public static extern void AclasSDK_StopTask(IntPtr TaskHandle);

      [DllImport(LibraryName)]
      public static extern void AclasSDK_WaitForTask(IntPtr TaskHandle);

      /// <summary>
      /// IP转成Uint
      /// </summary>
      /// <param name="sHost"></param>
      /// <returns></returns>
      public static uint IPToUint(String sHost)
      {
        // Starts at 0, so every path that does not complete the four-part loop returns 0.
        uint iRet = 0;
        try
        {
          // A null, empty or whitespace-only host skips parsing. The split below still uses the
          // untrimmed string, and the byte conversion accepts leading and trailing spaces within
          // each part.
          if ((null != sHost) && (!String.IsNullOrEmpty(sHost.Trim())))
          {
            string[] ipInFo = sHost.Split('.');
            // Anything other than exactly four parts returns 0. For example, a three-part string
            // returns 0, and so does one with a trailing dot, which splits into five parts.
            if (ipInFo.Length == 4)
            {
              // Part i is weighted by 2 to the power (3 - i) * 8, that is 16777216, 65536, 256 and
              // 1, so the first part becomes the most significant byte; parts 1, 2, 3 and 4 give
              // 16777216 + 131072 + 768 + 4 = 16909060.
              for (int i = 0; i < 4; i++)
              {
                // Math.Pow returns a double, hence the outer conversion back to uint. A part that
                // is not a number or exceeds 255 throws into the catch, and 0 is returned.
                iRet += Convert.ToUInt32(Convert.ToByte(ipInFo[i]) * Math.Pow(2, (3 - i) * 8));
              }
            }
          }
        }
        catch (Exception)
        {
          iRet = 0;
        }
        return iRet;
      }

      /// <summary>
      /// Matches the signature of both progress delegate types, the outer one and the one nested in
      /// the second SDK class, so a method group conversion can pass it to either ExecTask family.
      /// Index, Total and lpUserData are ignored.
      /// </summary>
      public static void OnProgressEvent(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData)
      {
        // Only codes other than success (0) and in-progress (1) count as failure, so a terminate
        // report (2) also clears the flag.
        if ((nErrorCode != ASSDK_Err_Success) && (nErrorCode != ASSDK_Err_Progress))
        {
          // The log entry records only the raw numeric code from the report.
          GLog.WriteLog("V:顶尖(新)秤操作失败：" + nErrorCode);
          IsSuccess = false;
        }
      }
    }

    /// <summary>
    /// Has no StructLayout attribute, so as a struct it marshals sequentially in declared order,
    /// and its String fields cross as ANSI character pointers. Reordering or retyping a field
    /// shifts every native offset after it. It is the element type of the cluster array given to
    /// PBusTransferPLUCluster.
    /// </summary>
    public struct TPlu
    {
      public String Name;
      public int LFCode;
      public String code;
      public int barcode;
      public int unitprice;
      public int weightunit;
      public int deptment;
      /// <summary>
      /// tare is the only double among otherwise integer fields, so it occupies eight bytes at this
      /// position.
      /// </summary>
      public double tare;
      public int shleftime;
      public int packagetype;
      public int packageweight;
      public int tolerance;
      /// <summary>
      /// message1, reserved and reserved1 together fill exactly four bytes, as do the four single
      /// bytes from message2 to rebate. As a result, account lands on a four-byte boundary with no
      /// padding before it.
      /// </summary>
      public Byte message1;
      public Byte reserved;
      public short reserved1;
      public Byte message2;
      public Byte reserved2;
      public Byte multilabel;
      public Byte rebate;
      public int account;
    }

    /// <summary>
    /// Filled through the ref parameter of the device-info call. Field order and the fixed array
    /// sizes define the native layout, so a change to either misplaces every later field.
    /// </summary>
    public struct TASSDKDeviceInfo
    {
      public UInt32 ProtocolType;
      public UInt32 Addr;					//IP地址，如：192.168.1.252
      public UInt32 Port;					//端口号，如：4001
      /// <summary>
      /// Sixteen bytes are embedded inline for the name. No string conversion is declared, so
      /// callers must decode the bytes themselves.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
      public Byte[] Name;					//设备名称
      public UInt32 ID;						//设备ID
      public UInt32 Version;				//版本号
      public Byte Country;				//国家ID
      public Byte DepartmentID;			//品类ID
      public Byte KeyType;				//按键类型
      /// <summary>
      /// The fields before this one end at offset 38 with KeyType, so the default eight-byte
      /// alignment inserts one padding byte and puts PrinterDot at offset 40.
      /// </summary>
      public UInt64 PrinterDot;			//打印机点数
      public Int64 PrnStartDate;			//有效期开始时间
      public UInt32 LabelPage;			//纸总页数
      public UInt32 PrinterNo;			//打印机序列号
      public UInt16 PLUStorage;			//PLU存储容量
      public UInt16 HotKeyCount;			//热键/主页容量
      public UInt16 NutritionStorage;		//营养成分数据存储容量
      public UInt16 DiscountStorage;		//折扣模板总个数
      public UInt16 Note1Storage;		//Note1数量
      public UInt16 Note2Storage;		//Note2数量
      public UInt16 Note3Storage;		//Note3数量
      public UInt16 Note4Storage;		//Note4数量
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
      public Byte[] FirmwareVersion;		//固件版本号
      public Byte DefaultProtocol;		//缺省通讯协议
      public Byte LFCodeLen;				//本地码长度
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
      public Byte[] DeviceId;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
      public Byte[] StockId;
      /// <summary>
      /// This trailing inline block counts toward the total size the native side writes into, so it
      /// must keep its declared 177 bytes.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 177)]
      public Byte[] Adjunct;
    }

    //过程函数指针定义
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void TASSDKOnProgressEvent(
        UInt32 nErrorCode,
        UInt32 Index,
        UInt32 Total, IntPtr lpUserData
    );

    #endregion

    #region  艾伦国际
    /// <summary>
    /// UnManaged WinApi
    /// </summary>
    public class Win32UilityForYiJiaSDK
    {
      /// <summary>
      /// Every DllImport in this nested class uses this constant, so changing it retargets all of
      /// them together.
      /// </summary>
      public const string LibraryName = "SyncSDK.dll";
      //操作类型
      public const int Sync_Action_DownLoad = 0x0;        //下载秤数据
      /// <summary>
      /// With DownLoad at 0, the three action codes run 0 to 2 and go to the ProcType parameter of
      /// the SDK_ExecTask variants.
      /// </summary>
      public const int Sync_Action_UpLoad = 0x01;         //导出秤数据
      public const int Sync_Action_Delete = 0x02;         //删除秤数据

      //协议类型
      public const int SDK_ProtocolType_None = 0x0;       //表示按通讯端口的默认方式动
      public const int SDK_ProtocolType_Sttp = 0x01;

      //数据类型
      public const int Sync_DataType_nil = 0xFFFF;         //关键字类型无效， 用于
      /// <summary>
      /// DataType codes fall into separate ranges: record kinds run 0 to 13, fonts and firmware
      /// modules start at 0x1000, label data at 0x2000, and the zip package is 0x3000.
      /// </summary>
      public const int Sync_DataType_PLU = 0;              //关键字类型是PLU
      public const int Sync_DataType_Department = 1;       //关键字类型是部门
      public const int Sync_DataType_Unit = 2;             //关键字类型是单位，
      public const int Sync_DataType_Hotkey = 3;           //热键数据。
      public const int Sync_DataType_CustomBarcode = 4;    //自定义条码数据.
      public const int Sync_DataType_Note1 = 5;            //7个自定义提示信息之一
      public const int Sync_DataType_Note2 = 6;            //7个自定义提示信息之一
      public const int Sync_DataType_Note3 = 7;            //7个自定义提示信息之一
      public const int Sync_DataType_Note4 = 8;            //7个自定义提示信息之一
      public const int Sync_DataType_HeaderInfo = 9;       //头部附加打印数据, 换行符\n代表另一行打印
      public const int Sync_DataType_FooterInfo = 10;       //尾部附加打印数据, 换行符\n代表另一行打印
      public const int Sync_DataType_Advertisement = 11;   //标签广告内容。
      public const int Sync_DataType_SystemOptions = 12;   //系统参数
      public const int Sync_DataType_Time = 13;            //设置或查询系统时间。
      public const int Sync_DataType_Font = 0x1000;        //中文字库, 注意不指定文件名表示清除字库
      public const int Sync_DataType_Firmware = 0x1001;    //秤固件
      public const int Sync_DataType_ADModule = 0x1002;    //秤广告模块
      public const int Sync_DataType_PrinterModule = 0x1003;    //秤打印模块
      public const int Sync_DataType_Label = 0x2000;       //标签编辑器数据
      public const int Sync_DataType_LabelBackGround = 0x2001;   //背景大图
      public const int Sync_DataType_LabelFile = 0x2002;   //标签文件
      public const int Sync_DataType_ZipFile = 0x3000;    //zip压缩包

      //错误定义
      public const int SDK_Err_Success = 0x0;                 //处理成功
      /// <summary>
      /// Codes 0, 1 and 2 match the success, progress and terminate codes of the other nested SDK
      /// class, so OnProgressEvent's test treats this SDK's reports the same way. Every code from
      /// 0x100 upward names a failure cause.
      /// </summary>
      public const int SDK_Err_Progress = 0x01;               //正在处理
      public const int SDK_Err_Terminate = 0x02;               //操作终止
      public const int SDK_Err_ProtocolTypeNotSupport = 0x100;       //协议不支持
      public const int SDK_Err_DataTypeNotSupport = 0x101;              //数据类型不支持
      public const int SDK_Err_CannotOpenInputFile = 0x102;             //无法打开设备数据文件
      public const int SDK_Err_ImportDataFailed = 0x103;                //导入数据失败
      public const int SDK_Err_CommDataFailed = 0x104;                  //驱动层通讯失败
      public const int SDK_Err_ParseDataFailed = 0x105;                  //解析设备数据失败
      public const int SDK_Err_CannotCreateOutputFile = 0x106;           //无法创建输出文件
      public const int SDK_Err_ParamError = 0x107;                       //参数错
      public const int SDK_Err_CannotConnect = 0x108;                    //无法连接指定设备
      public const int SDK_Err_NotHaveThisCommand = 0x109;               //不支持的命令
      public const int SDK_Err_DataOutOfRange = 0x10A;                   //数据越界
      public const int SDK_Err_WriteError = 0x10B;                       //写失败
      public const int SDK_Err_DiskNotEnough = 0x10C;                    //磁盘空间不足
      public const int SDK_Err_ReadError = 0x10D;                        //读失败
      public const int SDK_Err_PackageNoError = 0x10E;                   //协议包中报文序号错误
      public const int SDK_Err_CommandError = 0x10F;                     //协议包中命令错误
      public const int SDK_Err_DataError = 0x110;                        //数据错误
      public const int SDK_Err_MissPaper = 0x111;                        //执行出错，缺纸
      public const int SDK_Err_MD5CheckError = 0x112;                    //MD5校验出错
      public const int SDK_Err_ErrorPackageLenError = 0x113;             //错误应答包长度错
      public const int SDK_Err_PackageLenError = 0x114;                  //非错误应答包长度错误
      public const int SDK_Err_DataErrNotErrCode = 0x115;                //数据错误但错误号不在0x200~0x232之间
      public const int SDK_Err_HaveNoThisLabelNo = 0x116;                //无此模板号 
      /// <summary>
      /// 0x1FF is the highest code here and closes the 0x100 failure block.
      /// </summary>
      public const int SDK_Err_NoThisErrorCode = 0x1FF;                  //查询不到错误原因

      /// <summary>
      /// This is pattern text, not a .NET custom format string. Passed to DateTime.ToString, the
      /// letters YYYY, DD and SS would be copied literally instead of standing for year, day and
      /// seconds.
      /// </summary>
      public const string SDK_DateTimeFormat = "YYYY-MM-DD HH:mm:SS";

      private uint DownLoadState = 0;

      /// <summary>
      /// Sequential layout with CharSet Ansi, so the four string fields cross as ANSI character
      /// pointers between the int fields, in declared order.
      /// </summary>
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
      public struct YJPlu
      {
        public int LFCode;
        public string ItemCode;
        public int Department;
        public string Name1;
        public string Name2;
        public string Name3;
        public int Label1;
        public int BarcodeType1;
        public int UnitPrice;
        public int WeightUnit;
        public int TareWeight;
        public int PackageDate;
        public int PackageTime;
        public int ValidDays;
      };
      /// <summary>
      /// The field order differs from the other device-info struct, with the address first and the
      /// protocol type third. The two cannot stand in for each other even though several field
      /// names match.
      /// </summary>
      [StructLayout(LayoutKind.Sequential)]
      public struct YJTASSDKDeviceInfo
      {
        public UInt32 Addr;
        public UInt32 Port;
        public UInt32 ProtocolType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public Byte[] DeviceNo;                 //Ascii码, 长度16;
        public UInt32 Version;                  //0000x.0000x.0000x.0000x
        public Byte LanguageID;                 //语言ID
        public Byte KeyID;                      //键盘ID
        public UInt16 PLUStorage;                //PLU存储容量
        public UInt16 Note1Storage;                //Note1存储容量
        public UInt16 Note2Storage;                //Note2存储容量
        public UInt16 Note3Storage;                //Note3存储容量
        public UInt16 Note4Storage;                //Note4存储容量
        public Byte BoardType;                  //标签底板ID	
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public Byte[] PrintEnableDate;          //打印功能有效期共7字节，前四个字节BCD格式表示年月日，后三个字节表示打印数量;
        /// <summary>
        /// The inline date bytes end at offset 51, so eight-byte alignment adds four padding bytes
        /// and puts PrinterKm at offset 56.
        /// </summary>
        public Double PrinterKm;                //打印机里程数(如：12040.4)表示 12040.4 公里。
        public UInt32 PrinterPaperCount;        //打印机纸张张数
        /// <summary>
        /// This trailing reserved block counts toward the size the native call fills, so it must
        /// keep its declared 192 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 192)]
        public Byte[] Reserve;                  //保留
      }

      //过程函数指针定义
      [UnmanagedFunctionPointer(CallingConvention.StdCall)]
      public delegate void TASSDKOnProgressEvent(
          UInt32 nErrorCode,
          UInt32 Index,
          UInt32 Total, IntPtr lpUserData
      );

      /// <summary>
      /// Adjuct defaults to null, as in the other SDK class, so callers may pass no arguments.
      /// </summary>
      [DllImport(LibraryName)]
      public static extern bool SDK_Initialize(Pointer Adjuct = null);

      [DllImport(LibraryName)]
      public static extern void SDK_Finalize();

      /// <summary>
      /// Only the address is passed, unlike the other SDK's device-info call, which also takes a
      /// port and a protocol type.
      /// </summary>
      [DllImport(LibraryName, CharSet = CharSet.Ansi)]
      public static extern bool SDK_GetDevicesInfo(UInt32 Addr, ref YJTASSDKDeviceInfo DeviceInfo);

      /// <summary>
      /// The OnProgress parameter is this class's own nested delegate type, which shares its name
      /// with the outer one. Callers must build that nested type, and the instance must stay
      /// referenced while the task runs. The returned handle is the one SDK_WaitForTask and
      /// SDK_StopTask take.
      /// </summary>
      [DllImport(LibraryName)]
      public static extern IntPtr SDK_ExecTaskA(
    UInt32 Addr,
    uint ProcType,					//下载、上载、删除
    UInt32 DataType,
    string FileName,
    TASSDKOnProgressEvent OnProgress,
    Pointer lpUserData
  );

      /// <summary>
      /// The LPWStr attribute marshals FileName as UTF-16, so file names outside the ANSI code page
      /// survive the call.
      /// </summary>
      [DllImport(LibraryName)]
      public static extern IntPtr SDK_ExecTaskW(
    UInt32 Addr,
    uint ProcType,					//下载、上载、删除
    UInt32 DataType,
    [MarshalAs(UnmanagedType.LPWStr)] string FileName,
    TASSDKOnProgressEvent OnProgress,
    Pointer lpUserData
  );

      /// <summary>
      /// Without a suffix, the runtime looks for the exact name first and then the A-suffixed name,
      /// marshaling FileName as ANSI.
      /// </summary>
      [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
      public static extern IntPtr SDK_ExecTask(
    UInt32 Addr,
    uint ProcType,					//下载、上载、删除
    UInt32 DataType,
    string FileName,
    TASSDKOnProgressEvent OnProgress,
    Pointer lpUserData
  );

      /// <summary>
      /// Takes a handle returned by one of the SDK_ExecTask variants.
      /// </summary>
      [DllImport(LibraryName)]
      public static extern void SDK_WaitForTask(IntPtr TaskHandle);

      [DllImport(LibraryName)]
      public static extern void SDK_StopTask(IntPtr TaskHandle);
    }
    #endregion

    #endregion
  }

  #region pc console 预留的新秤对接方式

  /// <summary>
  /// No StructLayout attribute is given, so the fields marshal sequentially as three ints, a
  /// 16-byte inline name and a final int.
  /// </summary>
  public struct MGFile
  {
    [MarshalAs(UnmanagedType.I4)]
    public int RecordNo;

    [MarshalAs(UnmanagedType.I4)]
    public int RecSize;

    [MarshalAs(UnmanagedType.I4)]
    public int LnDeptNo;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public Byte[] Name;

    [MarshalAs(UnmanagedType.I4)]
    public int TaxRateNo;

    /// <summary>
    /// A default struct value leaves Name null. This method allocates the 16 zeroed bytes the
    /// ByValArray attribute declares and replaces any array already there, discarding its contents.
    /// </summary>
    public void Initialize()
    {
      this.Name = new byte[16];
    }
  }

  /// <summary>
  /// Shares MGFile's leading RecordNo, RecSize and 16-byte Name, but has no department number
  /// before the name and ends with CodeType instead of TaxRateNo.
  /// </summary>
  public struct DeptFile
  {
    [MarshalAs(UnmanagedType.I4)]
    public int RecordNo;

    [MarshalAs(UnmanagedType.I4)]
    public int RecSize;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public Byte[] Name;

    [MarshalAs(UnmanagedType.I4)]
    public int CodeType;

    /// <summary>
    /// As in MGFile, this gives Name the 16 bytes its attribute declares and discards any earlier
    /// contents.
    /// </summary>
    public void Initialize()
    {
      this.Name = new byte[16];
    }
  }

  #endregion
}
