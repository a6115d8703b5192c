/*
 * Declares native entry points for several scale driver libraries and the sequential structures
 * used to pass PLU records to them. It has no managed logic or shared state of its own. Each
 * driver family is reached only through its own static extern methods, so a caller picks the set
 * that matches the scale and calls it directly. The structures must be laid out exactly as
 * declared. Those with fixed-size embedded arrays need their Initialize step before marshalling,
 * and PluFIle.Initialize chains that step for its nested records.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.BarScale
{
   using System.Runtime.InteropServices;
   using System.Text;

   public class BarScaleProtocol
   {
      /// <summary>
      /// The PLU array is marshalled as a native array of four TPlu records, so the caller should
      /// supply four elements. Each record's strings are passed as pointers to ANSI copies.
      /// </summary>
      [DllImport("pbusdrv.dll", EntryPoint="PBusTransferPLUCluster")]
      public static extern int PBusTransferPLUCluster([MarshalAs(UnmanagedType.LPArray, SizeConst=4)] TPlu[] PPLUCluster);
      /// <summary>
      /// Connection-style overload with a different argument list; it binds to the driver's connect
      /// export rather than the PLU cluster transfer export used by the overload above.
      /// </summary>
      [DllImport("pbusdrv.dll", EntryPoint="PBusConnect")]
      public static extern int PBusTransferPLUCluster(StringBuilder zkfile, StringBuilder cfgfile, int serialno, StringBuilder com, int baudrate);
      [DllImport("pbusdrv.dll", EntryPoint="PBusDisConnect")]
      public static extern int PBusDisConnect(int serialno);
      /// <summary>
      /// The Ex pair works over a network address, while PBusDisConnectEx takes only the zkfile
      /// buffer and not the address.
      /// </summary>
      [DllImport("pbusdrv.dll", EntryPoint="PBusConnectEx")]
      public static extern int PBusConnectEx(StringBuilder zkfile, StringBuilder cfgfile, StringBuilder IPAddr);
      [DllImport("pbusdrv.dll", EntryPoint="PBusDisConnectEx")]
      public static extern int PBusDisConnectEx(StringBuilder zkfile);
      [DllImport("pbusdrv.dll", EntryPoint="PBusTransferHotkey")]
      public static extern int PBusTransferHotkey(ref long[] hotkeytable, long tableindex);
      /// <summary>
      /// DataLen is passed separately from msg, so the caller keeps it consistent with the text in
      /// the buffer.
      /// </summary>
      [DllImport("pbusdrv.dll", EntryPoint="PBusTransferMessage")]
      public static extern int PBusTransferMessage(int Id, StringBuilder msg, int DataLen);
      /// <summary>
      /// Strings here have no CharSet set, so they marshal as ANSI, the platform-invoke default.
      /// </summary>
      [DllImport("Pethnet.dll", EntryPoint="addprice")]
      public static extern int addprice(int hWnd, string addr, string filename);
      [DllImport("Pethnet.dll", EntryPoint="dnallprice")]
      public static extern int dnallprice(int hWnd, string addr, string filename);
      [DllImport("SMScale.dll", EntryPoint="WritePLUtoScales")]
      public static extern bool WritePLUtoScales(string as_filename, string as_iplist);
      /// <summary>
      /// The C# names differ from the exports: EntryPoint maps Connect to ConnectScale and
      /// Disconnect to CloseConnect. Connect returns an int, the same type that SendLabelPLU and
      /// Disconnect take as sock.
      /// </summary>
      [DllImport("SMScaleAPI.dll", EntryPoint="ConnectScale", CallingConvention=CallingConvention.StdCall)]
      public static extern int Connect(string IPAddr, int Port);
      [DllImport("SMScaleAPI.dll", EntryPoint="CloseConnect", CallingConvention=CallingConvention.StdCall)]
      public static extern int Disconnect(int sock);
      /// <summary>
      /// The ref parameter passes the record in and copies it back after the call. The record needs
      /// Initialize first so that every embedded array matches its declared length.
      /// </summary>
      [DllImport("SMScaleAPI.dll", EntryPoint="SendLPlu", CallingConvention=CallingConvention.StdCall)]
      public static extern int SendLabelPLU(int sock, ref PluFIle PLUData);
      /// <summary>
      /// This driver family takes the port and returns its result as double, as declared, so an
      /// integer port is widened when passed.
      /// </summary>
      [DllImport("scsdll.dll", EntryPoint="scTestConnectAstra")]
      public static extern double scTestConnectAstra(string IpAddress, double PortNo);
      [DllImport("scsdll.dll", EntryPoint="scDeleteAllDataAstra")]
      public static extern double scDeleteAllDataAstra(string IpAddress, double PortNo);
      [DllImport("scsdll.dll", EntryPoint="scSendKeyAstra")]
      public static extern double scSendKeyAstra(string KeyData, string IpAddress, double PortNo);
      [DllImport("scsdll.dll", EntryPoint="scDelTotalAstra")]
      public static extern double scDelTotalAstra(string IpAddress, double PortNo, int nMode);
      [DllImport("scsdll.dll", EntryPoint="scSendPluAstra")]
      public static extern double scSendPluAstra(string PluData, string IpAddress, double PortNo);
      [DllImport("FBa.dll", EntryPoint="DownAllPLU")]
      public static extern long DownAllPLU(long hWnd, long chenhao, string addr, string filename, long ComStyle, char Flag);
      [DllImport("FBa.dll", EntryPoint="DownAddPLU")]
      public static extern long DownAddPLU(long hWnd, long chenhao, string addr, string filename, long ComStyle, char Flag);
      [DllImport("Dibalscop.dll", EntryPoint="DataSend")]
      public static extern string DataSend();
      [DllImport("SXCOMDLL.dll", EntryPoint="PLUTransferFunc")]
      public static extern void PLUTransferFunc();
      /// <summary>
      /// No EntryPoint is given, so the export is looked up by the method name. With ExactSpelling
      /// false and the ANSI charset, the runtime also tries the name with an A suffix.
      /// </summary>
      [DllImport("runwait.dll", CharSet=CharSet.Ansi, ExactSpelling=false, CallingConvention=CallingConvention.Winapi)]
      public static extern uint RunWait([MarshalAs(UnmanagedType.LPStr)] string command, [MarshalAs(UnmanagedType.U4)] uint style);
      [DllImport("DBAPI.dll", EntryPoint="DBDownloadQuick")]
      public static extern int DBDownloadQuick(string DBConfig);
      /// <summary>
      /// This export is bound by method name because no EntryPoint is set. Transfer_Ethernet_EX
      /// lives in a separate library and adds an int key.
      /// </summary>
      [DllImport("TransferEth.dll")]
      public static extern long Transfer_Ethernet(string szTrfout);
      [DllImport("Transfereth_new.dll")]
      public static extern long Transfer_Ethernet_EX(string szTrfout, int nKey);

      /// <summary>
      /// Holds a text line with a font size and a fixed 100-byte buffer, and the bytes are copied
      /// inline into the native record.
      /// </summary>
      [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
      public struct SM_ASCII_TXT
      {
         [MarshalAs(UnmanagedType.I4)]
         public int TwsFontSize;
         [MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
         public byte[] TxtValue;
         /// <summary>
         /// Constructing the struct leaves TxtValue null, and a ByValArray must match its SizeConst
         /// when marshalled, so this allocates exactly 100 bytes.
         /// </summary>
         public void Initialize()
         {
            this.TxtValue = new byte[100];
         }
      }
      [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
      public struct MutilBarcode
      {
         [MarshalAs(UnmanagedType.I4)]
         public int MutilBarFunc;
         [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x31)]
         public byte[] MutilBarData;
         [MarshalAs(UnmanagedType.I4)]
         public int MutilBarType;
         public void Initialize()
         {
            // Allocates 0x31 bytes to match the SizeConst above, because an array of a different
            // length fails marshalling.
            this.MutilBarData = new byte[0x31];
         }
      }
      [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
      public struct SM_EANData
      {
         [MarshalAs(UnmanagedType.ByValArray, SizeConst=10)]
         public byte[] ItemCode;
         [MarshalAs(UnmanagedType.I4)]
         public int BarCodeType;
         [MarshalAs(UnmanagedType.I4)]
         public int BarRightData;
         /// <summary>
         /// Initializa is spelled this way, and PluFIle.Initialize calls it by that name. It sizes
         /// ItemCode to its ten-byte layout.
         /// </summary>
         public void Initializa()
         {
            this.ItemCode = new byte[10];
         }
      }
      /// <summary>
      /// Field order is the native layout, so inserting, removing or reordering fields shifts every
      /// later offset.
      /// </summary>
      [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
      public struct PluFIle
      {
         [MarshalAs(UnmanagedType.I4)]
         public int PLUNo;
         [MarshalAs(UnmanagedType.I4)]
         public int WeightUnit;
         [MarshalAs(UnmanagedType.I4)]
         public int UPriceOverride;
         [MarshalAs(UnmanagedType.I4)]
         public int UPrice;
         [MarshalAs(UnmanagedType.I4)]
         public int LabelFormat1;
         [MarshalAs(UnmanagedType.I4)]
         public int LabelFormat2;
         [MarshalAs(UnmanagedType.I4)]
         public int BarFormat;
         [MarshalAs(UnmanagedType.I4)]
         public int EANFlags;
         [MarshalAs(UnmanagedType.Struct)]
         public SM_EANData EAN_Data;
         [MarshalAs(UnmanagedType.I4)]
         public int MG;
         [MarshalAs(UnmanagedType.I4)]
         public int SBDate;
         [MarshalAs(UnmanagedType.I4)]
         public int UBDate;
         [MarshalAs(UnmanagedType.I4)]
         public int Cost;
         [MarshalAs(UnmanagedType.I4)]
         public int Tare;
         [MarshalAs(UnmanagedType.I4)]
         public int QTY;
         [MarshalAs(UnmanagedType.I4)]
         public int TaxNo;
         [MarshalAs(UnmanagedType.I4)]
         public int Traceability;
         [MarshalAs(UnmanagedType.I4)]
         public int TraceabilityL;
         [MarshalAs(UnmanagedType.Struct)]
         public BarScaleProtocol.MutilBarcode MBarcode1;
         [MarshalAs(UnmanagedType.Struct)]
         public BarScaleProtocol.SMDiscount Discount;
         [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
         public BarScaleProtocol.SM_ASCII_TXT[] Commodity;
         [MarshalAs(UnmanagedType.ByValArray, SizeConst=0xf)]
         public BarScaleProtocol.SM_ASCII_TXT[] Ingredient;
         [MarshalAs(UnmanagedType.ByValArray, SizeConst=30)]
         public BarScaleProtocol.SM_ASCII_TXT[] SPMessage;
         /// <summary>
         /// Run this before SendLabelPLU. A default struct holds null arrays, so this allocates
         /// every embedded array at its declared size, including those inside each text record.
         /// </summary>
         public void Initialize()
         {
            this.EAN_Data = new BarScaleProtocol.SM_EANData();
            this.EAN_Data.Initializa();
            this.MBarcode1 = new BarScaleProtocol.MutilBarcode();
            this.MBarcode1.Initialize();
            // SMDiscount has only int fields, so a default instance with all zeros needs no
            // further setup.
            this.Discount = new BarScaleProtocol.SMDiscount();
            // These array lengths must stay equal to the SizeConst values on the fields above,
            // otherwise marshalling rejects the record.
            this.Commodity = new BarScaleProtocol.SM_ASCII_TXT[4];
            for (int i = 0; i < this.Commodity.Length; i++)
            {
               this.Commodity[i] = new BarScaleProtocol.SM_ASCII_TXT();
               this.Commodity[i].Initialize();
            }
            this.Ingredient = new BarScaleProtocol.SM_ASCII_TXT[15];
            for (int i = 0; i < this.Ingredient.Length; i++)
            {
               this.Ingredient[i] = new BarScaleProtocol.SM_ASCII_TXT();
               this.Ingredient[i].Initialize();
            }
            this.SPMessage = new BarScaleProtocol.SM_ASCII_TXT[30];
            for (int i = 0; i < this.SPMessage.Length; i++)
            {
               this.SPMessage[i] = new BarScaleProtocol.SM_ASCII_TXT();
               this.SPMessage[i].Initialize();
            }
         }
      }
      /// <summary>
      /// Holds ten consecutive ints with no arrays, so the default struct is already complete for
      /// marshalling inside PluFIle.
      /// </summary>
      [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
      public struct SMDiscount
      {
         [MarshalAs(UnmanagedType.I4)]
         public int StartDate;
         [MarshalAs(UnmanagedType.I4)]
         public int StartTime;
         [MarshalAs(UnmanagedType.I4)]
         public int EndDate;
         [MarshalAs(UnmanagedType.I4)]
         public int EndTime;
         [MarshalAs(UnmanagedType.I4)]
         public int FirstLIM;
         [MarshalAs(UnmanagedType.I4)]
         public int Within1stLIM;
         [MarshalAs(UnmanagedType.I4)]
         public int SecondLIM;
         [MarshalAs(UnmanagedType.I4)]
         public int Within2ndLIM;
         [MarshalAs(UnmanagedType.I4)]
         public int DisType;
         [MarshalAs(UnmanagedType.I4)]
         public int MarkDown;
      }
      /// <summary>
      /// Unlike PluFIle, this record has no embedded arrays. Its string fields marshal as pointers
      /// to ANSI strings, and it needs no Initialize step.
      /// </summary>
      [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
      public struct TPlu
      {
         public string Name;
         public int LFCode;
         public string code;
         public int barcode;
         public int unitprice;
         public int weightunit;
         public int deptment;
         /// <summary>
         /// tare is the only double in the record, so changing its type changes both its own size
         /// and the offsets of every field after it.
         /// </summary>
         public double tare;
         public int shleftime;
         public int packagetype;
         public int packageweight;
         public int tolerance;
         /// <summary>
         /// These byte and short fields sit between ints under sequential layout, so changing any
         /// of their types moves the offset of account.
         /// </summary>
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
