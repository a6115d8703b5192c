namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print
{
    using Microsoft.Common;
    using Evmetor.Client.WinApps.POS.Common;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
    using System.Collections.Generic;

    /// <summary>
    /// 合计单打印设置: the receipt settings of the total-order printer, stored under the receipt
    /// keys with the "TO_" prefix (036 SQLiteCreateDb), plus its end font and bold flags.
    /// </summary>
    public class PrintTotalTicketProxy : PrintTicketProxy
    {
        private const string Prefix = "TO_";

        public PrintTotalTicketProxy() : base("Kitchen")
        {
            this.GetReceip();
        }

        public bool IsBoldHeader { get; set; }

        public bool IsBoldGrade { get; set; }

        public bool IsBoldContent { get; set; }

        public bool IsBoldRemark { get; set; }

        public bool IsBoldSuffix { get; set; }

        /// <summary>
        /// Reads the "TO_" keys and fills the models through the receipt readers.
        /// </summary>
        public new void GetReceip()
        {
            string[] keys = {
                "PrinterDriverName", "UsePrinter", "PrinterOpened", "IsMergeSameItem", "PrinterTcpPort", "PrinterTcpIP",
                "PrinterLptPort", "PrinterSize", "PrinterSerialPort", "PrinterBaudRate", "PrinterParity", "PrinterByteSize", "PrinterStopBits",
                "ReceiptTitleFont", "ReceiptCardNoFonts", "ReceiptMemoFont", "ReceiptContentFont", "ReceiptEndFont", "TotalPrinterNoteCount", "WinPrintType", "PrinterNoteSleep",
                "BillFootLine", "BillFootPicPath", "BillFootCustomNote", "BillFootCustomNoteEx",
                "xp_item_len", "xp_qty_len", "xp_cnt_len", "xp_prc_len", "xp_info_len", "xp_payway_len", "xp_pay_len", "xp_prt_len", "xp_specialamount_len",
                "xp_prt_op_new", "xp_prt_enableNew", "BillTitle", "PrintHeadDblWidth", "BillHeadLine", "BillHeadCustomNote", "BillHeadCustomNoteEx", "BillHeadPicPath",
                "xp_prt_op_base_more", "IsBoldHeader", "IsBoldGrade", "IsBoldContent", "IsBoldRemark", "IsBoldSuffix" };
            SystemParmQuery qry = new SystemParmQuery();
            qry.KeyIds = Prefix + string.Join("," + Prefix, keys);
            qry.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            SQLResult<Dictionary<string, string>> sret = new SQLiteSystemParmProxy().Select(qry);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (sret.Data != null)
            {
                foreach (KeyValuePair<string, string> pair in sret.Data)
                {
                    dic[pair.Key.StartsWith(Prefix) ? pair.Key.Substring(Prefix.Length) : pair.Key] = pair.Value;
                }
            }
            this.GetPrintMianData(dic);
            this.GetReceiptFootViewModel(dic);
            this.GetReceiptDetailViewModel(dic);
            this.GetReceiptDetailViewModelNew(dic);
            this.GetReceiptHeadViewModel(dic);
            this.GetReceiptBaseMoreViewModel(dic);
            string value;
            this.IsBoldHeader = dic.TryGetValue("IsBoldHeader", out value) && value == "Y";
            this.IsBoldGrade = dic.TryGetValue("IsBoldGrade", out value) && value == "Y";
            this.IsBoldContent = dic.TryGetValue("IsBoldContent", out value) && value == "Y";
            this.IsBoldRemark = dic.TryGetValue("IsBoldRemark", out value) && value == "Y";
            this.IsBoldSuffix = dic.TryGetValue("IsBoldSuffix", out value) && value == "Y";
        }
    }
}
