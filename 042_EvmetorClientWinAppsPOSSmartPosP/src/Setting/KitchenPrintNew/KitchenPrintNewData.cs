/*
 * Holds the kitchen printing settings as one flat object. It has boolean switches, nine numbered
 * printer slots, a kitchen-list printer, a KitchenMoreModel and a list of KitPrintSchemesData
 * templates. Every property is a plain get/set over a backing field with no validation, and each
 * one carries a Description attribute with a string key. Slots 1 to 8 hold name, IP, port, paper
 * width and copy count. Slot 9 holds a driver and a model in place of IP and port. Ports, widths
 * and copy counts are kept as text.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket;
using System.Collections.Generic;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew
{
    /// <summary>
    /// Besides the field initialisers and an empty constructor it has no logic of its own. Every
    /// value here comes from whatever assigns the properties.
    /// </summary>
    public class KitchenPrintNewData : BaseData
    {
        /// <summary>
        /// All switches start false, so a fresh instance has kitchen printing off and every option
        /// disabled until stored values are assigned.
        /// </summary>
        private bool m_enable = false;
        /// <summary>
        /// Only slot 1 gets a default port, "9100". The ports of slots 2 to 8 and the kitchen-list
        /// port start null.
        /// </summary>
        private string m_kitchenPort1 = "9100";
        private bool m_isPrintTotalDishBill = false;
        private bool m_isOneDishOneBill = false;
        private bool m_isDishDispatch = false;
        private bool m_isPrintAmount = false;
        private bool m_isMergeSameItemKit = false;
        private bool m_isSameItemKit = false;
        private bool m_isChangeTableNotPrintItems = false;
        private bool m_isPrintWaitItems = false;
        private bool m_isOnlyUseIpPrinter = false;

        /// <summary>
        /// The rest of slot 1 starts null. Each slot is a separate set of fields rather than an
        /// array entry, so adding a slot means adding fields and properties by hand.
        /// </summary>
        private string m_kitchenPrinterName1;
        private string m_kitchenIP1;
        private string m_kitchenPaperWidth1;
        /// <summary>
        /// Copy counts are text, as are the widths; a reader that parses them has to handle null or
        /// non-numeric values itself.
        /// </summary>
        private string m_kitchenPrintQty1;

        private string m_kitchenPrinterName2;
        private string m_kitchenIP2;
        private string m_kitchenPort2;
        private string m_kitchenPaperWidth2;
        private string m_kitchenPrintQty2;

        private string m_kitchenPrinterName3;
        private string m_kitchenIP3;
        private string m_kitchenPort3;
        private string m_kitchenPaperWidth3;
        private string m_kitchenPrintQty3;

        private string m_kitchenPrinterName4;
        private string m_kitchenIP4;
        private string m_kitchenPort4;
        private string m_kitchenPaperWidth4;
        private string m_kitchenPrintQty4;

        private string m_kitchenPrinterName5;
        private string m_kitchenIP5;
        private string m_kitchenPort5;
        private string m_kitchenPaperWidth5;
        private string m_kitchenPrintQty5;

        private string m_kitchenPrinterName6;
        private string m_kitchenIP6;
        private string m_kitchenPort6;
        private string m_kitchenPaperWidth6;
        private string m_kitchenPrintQty6;

        private string m_kitchenPrinterName7;
        private string m_kitchenIP7;
        private string m_kitchenPort7;
        private string m_kitchenPaperWidth7;
        private string m_kitchenPrintQty7;

        private string m_kitchenPrinterName8;
        private string m_kitchenIP8;
        private string m_kitchenPort8;
        private string m_kitchenPaperWidth8;
        private string m_kitchenPrintQty8;

        private string m_kitchenPrinterName9;
        /// <summary>
        /// Slot 9 stores a driver and a model where the other slots store IP and port, and it has
        /// no port at all.
        /// </summary>
        private string m_kitchenDrive9;
        private string m_kitchenPrintModel9;
        private string m_kitchenPaperWidth9;
        private string m_kitchenPrintQty9;

        /// <summary>
        /// Apart from slot 1's port, this is the only string setting with a non-null default: the
        /// literal 厨房总单.
        /// </summary>
        private string m_kitListPrinterName = "厨房总单";
        private string m_kitListIP;
        private string m_kitListPort;
        private string m_kitListPaperWidth;
        private string m_kitListPrintQty;
        /// <summary>
        /// Unit text setting for the kitchen list; null until assigned.
        /// </summary>
        private string m_kitListPrintItemUnit;
        /// <summary>
        /// This and the scheme list start non-null, but their setters accept null. Readers of
        /// KitchenMoreModel or KitPrintSchemesDataList cannot count on a value being present.
        /// </summary>
        private KitchenMoreModel m_kitchenMoreModell = new KitchenMoreModel();
        private List<KitPrintSchemesData> m_kitPrintSchemesData = new List<KitPrintSchemesData>();
        /// <summary>
        /// Created in every constructor call through Encoding.GetEncoding. If the runtime has no
        /// GB2312 code page, GetEncoding throws, and so does construction.
        /// </summary>
        private Encoding m_encoding = Encoding.GetEncoding("GB2312");

        /// <summary>
        /// Leaves every field at its initialiser value.
        /// </summary>
        public KitchenPrintNewData() {}
        #region 属性
        /// <summary>
        /// 厨房打印开关
        /// </summary>
        [System.ComponentModel.Description("isKitchenPrint")]
        public bool Enable
        {
            // The Description key on this property is "isKitchenPrint", not the property's own
            // name.
            get { return m_enable; }
            set { m_enable = value; }
        }

        /// <summary>
        /// 是否打印厨房更改菜单
        /// </summary>
        [System.ComponentModel.Description("IsPrintTotalDishBill")]
        public bool IsPrintTotalDishBill
        {
            // A plain stored flag, false by default, with no logic attached in this class.
            get { return m_isPrintTotalDishBill; }
            set { m_isPrintTotalDishBill = value; }
        }

        /// <summary>
        /// 一菜一单
        /// </summary>
        [System.ComponentModel.Description("IsOneDishOneBill")]
        public bool IsOneDishOneBill
        {
            get { return m_isOneDishOneBill; }
            // Each of these switches is independent. The class does not enforce any combination,
            // such as one dish per bill together with merging the same items.
            set { m_isOneDishOneBill = value; }
        }


        /// <summary>
        /// 分单
        /// </summary>
        [System.ComponentModel.Description("IsDishDispatch")]
        public bool IsDishDispatch
        {
            get { return m_isDishDispatch; }
            set { m_isDishDispatch = value; }
        }


        /// <summary>
        /// 是否打印金额
        /// </summary>
        [System.ComponentModel.Description("IsPrintAmount")]
        public bool IsPrintAmount
        {
            get { return m_isPrintAmount; }
            set { m_isPrintAmount = value; }
        }

        /// <summary>
        /// 合并相同菜品
        /// </summary>
        [System.ComponentModel.Description("IsMergeSameItemKit")]
        public bool IsMergeSameItemKit
        {
            get { return m_isMergeSameItemKit; }
            set { m_isMergeSameItemKit = value; }
        }

        /// <summary>
        /// 相同菜品厨打
        /// </summary>
        [System.ComponentModel.Description("IsSameItemKit")]
        public bool IsSameItemKit
        {
            get { return m_isSameItemKit; }
            set { m_isSameItemKit = value; }
        }

        
        /// <summary>
        /// 打印等叫商品
        /// </summary>
        [System.ComponentModel.Description("IsPrintWaitItems")]
        public bool IsPrintWaitItems
        {
            get { return m_isPrintWaitItems; }
            set { m_isPrintWaitItems = value; }
        }
        /// <summary>
        /// 联台不打印为更改菜品（换桌）
        /// </summary>
        [System.ComponentModel.Description("IsChangeTableNotPrintItems")]
        public bool IsChangeTableNotPrintItems
        {
            get { return m_isChangeTableNotPrintItems; }
            set { m_isChangeTableNotPrintItems = value; }
        }


        /// <summary>
        /// 仅使用IP打印机
        /// </summary>
        [System.ComponentModel.Description("IsOnlyUseIpPrinter")]
        public bool IsOnlyUseIpPrinter
        {
            get { return m_isOnlyUseIpPrinter; }
            set { m_isOnlyUseIpPrinter = value; }
        }


        /// <summary>
        /// Carries an empty Description key, as KitPrintSchemesDataList and KitListPrinterName also
        /// do.
        /// </summary>
        [System.ComponentModel.Description("")]
        public KitchenMoreModel KitchenMoreModel
        {
            get { return m_kitchenMoreModell; }
            set { m_kitchenMoreModell = value; }
        }

        /// <summary>
        /// 所有模板
        /// </summary>
        [System.ComponentModel.Description("")]
        public List<KitPrintSchemesData> KitPrintSchemesDataList
        {
            get { return m_kitPrintSchemesData; }
            set { m_kitPrintSchemesData = value;}
        }       
    

        /// <summary>
        /// 厨房打印机名1
        /// </summary>
        [System.ComponentModel.Description("KitchenPrinterName1")]
        public string KitchenPrinterName1
        {
            // In slot 1 the name's Description key carries the digit, but the IP, port, paper
            // width and copy count keys do not. Slots 2 to 9 append the digit to every key.
            get { return m_kitchenPrinterName1; }
            set { m_kitchenPrinterName1 = value; }
        }

        /// <summary>
        /// 厨房打印机IP1
        /// </summary>
        [System.ComponentModel.Description("KitchenIP")]
        public string KitchenIP1
        {
            get { return m_kitchenIP1; }
            set { m_kitchenIP1 = value; }
        }

        /// <summary>
        /// 厨房打印机端口1
        /// </summary>
        [System.ComponentModel.Description("KitchenPort")]
        public string KitchenPort1
        {
            // Returns "9100" until a caller assigns another value, including null.
            get { return m_kitchenPort1; }
            set { m_kitchenPort1 = value; }
        }

        /// <summary>
        /// 厨房打印机纸宽1
        /// </summary>
        [System.ComponentModel.Description("KitchenPaperWidth")]
        public string KitchenPaperWidth1
        {
            // Paper width is kept as text; turning it into a number is left to whoever reads this
            // property.
            get { return m_kitchenPaperWidth1; }
            set { m_kitchenPaperWidth1 = value; }
        }

        /// <summary>
        /// 厨房打印机打印份数1
        /// </summary>
        [System.ComponentModel.Description("KitchenPrintQty")]
        public string KitchenPrintQty1
        {
            get { return m_kitchenPrintQty1; }
            set { m_kitchenPrintQty1 = value; }
        }

        /// <summary>
        /// 厨房打印机打印份数2
        /// </summary>
        [System.ComponentModel.Description("KitchenPrintQty2")]
        public string KitchenPrintQty2
        {
            get { return m_kitchenPrintQty2; }
            set { m_kitchenPrintQty2 = value; }
        }

        /// <summary>
        /// 厨房打印机名2
        /// </summary>
        [System.ComponentModel.Description("KitchenPrinterName2")]
        public string KitchenPrinterName2
        {
            get { return m_kitchenPrinterName2; }
            set { m_kitchenPrinterName2 = value; }
        }

        /// <summary>
        /// 厨房打印机IP2
        /// </summary>
        [System.ComponentModel.Description("KitchenIP2")]
        public string KitchenIP2
        {
            get { return m_kitchenIP2; }
            set { m_kitchenIP2 = value; }
        }

        /// <summary>
        /// 厨房打印机端口2
        /// </summary>
        [System.ComponentModel.Description("KitchenPort2")]
        public string KitchenPort2
        {
            // Unlike KitchenPort1, this port and every later one start null.
            get { return m_kitchenPort2; }
            set { m_kitchenPort2 = value; }
        }

        /// <summary>
        /// 厨房打印机纸宽2
        /// </summary>
        [System.ComponentModel.Description("KitchenPaperWidth2")]
        public string KitchenPaperWidth2
        {
            get { return m_kitchenPaperWidth2; }
            set { m_kitchenPaperWidth2 = value; }
        }

        /// <summary>
        /// 厨房打印机名3
        /// </summary>
        [System.ComponentModel.Description("KitchenPrinterName3")]
        public string KitchenPrinterName3
        {
            get { return m_kitchenPrinterName3; }
            set { m_kitchenPrinterName3 = value; }
        }

        /// <summary>
        /// 厨房打印机IP3
        /// </summary>
        [System.ComponentModel.Description("KitchenIP3")]
        public string KitchenIP3
        {
            get { return m_kitchenIP3; }
            set { m_kitchenIP3 = value; }
        }

        /// <summary>
        /// 厨房打印机端口3
        /// </summary>
        [System.ComponentModel.Description("KitchenPort3")]

        public string KitchenPort3
        {
            get { return m_kitchenPort3; }
            set { m_kitchenPort3 = value; }
        }

        /// <summary>
        /// 厨房打印机纸宽3
        /// </summary>
        [System.ComponentModel.Description("KitchenPaperWidth3")]
        public string KitchenPaperWidth3
        {
            get { return m_kitchenPaperWidth3; }
            set { m_kitchenPaperWidth3 = value; }
        }

        /// <summary>
        /// 厨房打印机打印份数3
        /// </summary>
        [System.ComponentModel.Description("KitchenPrintQty3")]
        public string KitchenPrintQty3
        {
            get { return m_kitchenPrintQty3; }
            set { m_kitchenPrintQty3 = value; }
        }
        /// <summary>
        /// 厨房打印机名4
        /// </summary>
        [System.ComponentModel.Description("KitchenPrinterName4")]
        public string KitchenPrinterName4
        {
            get { return m_kitchenPrinterName4; }
            set { m_kitchenPrinterName4 = value; }
        }

        /// <summary>
        /// 厨房打印机IP4
        /// </summary>
        [System.ComponentModel.Description("KitchenIP4")]
        public string KitchenIP4
        {
            get { return m_kitchenIP4; }
            set { m_kitchenIP4 = value; }
        }

        /// <summary>
        /// 厨房打印机端口4
        /// </summary>
        [System.ComponentModel.Description("KitchenPort4")]
        public string KitchenPort4
        {
            get { return m_kitchenPort4; }
            set { m_kitchenPort4 = value; }
        }

        /// <summary>
        /// 厨房打印机纸宽4
        /// </summary>
        [System.ComponentModel.Description("KitchenPaperWidth4")]
        public string KitchenPaperWidth4
        {
            get { return m_kitchenPaperWidth4; }
            set { m_kitchenPaperWidth4 = value; }
        }

        /// <summary>
        /// 厨房打印机打印份数4
        /// </summary>
        [System.ComponentModel.Description("KitchenPrintQty4")]
        public string KitchenPrintQty4
        {
            get { return m_kitchenPrintQty4; }
            set { m_kitchenPrintQty4 = value; }
        }

        /// <summary>
        /// 厨房打印机名5
        /// </summary>
        [System.ComponentModel.Description("KitchenPrinterName5")]
        public string KitchenPrinterName5
        {
            get { return m_kitchenPrinterName5; }
            set { m_kitchenPrinterName5 = value; }
        }

        /// <summary>
        /// 厨房打印机IP5
        /// </summary>
        [System.ComponentModel.Description("KitchenIP5")]
        public string KitchenIP5
        {
            get { return m_kitchenIP5; }
            set { m_kitchenIP5 = value; }
        }

        /// <summary>
        /// 厨房打印机端口5
        /// </summary>
        [System.ComponentModel.Description("KitchenPort5")]
        public string KitchenPort5
        {
            get { return m_kitchenPort5; }
            set { m_kitchenPort5 = value; }
        }

        /// <summary>
        /// 厨房打印机纸宽5
        /// </summary>
        [System.ComponentModel.Description("KitchenPaperWidth5")]
        public string KitchenPaperWidth5
        {
            get { return m_kitchenPaperWidth5; }
            set { m_kitchenPaperWidth5 = value; }
        }

        /// <summary>
        /// 厨房打印机打印份数5
        /// </summary>
        [System.ComponentModel.Description("KitchenPrintQty5")]
        public string KitchenPrintQty5
        {
            get { return m_kitchenPrintQty5; }
            set { m_kitchenPrintQty5 = value; }
        }

        /// <summary>
        /// 厨房打印机名6
        /// </summary>
        [System.ComponentModel.Description("KitchenPrinterName6")]
        public string KitchenPrinterName6
        {
            get { return m_kitchenPrinterName6; }
            set { m_kitchenPrinterName6 = value; }
        }

        /// <summary>
        /// 厨房打印机IP6
        /// </summary>
        [System.ComponentModel.Description("KitchenIP6")]
        public string KitchenIP6
        {
            get { return m_kitchenIP6; }
            set { m_kitchenIP6 = value; }
        }

        /// <summary>
        /// 厨房打印机端口6
        /// </summary>
        [System.ComponentModel.Description("KitchenPort6")]
        public string KitchenPort6
        {
            get { return m_kitchenPort6; }
            set { m_kitchenPort6 = value; }
        }

        /// <summary>
        /// 厨房打印机纸宽6
        /// </summary>
        [System.ComponentModel.Description("KitchenPaperWidth6")]
        public string KitchenPaperWidth6
        {
            get { return m_kitchenPaperWidth6; }
            set { m_kitchenPaperWidth6 = value; }
        }

        /// <summary>
        /// 厨房打印机打印份数6
        /// </summary>
        [System.ComponentModel.Description("KitchenPrintQty6")]
        public string KitchenPrintQty6
        {
            get { return m_kitchenPrintQty6; }
            set { m_kitchenPrintQty6 = value; }
        }

        /// <summary>
        /// 厨房打印机名7
        /// </summary>
        [System.ComponentModel.Description("KitchenPrinterName7")]
        public string KitchenPrinterName7
        {
            get { return m_kitchenPrinterName7; }
            set { m_kitchenPrinterName7 = value; }
        }

        /// <summary>
        /// 厨房打印机IP7
        /// </summary>
        [System.ComponentModel.Description("KitchenIP7")]
        public string KitchenIP7
        {
            get { return m_kitchenIP7; }
            set { m_kitchenIP7 = value; }
        }

        /// <summary>
        /// 厨房打印机端口7
        /// </summary>
        [System.ComponentModel.Description("KitchenPort7")]
        public string KitchenPort7
        {
            get { return m_kitchenPort7; }
            set { m_kitchenPort7 = value; }
        }

        /// <summary>
        /// 厨房打印机纸宽7
        /// </summary>
        [System.ComponentModel.Description("KitchenPaperWidth7")]
        public string KitchenPaperWidth7
        {
            get { return m_kitchenPaperWidth7; }
            set { m_kitchenPaperWidth7 = value; }
        }

        /// <summary>
        /// 厨房打印机打印份数7
        /// </summary>
        [System.ComponentModel.Description("KitchenPrintQty7")]
        public string KitchenPrintQty7
        {
            get { return m_kitchenPrintQty7; }
            set { m_kitchenPrintQty7 = value; }
        }

        /// <summary>
        /// 厨房打印机名8
        /// </summary>
        [System.ComponentModel.Description("KitchenPrinterName8")]
        public string KitchenPrinterName8
        {
            get { return m_kitchenPrinterName8; }
            set { m_kitchenPrinterName8 = value; }
        }

        /// <summary>
        /// 厨房打印机IP8
        /// </summary>
        [System.ComponentModel.Description("KitchenIP8")]
        public string KitchenIP8
        {
            get { return m_kitchenIP8; }
            set { m_kitchenIP8 = value; }
        }

        /// <summary>
        /// 厨房打印机端口8
        /// </summary>
        [System.ComponentModel.Description("KitchenPort8")]
        public string KitchenPort8
        {
            get { return m_kitchenPort8; }
            set { m_kitchenPort8 = value; }
        }

        /// <summary>
        /// 厨房打印机纸宽8
        /// </summary>
        [System.ComponentModel.Description("KitchenPaperWidth8")]
        public string KitchenPaperWidth8
        {
            get { return m_kitchenPaperWidth8; }
            set { m_kitchenPaperWidth8 = value; }
        }

        /// <summary>
        /// 厨房打印机打印份数8
        /// </summary>
        [System.ComponentModel.Description("KitchenPrintQty8")]
        public string KitchenPrintQty8
        {
            get { return m_kitchenPrintQty8; }
            set { m_kitchenPrintQty8 = value; }
        }

        /// <summary>
        /// 厨房打印机名9
        /// </summary>
        [System.ComponentModel.Description("KitchenPrinterName9")]
        public string KitchenPrinterName9
        {
            get { return m_kitchenPrinterName9; }
            set { m_kitchenPrinterName9 = value; }
        }

        /// <summary>
        /// 厨房打印机驱动9
        /// </summary>
        [System.ComponentModel.Description("KitchenDrive9")]
        public string KitchenDrive9
        {
            // Driver name for slot 9. This slot has no IP or port, so code treating all nine slots
            // alike must branch here.
            get { return m_kitchenDrive9; }
            set { m_kitchenDrive9 = value; }
        }

        /// <summary>
        /// 厨房打印机型号9
        /// </summary>
        [System.ComponentModel.Description("KitchenPrintModel9")]
        public string KitchenPrintModel9
        {
            // Model text for slot 9; null until assigned, like every slot-9 field.
            get { return m_kitchenPrintModel9; }
            set { m_kitchenPrintModel9 = value; }
        }

        /// <summary>
        /// 厨房打印机纸宽9
        /// </summary>
        [System.ComponentModel.Description("KitchenPaperWidth9")]
        public string KitchenPaperWidth9
        {
            get { return m_kitchenPaperWidth9; }
            set { m_kitchenPaperWidth9 = value; }
        }

        /// <summary>
        /// 厨房打印机打印份数9
        /// </summary>
        [System.ComponentModel.Description("KitchenPrintQty9")]
        public string KitchenPrintQty9
        {
            get { return m_kitchenPrintQty9; }
            set { m_kitchenPrintQty9 = value; }
        }
        /// <summary>
        /// 厨房总单打印机名称
        /// </summary>
        [System.ComponentModel.Description("")]
        public string KitListPrinterName
        {
            // Returns 厨房总单 until a caller assigns another name.
            get { return m_kitListPrinterName; }
            set { m_kitListPrinterName = value; }
        }

        /// <summary>
        /// 厨房总单打印机ip
        /// </summary>
        [System.ComponentModel.Description("KitListPrinterName")]
        public string KitListIP
        {
            // The kitchen-list IP and port both start null; the list printer gets no default port
            // the way slot 1 does.
            get { return m_kitListIP; }
            set { m_kitListIP = value; }
        }

        /// <summary>
        /// 厨房总单打印机端口Port
        /// </summary>
        [System.ComponentModel.Description("KitListIP")]
        public string KitListPort
        {
            get { return m_kitListPort; }
            set { m_kitListPort = value; }
        }

        /// <summary>
        /// 厨房总单打印机纸宽
        /// </summary>
        [System.ComponentModel.Description("KitListPort")]
        public string KitListPaperWidth
        {
            get { return m_kitListPaperWidth; }
            set { m_kitListPaperWidth = value; }
        }

        /// <summary>
        /// 厨房总单打印机打印份数KitListPrintQty
        /// </summary>
        [System.ComponentModel.Description("KitListPaperWidth")]
        public string KitListPrintQty
        {
            // Copy count for the kitchen list is text and starts null, like the per-slot counts.
            get { return m_kitListPrintQty; }
            set { m_kitListPrintQty = value; }
        }

        /// <summary>
        /// Plain text setting for the kitchen list's item unit, null until assigned.
        /// </summary>
        [System.ComponentModel.Description("KitListPrintQty")]
        public string KitListPrintItemUnit
        {
            get { return m_kitListPrintItemUnit; }
            set { m_kitListPrintItemUnit = value; }
        }

        #endregion
    }
}
