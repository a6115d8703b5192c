/*
 * Exposes kitchen printer settings as string properties. Each one reads and writes a named system
 * parameter by key. The properties cover the copy count for printer two and the name, connection,
 * paper width and copy count for printers three to nine, plus the combined kitchen list printer.
 * Every getter queries the parameter proxy again on each access and passes a fixed default with
 * the key, so nothing is cached between reads. The combined list settings read through TryGetValue
 * with Npgsysparm, and on write they mirror into that store only after SetValue reports success.
 * The last four properties keep print job state in plain fields and never touch the parameter
 * store.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    public partial class KitchenPrintProxy
    {
        /// <summary>
        /// Copy count for printer two, held as text such as "1" rather than an int, so any caller
        /// that needs a number must parse it.
        /// </summary>
        public string KitchenPrintQty2
        {
            get
            {
                // The getter overwrites the backing field on every read, so the field always
                // matches what the store last returned, not what was last assigned.
                _kitchenPrintQty2 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrintQty2", "1");
                return _kitchenPrintQty2;
            }
            set
            {
                // On a null assignment the field keeps null while the store receives an empty
                // string, so the field and the store disagree until the next get reads the empty
                // string back into the field.
                _kitchenPrintQty2 = value;
                SystemParmProxy.SetValue("KitchenPrintQty2", value ?? "");
            }
        }

        //----------三打印机
        public string KitchenPrinterName3
        {
            get
            {
                // The printer name has no backing field and exists only in the parameter store;
                // its default is the Chinese label for printer three.
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrinterName3", "打印机三");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName3", value ?? "");
            }
        }

        /// <summary>
        /// The address defaults to an empty string, so a printer with no configured address reads
        /// back as "" rather than null.
        /// </summary>
        public string KitchenIP3
        {
            get
            {
                _kitchenIP3 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenIP3", "");
                return _kitchenIP3;
            }
            set
            {
                _kitchenIP3 = value;
                SystemParmProxy.SetValue("KitchenIP3", value ?? "");
            }
        }

        public string KitchenPort3
        {
            get
            {
                // The port is kept as text with default "9100", and no check is made that an
                // assigned value is numeric or in port range.
                _kitchenPort3 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPort3", "9100");
                return _kitchenPort3;
            }
            set
            {
                _kitchenPort3 = value;
                SystemParmProxy.SetValue("KitchenPort3", value ?? "");
            }
        }

        public string KitchenPaperWidth3
        {
            get
            {
                // Paper width is a label that includes its unit, for example "58mm", so it is
                // matched as a string rather than read as a number of millimetres.
                _kitchenPaperWidth3 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPaperWidth3", "58mm");
                return _kitchenPaperWidth3;
            }
            set
            {
                _kitchenPaperWidth3 = value;
                SystemParmProxy.SetValue("KitchenPaperWidth3", value ?? "");
            }
        }

        public string KitchenPrintQty3
        {
            get
            {
                // The copy count for printer three follows the same pattern as printer two: it is
                // read into its field with default "1" and written as text.
                _kitchenPrintQty3 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrintQty3", "1");
                return _kitchenPrintQty3;
            }
            set
            {
                _kitchenPrintQty3 = value;
                SystemParmProxy.SetValue("KitchenPrintQty3", value ?? "");
            }
        }

        //----------四打印机
        public string KitchenPrinterName4
        {
            get
            {
                // Printer four repeats printer three's key pattern with the digit 4, so renaming a
                // key here must match whatever reads the same parameter elsewhere.
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrinterName4", "打印机四");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName4", value ?? "");
            }
        }

        public string KitchenIP4
        {
            get
            {
                // The address for printer four is cached in its own field on each read, unlike the
                // addresses of printers five to eight.
                _kitchenIP4 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenIP4", "");
                return _kitchenIP4;
            }
            set
            {
                _kitchenIP4 = value;
                SystemParmProxy.SetValue("KitchenIP4", value ?? "");
            }
        }

        public string KitchenPort4
        {
            get
            {
                // The port for printer four defaults to "9100" and is copied into its field on
                // every read.
                _kitchenPort4 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPort4", "9100");
                return _kitchenPort4;
            }
            set
            {
                _kitchenPort4 = value;
                SystemParmProxy.SetValue("KitchenPort4", value ?? "");
            }
        }

        public string KitchenPaperWidth4
        {
            get
            {
                // The paper width for printer four is refreshed into its backing field on every
                // read.
                _kitchenPaperWidth4 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPaperWidth4", "58mm");
                return _kitchenPaperWidth4;
            }
            set
            {
                _kitchenPaperWidth4 = value;
                SystemParmProxy.SetValue("KitchenPaperWidth4", value ?? "");
            }
        }

        public string KitchenPrintQty4
        {
            get
            {
                // The copy count for printer four is read with default "1" and mirrored into its
                // field.
                _kitchenPrintQty4 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrintQty4", "1");
                return _kitchenPrintQty4;
            }
            set
            {
                _kitchenPrintQty4 = value;
                SystemParmProxy.SetValue("KitchenPrintQty4", value ?? "");
            }
        }

        //----------五打印机

        public string KitchenPrinterName5
        {
            get
            {
                // From printer five onward the name, address and port have no backing fields; only
                // paper width and copy count still keep a field copy.
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrinterName5", "打印机五");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName5", value ?? "");
            }
        }

        public string KitchenIP5
        {
            get
            {
                // The address is returned straight from the store without being stored in a field,
                // so repeated reads hit the proxy each time.
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenIP5", "");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenIP5", value ?? "");
            }
        }

        public string KitchenPort5
        {
            get
            {
                // The port is returned straight from the store with default "9100"; no field copy
                // is kept.
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPort5", "9100");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPort5", value ?? "");
            }
        }

        public string KitchenPaperWidth5
        {
            get
            {
                // Paper width is still mirrored into a field for printer five, even though its
                // address and port are not.
                _kitchenPaperWidth5 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPaperWidth5", "58mm");
                return _kitchenPaperWidth5;
            }
            set
            {
                _kitchenPaperWidth5 = value;
                SystemParmProxy.SetValue("KitchenPaperWidth5", value ?? "");
            }
        }

        public string KitchenPrintQty5
        {
            get
            {
                // The copy count for printer five is read with default "1" and cached in its field
                // on each get.
                _kitchenPrintQty5 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrintQty5", "1");
                return _kitchenPrintQty5;
            }
            set
            {
                _kitchenPrintQty5 = value;
                SystemParmProxy.SetValue("KitchenPrintQty5", value ?? "");
            }
        }
        //----------六打印机

        public string KitchenPrinterName6
        {
            get
            {
                // The name for printer six defaults to the Chinese label for printer six and is
                // kept only in the store.
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrinterName6", "打印机六");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName6", value ?? "");
            }
        }

        public string KitchenIP6
        {
            get
            {
                // The address for printer six reads and writes the store directly, like printer
                // five.
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenIP6", "");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenIP6", value ?? "");
            }
        }

        public string KitchenPort6
        {
            get
            {
                // The port for printer six defaults to "9100", with no field copy.
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPort6", "9100");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPort6", value ?? "");
            }
        }

        public string KitchenPaperWidth6
        {
            get
            {
                // The paper width for printer six is refreshed into its field on each read.
                _kitchenPaperWidth6 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPaperWidth6", "58mm");
                return _kitchenPaperWidth6;
            }
            set
            {
                _kitchenPaperWidth6 = value;
                SystemParmProxy.SetValue("KitchenPaperWidth6", value ?? "");
            }
        }

        public string KitchenPrintQty6
        {
            get
            {
                // The copy count for printer six follows the same pattern as printers two to five.
                _kitchenPrintQty6 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrintQty6", "1");
                return _kitchenPrintQty6;
            }
            set
            {
                _kitchenPrintQty6 = value;
                SystemParmProxy.SetValue("KitchenPrintQty6", value ?? "");
            }
        }
        //----------七打印机

        public string KitchenPrinterName7
        {
            get
            {
                // The name for printer seven is kept only in the store, with the Chinese label for
                // seven as its default.
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrinterName7", "打印机七");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName7", value ?? "");
            }
        }

        public string KitchenIP7
        {
            get
            {
                // The address for printer seven has no field; an unset address reads as an empty
                // string.
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenIP7", "");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenIP7", value ?? "");
            }
        }

        public string KitchenPort7
        {
            get
            {
                // The port for printer seven is text with default "9100".
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPort7", "9100");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPort7", value ?? "");
            }
        }

        public string KitchenPaperWidth7
        {
            get
            {
                // The paper width for printer seven defaults to "58mm" and is mirrored into its
                // field.
                _kitchenPaperWidth7 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPaperWidth7", "58mm");
                return _kitchenPaperWidth7;
            }
            set
            {
                _kitchenPaperWidth7 = value;
                SystemParmProxy.SetValue("KitchenPaperWidth7", value ?? "");
            }
        }

        public string KitchenPrintQty7
        {
            get
            {
                // The copy count for printer seven defaults to "1".
                _kitchenPrintQty7 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrintQty7", "1");
                return _kitchenPrintQty7;
            }
            set
            {
                _kitchenPrintQty7 = value;
                SystemParmProxy.SetValue("KitchenPrintQty7", value ?? "");
            }
        }
        //----------八打印机

        public string KitchenPrinterName8
        {
            get
            {
                // The name for printer eight defaults to the Chinese label for eight.
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrinterName8", "打印机八");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName8", value ?? "");
            }
        }

        public string KitchenIP8
        {
            get
            {
                // The address for printer eight goes straight to and from the store.
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenIP8", "");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenIP8", value ?? "");
            }
        }

        public string KitchenPort8
        {
            get
            {
                // The port for printer eight defaults to "9100".
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPort8", "9100");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPort8", value ?? "");
            }
        }

        public string KitchenPaperWidth8
        {
            get
            {
                // The paper width for printer eight is read into its field on each get.
                _kitchenPaperWidth8 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPaperWidth8", "58mm");
                return _kitchenPaperWidth8;
            }
            set
            {
                _kitchenPaperWidth8 = value;
                SystemParmProxy.SetValue("KitchenPaperWidth8", value ?? "");
            }
        }

        public string KitchenPrintQty8
        {
            get
            {
                // The copy count for printer eight is cached in its field and stored as text.
                _kitchenPrintQty8 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrintQty8", "1");
                return _kitchenPrintQty8;
            }
            set
            {
                _kitchenPrintQty8 = value;
                SystemParmProxy.SetValue("KitchenPrintQty8", value ?? "");
            }
        }

        //----------九打印机

        public string KitchenPrinterName9
        {
            get
            {
                // Printer nine has a name like the others but no address or port properties; it is
                // configured through the drive and model settings below.
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrinterName9", "打印机九");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName9", value ?? "");
            }
        }

        /// <summary>
        /// The drive for printer nine defaults to an empty string, so an unconfigured drive reads
        /// as "" and not null.
        /// </summary>
        public string KitchenDrive9
        {
            get
            {
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitchenDrive9", "");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenDrive9", value ?? "");
            }
        }

        public string KitchenPrintModel9
        {
            get
            {
                // The print model for printer nine is a code stored as text with default "0", and
                // it is refreshed into its field on each read.
                _kitchenPrintModel9 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrintModel9", "0");
                return _kitchenPrintModel9;
            }
            set
            {
                _kitchenPrintModel9 = value;
                SystemParmProxy.SetValue("KitchenPrintModel9", value ?? "");
            }
        }

        public string KitchenPaperWidth9
        {
            get
            {
                // The paper width for printer nine defaults to "58mm" like the networked printers.
                _kitchenPaperWidth9 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPaperWidth9", "58mm");
                return _kitchenPaperWidth9;
            }
            set
            {
                _kitchenPaperWidth9 = value;
                SystemParmProxy.SetValue("KitchenPaperWidth9", value ?? "");
            }
        }

        public string KitchenPrintQty9
        {
            get
            {
                // The copy count for printer nine defaults to "1".
                _kitchenPrintQty9 = Proxy.SystemParm.SystemParmProxy.GetValue("KitchenPrintQty9", "1");
                return _kitchenPrintQty9;
            }
            set
            {
                _kitchenPrintQty9 = value;
                SystemParmProxy.SetValue("KitchenPrintQty9", value ?? "");
            }
        }

        //----------厨打总单

        public string KitListPrinterName
        {
            get
            {
                // Unlike the other combined list settings, the name uses only GetValue and
                // SetValue and is not mirrored into Npgsysparm.
                return Proxy.SystemParm.SystemParmProxy.GetValue("KitListPrinterName", "厨打总单");
            }
            set
            {
                SystemParmProxy.SetValue("KitListPrinterName", value ?? "");
            }
        }

        public string KitListIP
        {
            get
            {
                // The getter reads through TryGetValue with the Npgsysparm selector, the same
                // selector the setter uses for its second write, and falls back to an empty
                // string.
                _kitListIP = Proxy.SystemParm.SystemParmProxy.TryGetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "KitListIP", "");
                return _kitListIP;
            }
            set
            {
                _kitListIP = value;
                // The mirror write runs only when SetValue returns true, so a failed primary write
                // leaves Npgsysparm untouched. The backing field, though, already holds the new
                // value until the next get rereads it.
                if (SystemParmProxy.SetValue("KitListIP", value ?? ""))
                {
                    SystemParmProxy.TrySetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "KitListIP", value ?? "");
                }
            }
        }

        public string KitListPort
        {
            get
            {
                // The combined list port is read from Npgsysparm with default "9100".
                _kitListPort = Proxy.SystemParm.SystemParmProxy.TryGetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "KitListPort", "9100");
                return _kitListPort;
            }
            set
            {
                _kitListPort = value;
                if (SystemParmProxy.SetValue("KitListPort", value ?? ""))
                {
                    // If SetValue succeeds but TrySetValue does not, the two stores can hold
                    // different ports, and this getter reports the Npgsysparm one.
                    SystemParmProxy.TrySetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "KitListPort", value ?? "");
                }
            }
        }

        public string KitListPaperWidth
        {
            get
            {
                // The combined list paper width is read from Npgsysparm and defaults to "58mm".
                _kitListPaperWidth = Proxy.SystemParm.SystemParmProxy.TryGetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "KitListPaperWidth", "58mm");
                return _kitListPaperWidth;
            }
            set
            {
                _kitListPaperWidth = value;
                if (SystemParmProxy.SetValue("KitListPaperWidth", value ?? ""))
                {
                    SystemParmProxy.TrySetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "KitListPaperWidth", value ?? "");
                }
            }
        }

        public string KitListPrintQty
        {
            get
            {
                // The combined list copy count is read from Npgsysparm with default "1".
                _kitListPrintQty = Proxy.SystemParm.SystemParmProxy.TryGetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "KitListPrintQty", "1");
                return _kitListPrintQty;
            }
            set
            {
                _kitListPrintQty = value;
                if (SystemParmProxy.SetValue("KitListPrintQty", value ?? ""))
                {
                    SystemParmProxy.TrySetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "KitListPrintQty", value ?? "");
                }
            }
        }

        public string KitListPrintItemUnit
        {
            get
            {
                _kitListPrintItemUnit = Proxy.SystemParm.SystemParmProxy.TryGetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "KitListPrintItemUnit", "1");
                return _kitListPrintItemUnit;
            }
            set
            {
                _kitListPrintItemUnit = value;
                // A null assignment here writes "0" to both stores instead of the empty string
                // used by the address, port, width and count setters.
                if (SystemParmProxy.SetValue("KitListPrintItemUnit", value ?? "0"))
                {
                    SystemParmProxy.TrySetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "KitListPrintItemUnit", value ?? "0");
                }
            }
        }

        public string KitListClassPrint
        {
            get
            {
                // The class print flag is kept as the text "0" or another code. It defaults to "0"
                // on read and also becomes "0" when null is assigned.
                _kitListClassPrint = Proxy.SystemParm.SystemParmProxy.TryGetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "KitListClassPrint", "0");
                return _kitListClassPrint;
            }
            set
            {
                _kitListClassPrint = value;
                if (SystemParmProxy.SetValue("KitListClassPrint", value ?? "0"))
                {
                    SystemParmProxy.TrySetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "KitListClassPrint", value ?? "0");
                }
            }
        }

        public string KitListClassOrderPrint
        {
            get
            {
                // The class order flag uses the same read default, null substitution and
                // conditional mirroring as the class print flag.
                _kitListClassOrderPrint = Proxy.SystemParm.SystemParmProxy.TryGetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "KitListClassOrderPrint", "0");
                return _kitListClassOrderPrint;
            }
            set
            {
                _kitListClassOrderPrint = value;
                if (SystemParmProxy.SetValue("KitListClassOrderPrint", value ?? "0"))
                {
                    SystemParmProxy.TrySetValue(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SystemParmProxy.Npgsysparm, "KitListClassOrderPrint", value ?? "0");
                }
            }
        }


        //是否是打印预览
        public bool IsPrintPreView
        {
            // This is a plain field-backed flag; nothing here persists it, so its value lives only
            // as long as this proxy instance.
            get { return m_isPrintPreView; }
            set { m_isPrintPreView = value; }
        }

        //是否是打印测试
        public bool IsPrintTest
        {
            // This flag is held in memory only, like the preview flag, and is independent of any
            // stored setting.
            get { return m_isPrintTest; }
            set { m_isPrintTest = value; }
        }

        /// <summary>
        /// The template identifier is kept only in a field; no parameter key is read or written for
        /// it.
        /// </summary>
        public int PrintTemplateId
        {
            get { return m_printTemplateId; }
            set { m_printTemplateId = value; }
        }

        
        //厨房小票数据
        public PrintContentData PrintContentData
        {
            // The kitchen ticket content is held in a field and passed through as assigned, with
            // no store access.
            get { return m_printContentData; }
            set { m_printContentData = value; }
        }


    }
}
