/*
 * Holds kitchen print scheme settings in three plain classes: a query, a data entity and a receive
 * model. The query and the entity carry two parallel printer setups, kitchen (Kit prefix) and what
 * the entity's comments call meal-out printing (Manuf prefix), each with type, name, IP, port,
 * Windows print mode, bill type, paper width and copies. The entity adds read-only properties that
 * turn these into Chinese display labels, a template fallback and null-safe font size defaults,
 * all computed from backing fields on each read. KitchenReceipModel is a flatter view with bool
 * flags, numbered kitchen IP/port pairs and a derived character width.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen
{
    /// <summary>
    /// 厨打方案查询
    /// </summary>
    [Serializable]
    public class KitchenPrintSchemesQuery : BaseQuery
    {
        /// <summary>
        /// These backing fields match the shared columns of KitPrintSchemesData one to one. The
        /// query has no tenant id, print templates, wake-up bill types, item-unit flags, fonts or
        /// beep counts, so a query built from an entity drops those settings.
        /// </summary>
        private long _id;
        private long _branchId;
        private String _kitPrintSchemeName;
        private String _kitPrintSchemeNo;
        private PrinterTypeEnum _kitPrinterType;
        private String _kitPrinter;
        private String _kitPrinterIP;
        private String _kitPrinterPort;
        private WinPrintModel _kitPrintWinPrintModel;
        private KitPrintBillType _kitPrintBillType;
        private String _kitPrintPaperWidth;
        private int _kitPrintCopies;

        /// <summary>
        /// Second printer group, parallel field by field to the kitchen group above, for the
        /// printer the entity's comments call the meal-out printer.
        /// </summary>
        private PrinterTypeEnum _manufPrinterType;
        private String _manufPrinter;
        private String _manufPrinterIP;
        private String _manufPrinterPort;
        private WinPrintModel _manufWinPrintModel;
        private KitPrintBillType _manufBillType;
        private String _manufPaperWidth;
        private int _manufCopies;
        /// <summary>
        /// The enable switches are ints rather than bools, so any integer can be stored; nothing in
        /// this class gives particular values a meaning.
        /// </summary>
        private int _isEnableKitPrint;
        private int _isEnableManuf;
        private int _isEnable;

        /// <summary>
        /// Audit pair: the operator and time of creation, then the operator and time of the last
        /// change, as the entity's comments label them.
        /// </summary>
        private long _operId;
        private DateTime _operDate;
        private long _lastOperId;
        private DateTime _lastOperDate;

        /// <summary>
        /// Leaves every field at its default: null strings, zero ids and copies, the zero value of
        /// each enum and DateTime.MinValue for both dates.
        /// </summary>
        public KitchenPrintSchemesQuery()
        {
        }

        /// <summary>
        /// Every property of the query is a plain pass-through. None validates or trims, so null or
        /// empty names, malformed IPs and zero or negative copies are stored exactly as given.
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { this._id = value; }
        }
        public long BranchId
        {
            get { return _branchId; }
            set { this._branchId = value; }
        }
        public String KitPrintSchemeName
        {
            get { return _kitPrintSchemeName; }
            set { this._kitPrintSchemeName = value; }
        }
        public String KitPrintSchemeNo
        {
            get { return _kitPrintSchemeNo; }
            set { this._kitPrintSchemeNo = value; }
        }
        /// <summary>
        /// Only stored here. In the data entity the matching field decides whether the printer name
        /// or the IP is shown.
        /// </summary>
        public PrinterTypeEnum KitPrinterType
        {
            get { return _kitPrinterType; }
            set { this._kitPrinterType = value; }
        }
        public String KitPrinter
        {
            get { return _kitPrinter; }
            set { this._kitPrinter = value; }
        }
        public String KitPrinterIP
        {
            get { return _kitPrinterIP; }
            set { this._kitPrinterIP = value; }
        }
        public String KitPrinterPort
        {
            get { return _kitPrinterPort; }
            set { this._kitPrinterPort = value; }
        }
        public WinPrintModel KitPrintWinPrintModel
        {
            get { return _kitPrintWinPrintModel; }
            set { this._kitPrintWinPrintModel = value; }
        }
        public KitPrintBillType KitPrintBillType
        {
            get { return _kitPrintBillType; }
            set { this._kitPrintBillType = value; }
        }
        public String KitPrintPaperWidth
        {
            get { return _kitPrintPaperWidth; }
            set { this._kitPrintPaperWidth = value; }
        }
        /// <summary>
        /// Copies are not range-checked here; a value of 0 is kept as 0 and not raised to 1.
        /// </summary>
        public int KitPrintCopies
        {
            get { return _kitPrintCopies; }
            set { this._kitPrintCopies = value; }
        }
        public PrinterTypeEnum ManufPrinterType
        {
            get { return _manufPrinterType; }
            set { this._manufPrinterType = value; }
        }
        public String ManufPrinter
        {
            get { return _manufPrinter; }
            set { this._manufPrinter = value; }
        }
        public String ManufPrinterIP
        {
            get { return _manufPrinterIP; }
            set { this._manufPrinterIP = value; }
        }
        public String ManufPrinterPort
        {
            get { return _manufPrinterPort; }
            set { this._manufPrinterPort = value; }
        }
        public WinPrintModel ManufWinPrintModel
        {
            get { return _manufWinPrintModel; }
            set { this._manufWinPrintModel = value; }
        }
        public KitPrintBillType ManufBillType
        {
            get { return _manufBillType; }
            set { this._manufBillType = value; }
        }
        public String ManufPaperWidth
        {
            get { return _manufPaperWidth; }
            set { this._manufPaperWidth = value; }
        }
        public int ManufCopies
        {
            get { return _manufCopies; }
            set { this._manufCopies = value; }
        }
        /// <summary>
        /// Kitchen and meal-out printing each have their own switch, next to the scheme-wide
        /// IsEnable. The query keeps all three independently.
        /// </summary>
        public int IsEnableKitPrint
        {
            get { return _isEnableKitPrint; }
            set { this._isEnableKitPrint = value; }
        }
        public int IsEnableManuf
        {
            get { return _isEnableManuf; }
            set { this._isEnableManuf = value; }
        }
        public int IsEnable
        {
            get { return _isEnable; }
            set { this._isEnable = value; }
        }
        public long OperId
        {
            get { return _operId; }
            set { this._operId = value; }
        }
        public DateTime OperDate
        {
            get { return _operDate; }
            set { this._operDate = value; }
        }
        public long LastOperId
        {
            get { return _lastOperId; }
            set { this._lastOperId = value; }
        }
        public DateTime LastOperDate
        {
            get { return _lastOperDate; }
            set { this._lastOperDate = value; }
        }
    }

    /// <summary>
    /// 厨打方案数据实体
    /// </summary>
    [Serializable]
    public class KitPrintSchemesData
    {
        /// <summary>
        /// Id is kept apart from RealId. The RealId comment notes that the client does not return
        /// the true scheme id, so Id and RealId can differ.
        /// </summary>
        private long _id;        
        private long _tenantId;
        private long _branchId;
        private String _kitPrintSchemeName;
        private int _kitPrintTemplate;//厨打模板 默认0  1按出餐点打印
        /// <summary>
        /// Read only through ManufPrintTemplate, whose getter replaces the stored value 99 with the
        /// kitchen template.
        /// </summary>
        private int _manufPrintTemplate;
        private String _kitPrintSchemeNo;
        /// <summary>
        /// Drives two derived properties. KitPrinterTypeValue gives the network label for TCP and
        /// the driver label otherwise, and KitPrinterValue picks _kitPrinterIP for TCP or
        /// _kitPrinter for WIN.
        /// </summary>
        private PrinterTypeEnum _kitPrinterType;
        private String _kitPrinter;
        private String _kitPrinterIP;
        private String _kitPrinterPort;
        private WinPrintModel _kitPrintWinPrintModel;
        private KitPrintBillType _kitPrintBillType;
        /// <summary>
        /// Each wake-up bill type is stored per printer group. Its label property maps any value
        /// other than DontPrint, PrintTitle or PrintDetail to the print-detail label.
        /// </summary>
        private WakeUpPrintBillType _kitWakeUpPrintBillType;
        private String _kitPrintPaperWidth;
        private int _kitPrintCopies;
        private int _isEnableKitPrint;
        /// <summary>
        /// Starts at 0, which the property comment describes as printing for the whole table rather
        /// than per item.
        /// </summary>
        private int m_isKitPrintItemUnit;
        /// <summary>
        /// Meal-out group: the same settings as the kitchen group, and each has its own label
        /// property reading these fields.
        /// </summary>
        private PrinterTypeEnum _manufPrinterType;
        private String _manufPrinter;
        private String _manufPrinterIP;
        private String _manufPrinterPort;
        private WinPrintModel _manufWinPrintModel;
        private KitPrintBillType _manufBillType;
        private WakeUpPrintBillType _manufWakeUpBillType;
        private String _manufPaperWidth;
        private int _manufCopies;
        private int _isEnableManuf;
        private int m_isManufPrintItemUnit;
        /// <summary>
        /// Scheme-wide switch. Nothing in this class combines it with _isEnableKitPrint or
        /// _isEnableManuf; each is read on its own.
        /// </summary>
        private int _isEnable;
        private long _operId;
        private DateTime _operDate;
        private long _lastOperId;
        private DateTime _lastOperDate;
        /// <summary>
        /// Back KitDataJson1 and KitData1: a string and a nested instance of this same type, so the
        /// type can nest copies of itself. Nothing here keeps the string and the nested object in
        /// step.
        /// </summary>
        private string kitDataJson1;
        private KitPrintSchemesData kitdata1;

        public long Id
        {
            get { return _id; }
            set { this._id = value; }
        }
        
        /// <summary>
        /// Tenant id exists only on the entity. The query has no matching field, so it cannot carry
        /// or filter by tenant.
        /// </summary>
        public long TenantId
        {
            get { return _tenantId; }
            set { this._tenantId = value; }
        }
        public long BranchId
        {
            get { return _branchId; }
            set { this._branchId = value; }
        }
        public String KitPrintSchemeName
        {
            get { return _kitPrintSchemeName; }
            set { this._kitPrintSchemeName = value; }
        }

        /// <summary>
        /// Returned exactly as stored. ManufPrintTemplate falls back to this value, so changing it
        /// can also change what the meal-out template reads.
        /// </summary>
        public int KitPrintTemplate
        {
            get { return _kitPrintTemplate; }
            set { this._kitPrintTemplate = value; }
        }

        /// <summary>
        /// The getter swaps the sentinel 99 for the kitchen template. For example, stored 99 with
        /// KitPrintTemplate 1 reads 1, and stored 0 reads 0. The setter keeps the raw value, so
        /// copying through the getter turns a stored 99 into the kitchen value and loses the 99.
        /// </summary>
        public int ManufPrintTemplate
        {
            get 
            {
                if (_manufPrintTemplate == 99)
                {
                   // Read at call time, so a later change to KitPrintTemplate shows through while
                   // 99 is stored.
                   return _kitPrintTemplate;
                }
                return _manufPrintTemplate;
            }
            set { this._manufPrintTemplate = value; }
        }

        public String KitPrintSchemeNo
        {
            get { return _kitPrintSchemeNo; }
            set { this._kitPrintSchemeNo = value; }
        }

        /// <summary>
        /// 厨打打印机类型
        /// </summary>
        public PrinterTypeEnum KitPrinterType
        {
            get { return _kitPrinterType; }
            set { this._kitPrinterType = value; }
        }

        /// <summary>
        /// 厨打打印机类型(中文)
        /// </summary>
        public String KitPrinterTypeValue
        {
            // Any type other than TCP, including WIN and any unlisted value, gets the driver
            // label. A missing type therefore never shows as blank.
            get
            {
                // Every branch assigns a label, so this empty starting value is never returned.
                string value = string.Empty;
                switch (_kitPrinterType)
                {
                    case PrinterTypeEnum.TCP:
                        value = "网口";
                        break;
                    case PrinterTypeEnum.WIN:
                        value = "驱动";
                        break;
                    default:
                        value = "驱动";
                        break;
                }
                return value;
            }
        }

        /// <summary>
        /// 厨打打印机
        /// </summary>
        public String KitPrinter
        {
            get { return _kitPrinter; }
            set { this._kitPrinter = value; }
        }

        /// <summary>
        /// 厨打打印机(中文)
        /// </summary>
        public String KitPrinterValue
        {
            // Unlike the type label, this switch has no default case. A type other than TCP or WIN
            // returns an empty string. TCP returns only the IP without the port, and WIN returns
            // the printer name.
            get
            {
                string value = string.Empty;
                switch (_kitPrinterType)
                {
                    case PrinterTypeEnum.TCP:
                        // Returns null if the IP was never set; the empty string comes back only
                        // for types that match no case.
                        value = _kitPrinterIP;
                        break;
                    case PrinterTypeEnum.WIN:
                        value = _kitPrinter;
                        break;
                }
                return value;
            }
        }

        /// <summary>
        /// 厨打打印机IP
        /// </summary>
        public String KitPrinterIP
        {
            get { return _kitPrinterIP; }
            set { this._kitPrinterIP = value; }
        }

        /// <summary>
        /// 厨打打印机端口
        /// </summary>
        public String KitPrinterPort
        {
            get { return _kitPrinterPort; }
            set { this._kitPrinterPort = value; }
        }

        /// <summary>
        /// 厨打打印机Windows打印机模式(DOCUMENT文档,COMMAND指令)
        /// </summary>
        public WinPrintModel KitPrintWinPrintModel
        {
            get { return _kitPrintWinPrintModel; }
            set { this._kitPrintWinPrintModel = value; }
        }

        /// <summary>
        /// 厨打打印机Windows打印机模式(DOCUMENT文档,COMMAND指令)(中文)
        /// </summary>
        public String KitPrintWinPrintModelValue
        {
            // COMMAND gets the command-mode label; DOCUMENT and any other value get the
            // document-mode label.
            get
            {
                string value = string.Empty;
                switch (_kitPrintWinPrintModel)
                {
                    case WinPrintModel.COMMAND:
                        value = "指令模式";
                        break;
                    case WinPrintModel.DOCUMENT:
                        value = "文档模式";
                        break;
                    default:
                        value = "文档模式";
                        break;
                }
                return value;
            }
        }

        /// <summary>
        /// 厨打方案单据类型
        /// </summary>
        public KitPrintBillType KitPrintBillType
        {
            get { return _kitPrintBillType; }
            set { this._kitPrintBillType = value; }
        }

        /// <summary>
        /// 厨打方案单据类型(中文)
        /// </summary>
        public String KitPrintBillTypeValue
        {
            // Gives the one-table, one-category or one-dish-per-bill label. Any other value falls
            // back to the one-dish-per-bill label, the same as OneItemOneBill.
            get
            {
                string value = string.Empty;
                switch (_kitPrintBillType)
                {
                    case KitPrintBillType.OneTableOneBill:
                        value = "一桌一单";
                        break;
                    case KitPrintBillType.OneCategoryOneBill:
                        value = "一类一单";
                        break;
                    case KitPrintBillType.OneItemOneBill:
                        value = "一菜一单";
                        break;
                    default:
                        value = "一菜一单";
                        break;
                }
                return value;
            }
        }

        /// <summary>
        /// 厨打方案即起单据类型
        /// </summary>
        public WakeUpPrintBillType KitWakeUpPrintBillType
        {
            get { return _kitWakeUpPrintBillType; }
            set { this._kitWakeUpPrintBillType = value; }
        }

        /// <summary>
        /// 厨打方案即起单据类型(中文)
        /// </summary>
        public String KitWakeUpPrintBillTypeValue
        {
            // DontPrint, PrintTitle and PrintDetail each get their own label. Any other value
            // reads as the print-detail label.
            get
            {
                string value = string.Empty;
                switch (_kitWakeUpPrintBillType)
                {
                    case WakeUpPrintBillType.DontPrint:
                        value = "即起不打印";
                        break;
                    case WakeUpPrintBillType.PrintTitle:
                        value = "即起打印抬头";
                        break;
                    case WakeUpPrintBillType.PrintDetail:
                        value = "即起打印明细";
                        break;
                    default:
                        value = "即起打印明细";
                        break;
                }
                return value;
            }
        }

        /// <summary>
        /// 厨打纸张宽度
        /// </summary>
        public String KitPrintPaperWidth
        {
            // Paper width is kept as a string and is not parsed or checked here, so a non-numeric
            // value is accepted.
            get { return _kitPrintPaperWidth; }
            set { this._kitPrintPaperWidth = value; }
        }

        /// <summary>
        /// 厨打联数
        /// </summary>
        public int KitPrintCopies
        {
            get { return _kitPrintCopies; }
            set { this._kitPrintCopies = value; }
        }

        /// <summary>
        /// 厨打打印字符类型
        /// </summary>
        public String KitPrintFont { get; set; }
        /// <summary>
        /// 厨打打印宽度
        /// </summary>
        public int KitPrintWidth { get; set; }
        /// <summary>
        /// 厨打蜂鸣声次数
        /// </summary>
        public int KitPrintBeepNum { get; set; } = 1;
        /// <summary>
        /// 厨打是否启用 
        /// </summary>
        public int IsEnableKitPrint
        {
            // An int switch like IsEnable; the kitchen and meal-out switches are kept apart from
            // each other and from the scheme-wide one.
            get { return _isEnableKitPrint; }
            set { this._isEnableKitPrint = value; }
        }
        /// <summary>
        /// 厨打按单品分开打印(1单品 0整台)
        /// </summary>
        public  int IsKitPrintItemUnit
        {
            // The property comment gives 1 for per-item and 0 for whole table; other values are
            // stored unchanged and no check enforces the two.
            get { return m_isKitPrintItemUnit; }
            set { m_isKitPrintItemUnit = value; }
        }

        #region 厨打视图像素【仅用于Windows打印机】
        /// <summary>
        /// The initializers give a new object the large size for card, quantity and attachment text
        /// and the small size for the tail. The getters fall back to the same labels when null is
        /// assigned.
        /// </summary>
        private string m_kitPrintCardFontSize = "大";
        private string m_kitPrintQtyFontSize = "大";
        private string m_kitPrintAttachFontSize = "大";
        private string m_kitPrintTailFontSize = "小";

        /// <summary>
        /// 后厨打印-【台信息并直徽标】像素
        /// </summary>
        public string KitPrintCardFontSize
        {
            // Only null is replaced. Any other string, including an empty one or an unknown size
            // name, is returned unchanged.
            get { return m_kitPrintCardFontSize ?? "大"; }
            set { m_kitPrintCardFontSize = value; }
        }

        /// <summary>
        /// 后厨打印-【菜品数量、菜品名称、价格】像素
        /// </summary>
        public string KitPrintQtyFontSize
        {
            get { return m_kitPrintQtyFontSize ?? "大"; }
            set { m_kitPrintQtyFontSize = value; }
        }

        /// <summary>
        /// 后厨打印-【备注（菜品详情）】像素
        /// </summary>
        public string KitPrintAttachFontSize
        {
            get { return m_kitPrintAttachFontSize ?? "大"; }
            set { m_kitPrintAttachFontSize = value; }
        }

        /// <summary>
        /// 后厨打印-【结尾语（下单时间、客户号、客户地址）】像素
        /// </summary>
        public string KitPrintTailFontSize
        {
            // The tail falls back to the small label, unlike the other three font sizes, and this
            // matches its initializer.
            get { return m_kitPrintTailFontSize ?? "小"; }
            set { m_kitPrintTailFontSize = value; }
        }
        #endregion

        /// <summary>
        /// 出餐打印机类型
        /// </summary>
        public PrinterTypeEnum ManufPrinterType
        {
            get { return _manufPrinterType; }
            set { this._manufPrinterType = value; }
        }

        /// <summary>
        /// 出餐打印机类型(中文)
        /// </summary>
        public String ManufPrinterTypeValue
        {
            // Same mapping as KitPrinterTypeValue but reads _manufPrinterType: TCP gets the
            // network label and everything else gets the driver label.
            get
            {
                string value = "";
                switch (_manufPrinterType)
                {
                    case PrinterTypeEnum.TCP:
                        value = "网口";
                        break;
                    case PrinterTypeEnum.WIN:
                        value = "驱动";
                        break;
                    default:
                        value = "驱动";
                        break;
                }
                return value;
            }
        }

        /// <summary>
        /// 出餐打印机
        /// </summary>
        public String ManufPrinter
        {
            get { return _manufPrinter; }
            set { this._manufPrinter = value; }
        }

        /// <summary>
        /// 出餐打印机(中文)
        /// </summary>
        public String ManufPrinterValue
        {
            // No default case: a type other than TCP or WIN yields an empty string, and TCP
            // returns the IP without its port.
            get
            {
                string value = string.Empty;
                switch (_manufPrinterType)
                {
                    case PrinterTypeEnum.TCP:
                        value = _manufPrinterIP;
                        break;
                    case PrinterTypeEnum.WIN:
                        value = _manufPrinter;
                        break;
                }
                return value;
            }
        }

        /// <summary>
        /// 出餐打印机IP
        /// </summary>
        public String ManufPrinterIP
        {
            get { return _manufPrinterIP; }
            set { this._manufPrinterIP = value; }
        }

        /// <summary>
        /// 出餐打印机端口
        /// </summary>
        public String ManufPrinterPort
        {
            get { return _manufPrinterPort; }
            set { this._manufPrinterPort = value; }
        }

        /// <summary>
        /// 出餐打印机Windows打印机模式(DOCUMENT文档,COMMAND指令)
        /// </summary>
        public WinPrintModel ManufWinPrintModel
        {
            get { return _manufWinPrintModel; }
            set { this._manufWinPrintModel = value; }
        }

        /// <summary>
        /// 出餐打印机Windows打印机模式(DOCUMENT文档,COMMAND指令)(中文)
        /// </summary>
        public String ManufWinPrintModelValue
        {
            // COMMAND gets the command-mode label; DOCUMENT and unknown values get the
            // document-mode label, as on the kitchen side.
            get
            {
                string value = string.Empty;
                switch (_manufWinPrintModel)
                {
                    case WinPrintModel.COMMAND:
                        value = "指令模式";
                        break;
                    case WinPrintModel.DOCUMENT:
                        value = "文档模式";
                        break;
                    default:
                        value = "文档模式";
                        break;
                }
                return value;
            }
        }

        /// <summary>
        /// 出餐打印方案单据类型
        /// </summary>
        public KitPrintBillType ManufBillType
        {
            get { return _manufBillType; }
            set { this._manufBillType = value; }
        }

        /// <summary>
        /// 出餐打印方案单据类型(中文)
        /// </summary>
        public String ManufBillTypeValue
        {
            // Maps the meal-out bill type the same way as the kitchen one; unknown values read as
            // one dish per bill.
            get
            {
                string value = string.Empty;
                switch (_manufBillType)
                {
                    case KitPrintBillType.OneTableOneBill:
                        value = "一桌一单";
                        break;
                    case KitPrintBillType.OneCategoryOneBill:
                        value = "一类一单";
                        break;
                    case KitPrintBillType.OneItemOneBill:
                        value = "一菜一单";
                        break;
                    default:
                        value = "一菜一单";
                        break;
                }
                return value;
            }
        }

        /// <summary>
        /// 出餐打印方案即起单据类型
        /// </summary>
        public WakeUpPrintBillType ManufWakeUpBillType
        {
            get { return _manufWakeUpBillType; }
            set { this._manufWakeUpBillType = value; }
        }

        /// <summary>
        /// 出餐打印方案即起单据类型(中文)
        /// </summary>
        public String ManufWakeUpBillTypeValue
        {
            // Unknown wake-up types read as the print-detail label, as on the kitchen side.
            get
            {
                string value = string.Empty;
                switch (_manufWakeUpBillType)
                {
                    case WakeUpPrintBillType.DontPrint:
                        value = "即起不打印";
                        break;
                    case WakeUpPrintBillType.PrintTitle:
                        value = "即起打印抬头";
                        break;
                    case WakeUpPrintBillType.PrintDetail:
                        value = "即起打印明细";
                        break;
                    default:
                        value = "即起打印明细";
                        break;
                }
                return value;
            }
        }

        /// <summary>
        /// 出餐纸张宽度
        /// </summary>
        public String ManufPaperWidth
        {
            get { return _manufPaperWidth; }
            set { this._manufPaperWidth = value; }
        }

        /// <summary>
        /// 出餐联数
        /// </summary>
        public int ManufCopies
        {
            // Not range-checked; zero or negative copy counts are stored as given.
            get { return _manufCopies; }
            set { this._manufCopies = value; }
        }

        /// <summary>
        /// 出餐打印字符类型
        /// </summary>
        public String ManufPrintFont { get; set; }
        /// <summary>
        /// 出餐打印宽度
        /// </summary>
        public int ManufPrintWidth { get; set; }
        /// <summary>
        /// 出餐蜂鸣声次数
        /// </summary>
        public int ManufBeepNum { get; set; } = 1;
        /// <summary>
        /// 出餐是否启用 
        /// </summary>
        public int IsEnableManuf
        {
            // Independent of IsEnableKitPrint and IsEnable; a scheme can hold any combination of
            // the three.
            get { return _isEnableManuf; }
            set { this._isEnableManuf = value; }
        }

        /// <summary>
        /// 出餐按单品分开打印(1单品 0整台)
        /// </summary>
        public  int IsManufPrintItemUnit
        {
            get { return m_isManufPrintItemUnit; }
            set { m_isManufPrintItemUnit = value; }
        }
        #region 出餐视图像素【仅用于Windows打印机】
        /// <summary>
        /// Meal-out font size defaults mirror the kitchen ones: large for card, quantity and
        /// attachment, small for the tail.
        /// </summary>
        private string m_manufPrintCardFontSize = "大";
        private string m_manufPrintQtyFontSize = "大";
        private string m_manufPrintAttachFontSize = "大";
        private string m_manufPrintTailFontSize = "小";

        /// <summary>
        /// 同后厨打印-【台信息并直徽标】像素
        /// </summary>
        public string ManufPrintCardFontSize
        {
            // Falls back to the large label only when null; other strings pass through unchanged.
            get { return m_manufPrintCardFontSize ?? "大"; }
            set { m_manufPrintCardFontSize = value; }
        }

        /// <summary>
        /// 同后厨打印-【菜品数量、菜品名称、价格】像素
        /// </summary>
        public string ManufPrintQtyFontSize
        {
            get { return m_manufPrintQtyFontSize ?? "大"; }
            set { m_manufPrintQtyFontSize = value; }
        }

        /// <summary>
        /// 同后厨打印-【备注（菜品详情）】像素
        /// </summary>
        public string ManufPrintAttachFontSize
        {
            get { return m_manufPrintAttachFontSize ?? "大"; }
            set { m_manufPrintAttachFontSize = value; }
        }

        /// <summary>
        /// 同后厨打印-【结尾语（下单时间、客户号、客户地址）】像素
        /// </summary>
        public string ManufPrintTailFontSize
        {
            // Tail falls back to the small label, matching its initializer.
            get { return m_manufPrintTailFontSize ?? "小"; }
            set { m_manufPrintTailFontSize = value; }
        }
        #endregion

        /// <summary>
        /// 是否启用 
        /// </summary>
        public int IsEnable
        {
            // The scheme-wide switch, read on its own; this class does not combine it with the two
            // per-printer switches.
            get { return _isEnable; }
            set { this._isEnable = value; }
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public long OperId
        {
            get { return _operId; }
            set { this._operId = value; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OperDate
        {
            get { return _operDate; }
            set { this._operDate = value; }
        }
        /// <summary>
        /// 最后操作员
        /// </summary>
        public long LastOperId
        {
            get { return _lastOperId; }
            set { this._lastOperId = value; }
        }
        /// <summary>
        /// 最后操作时间
        /// </summary>
        public DateTime LastOperDate
        {
            get { return _lastOperDate; }
            set { this._lastOperDate = value; }
        }

        /// <summary>
        /// Expression-bodied pass-throughs to the nested instance and its string field; both start
        /// null.
        /// </summary>
        public KitPrintSchemesData KitData1 { get => kitdata1; set => kitdata1 = value; }
        public string KitDataJson1 { get => kitDataJson1; set => kitDataJson1 = value; }

        /// <summary>
        /// 重量类菜品是否打印（0-否 1-是）
        /// </summary>
        public int OpenNoWeighPrintType { get; set; }

        /// <summary>
        /// 打印生产码
        /// </summary>
        public int IsPrintManufactureCode { get; set; }

        /// <summary>
        /// 厨打备用方案ID
        /// </summary>
        public string KitPrintBackupSchemeNo { get; set; } = "0";
       
        /// <summary>
        /// 出餐备用方案ID
        /// </summary>
        public string ManufPrintBackupSchemeNo { get; set; } = "0";

        /// <summary>
        /// 方案真正的ID ，但present 客户端 没有返回真正的ID
        /// </summary>
        public long RealId { get; set; }

    }

    /// <summary>
    /// 厨打打印职责（打印方案接收实体）
    /// </summary>
    public class KitchenReceipModel
    {
        /// <summary>
        /// Flags here are real bools, unlike the int switches of the scheme classes, while the
        /// dispatch and page settings are strings.
        /// </summary>
        private Boolean isKitchenPrint;
        private Boolean isPrintTotalDishBill;
        private Boolean isOneDishOneBill;
        private string isDishDispatch;
        /// <summary>
        /// Read by KitchenCharCount, which turns the string into a character width.
        /// </summary>
        private string kitchenPage;
        /// <summary>
        /// Four kitchen printer IP/port pairs sit in numbered fields rather than a collection.
        /// Ports are strings and are not parsed here.
        /// </summary>
        private string kitchenIP;
        private string kitchenPort;
        private string kitchenIP2;
        private string kitchenPort2;
        private string kitchenIP3;
        private string kitchenPort3;
        private string kitchenIP4;
        private string kitchenPort4;
        private string kitListIP;
        private string kitListPort;

        /// <summary>
        /// Leaves every bool false and every string null, so KitchenCharCount starts at 32.
        /// </summary>
        public KitchenReceipModel()
        { }

        //打印职责
        public Boolean IsKitchenPrint
        {
            get { return isKitchenPrint; }
            set { isKitchenPrint = value; }
        }
        public Boolean IsPrintTotalDishBill
        {
            get { return isPrintTotalDishBill; }
            set { isPrintTotalDishBill = value; }
        }
        public Boolean IsOneDishOneBill
        {
            get { return isOneDishOneBill; }
            set { isOneDishOneBill = value; }
        }
        /// <summary>
        /// A string despite the flag-style name; no values are interpreted in this class.
        /// </summary>
        public  string IsDishDispatch
        {
            get { return isDishDispatch; }
            set { isDishDispatch = value; }
        }
        public string KitchenPage
        {
            get { return kitchenPage; }
            set { kitchenPage = value; }
        }
        /// <summary>
        /// Read-only and computed. KitchenPage "1" gives 42, and anything else, including null, "0"
        /// or "2", gives 32. The string comparison is exact and ordinal, so " 1" or "01" also gives
        /// 32.
        /// </summary>
        public int KitchenCharCount
        {
            get
            {
                if (kitchenPage == "1")
                {
                    return 42;
                }
                else
                {
                    return 32;
                }
            }
        }
        
        //厨房打印机
        public string KitchenIP
        {
            get { return kitchenIP; }
            set { kitchenIP = value; }
        }
        public string KitchenPort
        {
            get { return kitchenPort; }
            set { kitchenPort = value; }
        }
        /// <summary>
        /// The second to fourth pairs are independent plain fields; an unset pair stays null, and
        /// nothing requires the pairs to be filled in order.
        /// </summary>
        public string KitchenIP2
        {
            get { return kitchenIP2; }
            set { kitchenIP2 = value; }
        }
        public string KitchenPort2
        {
            get { return kitchenPort2; }
            set { kitchenPort2 = value; }
        }
        public string KitchenIP3
        {
            get { return kitchenIP3; }
            set { kitchenIP3 = value; }
        }
        public string KitchenPort3
        {
            get { return kitchenPort3; }
            set { kitchenPort3 = value; }
        }
        public string KitchenIP4
        {
            get { return kitchenIP4; }
            set { kitchenIP4 = value; }
        }
        public string KitchenPort4
        {
            get { return kitchenPort4; }
            set { kitchenPort4 = value; }
        }

        //收银单打印机
        public string KitListIP
        {
            // The setter stores the IP as given; this pair is not checked against the kitchen
            // pairs, so the same address can appear in both.
            get { return kitListIP; }
            set { kitListIP = value; }

        }
        public string KitListPort
        {
            get { return kitListPort; }
            set { kitListPort = value; }
        }
    }
}
