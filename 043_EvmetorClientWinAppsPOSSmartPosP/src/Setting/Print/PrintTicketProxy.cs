/*
 * Loads and saves receipt and kitchen printer settings as string key/value pairs in a local SQLite
 * system-parameter store, through SQLiteSystemParmProxy. The constructor fills the settings by
 * calling GetReceip, GetKitchenReceipModel or both. GetReceip runs one tenant-scoped query for a
 * comma-separated key list and passes the resulting dictionary to several Get* loaders. Those
 * loaders fill this object's properties and its head, detail, foot and base-more models. The Save*
 * methods go the other way: each turns a property back into text and writes it by key, and SaveAll
 * runs them one after another. Booleans are stored as Y/N or 1/0 text. Detail print options use
 * either a positional 0/1 string or an integer bitmask, and the EnableNew flag chooses between
 * them.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print
{
    using Microsoft.Common;
    using Evmetor.Client.WinApps.POS.Common;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintTicket;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Holds one in-memory copy of the printer settings. The properties are plain backing-field
    /// accessors, so a change is stored only when a Save method runs.
    /// </summary>
    public class PrintTicketProxy
    {
        private string printname;
        private PrinterType printerType;
        private WinPrintModel winPrintType;
        private string printertcpport;
        private string printertcpip;
        private string printerLptPort;
        private string printerSerialPort;
        private string baudRate;
        private string parity;
        private string byteSize;
        private string stopBits;
        private bool isprintbilllist;
        private bool m_isMergeSameItem;
        private bool printeropened;
        private string printerSize;
        private string m_titleFont;
        private string m_cardNoFont;
        private string m_memoFont;
        private string contentFont;
        /// <summary>
        /// Parsed from stored text with int.Parse in GetPrintMianData and written back with
        /// ToString by the matching Save methods.
        /// </summary>
        private int m_printerNoteCount;
        private int m_totalprinterNoteCount;
        private int m_printerNoteSleep;
        /// <summary>
        /// Text encoding exposed through OnEncoding. It starts as the GB2312 code page and any
        /// caller can replace it.
        /// </summary>
        private Encoding onencoding = Encoding.GetEncoding("GB2312");
        /// <summary>
        /// The receipt and kitchen models are created up front so the Get* loaders can write into
        /// them directly. Assigning a new model through a property replaces the instance that later
        /// loads and saves use.
        /// </summary>
        private ReceiptDetailModel receiptDetailModel = new ReceiptDetailModel();
        private ReceiptFootModel receiptFootModel = new ReceiptFootModel();
        private ReceiptHeadModel receiptHeadModel = new ReceiptHeadModel();
        private Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket.ReceiptBaseMoreModel m_receiptBaseMoreModel = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket.ReceiptBaseMoreModel();
        private KitchenReceipModel kitchenReceipModel = new KitchenReceipModel();

        /// <summary>
        /// The argument picks which settings are loaded. "Kitchen" loads only the kitchen model,
        /// "Receip" loads only the receipt settings, and null or any other text loads both, receipt
        /// first. Both loads dereference SysEnvironment.LoginData.OperatorData for the tenant id,
        /// so login data has to be in place before construction.
        /// </summary>
        public PrintTicketProxy(string GetTypeName = null)
        {
            if (GetTypeName != null)
            {
                if (!(GetTypeName == "Kitchen"))
                {
                    if (GetTypeName == "Receip")
                    {
                        this.GetReceip();
                    }
                    else
                    {
                        this.GetReceip();
                        this.GetKitchenReceipModel();
                    }
                }
                else
                {
                    this.GetKitchenReceipModel();
                }
            }
            else
            {
                this.GetReceip();
                this.GetKitchenReceipModel();
            }
        }

        /// <summary>
        /// SavePrinterOpened saves this as Y or N, and GetPrintMianData loads it as true only when
        /// the stored text is exactly Y.
        /// </summary>
        public bool PrinterOpened
        {
            get
            {
                return this.printeropened;
            }
            set
            {
                this.printeropened = value;
            }
        }

        public bool IsPrintBillList
        {
            get
            {
                return this.isprintbilllist;
            }
            set
            {
                this.isprintbilllist = value;
            }
        }

        public bool IsMergeSameItem
        {
            get
            {
                return this.m_isMergeSameItem;
            }
            set
            {
                this.m_isMergeSameItem = value;
            }
        }

        public ReceiptDetailModel ReceiptDetailModel
        {
            get
            {
                return this.receiptDetailModel;
            }
            set
            {
                this.receiptDetailModel = value;
            }
        }

        public ReceiptFootModel ReceiptFootModel
        {
            get
            {
                return this.receiptFootModel;
            }
            set
            {
                this.receiptFootModel = value;
            }
        }

        public ReceiptHeadModel ReceiptHeadModel
        {
            get
            {
                return this.receiptHeadModel;
            }
            set
            {
                this.receiptHeadModel = value;
            }
        }

        public Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket.ReceiptBaseMoreModel ReceiptBaseMoreModel
        {
            get
            {
                return this.m_receiptBaseMoreModel;
            }
            set
            {
                this.m_receiptBaseMoreModel = value;
            }
        }

        public string PrintName
        {
            get
            {
                return this.printname;
            }
            set
            {
                this.printname = value;
            }
        }

        /// <summary>
        /// Stored under the UsePrinter key as the enum's integer text and cast back from int.Parse
        /// on load.
        /// </summary>
        public PrinterType PrinterType
        {
            get
            {
                return this.printerType;
            }
            set
            {
                this.printerType = value;
            }
        }

        /// <summary>
        /// Stored under WinPrintType as integer text. A missing key loads as enum member 0.
        /// </summary>
        public WinPrintModel WinPrintType
        {
            get
            {
                return this.winPrintType;
            }
            set
            {
                this.winPrintType = value;
            }
        }

        /// <summary>
        /// All serial settings are strings. GetPrintMianData fills their backing fields directly,
        /// and SaveCKPrinterParams writes them unchanged.
        /// </summary>
        public string PrinterSerialPort
        {
            get
            {
                return this.printerSerialPort;
            }
            set
            {
                this.printerSerialPort = value;
            }
        }

        public string StopBits
        {
            get
            {
                return this.stopBits;
            }
            set
            {
                this.stopBits = value;
            }
        }

        public string BaudRate
        {
            get
            {
                return this.baudRate;
            }
            set
            {
                this.baudRate = value;
            }
        }

        public string Parity
        {
            get
            {
                return this.parity;
            }
            set
            {
                this.parity = value;
            }
        }

        public string ByteSize
        {
            get
            {
                return this.byteSize;
            }
            set
            {
                this.byteSize = value;
            }
        }

        /// <summary>
        /// Kept as text with no numeric check. GetPrintMianData supplies "9100" only when the key
        /// is absent.
        /// </summary>
        public string PrinterTcpPort
        {
            get
            {
                return this.printertcpport;
            }
            set
            {
                this.printertcpport = value;
            }
        }

        public string PrinterTcpIP
        {
            get
            {
                return this.printertcpip;
            }
            set
            {
                this.printertcpip = value;
            }
        }

        public string PrinterLptPort
        {
            get
            {
                return this.printerLptPort;
            }
            set
            {
                this.printerLptPort = value;
            }
        }

        public string TitleFont
        {
            get
            {
                return this.m_titleFont;
            }
            set
            {
                this.m_titleFont = value;
            }
        }

        public string CardNoFont
        {
            get
            {
                return this.m_cardNoFont;
            }
            set
            {
                this.m_cardNoFont = value;
            }
        }

        public string MemoFont
        {
            get
            {
                return this.m_memoFont;
            }
            set
            {
                this.m_memoFont = value;
            }
        }

        public string ContentFont
        {
            get
            {
                return this.contentFont;
            }
            set
            {
                this.contentFont = value;
            }
        }

        /// <summary>
        /// Loaded from ReceiptEndFont in GetPrintMianData. The bold flags below load from keys of
        /// their own names and are true only for an exact "Y".
        /// </summary>
        public string EndFont { get; set; }

        public bool TitleFontBold { get; set; }

        public bool CardNoFontBold { get; set; }

        public bool MemoFontBold { get; set; }

        public bool ContentFontBold { get; set; }

        public bool EndFontBold { get; set; }

        /// <summary>
        /// Characters a line when the receipt is exported (0: the paper's own width).
        /// </summary>
        public int ExportSize { get; set; }

        /// <summary>
        /// Text label of the paper width. PrinterByte compares it against exact strings, so any
        /// other spelling falls back to 48 characters a line.
        /// </summary>
        public string PrinterSize
        {
            get
            {
                return this.printerSize;
            }
            set
            {
                this.printerSize = value;
            }
        }

        /// <summary>
        /// Gives the characters per printed line. A positive ExportSize wins outright. Otherwise
        /// the paper label decides: "58mm" gives 32, "76mm" gives 40, the exact label "80mm(小)"
        /// gives 42, and null or any other label gives 48. Example: ExportSize 0 with PrinterSize
        /// "76mm" returns 40, while ExportSize 36 returns 36 whatever the paper.
        /// </summary>
        public int PrinterByte
        {
            get
            {
                if (this.ExportSize > 0)
                {
                    return this.ExportSize;
                }
                string printerSize = this.printerSize;
                if (printerSize != null)
                {
                    if (!(printerSize == "58mm"))
                    {
                        if (printerSize == "76mm")
                        {
                            return 40;
                        }
                        if (printerSize == "80mm(小)")
                        {
                            return 42;
                        }
                    }
                    else
                    {
                        return 0x20;
                    }
                }
                // Reached for a null label and for any label that matched none of the three exact
                // strings above.
                return 0x30;
            }
        }

        public Encoding OnEncoding
        {
            get
            {
                return this.onencoding;
            }
            set
            {
                this.onencoding = value;
            }
        }

        public int PrinterNoteCount
        {
            get
            {
                return this.m_printerNoteCount;
            }
            set
            {
                this.m_printerNoteCount = value;
            }
        }

        public int TotalPrinterNoteCount
        {
            get
            {
                return this.m_totalprinterNoteCount;
            }
            set
            {
                this.m_totalprinterNoteCount = value;
            }
        }

        public int PrinterNoteSleep
        {
            get
            {
                return this.m_printerNoteSleep;
            }
            set
            {
                this.m_printerNoteSleep = value;
            }
        }

        public SmartPosPro.LocalMode.PrintKitchen.KitchenReceipModel KitchenReceipModel
        {
            get
            {
                return this.kitchenReceipModel;
            }
            set
            {
                this.kitchenReceipModel = value;
            }
        }

        /// <summary>
        /// Writes every setting group in sequence with no transaction and no early stop. The bool
        /// results of the individual savers are ignored, so one failed write does not prevent the
        /// rest. Some keys are written by more than one helper here, such as PrintHeadDblWidth,
        /// BillTitle, BillHeadLine, BillHeadPicPath and UsePrinter. Each repeat writes the same
        /// current value.
        /// </summary>
        public void SaveAll()
        {
            this.SaveBillHead();
            this.SaveBillHeadTitle();
            this.SaveBillHeadLine();
            this.SaveBillDetail();
            this.SaveBillFoot();
            this.SaveDriverName();
            this.SaveIsPrintBillList();
            this.SaveIsMergeSameItem();
            this.SavePrinterFont();
            this.SavePrinterLPT();
            this.SavePrinterOpened();
            this.SavePrinterSize();
            this.SavePrinterTcp();
            this.SavePrintHeadDblWidth();
            this.SavePrintType();
            this.SavePrinterSerial();
            this.SavePrinterNoteCount();
            this.SaveTotalPrinterNoteCount();
            this.SavePrinterNoteSleep();
            this.SaveCKPrinterParams();
            this.SaveWinPrintType();
            this.SaveBillBaseMore();
        }

        /// <summary>
        /// Loads all receipt settings in one query. The key list is built by concatenation, and
        /// each piece ends in a comma so the joined text stays one comma-separated list. A key left
        /// out of this list never reaches the dictionary, so its loader always falls back to its
        /// default.
        /// </summary>
        public void GetReceip()
        {
            SystemParmQuery qry = new SystemParmQuery();
            qry.KeyIds = "PrinterDriverName,UsePrinter,PrinterOpened,IsPrintBillList,IsMergeSameItem,PrinterTcpPort,PrinterTcpIP,";
            qry.KeyIds = qry.KeyIds + "PrinterLptPort,PrinterSize,PrinterSerialPort,PrinterBaudRate,PrinterParity,PrinterByteSize,PrinterStopBits,";
            qry.KeyIds = qry.KeyIds + "ReceiptTitleFont,ReceiptCardNoFonts,ReceiptMemoFont,ReceiptContentFont,ReceiptEndFont,TitleFontBold,CardNoFontBold,MemoFontBold,ContentFontBold,EndFontBold,PrinterNoteCount,TotalPrinterNoteCount,WinPrintType,PrinterNoteSleep,";
            qry.KeyIds = qry.KeyIds + "BillFootLine,BillFootPicPath,BillFootCustomNote,BillFootCustomNoteEx,";
            qry.KeyIds = qry.KeyIds + "xp_prt_op,xp_item_len,xp_qty_len,xp_cnt_len,xp_prc_len,xp_info_len,xp_payway_len,xp_pay_len,xp_prt_len,xp_print_page,xp_specialamount_len,";
            qry.KeyIds = qry.KeyIds + "xp_prt_op_new,xp_prt_enableNew,";
            qry.KeyIds = qry.KeyIds + "BillTitle,PrintHeadDblWidth,BillHeadLine,BillHeadCustomNote,BillHeadCustomNoteEx,BillHeadPicPath,";
            qry.KeyIds = qry.KeyIds + "xp_prt_op_base_more";
            // Scopes the lookup to the logged-in operator's tenant.
            qry.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            SQLiteSystemParmProxy sqLite = new SQLiteSystemParmProxy();
            SQLResult<Dictionary<string, string>> Sret = sqLite.Select(qry);
            string.IsNullOrEmpty(Sret.ErrMessage);
            // All six loaders share this dictionary and read it by key. If Data is null, the first
            // TryGetValue call throws from ContainsKey.
            Dictionary<string, string> _dic = Sret.Data;
            this.GetPrintMianData(_dic);
            this.GetReceiptFootViewModel(_dic);
            // Order matters. GetReceiptDetailViewModel first sets the detail flags from the
            // positional string. GetReceiptDetailViewModelNew then overwrites the flags it covers
            // when EnableNew is stored as 1, so the bitmask wins.
            this.GetReceiptDetailViewModel(_dic);
            this.GetReceiptDetailViewModelNew(_dic);
            this.GetReceiptHeadViewModel(_dic);
            this.GetReceiptBaseMoreViewModel(_dic);
        }

        public bool SaveDriverName()
        {
            return SQLiteSystemParmProxy.SetValue("PrinterDriverName", this.PrintName, -1L);
        }

        /// <summary>
        /// Stores the enum as its integer text. For example, a member with value 2 is stored as
        /// "2", and GetPrintMianData parses it back and casts it.
        /// </summary>
        public bool SavePrintType()
        {
            return SQLiteSystemParmProxy.SetValue("UsePrinter", ((int) this.PrinterType).ToString(), -1L);
        }

        public bool SaveWinPrintType()
        {
            return SQLiteSystemParmProxy.SetValue("WinPrintType", ((int) this.WinPrintType).ToString(), -1L);
        }

        public bool SavePrinterOpened()
        {
            return SQLiteSystemParmProxy.SetValue("PrinterOpened", this.PrinterOpened ? "Y" : "N", -1L);
        }

        /// <summary>
        /// Writes the five serial-line values as the raw strings held in the properties, with no
        /// parsing, and returns nothing. The result of each write is not checked.
        /// </summary>
        public void SaveCKPrinterParams()
        {
            SQLiteSystemParmProxy.SetValue("PrinterBaudRate", this.BaudRate, -1L);
            SQLiteSystemParmProxy.SetValue("PrinterParity", this.Parity, -1L);
            SQLiteSystemParmProxy.SetValue("PrinterByteSize", this.ByteSize, -1L);
            SQLiteSystemParmProxy.SetValue("PrinterStopBits", this.StopBits, -1L);
            SQLiteSystemParmProxy.SetValue("PrinterSerialPort", this.PrinterSerialPort, -1L);
        }

        public bool SaveIsPrintBillList()
        {
            return SQLiteSystemParmProxy.SetValue("IsPrintBillList", this.IsPrintBillList ? "Y" : "N", -1L);
        }

        public bool SaveIsMergeSameItem()
        {
            return SQLiteSystemParmProxy.SetValue("IsMergeSameItem", this.IsMergeSameItem ? "Y" : "N", -1L);
        }

        /// <summary>
        /// Writes the port only if the IP write succeeded. The result is false if either write
        /// fails, and a failed IP write leaves the stored port as it was.
        /// </summary>
        public bool SavePrinterTcp()
        {
            bool bSucc = false;
            bSucc = SQLiteSystemParmProxy.SetValue("PrinterTcpIP", this.PrinterTcpIP, -1L);
            if (bSucc)
            {
                bSucc = SQLiteSystemParmProxy.SetValue("PrinterTcpPort", this.PrinterTcpPort, -1L);
            }
            return bSucc;
        }

        public bool SavePrinterLPT()
        {
            return SQLiteSystemParmProxy.SetValue("PrinterLptPort", this.PrinterLptPort, -1L);
        }

        /// <summary>
        /// Writes four font keys in a chain that stops at the first failed write, which leaves the
        /// later keys with their previous stored values. It returns true only when all four writes
        /// succeed.
        /// </summary>
        private bool SavePrinterFont()
        {
            bool bSucc = false;
            bSucc = SQLiteSystemParmProxy.SetValue("ReceiptTitleFont", this.TitleFont, -1L);
            if (bSucc)
            {
                bSucc = SQLiteSystemParmProxy.SetValue("ReceiptCardNoFonts", this.CardNoFont, -1L);
            }
            if (bSucc)
            {
                bSucc = SQLiteSystemParmProxy.SetValue("ReceiptMemoFont", this.MemoFont, -1L);
            }
            if (bSucc)
            {
                bSucc = SQLiteSystemParmProxy.SetValue("ReceiptContentFont", this.ContentFont, -1L);
            }
            return bSucc;
        }

        public bool SavePrinterSize()
        {
            return SQLiteSystemParmProxy.SetValue("PrinterSize", this.PrinterSize, -1L);
        }

        public bool SavePrinterSerial()
        {
            return SQLiteSystemParmProxy.SetValue("UsePrinter", ((int) this.PrinterType).ToString(), -1L);
        }

        /// <summary>
        /// Counts and the sleep value are stored as integer text. GetPrintMianData reads them back
        /// with int.Parse, so non-numeric text reaching these keys from elsewhere makes the load
        /// throw.
        /// </summary>
        public void SavePrinterNoteCount()
        {
            SQLiteSystemParmProxy.SetValue("PrinterNoteCount", this.PrinterNoteCount.ToString(), -1L);
        }

        public void SaveTotalPrinterNoteCount()
        {
            SQLiteSystemParmProxy.SetValue("TotalPrinterNoteCount", this.TotalPrinterNoteCount.ToString(), -1L);
        }

        public void SavePrinterNoteSleep()
        {
            SQLiteSystemParmProxy.SetValue("PrinterNoteSleep", this.PrinterNoteSleep.ToString(), -1L);
        }

        /// <summary>
        /// Fills the connection, font and copy settings from the loaded dictionary. A default
        /// applies only when a key is absent. A stored empty string is returned as is, and the
        /// int.Parse calls throw FormatException on it or on any other non-numeric text.
        /// </summary>
        public void GetPrintMianData(Dictionary<string, string> _dic)
        {
            this.PrintName = this.TryGetValue(_dic, "PrinterDriverName", "");
            // The parsed int is cast to PrinterType with no range check, so a stored "7" becomes
            // member 7 even if no such member is declared.
            this.PrinterType = (PrinterType) int.Parse(this.TryGetValue(_dic, "UsePrinter", "0"));
            this.PrinterOpened = this.TryGetValue(_dic, "PrinterOpened", "N") == "Y";
            this.IsPrintBillList = this.TryGetValue(_dic, "IsPrintBillList", "N") == "Y";
            this.IsMergeSameItem = this.TryGetValue(_dic, "IsMergeSameItem", "N") == "Y";
            this.PrinterTcpPort = this.TryGetValue(_dic, "PrinterTcpPort", "9100");
            this.PrinterTcpIP = this.TryGetValue(_dic, "PrinterTcpIP", "");
            // The fallback is the current PrinterLptPort, which is null on a fresh instance. An
            // absent key therefore leaves the property as it already was instead of resetting it.
            this.PrinterLptPort = this.TryGetValue(_dic, "PrinterLptPort", this.PrinterLptPort);
            this.PrinterSize = this.TryGetValue(_dic, "PrinterSize", "58mm");
            // Writes the backing fields directly, which has the same effect as the properties
            // because they hold no logic.
            this.printerSerialPort = this.TryGetValue(_dic, "PrinterSerialPort", "");
            this.baudRate = this.TryGetValue(_dic, "PrinterBaudRate", "9600");
            this.parity = this.TryGetValue(_dic, "PrinterParity", "不校验");
            this.byteSize = this.TryGetValue(_dic, "PrinterByteSize", "8");
            this.stopBits = this.TryGetValue(_dic, "PrinterStopBits", "1");
            this.TitleFont = this.TryGetValue(_dic, "ReceiptTitleFont", "小");
            this.CardNoFont = this.TryGetValue(_dic, "ReceiptCardNoFonts", "小");
            this.MemoFont = this.TryGetValue(_dic, "ReceiptMemoFont", "小");
            this.ContentFont = this.TryGetValue(_dic, "ReceiptContentFont", "小");
            this.EndFont = this.TryGetValue(_dic, "ReceiptEndFont", "小");
            this.TitleFontBold = this.TryGetValue(_dic, "TitleFontBold", "N") == "Y";
            this.CardNoFontBold = this.TryGetValue(_dic, "CardNoFontBold", "N") == "Y";
            this.MemoFontBold = this.TryGetValue(_dic, "MemoFontBold", "N") == "Y";
            this.ContentFontBold = this.TryGetValue(_dic, "ContentFontBold", "N") == "Y";
            this.EndFontBold = this.TryGetValue(_dic, "EndFontBold", "N") == "Y";
            this.PrinterNoteCount = int.Parse(this.TryGetValue(_dic, "PrinterNoteCount", "1"));
            this.TotalPrinterNoteCount = int.Parse(this.TryGetValue(_dic, "TotalPrinterNoteCount", "1"));
            this.WinPrintType = (WinPrintModel) int.Parse(this.TryGetValue(_dic, "WinPrintType", "0"));
            this.PrinterNoteSleep = int.Parse(this.TryGetValue(_dic, "PrinterNoteSleep", "2"));
        }

        /// <summary>
        /// Writes the foot line count, picture path and both custom notes, and ignores the result
        /// of each write.
        /// </summary>
        public void SaveBillFoot()
        {
            this.SaveBillFootLine();
            this.SaveBillFootPicPath();
            this.SaveBillFootCustomContent();
        }

        public void SaveBillFootLine()
        {
            // BillFootLine is an int, stored as its text and read back with int.Parse in
            // GetReceiptFootViewModel.
            SQLiteSystemParmProxy.SetValue("BillFootLine", this.ReceiptFootModel.BillFootLine.ToString(), -1L);
        }

        public void SaveBillFootCustomContent()
        {
            SQLiteSystemParmProxy.SetValue("BillFootCustomNote", this.ReceiptFootModel.BillFootCustomNote, -1L);
            SQLiteSystemParmProxy.SetValue("BillFootCustomNoteEx", this.ReceiptFootModel.BillFootCustomNoteEx, -1L);
        }

        public void SaveBillFootPicPath()
        {
            SQLiteSystemParmProxy.SetValue("BillFootPicPath", this.ReceiptFootModel.BillFootPicPath, -1L);
        }

        /// <summary>
        /// Missing keys give 0 foot lines and empty text. A stored non-numeric BillFootLine makes
        /// int.Parse throw.
        /// </summary>
        public void GetReceiptFootViewModel(Dictionary<string, string> _dic)
        {
            this.ReceiptFootModel.BillFootLine = int.Parse(this.TryGetValue(_dic, "BillFootLine", "0"));
            this.ReceiptFootModel.BillFootPicPath = this.TryGetValue(_dic, "BillFootPicPath", "");
            this.ReceiptFootModel.BillFootCustomNote = this.TryGetValue(_dic, "BillFootCustomNote", "");
            this.ReceiptFootModel.BillFootCustomNoteEx = this.TryGetValue(_dic, "BillFootCustomNoteEx", "");
        }

        /// <summary>
        /// Writes the title group (double-width flag, title and head line count) first, then the
        /// custom notes and picture path.
        /// </summary>
        public void SaveBillHead()
        {
            this.SaveBillHeadTitle();
            this.SaveBillHeadCustomContent();
        }

        public void SaveBillHeadTitle()
        {
            SQLiteSystemParmProxy.SetValue("PrintHeadDblWidth", this.ReceiptHeadModel.IsBillHeadDblWidth ? "Y" : "N", -1L);
            SQLiteSystemParmProxy.SetValue("BillTitle", this.ReceiptHeadModel.BillHeadTitle, -1L);
            SQLiteSystemParmProxy.SetValue("BillHeadLine", this.ReceiptHeadModel.BillHeadLine.ToString(), -1L);
        }

        public void SavePrintHeadDblWidth()
        {
            SQLiteSystemParmProxy.SetValue("PrintHeadDblWidth", this.ReceiptHeadModel.IsBillHeadDblWidth ? "Y" : "N", -1L);
        }

        public void SaveBillHeadLine()
        {
            SQLiteSystemParmProxy.SetValue("BillHeadLine", this.ReceiptHeadModel.BillHeadLine.ToString(), -1L);
        }

        /// <summary>
        /// BillHeadPicPath is written through SaveBillHeadPicPath and again at the end with the
        /// same value, so the key ends up holding ReceiptHeadModel.BillHeadPicPath.
        /// </summary>
        public void SaveBillHeadCustomContent()
        {
            this.SaveBillHeadPicPath();
            SQLiteSystemParmProxy.SetValue("BillHeadCustomNote", this.ReceiptHeadModel.BillHeadCustomNote, -1L);
            SQLiteSystemParmProxy.SetValue("BillHeadCustomNoteEx", this.ReceiptHeadModel.BillHeadCustomNoteEx, -1L);
            SQLiteSystemParmProxy.SetValue("BillHeadPicPath", this.ReceiptHeadModel.BillHeadPicPath, -1L);
        }

        public void SaveBillHeadPicPath()
        {
            SQLiteSystemParmProxy.SetValue("BillHeadPicPath", this.ReceiptHeadModel.BillHeadPicPath, -1L);
        }

        /// <summary>
        /// Missing keys give the title "美食家", 0 head lines and empty notes and path. A stored
        /// non-numeric BillHeadLine makes int.Parse throw.
        /// </summary>
        public void GetReceiptHeadViewModel(Dictionary<string, string> _dic)
        {
            this.ReceiptHeadModel.BillHeadTitle = this.TryGetValue(_dic, "BillTitle", "美食家");
            // Double width is false only for an exact "N". Any other stored text turns it on,
            // including an empty string or "y", unlike the Y/N flags elsewhere that need an exact
            // "Y".
            this.ReceiptHeadModel.IsBillHeadDblWidth = (this.TryGetValue(_dic, "PrintHeadDblWidth", "N") == "N") ? false : true;
            this.ReceiptHeadModel.BillHeadLine = int.Parse(this.TryGetValue(_dic, "BillHeadLine", "0"));
            this.ReceiptHeadModel.BillHeadCustomNote = this.TryGetValue(_dic, "BillHeadCustomNote", "");
            this.ReceiptHeadModel.BillHeadCustomNoteEx = this.TryGetValue(_dic, "BillHeadCustomNoteEx", "");
            this.ReceiptHeadModel.BillHeadPicPath = this.TryGetValue(_dic, "BillHeadPicPath", "");
        }

        /// <summary>
        /// Writes the flag encodings first, then each column width. SaveBillPrintItem writes only
        /// when EnableNew is false, and SaveBillPrintItemNew writes the bitmask only when it is
        /// true. So each call refreshes exactly one of xp_prt_op and xp_prt_op_new, and the other
        /// keeps its earlier stored value.
        /// </summary>
        public void SaveBillDetail()
        {
            this.SaveBillPrintItem();
            this.SaveBillPrintItemNew();
            this.SaveBillItemWidth();
            this.SaveBillQtyWidth();
            this.SaveBillPriceWidth();
            this.SaveBillCntWidth();
            this.SaveBillTipWidth();
            this.SaveBillPayWayWidth();
            this.SaveBillPayAmountWidth();
            this.SaveBillSpecialAmountWidth();
            this.SaveBillPagerWidth();
        }

        /// <summary>
        /// Encodes fifteen flags as a 15-character string of 0s and 1s, one position per flag, in
        /// the exact order GetReceiptDetailViewModel reads them (position 0 for the name through
        /// position 14 for the item mark). Example: every flag on except quantity gives
        /// "101111111111111". Reordering a term here without changing the reader shifts every later
        /// flag.
        /// </summary>
        public void SaveBillPrintItem()
        {
            if (!this.ReceiptDetailModel.EnableNew)
            {
                string ItemName = this.ReceiptDetailModel.IsBillPrintName ? "1" : "0";
                string ItemQty = this.ReceiptDetailModel.IsBillPrintQty ? "1" : "0";
                string ItemPrice = this.ReceiptDetailModel.IsBillPrintPrice ? "1" : "0";
                // Some local names differ from the flags they hold. ItemCnt holds
                // IsBillPrintSalePrice at position 3, and IsBillPrintPayAmount holds
                // IsBillPrintAmount at position 8, which matches the reader.
                string ItemCnt = this.ReceiptDetailModel.IsBillPrintSalePrice ? "1" : "0";
                string ItemPayTip = this.ReceiptDetailModel.IsBillPrintPayTip ? "1" : "0";
                string BillPrintPayName = this.ReceiptDetailModel.IsBillPrintPayName ? "1" : "0";
                string BillPrintPayAmount = this.ReceiptDetailModel.IsBillPrintPayAmount ? "1" : "0";
                string TowRow = this.ReceiptDetailModel.IsBillPrintTowRow ? "1" : "0";
                string IsBillPrintPayAmount = this.ReceiptDetailModel.IsBillPrintAmount ? "1" : "0";
                string IsBillPrintSpecialAmount = this.ReceiptDetailModel.IsBillPrintSpecialAmount ? "1" : "0";
                string IsBillPrintCategory = this.ReceiptDetailModel.IsBillPrintCategory ? "1" : "0";
                string IsBillPrintMemberCode = this.ReceiptDetailModel.IsBillPrintMemberCode ? "1" : "0";
                string IsBillPrintDiscount = this.ReceiptDetailModel.IsBillPrintDiscount ? "1" : "0";
                string IsBillPrintOrderNo = this.ReceiptDetailModel.IsBillPrintOrderNo ? "1" : "0";
                string IsBillPrintMark = this.ReceiptDetailModel.IsBillPrintItemMark ? "1" : "0";
                string value = $"{ItemName}{ItemQty}{ItemPrice}{ItemCnt}{ItemPayTip}{BillPrintPayName}{BillPrintPayAmount}{TowRow}{IsBillPrintPayAmount}{IsBillPrintSpecialAmount}{IsBillPrintCategory}{IsBillPrintMemberCode}{IsBillPrintDiscount}{IsBillPrintOrderNo}{IsBillPrintMark}";
                SQLiteSystemParmProxy.SetValue("xp_prt_op", value, -1L);
            }
        }

        /// <summary>
        /// Always writes the enable flag as "1" or "0". When the new mode is off, the bitmask is
        /// not written and the last stored mask stays in place.
        /// </summary>
        public void SaveBillPrintItemNew()
        {
            SQLiteSystemParmProxy.SetValue("xp_prt_enableNew", this.ReceiptDetailModel.EnableNew ? "1" : "0", -1L);
            if (this.ReceiptDetailModel.EnableNew)
            {
                // The bit values must match the masks in GetReceiptDetailViewModelNew, from 1 up
                // to 0x10000. The highest bit still fits in an int.
                int modes = (0 | (this.ReceiptDetailModel.IsBillPrintName ? 1 : 0)) | (this.ReceiptDetailModel.IsBillPrintQty ? 2 : 0);
                modes |= this.ReceiptDetailModel.IsBillPrintPrice ? 4 : 0;
                modes |= this.ReceiptDetailModel.IsBillPrintAmount ? 8 : 0;
                modes |= this.ReceiptDetailModel.IsBillPrintSalePrice ? 0x10 : 0;
                modes |= this.ReceiptDetailModel.IsBillPrintSaleAmount ? 0x20 : 0;
                modes |= this.ReceiptDetailModel.IsBillPrintSpecialAmount ? 0x40 : 0;
                modes |= this.ReceiptDetailModel.IsBillPrintCategory ? 0x80 : 0;
                modes |= this.ReceiptDetailModel.IsBillPrintMemberCode ? 0x100 : 0;
                modes |= this.ReceiptDetailModel.IsBillPrintDiscount ? 0x200 : 0;
                modes |= this.ReceiptDetailModel.IsBillPrintOrderNo ? 0x400 : 0;
                modes |= this.ReceiptDetailModel.IsBillPrintItemUnit ? 0x800 : 0;
                modes |= this.ReceiptDetailModel.IsBillPrintCategorySum ? 0x1000 : 0;
                modes |= this.ReceiptDetailModel.IsBillPrintItemMark ? 0x2000 : 0;
                modes |= this.ReceiptDetailModel.IsBillPrintOdd ? 0x4000 : 0;
                modes |= this.ReceiptDetailModel.IsBillPrintReturn ? 0x8000 : 0;
                modes |= this.ReceiptDetailModel.IsBillPrintAmountdue ? 0x10000 : 0;
                // Example: name, quantity and price on with everything else off gives 1|2|4 = 7,
                // stored as "7". The highest flag alone gives 65536.
                SQLiteSystemParmProxy.SetValue("xp_prt_op_new", modes.ToString(), -1L);
            }
        }

        /// <summary>
        /// Each width passes through TryDec before it is stored, so a value that does not parse as
        /// a decimal is stored as the fallback, which is 0 here.
        /// </summary>
        public void SaveBillPagerWidth()
        {
            SQLiteSystemParmProxy.SetValue("xp_prt_len", this.TryDec(this.ReceiptDetailModel.BillPagerWidth, 0M).ToString(), -1L);
        }

        public void SaveBillItemWidth()
        {
            SQLiteSystemParmProxy.SetValue("xp_item_len", this.TryDec(this.ReceiptDetailModel.BillItemWidth, 0M).ToString(), -1L);
        }

        public void SaveBillQtyWidth()
        {
            SQLiteSystemParmProxy.SetValue("xp_qty_len", this.TryDec(this.ReceiptDetailModel.BillQtyWidth, 0M).ToString(), -1L);
        }

        /// <summary>
        /// The fallback here is 10 rather than 0, so a price width that does not parse is stored as
        /// "10".
        /// </summary>
        public void SaveBillPriceWidth()
        {
            SQLiteSystemParmProxy.SetValue("xp_prc_len", this.TryDec(this.ReceiptDetailModel.BillPriceWidth, 10M).ToString(), -1L);
        }

        /// <summary>
        /// xp_cnt_len holds BillSalePriceWidth, and GetReceiptDetailViewModel reads it back into
        /// the same property.
        /// </summary>
        public void SaveBillCntWidth()
        {
            SQLiteSystemParmProxy.SetValue("xp_cnt_len", this.TryDec(this.ReceiptDetailModel.BillSalePriceWidth, 0M).ToString(), -1L);
        }

        public void SaveBillTipWidth()
        {
            SQLiteSystemParmProxy.SetValue("xp_info_len", this.TryDec(this.ReceiptDetailModel.BillTipWidth, 0M).ToString(), -1L);
        }

        public void SaveBillPayWayWidth()
        {
            SQLiteSystemParmProxy.SetValue("xp_payway_len", this.TryDec(this.ReceiptDetailModel.BillPayWayWidth, 0M).ToString(), -1L);
        }

        public void SaveBillPayAmountWidth()
        {
            SQLiteSystemParmProxy.SetValue("xp_pay_len", this.TryDec(this.ReceiptDetailModel.BillPayAmountWidth, 0M).ToString(), -1L);
        }

        /// <summary>
        /// xp_specialamount_len holds BillAmountWidth, which is read back into the same property.
        /// </summary>
        public void SaveBillSpecialAmountWidth()
        {
            SQLiteSystemParmProxy.SetValue("xp_specialamount_len", this.TryDec(this.ReceiptDetailModel.BillAmountWidth, 0M).ToString(), -1L);
        }

        /// <summary>
        /// Reads the positional flag string and the column widths. The first nine positions are
        /// read unconditionally, so a stored string shorter than nine characters makes Substring
        /// throw ArgumentOutOfRangeException. Positions 9 to 14 are optional, and each missing one
        /// takes a fixed default.
        /// </summary>
        public void GetReceiptDetailViewModel(Dictionary<string, string> _dic)
        {
            // The default string has 13 characters, so with no stored value positions 13 and 14
            // are absent. IsBillPrintOrderNo then falls back to true and IsBillPrintItemMark to
            // false.
            string xp_prt_op = this.TryGetValue(_dic, "xp_prt_op", "1101111101011");
            this.ReceiptDetailModel.IsBillPrintName = xp_prt_op.Substring(0, 1) == "1";
            this.ReceiptDetailModel.IsBillPrintQty = xp_prt_op.Substring(1, 1) == "1";
            this.ReceiptDetailModel.IsBillPrintPrice = xp_prt_op.Substring(2, 1) == "1";
            this.ReceiptDetailModel.IsBillPrintSalePrice = xp_prt_op.Substring(3, 1) == "1";
            this.ReceiptDetailModel.IsBillPrintPayTip = xp_prt_op.Substring(4, 1) == "1";
            this.ReceiptDetailModel.IsBillPrintPayName = xp_prt_op.Substring(5, 1) == "1";
            this.ReceiptDetailModel.IsBillPrintPayAmount = xp_prt_op.Substring(6, 1) == "1";
            this.ReceiptDetailModel.IsBillPrintTowRow = xp_prt_op.Substring(7, 1) == "1";
            this.ReceiptDetailModel.IsBillPrintAmount = xp_prt_op.Substring(8, 1) == "1";
            if (xp_prt_op.Length > 9)
            {
                this.ReceiptDetailModel.IsBillPrintSpecialAmount = xp_prt_op.Substring(9, 1) == "1";
            }
            else
            {
                // Missing optional positions do not all default the same way. Special amount and
                // order number turn on, while category, member code, discount and item mark turn
                // off.
                this.ReceiptDetailModel.IsBillPrintSpecialAmount = true;
            }
            if (xp_prt_op.Length > 10)
            {
                this.ReceiptDetailModel.IsBillPrintCategory = xp_prt_op.Substring(10, 1) == "1";
            }
            else
            {
                this.ReceiptDetailModel.IsBillPrintCategory = false;
            }
            if (xp_prt_op.Length > 11)
            {
                this.ReceiptDetailModel.IsBillPrintMemberCode = xp_prt_op.Substring(11, 1) == "1";
            }
            else
            {
                this.ReceiptDetailModel.IsBillPrintMemberCode = false;
            }
            if (xp_prt_op.Length > 12)
            {
                this.ReceiptDetailModel.IsBillPrintDiscount = xp_prt_op.Substring(12, 1) == "1";
            }
            else
            {
                this.ReceiptDetailModel.IsBillPrintDiscount = false;
            }
            if (xp_prt_op.Length > 13)
            {
                this.ReceiptDetailModel.IsBillPrintOrderNo = xp_prt_op.Substring(13, 1) == "1";
            }
            else
            {
                this.ReceiptDetailModel.IsBillPrintOrderNo = true;
            }
            if (xp_prt_op.Length > 14)
            {
                this.ReceiptDetailModel.IsBillPrintItemMark = xp_prt_op.Substring(14, 1) == "1";
            }
            else
            {
                this.ReceiptDetailModel.IsBillPrintItemMark = false;
            }
            // Widths are decimals parsed by TryDec with a fallback of 0. A missing key uses the
            // string default (18 for the item column, 32 for the paper), but a stored value that
            // does not parse becomes 0.
            this.ReceiptDetailModel.BillItemWidth = this.TryDec(this.TryGetValue(_dic, "xp_item_len", "18"), 0M);
            this.ReceiptDetailModel.BillQtyWidth = this.TryDec(this.TryGetValue(_dic, "xp_qty_len", "5"), 0M);
            this.ReceiptDetailModel.BillPriceWidth = this.TryDec(this.TryGetValue(_dic, "xp_prc_len", "8"), 0M);
            this.ReceiptDetailModel.BillSalePriceWidth = this.TryDec(this.TryGetValue(_dic, "xp_cnt_len", "8"), 0M);
            this.ReceiptDetailModel.BillTipWidth = this.TryDec(this.TryGetValue(_dic, "xp_info_len", "8"), 0M);
            this.ReceiptDetailModel.BillPayWayWidth = this.TryDec(this.TryGetValue(_dic, "xp_payway_len", "12"), 0M);
            this.ReceiptDetailModel.BillPayAmountWidth = this.TryDec(this.TryGetValue(_dic, "xp_pay_len", "12"), 0M);
            this.ReceiptDetailModel.BillPagerWidth = this.TryDec(this.TryGetValue(_dic, "xp_prt_len", "32"), 0M);
            // The page value defaults to an empty string, which TryInt maps straight to 0.
            this.ReceiptDetailModel.BillPrintPage = this.TryInt(this.TryGetValue(_dic, "xp_print_page", ""), 0);
            this.ReceiptDetailModel.BillAmountWidth = this.TryDec(this.TryGetValue(_dic, "xp_specialamount_len", "8"), 0M);
        }

        /// <summary>
        /// Runs after GetReceiptDetailViewModel. When xp_prt_enableNew is stored as "1", it
        /// replaces seventeen of the detail flags with bits from xp_prt_op_new. PayTip, PayName,
        /// PayAmount and TowRow have no bit, so they keep the values read from the positional
        /// string. The enable flag is read with int.Parse and throws on non-numeric text, and any
        /// number other than 1 leaves the new mode off.
        /// </summary>
        public void GetReceiptDetailViewModelNew(Dictionary<string, string> _dic)
        {
            this.ReceiptDetailModel.EnableNew = int.Parse(this.TryGetValue(_dic, "xp_prt_enableNew", "0")) == 1;
            if (this.ReceiptDetailModel.EnableNew)
            {
                string modes = this.TryGetValue(_dic, "xp_prt_op_new", "0");
                int modeInt = 0;
                // TryParse leaves modeInt at 0 on failure, so mask text that is missing or does
                // not parse turns all seventeen flags off instead of throwing.
                int.TryParse(modes, out modeInt);
                // The cast to TicketPrintItem and back to int leaves the bits unchanged, and each
                // flag is true when its bit is set. Example: "7" sets name, quantity and price and
                // clears the rest, while "65536" sets only IsBillPrintAmountdue.
                SmartPosPro.LocalMode.BizCom.TicketPrintItem mode = (SmartPosPro.LocalMode.BizCom.TicketPrintItem) modeInt;
                this.ReceiptDetailModel.IsBillPrintName = (1 & (int) mode) == 1 ? true : false;
                this.ReceiptDetailModel.IsBillPrintQty = (2 & (int) mode) == 2 ? true : false;
                this.ReceiptDetailModel.IsBillPrintPrice = (4 & (int) mode) == 4 ? true : false;
                this.ReceiptDetailModel.IsBillPrintAmount = (8 & (int) mode) == 8 ? true : false;
                this.ReceiptDetailModel.IsBillPrintSalePrice = (0x10 & (int) mode) == 0x10 ? true : false;
                this.ReceiptDetailModel.IsBillPrintSaleAmount = (0x20 & (int) mode) == 0x20 ? true : false;
                this.ReceiptDetailModel.IsBillPrintSpecialAmount = (0x40 & (int) mode) == 0x40 ? true : false;
                this.ReceiptDetailModel.IsBillPrintCategory = (0x80 & (int) mode) == 0x80 ? true : false;
                this.ReceiptDetailModel.IsBillPrintMemberCode = (0x100 & (int) mode) == 0x100 ? true : false;
                this.ReceiptDetailModel.IsBillPrintDiscount = (0x200 & (int) mode) == 0x200 ? true : false;
                this.ReceiptDetailModel.IsBillPrintOrderNo = (0x400 & (int) mode) == 0x400 ? true : false;
                this.ReceiptDetailModel.IsBillPrintItemUnit = (0x800 & (int) mode) == 0x800 ? true : false;
                this.ReceiptDetailModel.IsBillPrintCategorySum = (0x1000 & (int) mode) == 0x1000 ? true : false;
                this.ReceiptDetailModel.IsBillPrintItemMark = (0x2000 & (int) mode) == 0x2000 ? true : false;
                this.ReceiptDetailModel.IsBillPrintOdd = (0x4000 & (int) mode) == 0x4000 ? true : false;
                this.ReceiptDetailModel.IsBillPrintReturn = (0x8000 & (int) mode) == 0x8000 ? true : false;
                this.ReceiptDetailModel.IsBillPrintAmountdue = (0x10000 & (int) mode) == 0x10000 ? true : false;
            }
        }

        /// <summary>
        /// Uses two bits: 1 for IsPrintConsumerCount and 2 for IsPrintCurrentSorce. Example: "3"
        /// turns both on and "2" only the second. Missing or unparseable text gives 0 and turns
        /// both off.
        /// </summary>
        public void GetReceiptBaseMoreViewModel(Dictionary<string, string> _dic)
        {
            string modes = this.TryGetValue(_dic, "xp_prt_op_base_more", "0");
            int modeInt = 0;
            int.TryParse(modes, out modeInt);
            SmartPosPro.LocalMode.BizCom.TicketBaseMorePrintItem mode = (SmartPosPro.LocalMode.BizCom.TicketBaseMorePrintItem) modeInt;
            this.m_receiptBaseMoreModel.IsPrintConsumerCount = (1 & (int) mode) == 1;
            this.m_receiptBaseMoreModel.IsPrintCurrentSorce = (2 & (int) mode) == 2;
        }

        /// <summary>
        /// Inverse of GetReceiptBaseMoreViewModel. Both flags on store "3", and only consumer count
        /// on stores "1".
        /// </summary>
        public void SaveBillBaseMore()
        {
            int modes = (0 | (this.m_receiptBaseMoreModel.IsPrintConsumerCount ? 1 : 0)) | (this.m_receiptBaseMoreModel.IsPrintCurrentSorce ? 2 : 0);
            SQLiteSystemParmProxy.SetValue("xp_prt_op_base_more", modes.ToString(), -1L);
        }

        /// <summary>
        /// Loads kitchen printer settings with its own tenant-scoped query, independent of
        /// GetReceip. The booleans use mixed conventions: isKitchenPrint is true only for "1", and
        /// the next two are true only for "Y". IsDishDispatch, KitchenPage and every IP and port
        /// value are kept as raw strings with no parsing. No method in this class writes these keys
        /// back.
        /// </summary>
        public void GetKitchenReceipModel()
        {
            SystemParmQuery qry = new SystemParmQuery();
            qry.KeyIds = "isKitchenPrint,IsPrintTotalDishBill,IsOneDishOneBill,IsDishDispatch,KitchenPage,KitchenIP,KitchenPort,KitchenIP2,KitchenPort2,KitchenIP3,KitchenPort3,KitchenIP4,KitchenPort4,KitListIP,KitListPort";
            qry.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            SQLiteSystemParmProxy sqLite = new SQLiteSystemParmProxy();
            SQLResult<Dictionary<string, string>> Sret = sqLite.Select(qry);
            string.IsNullOrEmpty(Sret.ErrMessage);
            // As in GetReceip, only Data is read. Each absent address or port comes back as an
            // empty string.
            Dictionary<string, string> _dic = Sret.Data;
            this.kitchenReceipModel.IsKitchenPrint = this.TryGetValue(_dic, "isKitchenPrint", "0") == "1";
            this.kitchenReceipModel.IsPrintTotalDishBill = this.TryGetValue(_dic, "IsPrintTotalDishBill", "N") == "Y";
            this.kitchenReceipModel.IsOneDishOneBill = this.TryGetValue(_dic, "IsOneDishOneBill", "N") == "Y";
            this.kitchenReceipModel.IsDishDispatch = this.TryGetValue(_dic, "IsDishDispatch", "N");
            this.kitchenReceipModel.KitchenPage = this.TryGetValue(_dic, "KitchenPage", "0");
            this.kitchenReceipModel.KitchenIP = this.TryGetValue(_dic, "KitchenIP", "");
            this.kitchenReceipModel.KitchenPort = this.TryGetValue(_dic, "KitchenPort", "");
            this.kitchenReceipModel.KitchenIP2 = this.TryGetValue(_dic, "KitchenIP2", "");
            this.kitchenReceipModel.KitchenPort2 = this.TryGetValue(_dic, "KitchenPort2", "");
            this.kitchenReceipModel.KitchenIP3 = this.TryGetValue(_dic, "KitchenIP3", "");
            this.kitchenReceipModel.KitchenPort3 = this.TryGetValue(_dic, "KitchenPort3", "");
            this.kitchenReceipModel.KitchenIP4 = this.TryGetValue(_dic, "KitchenIP4", "");
            this.kitchenReceipModel.KitchenPort4 = this.TryGetValue(_dic, "KitchenPort4", "");
            this.kitchenReceipModel.KitListIP = this.TryGetValue(_dic, "KitListIP", "");
            this.kitchenReceipModel.KitListPort = this.TryGetValue(_dic, "KitListPort", "");
        }

        /// <summary>
        /// Returns defInt for null, DBNull or an empty string, then strips the full-width yen sign
        /// and the dollar sign. Text containing a dot goes through float.Parse and back to a
        /// string, so "12.0" becomes "12" and parses to 12, while "12.5" stays "12.5" and falls
        /// back to defInt. Text with a dot that is not a number makes float.Parse throw instead of
        /// falling back.
        /// </summary>
        private int TryInt(object obj, int defInt = 0)
        {
            int retInt = 0;
            if ((((obj == null) || (obj == DBNull.Value)) || obj.Equals(string.Empty)))
            {
                return defInt;
            }
            obj = obj.ToString().Replace("￥", "").Replace("$", "");
            if (obj.ToString().Contains("."))
            {
                obj = float.Parse(obj.ToString());
            }
            if (int.TryParse(obj.ToString(), out retInt))
            {
                return retInt;
            }
            return defInt;
        }

        /// <summary>
        /// Uses the same empty checks and currency stripping as TryInt, then decimal.TryParse.
        /// Anything that does not parse returns defDec instead of throwing. Example: "$8" gives 8,
        /// and "abc" gives defDec.
        /// </summary>
        private decimal TryDec(object obj, decimal defDec = 0)
        {
            decimal retDec;
            if ((((obj == null) || (obj == DBNull.Value)) || obj.Equals(string.Empty)))
            {
                return defDec;
            }
            obj = obj.ToString().Replace("￥", "").Replace("$", "");
            if (decimal.TryParse(obj.ToString(), out retDec))
            {
                return retDec;
            }
            return defDec;
        }

        /// <summary>
        /// Returns the stored value whenever the key exists, even if it is empty, and uses the
        /// default only for an absent key. A null dictionary makes ContainsKey throw.
        /// </summary>
        private string TryGetValue(Dictionary<string, string> _dic, string _key, string _default)
        {
            if (_dic.ContainsKey(_key))
            {
                return _dic[_key];
            }
            return _default;
        }
    }
}
