/*
 * Holds two stateless helpers for printable sheet templates. ReturnDefFileName maps a sheet type
 * to its default template name. SupplementNewCol edits an existing template file so that it
 * declares columns and parameters that newer data carries. Nothing in the class keeps state, and
 * the two methods do not call each other.
 */
using System;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Template
{
   public class ImportPrintForm
    {
        /// <summary>
        /// Each listed sheet type maps to a name spelled the same as its enum member. For example,
        /// SheetPI gives "SheetPI" and SheetQB gives "SheetQB". NONE, and any type without a case,
        /// gives an empty string.
        /// </summary>
        public static string ReturnDefFileName(PrintSheetTypeEnum sheetType)
        {
            string fileName = string.Empty;
            switch (sheetType)
            {
                // NONE returns at once and skips the shared return at the end. Both routes give
                // the same empty string.
                case PrintSheetTypeEnum.NONE:
                    return fileName;
                case PrintSheetTypeEnum.SheetPx:
                    fileName = "SheetPx";
                    break;
                case PrintSheetTypeEnum.SaleOrderSheet:
                    fileName = "SaleOrderSheet";
                    break;
                case PrintSheetTypeEnum.SheetSO:
                    fileName = "SheetSO";
                    break;
                case PrintSheetTypeEnum.SheetRI:
                    fileName = "SheetRI";
                    break;
                case PrintSheetTypeEnum.PurOrderSheet:
                // These three types share one case label, and the if checks inside it pick each
                // name. The result matches what separate cases would give.
                case PrintSheetTypeEnum.SheetPI:
                case PrintSheetTypeEnum.SheetRO:
                    if (sheetType == PrintSheetTypeEnum.PurOrderSheet)
                        fileName = "PurOrderSheet";
                    if (sheetType == PrintSheetTypeEnum.SheetPI)
                        fileName = "SheetPI";
                    if (sheetType == PrintSheetTypeEnum.SheetRO)
                        fileName = "SheetRO";
                    break;
                case PrintSheetTypeEnum.SheetCR:
                    fileName = "SheetCR";
                    break;
                case PrintSheetTypeEnum.SheetOO:
                    fileName = "SheetOO";
                    break;
                case PrintSheetTypeEnum.PcPriceSheet:
                    fileName = "PcPriceSheet";
                    break;
                case PrintSheetTypeEnum.ChangerPriceSheet:
                    fileName = "ChangerPriceSheet";
                    break;
                case PrintSheetTypeEnum.SheetPD:
                    fileName = "SheetPD";
                    break;
                case PrintSheetTypeEnum.SaleOutResultSheet:
                    fileName = "SaleOutResultSheet";
                    break;
                case PrintSheetTypeEnum.CusSupCostSheet:
                    fileName = "CusSupCostSheet";
                    break;
                case PrintSheetTypeEnum.PaymentSheet:
                    fileName = "PaymentSheet";
                    break;
                case PrintSheetTypeEnum.RecPaySheet:
                    fileName = "RecPaySheet";
                    break;
                case PrintSheetTypeEnum.SheetAP:
                    fileName = "SheetAP";
                    break;
                case PrintSheetTypeEnum.SheetDY:
                    fileName = "SheetDY";
                    break;
                case PrintSheetTypeEnum.SheetDO:
                    fileName = "SheetDO";
                    break;
                case PrintSheetTypeEnum.SheetDI:
                    fileName = "SheetDI";
                    break;
                case PrintSheetTypeEnum.SheetMD:
                    fileName = "SheetMD";
                    break;
                case PrintSheetTypeEnum.SheetCH:
                    fileName = "SheetCH";
                    break;
                case PrintSheetTypeEnum.SheetJK:
                    fileName = "SheetJK";
                    break;
                case PrintSheetTypeEnum.SheetYP:
                    fileName = "SheetYP";
                    break;
                case PrintSheetTypeEnum.SheetPosTmpl:
                    fileName = "SheetPosTmpl";
                    break;
                    case PrintSheetTypeEnum.SheetRP:
                    fileName = "SheetRP";
                    break;
                    case PrintSheetTypeEnum.SheetBO:
                    fileName = "SheetBO";
                    break;
                    case PrintSheetTypeEnum.SheetIO:
                    fileName = "SheetIO";
                    break;
                    case PrintSheetTypeEnum.SheetQS:
                    fileName = "SheetQS";
                    break;
                    case PrintSheetTypeEnum.SheetQB:
                    fileName = "SheetQB";
                    break;
            }
            return fileName;
      }

        /// <summary>
        /// Changes the file at filePath in place. Sheet types with no branch below leave the file
        /// untouched. Only the SheetAP/SheetDY branch and the SheetPI/SheetRO branch can both match
        /// the same type, and since those conditions never overlap, at most one branch runs per
        /// call.
        /// </summary>
        public static void SupplementNewCol(PrintSheetTypeEnum sheetType, string filePath)
        {
            //在线打印模板修复
            //应付对账单，调拨单
            if (sheetType == PrintSheetTypeEnum.SheetAP || sheetType == PrintSheetTypeEnum.SheetDY)
            {
                // For these types the namespace fix runs before any field is added, so the field
                // updates work on the corrected file.
                RdlUtil.FixRdlXmlNamespace(filePath);
                // Arguments give the section, the data set, the column name and a CLR type name.
                // Entries under Fields always use full names such as System.Decimal.
                RdlUtil.UpDateClientLocalXml2(filePath, "Fields", "Data", "stock_qty", "System.Decimal");
            }
            //零售单
            if (sheetType == PrintSheetTypeEnum.SheetSO)
            {
                RdlUtil.FixRdlXmlNamespace(filePath);
                // The retail sheet gets three columns of different types: a decimal amount, a
                // string size and a date.
                RdlUtil.UpDateClientLocalXml2(filePath, "Fields", "Data", "send_amt", "System.Decimal");
                RdlUtil.UpDateClientLocalXml2(filePath, "Fields", "Data", "item_size", "System.String");
                RdlUtil.UpDateClientLocalXml2(filePath, "Fields", "Data", "produce_date", "System.DateTime");
            }
            //采购入库单/采购退货单
            if (sheetType == PrintSheetTypeEnum.SheetPI || sheetType == PrintSheetTypeEnum.SheetRO)
            {
                RdlUtil.FixRdlXmlNamespace(filePath);
                RdlUtil.UpDateClientLocalXml2(filePath, "Fields", "Data", "sale_price", "System.Decimal");
                RdlUtil.UpDateClientLocalXml2(filePath, "Fields", "Data", "sale_money", "System.Decimal");
            }
            //会员单据
            if (sheetType == PrintSheetTypeEnum.SheetMD)
            {
                // The member sheet gets one decimal column, sub_amt.
                RdlUtil.FixRdlXmlNamespace(filePath);
                RdlUtil.UpDateClientLocalXml2(filePath, "Fields", "Data", "sub_amt", "System.Decimal");
            }

            //POS前台零售小票
            if (sheetType == PrintSheetTypeEnum.SheetPosTmpl)
            {
                // The POS receipt template skips the namespace fix. Its additions go under
                // ReportParameters, which use short type names such as Float and String. Only
                // discount_rate goes under Fields.
                RdlUtil.UpDateClientLocalXml2(filePath, "ReportParameters", "Data", "value_card_balance", "Float");
                RdlUtil.UpDateClientLocalXml2(filePath, "ReportParameters", "Data", "vip_cur_point", "Float");
                RdlUtil.UpDateClientLocalXml2(filePath, "ReportParameters", "Data", "vip_remain_point", "Float");
                RdlUtil.UpDateClientLocalXml2(filePath, "ReportParameters", "Data", "pay_remark", "String");
                RdlUtil.UpDateClientLocalXml2(filePath, "Fields", "Data", "discount_rate", "System.Decimal");
            }
        }
    }
}
