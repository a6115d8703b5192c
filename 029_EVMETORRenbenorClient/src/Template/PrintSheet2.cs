/*
 * Opens document printing through the report engine. PrintSheet fills two caption dictionaries for
 * the chosen sheet type, mapping body fields ("Fields!x.Value") and header parameters
 * ("Parameters!x.Value") to Chinese captions. It also picks a title, builds a list of price
 * columns to mask from the operator's PriceRight flags, and finds an RDL template from
 * SetPrint.ini or a default name. It then hands the detail SQL from GetPrintSql to the engine
 * through a shared slot and opens the preview. PrintSheetForMft does the same for production
 * sheets using caller-supplied columns and controls. UpDateClientLocalXml adds a missing report
 * parameter or dataset field to an RDL file on disk.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using IBindingControl = EVMETOR.Win.IBindingControl;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.DAL;
using System.IO;
using EVMETOR.Renbenor.Common;
using System.Collections;
using System.Xml;
using EVMETOR.Renbenor.Util;
using RdlEngine = ReportDesigner;

namespace EVMETOR.Renbenor.Client.Template
{
    /// <summary>
    /// Has only static members, so every call shares the engine's global caption dictionaries and
    /// the shared query slot. Calls are not isolated: each print rebuilds that shared state before
    /// opening the report, and the last call to run decides what the engine sees.
    /// </summary>
    public class PrintSheet2
    {
        private static Action<DataColumnParm> nc;
        /// <summary>
        /// The ini file name is resolved against Application.StartupPath and used twice by
        /// PrintSheet. It is read for the per-sheet template override in section LocalSetReport,
        /// and it is passed to the engine as its application initialization file. PrintSheetForMft
        /// builds the same path from a literal instead of this field, so renaming the file means
        /// changing both places.
        /// </summary>
        static string _setPrintIni = "SetPrint.ini";
        /// <summary>
        /// Folder under Application.StartupPath where PrintSheet looks for RDL templates. A file
        /// name read from the ini, or the default name, is combined with this folder before the
        /// existence check.
        /// </summary>
        static string _rdlcPath = "RdlcN";

        /// <summary>
        /// Prints one business sheet end to end. It decides price visibility, gets the detail SQL,
        /// registers captions for the sheet type, resolves and checks the template, and adds
        /// company name and address to the caller's ParamterValues in place. It then builds a
        /// ReportArgument and opens the engine. If the template file is missing it shows a message
        /// and returns before anything reaches the engine, but the caption dictionaries have
        /// already been rebuilt by then. DgvCols must be filled for the transfer group and SheetYP,
        /// and QuerySql for SheetPosTmpl.
        /// </summary>
        public static void PrintSheet(PrintInitData _printInitData)
        {
            // All three flags default to visible, so an empty or null PriceRight shows every
            // price. Otherwise PriceRight is read one character per right: position 0 is purchase
            // price, 1 is retail price and 2 is member price. A "0" hides that price and any other
            // character shows it. For example, "1011" keeps purchase and member prices and hides
            // retail. A non-empty value must be at least four characters long, because the block
            // also reads Substring(3, 1) and Substring throws on a shorter string.
            bool isShowPrice = true;
            bool isShowSPrice = true;
            bool isShowVipPrice = true;

            //小计右侧显示设置
            if (!string.IsNullOrEmpty(Global.GOper.PriceRight))
            {
                //进价
                isShowPrice = Global.GOper.PriceRight.Substring(0, 1).Equals("0") ? false : true;
                //零售价
                isShowSPrice = Global.GOper.PriceRight.Substring(1, 1).Equals("0") ? false : true;
                //会员价
                isShowVipPrice = Global.GOper.PriceRight.Substring(2, 1).Equals("0") ? false : true;
                Global.GOper.PriceRight.Substring(3, 1).Equals("0");
            }

            // Collects detail field names that the preview replaces with "***" instead of showing
            // the value. Only SheetSO, SheetRI, SheetOO, SheetPD and the SheetPI/SheetRO pair add
            // entries, and each adds them based on a different price flag. Every other type prints
            // all columns whatever the operator's rights are.
            List<string> except = new List<string>();

            // Stays empty for any sheet type the switch below does not handle, and the empty
            // string is then passed as the report Name.
            string strTitle = string.Empty;

            // The query is fetched before the switch and does not depend on it. For a sheet type
            // GetPrintSql does not know, it returns string.Empty, and that empty text is still
            // placed in the engine's shared slot further down.
            string queryString = GetPrintSql(_printInitData); //获取对应单据的查询语句
            // Absolute path of the same ini, handed to the engine as
            // ApplicationInitinalizationFile so report expressions can read global settings from
            // it.
            string globalIni = Path.Combine(Application.StartupPath, _setPrintIni); //全局变量配置

            // Folder that any relative template name is combined with at the fallback step below.
            string rdlFilePath = Path.Combine(Application.StartupPath, _rdlcPath); //rdl文件路径

            // Looks up a user-chosen template under section LocalSetReport. The key is the enum
            // member's name from ToString(), for example "SheetSO", and the default is an empty
            // string, which means no override. The ini path is built by string concatenation with
            // a backslash, which gives the same file as globalIni on Windows.
            string rdlFile = SIIniFile.GetLocalSysParam("LocalSetReport", _printInitData.PrintSheetType.ToString(), "", Application.StartupPath + "\\" + _setPrintIni);

            #region 添加中英文对照关系
            // Both dictionaries are emptied before the switch adds entries, so captions from a
            // previous print of another sheet type do not carry over. TitleDataSet, which
            // PrintSheetForMft fills, is not cleared here.
            RdlEngine.Utils.NameDictItem.ClearDict("BodyDataSet");
            RdlEngine.Utils.NameDictItem.ClearDict("QueryParameter");

            // Each case sets the report title and registers captions the engine shows for field
            // and parameter names. "BodyDataSet" names must match the column aliases produced by
            // GetPrintSql for the same type, and "QueryParameter" names must match keys the report
            // expects in ParamterValues. A type with no case gets no captions, an empty title and
            // no masked columns.
            switch (_printInitData.PrintSheetType)
            {
                // The price adjustment sheet adds nothing to the mask list, so purchase, retail
                // and member prices are always printed whatever PriceRight says. inprice_difamt
                // and saleprice_difamt match the two difference columns computed in its SQL.
                case PrintSheetTypeEnum.SheetPx:
                    strTitle = "调价单";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!print_title.Value", ChineseName = "标题" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_status.Value", ChineseName = "状态" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!operatorName.Value", ChineseName = "制单人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!ValidDate.Value", ChineseName = "生效日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_no.Value", ChineseName = "分店" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!confirm_man.Value", ChineseName = "审核人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!work_date.Value", ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyName.Value", ChineseName = "公司名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyAddress.Value", ChineseName = "公司地址" });
                    // Each body caption is keyed by the full RDL expression text, for example
                    // "Fields!item_no.Value", so a column renamed in the SQL needs its caption
                    // entry renamed the same way, or the designer shows the raw name.
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_no.Value", ChineseName = "商品编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_subno.Value", ChineseName = "自编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_name.Value", ChineseName = "商品名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!unit_no.Value", ChineseName = "单位" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_size.Value", ChineseName = "规格" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!old_price.Value", ChineseName = "原进价" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!new_price.Value", ChineseName = "现进价" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!old_price2.Value", ChineseName = "原批发价" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!new_price2.Value", ChineseName = "现批发价" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!old_price3.Value", ChineseName = "原零售价" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!new_price3.Value", ChineseName = "现零售价" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!old_price4.Value", ChineseName = "原配送价" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!new_price4.Value", ChineseName = "现配送价" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!stock_qty.Value", ChineseName = "库存数量" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!inprice_difamt.Value", ChineseName = "进价差额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!saleprice_difamt.Value", ChineseName = "售价差额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!old_vip1.Value", ChineseName = "原会员价1" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!new_vip1.Value", ChineseName = "现会员价1" }); 
                    break;

                // The wholesale sales sheet has the widest parameter set, including the customer,
                // payment terms and an amount in Chinese capitals. num1 is the discount ratio that
                // the shared SO/RI query computes, and send_amt is listed here as a body field.
                case PrintSheetTypeEnum.SheetSO:
                    strTitle = "批发团购销售单";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_no.Value", ChineseName = "商品编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_subno.Value", ChineseName = "自编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_name.Value", ChineseName = "商品名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!unit_no.Value", ChineseName = "单位" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!large_qty.Value", ChineseName = "箱数" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!real_qty.Value", ChineseName = "数量" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!valid_price.Value", ChineseName = "价格" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sub_amt.Value", ChineseName = "金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!num1.Value", ChineseName = "折扣" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!send_qty.Value", ChineseName = "赠送数量" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!memo.Value", ChineseName = "明细备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sale_price.Value", ChineseName = "零售价" });
                    //新添加的列
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_size.Value", ChineseName = "规格" });
                    // item_size comes from the joined item table in the SO/RI query. send_amt has
                    // no alias in that query, so it must come from the t_wm_sheet_detail.* columns
                    // for the caption to match a real field.
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!send_amt.Value", ChineseName = "赠送金额" });
                    
                    // The header parameters that follow are only captions. Their values have to
                    // arrive in ParamterValues under the same keys, without the "Parameters!"
                    // prefix and ".Value" suffix, for example "cusName".
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!print_title.Value", ChineseName = "标题" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_status.Value", ChineseName = "状态" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!operatorName.Value", ChineseName = "制单人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!pay_date.Value", ChineseName = "付款日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "仓库" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!confirm_man.Value", ChineseName = "审核人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!work_date.Value", ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!valid_date.Value", ChineseName = "有效期限" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!cusName.Value", ChineseName = "客户" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!saleMan.Value", ChineseName = "业务员" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!cusAddress.Value", ChineseName = "送货地址" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!order_no.Value", ChineseName = "销售订单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!PayWay.Value", ChineseName = "付款方式" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!Discount.Value", ChineseName = "订单折扣" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!CustomerMemo.Value", ChineseName = "客户备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!CustomerTel.Value", ChineseName = "客户电话" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!Fax.Value", ChineseName = "传真" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!Deliveryman.Value", ChineseName = "送货员" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyName.Value", ChineseName = "公司名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyAddress.Value", ChineseName = "公司地址" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_amt.Value", ChineseName = "单据金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_amt_chinese.Value", ChineseName = "大写单据金额" }); 

                    #region  权限处理
                    // For sales, the member-price right controls the selling price, line amount
                    // and gift amount, while the retail right hides only sale_price. The
                    // purchase-price flag is not consulted for this type. Example: PriceRight
                    // "1101" adds nothing, while "1110" masks valid_price, sub_amt and send_amt.
                    if (!isShowVipPrice)
                    {
                        except.Add("valid_price");
                        except.Add("sub_amt");
                        except.Add("send_amt");
                    }
                    // Hides the retail reference price column whenever the operator lacks the
                    // retail right.
                    if (!isShowSPrice)
                    {
                        except.Add("sale_price");
                    }
                    #endregion
                    break;

                // The wholesale return sheet mirrors the sales sheet with a few differences. It
                // has no item_size or send_amt captions. The salesperson parameter key is
                // order_man instead of saleMan, and order_no is captioned as the original sales
                // sheet number. Both types share one SQL query in GetPrintSql.
                case PrintSheetTypeEnum.SheetRI:
                    strTitle = "批发团购退货单";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_no.Value", ChineseName = "商品编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_subno.Value", ChineseName = "自编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_name.Value", ChineseName = "商品名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!unit_no.Value", ChineseName = "单位" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!large_qty.Value", ChineseName = "箱数" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!real_qty.Value", ChineseName = "数量" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!valid_price.Value", ChineseName = "价格" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sub_amt.Value", ChineseName = "金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!num1.Value", ChineseName = "折扣" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!send_qty.Value", ChineseName = "赠送数量" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!memo.Value", ChineseName = "明细备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sale_price.Value", ChineseName = "零售价" });

                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!print_title.Value", ChineseName = "标题" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_status.Value", ChineseName = "状态" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!operatorName.Value", ChineseName = "制单人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!pay_date.Value", ChineseName = "付款日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "仓库" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!confirm_man.Value", ChineseName = "审核人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!work_date.Value", ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!valid_date.Value", ChineseName = "有效期限" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!cusName.Value", ChineseName = "客户" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!order_man.Value", ChineseName = "业务员" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!cusAddress.Value", ChineseName = "送货地址" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!order_no.Value", ChineseName = "销售单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!PayWay.Value", ChineseName = "付款方式" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!Discount.Value", ChineseName = "订单折扣" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!CustomerMemo.Value", ChineseName = "客户备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!CustomerTel.Value", ChineseName = "客户电话" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!Fax.Value", ChineseName = "传真" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!Deliveryman.Value", ChineseName = "送货员" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyName.Value", ChineseName = "公司名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyAddress.Value", ChineseName = "公司地址" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_amt.Value", ChineseName = "单据金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_amt_chinese.Value", ChineseName = "大写单据金额" });

                    #region  权限处理
                    // Same masking rule as sales, minus send_amt, which has no caption for
                    // returns.
                    if (!isShowVipPrice)
                    {
                        except.Add("valid_price");
                        except.Add("sub_amt");
                    }
                    if (!isShowSPrice)
                    {
                        except.Add("sale_price");
                    }
                    #endregion
                    break;

                // Six transfer and allocation sheet types share one case. The title is chosen by a
                // chain of type checks, and the body captions come from the caller's grid columns
                // instead of a fixed list. The header captions differ only for branch_name,
                // d_branch_name and order_no. No mask entries are added, so prices print
                // regardless of rights.
                case PrintSheetTypeEnum.SheetAP:
                case PrintSheetTypeEnum.SheetDY:
                case PrintSheetTypeEnum.SheetDI:
                case PrintSheetTypeEnum.SheetDO:
                case PrintSheetTypeEnum.SheetMD:
                case PrintSheetTypeEnum.SheetIO:
                    if (_printInitData.PrintSheetType == PrintSheetTypeEnum.SheetDY) strTitle = "调货申请单";

                    if (_printInitData.PrintSheetType == PrintSheetTypeEnum.SheetAP) strTitle = "店间调拨申请单";

                    if (_printInitData.PrintSheetType == PrintSheetTypeEnum.SheetDO) strTitle = "直调出库单";

                    if (_printInitData.PrintSheetType == PrintSheetTypeEnum.SheetDI) strTitle = "直调入库单";

                    if (_printInitData.PrintSheetType == PrintSheetTypeEnum.SheetMD) strTitle = "调拨差异单";

                    if (_printInitData.PrintSheetType == PrintSheetTypeEnum.SheetIO) strTitle = "转仓单";

                    // Body captions for this group come from _printInitData.DgvCols, using each
                    // column's ColumnName and HeadText, so a column the grid does not have gets no
                    // caption. A null DgvCols makes this foreach throw NullReferenceException.
                    foreach (var col in _printInitData.DgvCols)
                    {
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!" + col.ColumnName + ".Value", ChineseName = col.HeadText });
                    }

                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单号" });

                    // branch_name and d_branch_name carry different meanings per type, so each
                    // type gives them its own Chinese captions while the parameter keys stay the
                    // same.
                    if (_printInitData.PrintSheetType == PrintSheetTypeEnum.SheetDY)
                    {
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "申请仓库" });
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!d_branch_name.Value", ChineseName = "发货分店" });
                    }
                    if (_printInitData.PrintSheetType == PrintSheetTypeEnum.SheetAP)
                    {
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "申请仓库" });
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!d_branch_name.Value", ChineseName = "发货分店" });
                    }

                    if (_printInitData.PrintSheetType == PrintSheetTypeEnum.SheetDO)
                    {
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "调出仓库" });
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!d_branch_name.Value", ChineseName = "调出分店/仓库" });
                    }
                    if (_printInitData.PrintSheetType == PrintSheetTypeEnum.SheetDI)
                    {
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "申请分店" });
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!d_branch_name.Value", ChineseName = "发货分店" });
                    }
                    if (_printInitData.PrintSheetType == PrintSheetTypeEnum.SheetMD)
                    {
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "调入仓库" });
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!d_branch_name.Value", ChineseName = "调出分店" });
                    }
                    if (_printInitData.PrintSheetType == PrintSheetTypeEnum.SheetIO)
                    {
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "调入仓库" });
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!d_branch_name.Value", ChineseName = "调出分店" });
                    }

                    // The transfer-warehouse sheet (SheetIO) is the only one in the group without
                    // a referenced-sheet number, so order_no gets a caption for the other five
                    // only.
                    if (_printInitData.PrintSheetType != PrintSheetTypeEnum.SheetIO)
                    {
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!order_no.Value", ChineseName = "引用单号" });
                    }
                    // These header captions are shared by the whole group. valid_date is labelled
                    // as a delivery deadline here, while the sales sheets label it as a validity
                    // period.
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!print_title.Value", ChineseName = "标题" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_status.Value", ChineseName = "状态" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sup_name.Value", ChineseName = "供应商" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!order_man.Value", ChineseName = "业务员" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!operatorName.Value", ChineseName = "制单人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!pay_date.Value", ChineseName = "付款日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!confirm_man.Value", ChineseName = "审核人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!work_date.Value", ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!valid_date.Value", ChineseName = "交货期限" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyName.Value", ChineseName = "公司名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyAddress.Value", ChineseName = "公司地址" });
                    break;

                // The stocktake sheet adds no mask entries. stock_qty is captioned as the book
                // stock at count time and real_qty as the counted quantity, matching the columns
                // of its query.
                case PrintSheetTypeEnum.SheetCR:
                    strTitle = "盘点单";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_no.Value", ChineseName = "商品编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_subno.Value", ChineseName = "自编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_name.Value", ChineseName = "商品名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!unit_no.Value", ChineseName = "单位" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!stock_qty.Value", ChineseName = "盘点时库存" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!real_qty.Value", ChineseName = "实际盘点数量" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!print_title.Value", ChineseName = "标题" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_status.Value", ChineseName = "状态" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!check_no.Value", ChineseName = "盘点批号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!itemclsbrand.Value", ChineseName = "类别品牌" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!checkranger.Value", ChineseName = "盘点范围" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!operatorName.Value", ChineseName = "制单人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "仓库" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!confirm_man.Value", ChineseName = "审核人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!work_date.Value", ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyName.Value", ChineseName = "公司名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyAddress.Value", ChineseName = "公司地址" });
                    break;

                // The stock adjustment sheet, unlike sales, masks its unit price and amount using
                // the purchase-price right, so these values are treated as cost figures.
                case PrintSheetTypeEnum.SheetOO:
                    strTitle = "库存调整单";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_no.Value", ChineseName = "商品编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_subno.Value", ChineseName = "自编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_name.Value", ChineseName = "商品名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!unit_no.Value", ChineseName = "单位" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!large_qty.Value", ChineseName = "箱数" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!valid_price.Value", ChineseName = "单价" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!real_qty.Value", ChineseName = "数量" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!memo.Value", ChineseName = "明细备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sub_amt.Value", ChineseName = "金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!print_title.Value", ChineseName = "标题" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_status.Value", ChineseName = "状态" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!saler.Value", ChineseName = "业务员" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!type.Value", ChineseName = "方式" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!reson.Value", ChineseName = "原因" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!operatorName.Value", ChineseName = "制单人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "仓库" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!confirm_man.Value", ChineseName = "审核人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!work_date.Value", ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyName.Value", ChineseName = "公司名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyAddress.Value", ChineseName = "公司地址" });

                    #region  权限处理
                    // With the purchase-price right off, valid_price and sub_amt print as "***".
                    // For example, PriceRight "0111" triggers this branch.
                    if (!isShowPrice)
                    {
                        except.Add("valid_price");
                        except.Add("sub_amt");
                    }
                    #endregion
                    break;

                // The stocktake difference sheet shows two parallel sets of amounts: in_* at
                // weighted average cost and sale_* at retail price. Each set is masked as a whole
                // by its own right.
                case PrintSheetTypeEnum.SheetPD:
                    strTitle = "盘点差异";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_no.Value", ChineseName = "商品编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_subno.Value", ChineseName = "自编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_name.Value", ChineseName = "商品名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!stock_qty.Value", ChineseName = "系统库存" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!check_qty.Value", ChineseName = "盘点数量" });
                    // balance_qty is read straight from t_im_check_sum and is not recomputed. The
                    // SQL only multiplies it by a price. Example: check_qty 12, stock_qty 10,
                    // balance_qty 2, in_price 3.5 gives in_check_amt 42, in_stock_amt 35 and
                    // in_balance_amt 7.
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!balance_qty.Value", ChineseName = "盈亏数量" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!in_price.Value", ChineseName = "加权平均价" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!in_check_amt.Value", ChineseName = "盘点金额(成本价)" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!in_balance_amt.Value", ChineseName = "盈亏金额(成本价)" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!in_stock_amt.Value", ChineseName = "原库存金额(成本价)" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sale_price.Value", ChineseName = "售价" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sale_check_amt.Value", ChineseName = "盘点金额(售价)" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sale_balance_amt.Value", ChineseName = "盈亏金额(售价)" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sale_stock_amt.Value", ChineseName = "原库存金额(售价)" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!print_title.Value", ChineseName = "标题" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_status.Value", ChineseName = "状态" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!itemclsbrand.Value", ChineseName = "类别品牌" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!checkranger.Value", ChineseName = "盘点范围" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!operatorName.Value", ChineseName = "制单人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "仓库" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!confirm_man.Value", ChineseName = "审核人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!work_date.Value", ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyName.Value", ChineseName = "公司名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyAddress.Value", ChineseName = "公司地址" });
                    //添加权限
                    if (!isShowPrice)
                    {
                        // Without the purchase-price right, all four cost-based columns are masked
                        // together, so no cost amount can be worked out from the others on the
                        // printout.
                        except.Add("in_price");
                        except.Add("in_check_amt");
                        except.Add("in_balance_amt");
                        except.Add("in_stock_amt");
                    }
                    if (!isShowSPrice)
                    {
                        // Without the retail right, the retail price and its three derived amounts
                        // are masked together.
                        except.Add("sale_price");
                        except.Add("sale_check_amt");
                        except.Add("sale_balance_amt");
                        except.Add("sale_stock_amt");
                    }
                    break;

                // The pre-count sheet takes its body captions from the caller's grid columns, like
                // the transfer group, so DgvCols must be set for this type as well.
                case PrintSheetTypeEnum.SheetYP:
                    strTitle = "预盘单";
                    foreach (var col in _printInitData.DgvCols)
                    {
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!" + col.ColumnName + ".Value", ChineseName = col.HeadText });
                    }
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!print_title.Value", ChineseName = "标题" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_status.Value", ChineseName = "状态" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!operatorName.Value", ChineseName = "制单人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "仓库" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyName.Value", ChineseName = "公司名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyAddress.Value", ChineseName = "公司地址" });
                    break;

                // The payment-in sheet lists amounts per cashier and payment method. rmb_value is
                // computed in its SQL as par_value times rate. For example, par_value 100 at rate
                // 0.9 prints rmb_value 90.
                case PrintSheetTypeEnum.SheetJK:
                    strTitle = "缴款单";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!casher_id.Value", ChineseName = "收银员" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!casher_name.Value", ChineseName = "收银员名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!pay_way.Value", ChineseName = "缴款方式" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!pay_name.Value", ChineseName = "缴款名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!par_value.Value", ChineseName = "缴款金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!rate.Value", ChineseName = "汇率" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!rmb_value.Value", ChineseName = "人民币金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!print_title.Value", ChineseName = "标题" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_status.Value", ChineseName = "状态" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!operatorName.Value", ChineseName = "制单人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "分店" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!confirm_man.Value", ChineseName = "审核人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!work_date.Value", ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!payin_date.Value", ChineseName = "缴款日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sell_date.Value", ChineseName = "销售日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyName.Value", ChineseName = "公司名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyAddress.Value", ChineseName = "公司地址" });
                    break;

                // Purchase receipt and purchase return share captions and SQL. The title starts as
                // the receipt title and is replaced further down for SheetRO. The reference
                // parameter also differs: order_no for receipts and pursheet_no for returns.
                case PrintSheetTypeEnum.SheetPI:
                case PrintSheetTypeEnum.SheetRO:
                    strTitle = "采购收货单";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_no.Value", ChineseName = "商品编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_subno.Value", ChineseName = "自编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_name.Value", ChineseName = "商品名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!unit_no.Value", ChineseName = "单位" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!large_qty.Value", ChineseName = "箱数" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!real_qty.Value", ChineseName = "数量" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!valid_price.Value", ChineseName = "价格" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sub_amt.Value", ChineseName = "金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!send_qty.Value", ChineseName = "赠送数量" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sale_price.Value", ChineseName = "售价" }); 
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sale_money.Value", ChineseName = "售价金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!memo.Value", ChineseName = "明细备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!produce_date.Value", ChineseName = "生产日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单号" });
                    // Only one of these two blocks runs. The reference-number caption depends on
                    // direction, and SheetRO also overwrites the title set above.
                    if (_printInitData.PrintSheetType == PrintSheetTypeEnum.SheetPI)
                    {
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!order_no.Value", ChineseName = "进货订单号" });
                    }
                    if (_printInitData.PrintSheetType == PrintSheetTypeEnum.SheetRO)
                    {
                        strTitle = "采购退货单";
                        RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!pursheet_no.Value", ChineseName = "进货收货单号" });
                    }
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!print_title.Value", ChineseName = "标题" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_status.Value", ChineseName = "状态" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!operatorName.Value", ChineseName = "制单人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sup_name.Value", ChineseName = "供应商" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!order_man.Value", ChineseName = "采购员" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!pay_date.Value", ChineseName = "付款日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "仓库" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!confirm_man.Value", ChineseName = "审核人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!work_date.Value", ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!valid_date.Value", ChineseName = "交货期限" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyName.Value", ChineseName = "公司名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyAddress.Value", ChineseName = "公司地址" });

                    #region  权限处理
                    // Purchase documents mask their purchase price and line amount with the
                    // purchase-price right, and mask the retail reference price and retail amount
                    // with the retail right.
                    if (!isShowPrice)
                    {
                        except.Add("valid_price");
                        except.Add("sub_amt");
                    }
                    if (!isShowSPrice)
                    {
                        except.Add("sale_price");
                        except.Add("sale_money");
                    }
                    #endregion
                    break;

                // The customer settlement sheet lists settled vouchers. not_amt is computed in SQL
                // as should_amt minus already_amt, for example 500 − 300 = 200. sheet_amt is
                // captioned as the amount actually received on this sheet.
                case PrintSheetTypeEnum.SheetRP:
                    strTitle = "客户结算单";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!voucher_no.Value", ChineseName = "批发单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!should_amt.Value", ChineseName = "应收" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!already_amt.Value", ChineseName = "已收" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!not_amt.Value", ChineseName = "未收" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sheet_amt.Value", ChineseName = "实收金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!ralvibex_date.Value", ChineseName = "约定付款日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!print_title.Value", ChineseName = "标题" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_status.Value", ChineseName = "状态" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!PayWayType.Value", ChineseName = "收款方式" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_amt.Value", ChineseName = "单据金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!operatorName.Value", ChineseName = "制单人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "操作日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sup_name.Value", ChineseName = "客户" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!confirm_man.Value", ChineseName = "审核人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!work_date.Value", ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyName.Value", ChineseName = "公司名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyAddress.Value", ChineseName = "公司地址" });
                    break;

                // The store expense sheet body has only the fee name, amount and line memo,
                // matching the three columns its query selects.
                case PrintSheetTypeEnum.SheetBO:
                    strTitle = "门店费用单";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!pay_name.Value", ChineseName = "费用" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!fee_amount.Value", ChineseName = "金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!memo.Value", ChineseName = "明细备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!print_title.Value", ChineseName = "标题" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_status.Value", ChineseName = "状态" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!PayWayType.Value", ChineseName = "收款方式" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!inBranch.Value", ChineseName = "本机构" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!operatorName.Value", ChineseName = "制单人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "操作日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!consigner.Value", ChineseName = "业务员" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!confirm_man.Value", ChineseName = "审核人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!work_date.Value", ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyName.Value", ChineseName = "公司名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyAddress.Value", ChineseName = "公司地址" });
                    break;

                // The POS receipt template is the only type whose detail SQL is supplied by the
                // caller through QuerySql. It is also the only type opened without a modal dialog,
                // and the only one with no sheet_no parameter caption. flow_no is its receipt
                // number.
                case PrintSheetTypeEnum.SheetPosTmpl:
                    strTitle = "POS打印";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!flow_no.Value", ChineseName = "单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!rdm_no.Value", ChineseName = "随机小票号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_no.Value", ChineseName = "分店编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "分店名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sale_id.Value", ChineseName = "营业员编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sale_name.Value", ChineseName = "营业员姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!cashier_no.Value", ChineseName = "收银员编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!cashier_name.Value", ChineseName = "收银员姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "打印日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!card_no.Value", ChineseName = "会员卡号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!vip_name.Value", ChineseName = "会员姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!dis_amt.Value", ChineseName = "优惠金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!source_amt.Value", ChineseName = "原价金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!chg_amt.Value", ChineseName = "找零" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!pay_amt.Value", ChineseName = "付款" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!value_card_balance.Value", ChineseName = "第一张储值卡余额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!vip_cur_point.Value", ChineseName = "会员本次积分" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!vip_remain_point.Value", ChineseName = "会员剩余积分" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!pay_remark.Value", ChineseName = "结算备注" });

                    // POS body captions cover a sale line's item, price, quantity, amount and
                    // discount rate. The caller's query must alias its columns with these exact
                    // names for the captions to apply.
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_no.Value", ChineseName = "商品货号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_name.Value", ChineseName = "商品品名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!item_subname.Value", ChineseName = "商品简称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sale_price.Value", ChineseName = "售价" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!source_price.Value", ChineseName = "原价" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sale_qnty.Value", ChineseName = "数量" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!sale_money.Value", ChineseName = "金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!discount_rate.Value", ChineseName = "折扣率" });
                    break;

                // The coupon sale sheet and the coupon return sheet use the same body captions and
                // identical SQL. Their header captions differ only where the return labels
                // sheet_amt as the refund due and adds order_no.
                case PrintSheetTypeEnum.SheetQS:
                    strTitle = "券销售单";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!gift_type.Value", ChineseName = "券类别" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!gift_cls_name.Value", ChineseName = "类别名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!gift_from.Value", ChineseName = "券起始号码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!gift_to.Value", ChineseName = "券结束号码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!gift_num.Value", ChineseName = "券数量" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!face_amt.Value", ChineseName = "面值金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!discount.Value", ChineseName = "折扣" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!discount_amt.Value", ChineseName = "折后金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!cusName.Value", ChineseName = "客户" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "仓库" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!saleMan.Value", ChineseName = "业务员" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!print_title.Value", ChineseName = "标题" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_status.Value", ChineseName = "状态" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!operatorName.Value", ChineseName = "制单人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!confirm_man.Value", ChineseName = "审核人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!work_date.Value", ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!PayWayType.Value", ChineseName = "付款方式" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_amt.Value", ChineseName = "单据金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!CustomerMemo.Value", ChineseName = "客户备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!CustomerTel.Value", ChineseName = "客户电话" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!Fax.Value", ChineseName = "传真" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyName.Value", ChineseName = "公司名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyAddress.Value", ChineseName = "公司地址" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_amt_chinese.Value", ChineseName = "大写单据金额" });
                    break;
                // The coupon return mirrors the coupon sale. Its amount caption changes, and it
                // adds a caption for the original sales sheet number.
                case PrintSheetTypeEnum.SheetQB:
                    strTitle = "券退回单";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!gift_type.Value", ChineseName = "券类别" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!gift_cls_name.Value", ChineseName = "类别名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!gift_from.Value", ChineseName = "券起始号码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!gift_to.Value", ChineseName = "券结束号码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!gift_num.Value", ChineseName = "券数量" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!face_amt.Value", ChineseName = "面值金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!discount.Value", ChineseName = "折扣" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!discount_amt.Value", ChineseName = "折后金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = "Fields!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!cusName.Value", ChineseName = "客户" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!branch_name.Value", ChineseName = "仓库" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!saleMan.Value", ChineseName = "业务员" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!print_title.Value", ChineseName = "标题" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_status.Value", ChineseName = "状态" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!operatorName.Value", ChineseName = "制单人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_date.Value", ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!confirm_man.Value", ChineseName = "审核人" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!work_date.Value", ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!memo.Value", ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!PayWayType.Value", ChineseName = "付款方式" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_amt.Value", ChineseName = "应退金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!CustomerMemo.Value", ChineseName = "客户备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!CustomerTel.Value", ChineseName = "客户电话" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!Fax.Value", ChineseName = "传真" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyName.Value", ChineseName = "公司名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!companyAddress.Value", ChineseName = "公司地址" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_amt_chinese.Value", ChineseName = "大写单据金额" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!order_no.Value", ChineseName = "销售单号" });

                    break;
            }
            #endregion

            // With no ini override, the default template name for the type comes from
            // ImportPrintForm.ReturnDefFileName, and ".rdl" is appended here.
            if (string.IsNullOrEmpty(rdlFile))
            {
                rdlFile = ImportPrintForm.ReturnDefFileName(_printInitData.PrintSheetType) + ".rdl";
            }

            // Path.Combine returns its second argument unchanged when that argument is rooted, so
            // an absolute path written in the ini bypasses the RdlcN folder. A bare name is looked
            // up inside it.
            rdlFile = Path.Combine(rdlFilePath, rdlFile);
            // A missing template ends the print with a message that shows the full path tried. No
            // report is opened and ParamterValues has not been modified yet.
            if (!File.Exists(rdlFile))
            {
                MsgBox.Show("报表文件不存在！请检查报表文件是否丢失！\r\n" + rdlFile);
                return;
            }

            // Resets the template's attributes to Normal, clearing flags such as read-only, before
            // it goes to SupplementNewCol. Any exception here is swallowed, so the print goes
            // ahead with the attributes unchanged.
            try
            {
                File.SetAttributes(rdlFile, FileAttributes.Normal);
            }
            catch (Exception)
            { }
            // The resolved template path and sheet type go to ImportPrintForm.SupplementNewCol
            // before the report is opened, so whatever that step does to the template takes effect
            // in this same print.
            ImportPrintForm.SupplementNewCol(_printInitData.PrintSheetType, rdlFile);

            //公司名称
            _printInitData.ParamterValues.Add("companyName", Global.GVar.Cus_Name);
            //公司地址
            _printInitData.ParamterValues.Add("companyAddress", Global.GVar.Cus_Address);

            // The connection string is rebuilt on every print from the AppInfo server, port,
            // database and login values, and is passed to the engine, which runs the detail query
            // itself.
            string connectString = DBHelper.GetConnectString(AppInfo.ServerName, AppInfo.ServerPort, AppInfo.DbName, AppInfo.DbLoginID, AppInfo.DbLoginPwd, AppInfo.AppCode);

            // The detail query does not travel in ReportArgument. It is stored in the engine's
            // shared data slot under the key "IssWstQuerySql", so this call has to come before
            // ShowReportDesigner. The query text keeps its @sheet_no placeholder, and no value is
            // bound in this method.
            RdlEngine.Utils.GlobalShard.SetData("IssWstQuerySql", queryString);

            #region 显示模式 如果显示价格设别为否，则会对报表中的对应字段替换为***
            // Every sheet opens modally except the POS template, which opens without blocking the
            // caller.
            bool isShowDialog = true;
            if (_printInitData.PrintSheetType == PrintSheetTypeEnum.SheetPosTmpl)
            {
                isShowDialog = false;
            }
            // The system parameter zero_notprint equal to "1" tells the engine to print zero
            // values as empty text. Any other value prints zeros as they are.
            bool isReplaceZero = GCommonBll.GetSysParm("zero_notprint").Equals("1");
            #endregion

            // Gathers everything prepared above into one argument object. The mask list and its
            // "***" replacement go through PreviewSetting, and the caller's ParamterValues, now
            // including companyName and companyAddress, become the report's query parameters.
            RdlEngine.RdlEngine.ReportArgument args = new RdlEngine.RdlEngine.ReportArgument()
            {
                Name = strTitle,
                CurrentOperator = Global.GOper.OperId,
                DatabaseConnectionString = connectString,
                ReportFile = rdlFile,
                QueryParameters = _printInitData.ParamterValues,
                ApplicationInitinalizationFile = globalIni,  //全局变量配置                
                ShowAsDialog = isShowDialog,//预览单据时默认情况下设置为以模态方式显示，单据运行单据时设置为以非模态方式显示
                IsDemoVersion = LockInfo.IsDemo, //是否是试用版
                PreviewSetting = new RdlEngine.RdlEngine.PreviewSetting()
                {
                    ExceptedDisplayColumns = except,
                    ExceptedReplaceString = "***"
                },
                ReplaceZeroAsEmptyString = isReplaceZero
            };

            // Hands control to the report engine, with false as its second argument. Because of
            // isShowDialog, this call opens a modal preview for every type except SheetPosTmpl.
            RdlEngine.RdlEngine.ReportHelper.ShowReportDesigner(args, false);
        }

        /// <summary>
        /// 获取单据的查询语句
        /// </summary>
        private static string GetPrintSql(PrintInitData data)
        {
            // Returns the detail query for a sheet type. Each fixed query filters on a @sheet_no
            // placeholder and returns the columns the body captions in PrintSheet refer to.
            PrintSheetTypeEnum printSheetType = data.PrintSheetType;
            string queryString = string.Empty;
            // Types without a case fall through and return the initial empty string. SheetPosTmpl
            // returns whatever QuerySql holds.
            switch (printSheetType)
            {
                // The price adjustment query joins detail lines to item master data and adds the
                // class name through a database function.
                case PrintSheetTypeEnum.SheetPx: //调价单
                    // Both difference columns treat a missing price as 0. Example: old_price 8.00
                    // and new_price 9.50 give inprice_difamt 1.50, and an empty old_price gives
                    // 9.50. Lines are ordered by flow_id so they print in entry order.
                    queryString = @"select 
                                    t_pc_price_flow_detail.*,
                                    t_bd_item_info.combine_sta,
                                    t_bd_item_info.item_rem,
                                    t_bd_item_info.item_name,
                                    t_bd_item_info.item_size,
                                    t_bd_item_info.item_clsno,
                                    t_bd_item_info.unit_no,
                                    t_bd_item_info.purchase_tax,
                                    t_bd_item_info.item_subno,
                                    t_bd_item_info.item_subname,
                                    t_bd_item_info.sale_price,
                                    t_bd_item_info.item_stock,
                                    t_bd_item_info.purchase_spec,
                                    item_clsname=dbo.fn_get_cls_name(t_bd_item_info.item_clsno),
                                    isnull(t_pc_price_flow_detail.new_price,0)- isnull(t_pc_price_flow_detail.old_price,0) as inprice_difamt,
                                    isnull(t_pc_price_flow_detail.new_price3,0)- isnull(t_pc_price_flow_detail.old_price3,0) as saleprice_difamt
                               from t_pc_price_flow_detail, t_bd_item_info 
                              where
                                    t_pc_price_flow_detail.item_no = t_bd_item_info.item_no and
                                    sheet_no = @sheet_no
                              order by flow_id asc";
                    break;
                // Wholesale sales and returns share this query. Their detail rows are joined on
                // sheet_no alone, so the query does not tell the two directions apart.
                case PrintSheetTypeEnum.SheetSO:  //销售
                case PrintSheetTypeEnum.SheetRI:  //销售退货
                    // num1 is the discount ratio valid_price divided by orgi_price, forced to 1
                    // when either price is 0. A null orgi_price falls back to valid_price, which
                    // also gives 1. Example: 45 against 50 gives 0.9. send_large_qty turns gift
                    // units into cases, for example 24 units at purchase_spec 12 is 2. The comma
                    // joins are inner joins, so a line whose item or item class is missing drops
                    // out of the printout.
                    queryString = @"select 
                                    t_wm_sheet_detail.* ,
                                    (t_wm_sheet_detail.send_qty / isnull(t_bd_item_info.purchase_spec,1)) as send_large_qty,
                                    t_bd_item_info.item_rem,
                                    t_bd_item_info.item_name,
                                    t_bd_item_info.item_size,
                                    t_bd_item_info.item_clsno,
                                    t_bd_item_info.unit_no,
                                    t_bd_item_info.sale_tax,
                                    t_bd_item_info.purchase_tax,
                                    t_bd_item_info.item_subno,
                                    t_bd_item_info.item_subname,
                                    t_bd_item_info.sale_price,
                                    t_bd_item_info.purchase_spec,
                                    t_bd_item_cls.item_clsname,
                                    t_bd_item_info.main_supcust,
                                    t_bd_item_info.item_stock,
                                    ( select sup_name from t_bd_supcust_info where supcust_no = t_bd_item_info.main_supcust ) as sup_name, 
                                    ( CASE WHEN t_wm_sheet_detail.valid_price = 0 THEN 1
                                           WHEN t_wm_sheet_detail.orgi_price = 0 THEN 1
                                           ELSE ( ISNULL(t_wm_sheet_detail.valid_price, 1)
                                                  / ISNULL(t_wm_sheet_detail.orgi_price,
                                                           ISNULL(t_wm_sheet_detail.valid_price, 1)) )
                                     END ) AS num1
                                   -- t_wm_sheet_detail.produce_date 
                               from t_wm_sheet_detail, t_bd_item_info,t_bd_item_cls 
                              where
                                    t_wm_sheet_detail.item_no = t_bd_item_info.item_no and
                                    t_bd_item_info.item_clsno = t_bd_item_cls.item_clsno and 
                                    t_wm_sheet_detail.sheet_no = @sheet_no
                              order by t_wm_sheet_detail.flow_id asc";
                    break;
                // The transfer request query reads purchase-style detail rows from
                // t_pm_sheet_detail with item and class data, and it has no ORDER BY.
                case PrintSheetTypeEnum.SheetDY:  //调货申请
                    queryString = @"SELECT t_pm_sheet_detail.* ,
                                    t_bd_item_info.combine_sta ,
                                    t_bd_item_info.item_rem ,
                                    t_bd_item_info.item_name ,
                                    t_bd_item_info.item_size ,
                                    t_bd_item_info.item_clsno ,
                                    t_bd_item_info.unit_no ,
                                    t_bd_item_info.purchase_tax ,
                                    t_bd_item_info.item_subno ,
                                    t_bd_item_info.item_subname ,
                                    t_bd_item_info.sale_price ,
                                    t_bd_item_info.item_stock ,
                                    t_bd_item_info.valid_days ,
                                    t_bd_item_info.purchase_spec ,
                                    t_bd_item_cls.item_clsname 
                            FROM    t_pm_sheet_detail ,
                                    t_bd_item_info,
                                    t_bd_item_cls
                            WHERE   t_pm_sheet_detail.item_no = t_bd_item_info.item_no
                                    AND t_bd_item_info.item_clsno=t_bd_item_cls.item_clsno
                                    AND t_pm_sheet_detail.sheet_no = @sheet_no";
                    break;
                case PrintSheetTypeEnum.SheetOO:
                case PrintSheetTypeEnum.SheetAP:
                case PrintSheetTypeEnum.SheetDI:
                case PrintSheetTypeEnum.SheetDO:
                case PrintSheetTypeEnum.SheetMD:
                case PrintSheetTypeEnum.SheetIO:
                    // Picks which master column the branch stock join matches. For SheetAP, stock
                    // is looked up in the master's d_branch_no branch, and the other types in this
                    // case use branch_no. The value is spliced into the SQL text with
                    // string.Format.
                    string branchNo = "branch_no";
                    if (printSheetType == PrintSheetTypeEnum.SheetAP || printSheetType == PrintSheetTypeEnum.SheetDY)
                    {
                        branchNo = "d_branch_no";
                    }
                    // Any literal brace added to this query would have to be doubled, because it
                    // goes through string.Format. large_qty divides by a case size where null or 0
                    // counts as 1: 30 units at size 12 give 2.5, and at size 0 give 30. tax_amt
                    // takes the tax out of a tax-inclusive amount: 11.3 × 10 = 113, then 113 /
                    // 1.13 × 0.13 = 13. The LEFT JOIN with isnull makes stock_qty 0 when the
                    // branch has no stock row.
                    queryString = string.Format(@"SELECT A.flow_id,A.sheet_no,A.item_no,A.orgi_price,
                                        A.valid_price,A.real_qty as real_qty,A.tax,(A.real_qty / (case when isnull(B.purchase_spec,0) = 0 then 1 else B.purchase_spec end )) as large_qty,A.sale_price,(A.real_qty*A.valid_price) as SUB_AMT,(A.real_qty*A.sale_price) as sale_amt,A.memo,
                                        ( ( A.valid_price *  A.real_qty ) / ( 1 + A.tax)) * A.tax  as tax_amt,
                                        B.item_stock,B.item_name,B.item_subno,B.item_clsno,B.unit_no,B.item_size,B.item_subname,(case when isnull(B.purchase_spec,0) = 0 then 1 else B.purchase_spec end ) purchase_spec,B.shipment_spec ,B.combine_sta,
                                        (A.sale_price * A.real_qty ) as PRICE_AMT  ,
                                        isnull(t_im_branch_stock.stock_qty,0) as stock_qty 
                                        FROM t_im_sheet_detail A INNER JOIN t_bd_item_info B ON A.item_no = B.item_no 
                                        inner join t_im_sheet_master on A.sheet_no=t_im_sheet_master.sheet_no 
                                        LEFT JOIN t_im_branch_stock on( B.item_no = t_im_branch_stock.item_no and t_im_branch_stock.branch_no = t_im_sheet_master.{0})
                                        WHERE 1=1 and  A.sheet_no = @sheet_no ORDER BY A.flow_id ASC ", branchNo);
                    break;
                // The stocktake query reaches t_im_check_master only to get its check_no. Because
                // every join is a LEFT JOIN, a detail line still prints when its item master row
                // is missing, with the item columns empty.
                case PrintSheetTypeEnum.SheetCR:
                    // Book stock comes from the snapshot table t_im_check_renbenor for the master's
                    // check_no. An item missing from the snapshot shows 0.
                    queryString = @"SELECT t_im_check_detail.flow_id,
                             t_im_check_detail.item_no,   
                             t_bd_item_info.item_subno,   
                             t_bd_item_info.item_name,   
                             t_bd_item_info.item_size,   
                             t_bd_item_info.unit_no,
                             t_bd_item_info.item_rem,
                             t_im_check_detail.real_qty,   
                             t_im_check_detail.recheck_qty,   
                             t_im_check_detail.in_price,   
                             t_im_check_detail.sale_price,   
                             t_im_check_detail.sheet_no,   
                             t_im_check_detail.memo,   
                             t_im_check_detail.check_date,   
                             t_bd_item_info.item_subname,   
			                 t_bd_item_info.sale_price,
			                 t_bd_item_info.pro_code1,
			                 t_bd_item_info.pro_code2,
			                 t_bd_item_info.pro_code3,
			                 t_bd_item_info.pro_code4,
			                 t_bd_item_info.pro_code5,
			                 t_bd_item_info.pro_code6,
                             t_bd_item_info.item_brand,
			                 IsNull(t_im_check_renbenor.stock_qty,0) as stock_qty
                        FROM t_im_check_detail left join t_im_check_master on (t_im_check_detail.sheet_no = t_im_check_master.sheet_no)
                             left join t_im_check_renbenor on (t_im_check_master.check_no =t_im_check_renbenor.sheet_no and t_im_check_detail.item_no = t_im_check_renbenor.item_no)
			                 left join t_bd_item_info on (t_im_check_detail.item_no = t_bd_item_info.item_no)
                        WHERE ( t_im_check_detail.sheet_no = @sheet_no)   
                        ORDER BY t_im_check_detail.flow_id ASC";
                    break;
                // The difference query reads the summarised count per item from t_im_check_sum and
                // orders lines by item number rather than by entry order.
                case PrintSheetTypeEnum.SheetPD: //盘点差异
                    // The six amount columns are plain quantity times price products computed in
                    // SQL. The brand name comes from the base code table, limited to type_no 'PP'.
                    // All joins are LEFT JOINs, so a summary line with unmatched item, class,
                    // brand or branch data still prints with empty names.
                    queryString = @"select t_im_check_sum.* ,
                                    t_bd_branch_info.branch_name,
                                    t_bd_item_info.item_rem,
                                    t_bd_item_info.item_name,
                                    t_bd_item_info.item_clsno,
                                    t_bd_item_cls.item_clsname,
                                    t_bd_item_info.unit_no,
                                    t_bd_item_info.item_subno,
                                    t_bd_item_info.sale_price,
                                    t_bd_item_info.item_brand,
                                    t_bd_base_code.code_name AS item_brandname,
                                    t_im_check_sum.memo as code_id,

                                    in_check_amt=t_im_check_sum.check_qty * t_im_check_sum.in_price,    
                                    in_balance_amt=t_im_check_sum.balance_qty * t_im_check_sum.in_price,  
                                    in_stock_amt = t_im_check_sum.stock_qty * t_im_check_sum.in_price, 

                                    sale_check_amt = t_im_check_sum.check_qty * t_im_check_sum.sale_price,  
                                    sale_balance_amt=t_im_check_sum.balance_qty * t_im_check_sum.sale_price,
                                    sale_stock_amt=t_im_check_sum.stock_qty * t_im_check_sum.sale_price   
              
                                from t_im_check_sum left join t_bd_item_info on ( t_im_check_sum.item_no = t_bd_item_info.item_no)
                                     left outer join  t_bd_item_cls  on ( t_bd_item_info.item_clsno = t_bd_item_cls.item_clsno)
                                     LEFT JOIN t_bd_base_code ON t_bd_item_info.item_brand=t_bd_base_code.code_id AND t_bd_base_code.type_no='PP'
                                     --left outer join  t_bd_item_brand  on ( t_bd_item_info.item_brand = t_bd_item_brand.item_brandno)
                                     left outer join  t_bd_branch_info  on ( t_bd_branch_info.branch_no = t_im_check_sum.branch_no)
                              where t_im_check_sum.sheet_no = @sheet_no
                              order by t_im_check_sum.item_no asc";
                    break;
                // The pre-count query compares up to three count rounds per item from the count
                // record detail.
                case PrintSheetTypeEnum.SheetYP:
                    // f_difference is the second count minus the first and m_difference is the
                    // third minus the second. Example: c_qty 10, f_qty 12, m_qty 11 give 2 and −1.
                    // The comma join is an inner join, and there is no ORDER BY.
                    queryString = @"SELECT t_im_checkrecord_detail.sheet_no,   
                                 t_im_checkrecord_detail.item_no,   
                                 t_bd_item_info.item_subno,   
                                 t_bd_item_info.item_name,   
                                 t_im_checkrecord_detail.c_qty,   
                                 t_im_checkrecord_detail.f_qty,   
                                 t_im_checkrecord_detail.m_qty,   
                                 t_im_checkrecord_detail.f_qty - t_im_checkrecord_detail.c_qty as f_difference,   
                                 t_im_checkrecord_detail.m_qty - t_im_checkrecord_detail.f_qty as m_difference,   
                                 t_im_checkrecord_detail.flow_id,   
                                 t_bd_item_info.item_size,
			                        t_bd_item_info.unit_no ,
                        t_bd_item_info.pro_code1,
                        t_bd_item_info.pro_code2

                            FROM t_im_checkrecord_detail,   
                                 t_bd_item_info  
                           WHERE ( t_im_checkrecord_detail.item_no = t_bd_item_info.item_no ) and  
                                 ( t_im_checkrecord_detail.sheet_no = @sheet_no ) ";
                    break;
                case PrintSheetTypeEnum.SheetJK://新增缴款单打印
                    // The payment-in query is built with a StringBuilder rather than a verbatim
                    // literal, but it still ends in the same @sheet_no filter.
                    StringBuilder str = new StringBuilder();
                    str.Append(@"select flow_id,sheet_no,");
                    // The payment name is a TOP 1 subquery restricted to pay_flag '0' or '1', so
                    // an unmatched pay_way gives a null pay_name instead of dropping the row.
                    str.Append("pay_way,(select top 1 pay_name from t_bd_payment_info t where t.pay_way=t_rm_payin_detail.pay_way and t.pay_flag IN('0','1')) as pay_name,");
                    str.Append("amount,par_value,rate,(par_value*rate) as rmb_value,memo,");
                    // The cashier name is likewise a TOP 1 lookup on casher_id, so a line whose
                    // cashier is not found still prints with an empty name.
                    str.Append("casher_id,(select top 1 oper_name from t_sys_operator t where t.oper_id=t_rm_payin_detail.casher_id) as casher_name ");
                    // AppendFormat is given no arguments here, so the text is appended as written.
                    // The query has no ORDER BY.
                    str.AppendFormat(" from t_rm_payin_detail where sheet_no=@sheet_no ");
                    queryString = str.ToString();
                    break;
                // Purchase receipts and returns share this query, which matches the transfer
                // request query plus an ordering by flow_id.
                case PrintSheetTypeEnum.SheetPI: //进货
                case PrintSheetTypeEnum.SheetRO: //进货退货
                    // The comma joins to item and item class are inner joins, so a line whose item
                    // has no matching class row is left off the printout.
                    queryString = @"SELECT t_pm_sheet_detail.* ,
                                    t_bd_item_info.combine_sta ,
                                    t_bd_item_info.item_rem ,
                                    t_bd_item_info.item_name ,
                                    t_bd_item_info.item_size ,
                                    t_bd_item_info.item_clsno ,
                                    t_bd_item_info.unit_no ,
                                    t_bd_item_info.purchase_tax ,
                                    t_bd_item_info.item_subno ,
                                    t_bd_item_info.item_subname ,
                                    t_bd_item_info.sale_price ,
                                    t_bd_item_info.item_stock ,
                                    t_bd_item_info.valid_days ,
                                    t_bd_item_info.purchase_spec ,
                                    t_bd_item_cls.item_clsname 
                            FROM    t_pm_sheet_detail ,
                                    t_bd_item_info,
                                    t_bd_item_cls
                            WHERE   t_pm_sheet_detail.item_no = t_bd_item_info.item_no
                                    AND t_bd_item_info.item_clsno=t_bd_item_cls.item_clsno
                                    AND t_pm_sheet_detail.sheet_no = @sheet_no
                              order by t_pm_sheet_detail.flow_id asc";
                    break;
                // The settlement query lists settled vouchers with their outstanding amounts.
                case PrintSheetTypeEnum.SheetRP: //客户结算
                    // not_amt is should_amt minus already_amt from the flow row, for example 500 −
                    // 300 = 200. memo2 is the memo of the wholesale master whose sheet_no equals
                    // the voucher number. The LEFT JOIN keeps detail rows that have no flow row,
                    // and their flow amounts come out null.
                    queryString = @"SELECT  chk = chr_selected ,
                                    t_fm_recpay_detail.voucher_no ,
                                    t_fm_recpay_detail.flow_id ,
                                    t_fm_recpay_detail.sheet_no ,
                                    t_fm_recpay_flow.should_amt ,
                                    t_fm_recpay_flow.already_amt ,
                                    t_fm_recpay_detail.discount ,
                                    t_fm_recpay_detail.sheet_amt ,
                                    t_fm_recpay_detail.sheet_amt_native ,
                                    t_fm_recpay_flow.ralvibex_date ,
                                    ( t_fm_recpay_flow.should_amt - t_fm_recpay_flow.already_amt) AS not_amt ,
                                    --  - t_fm_recpay_flow.other_amt ) AS not_amt ,
                                    t_fm_recpay_flow.tax_amt ,
                                    t_fm_recpay_detail.other_amt ,
                                    t_fm_recpay_flow.already_amt2 AS already_other_amt ,
                                    t_fm_recpay_detail.chr_selected ,
                                    t_fm_recpay_detail.memo ,
                                    memo2 = ( SELECT    memo
                                              FROM      t_wm_sheet_master
                                              WHERE     sheet_no = t_fm_recpay_flow.voucher_no
                                            )
                            FROM    t_fm_recpay_detail
                                    LEFT JOIN t_fm_recpay_flow ON t_fm_recpay_detail.voucher_no = t_fm_recpay_flow.voucher_no
                            WHERE   t_fm_recpay_detail.sheet_no =@sheet_no ";
                    break;
                // The POS template has no fixed query. The caller-built SQL is passed through
                // untouched.
                case PrintSheetTypeEnum.SheetPosTmpl:
                    queryString = data.QuerySql;
                    break;
                // The expense sheet query selects only fee name, amount and memo.
                case PrintSheetTypeEnum.SheetBO: //门店费用单
                    // Fee codes are matched against payment entries with pay_flag 6 inside the
                    // LEFT JOIN condition. A code with no such entry still prints, with a null
                    // pay_name.
                    queryString = @"SELECT pay_name,fee_amount,memo   
                            FROM t_fm_cash_detail left join t_bd_payment_info on ( t_fm_cash_detail.fee_code=t_bd_payment_info.pay_way and t_bd_payment_info.pay_flag = 6)
                            WHERE t_fm_cash_detail.sheet_no = @sheet_no "; 
                    break;
                // Coupon sales and coupon returns use identical SQL, so any change must be made in
                // both cases.
                case PrintSheetTypeEnum.SheetQS: //券销售
                    // Coupon lines are joined to their coupon class through gift_type =
                    // gift_cls_no as an inner join, so a line whose class is missing does not
                    // print. There is no ORDER BY.
                    queryString = @"SELECT t_rm_gift_sheet_detail.sheet_no,   
                                   t_rm_gift_sheet_detail.gift_from,   
                                   t_rm_gift_sheet_detail.gift_to,   
                                   t_rm_gift_sheet_detail.face_amt,   
                                   t_rm_gift_sheet_detail.memo,   
                                   t_rm_gift_sheet_detail.gift_num,
			                       t_rm_gift_cls.gift_cls_name,   
                                   t_rm_gift_sheet_detail.flow_id,   
                                   t_rm_gift_sheet_detail.gift_type,
			                       t_rm_gift_sheet_detail.discount,
			                       t_rm_gift_sheet_detail.discount_amt  
                              FROM t_rm_gift_sheet_detail  ,t_rm_gift_cls
                             WHERE t_rm_gift_sheet_detail.sheet_no = @sheet_no   
		                       AND t_rm_gift_sheet_detail.gift_type =  t_rm_gift_cls.gift_cls_no ";
                    break;
                // Same coupon query as the sale case, filtered by the return sheet's number.
                case PrintSheetTypeEnum.SheetQB: //券退回
                    queryString = @"SELECT t_rm_gift_sheet_detail.sheet_no,   
                                   t_rm_gift_sheet_detail.gift_from,   
                                   t_rm_gift_sheet_detail.gift_to,   
                                   t_rm_gift_sheet_detail.face_amt,   
                                   t_rm_gift_sheet_detail.memo,   
                                   t_rm_gift_sheet_detail.gift_num,
			                       t_rm_gift_cls.gift_cls_name,   
                                   t_rm_gift_sheet_detail.flow_id,   
                                   t_rm_gift_sheet_detail.gift_type,
			                       t_rm_gift_sheet_detail.discount,
			                       t_rm_gift_sheet_detail.discount_amt  
                              FROM t_rm_gift_sheet_detail  ,t_rm_gift_cls
                             WHERE t_rm_gift_sheet_detail.sheet_no = @sheet_no   
		                       AND t_rm_gift_sheet_detail.gift_type =  t_rm_gift_cls.gift_cls_no ";
                    break;
            }
            // The result is empty for any type not listed above.
            return queryString;
        }

        #region 生产模块单据打印
        /// <summary>
        /// 生产模块单据打印
        /// </summary>
        /// <param name="transNo">单据类型</param>
        /// <param name="sheetNo">单据编号</param>
        /// <param name="printColumns">打印列定义</param>
        public static void PrintSheetForMft(SheetTransNo transNo, string sheetNo, IList<DataColumnParm> printColumns, IList<IBindingControl> titleControls)
        {
            // Production sheets pass their header values directly. Three fixed keys are seeded
            // first, and every captioned header control is added after them. Unlike PrintSheet,
            // this method never calls ClearDict before adding captions.
            Dictionary<string, object> dicValues = new Dictionary<string, object>();
            dicValues.Add("sheet_no", sheetNo);
            dicValues.Add("cus_name", Global.GVar.Cus_Name);
            dicValues.Add("oper_name", Global.GOper.OperName);

            // Only controls with a non-empty Caption are used, and binding names already seeded
            // are skipped, so the fixed sheet_no, cus_name and oper_name values win. The filter
            // runs completely at ToList before any Add, so two controls with the same BindingName
            // would both pass and the second Add would throw ArgumentException. BindingName values
            // therefore have to be unique.
            titleControls.Where(bindingCtl => !string.IsNullOrEmpty(bindingCtl.Caption) && !dicValues.ContainsKey(bindingCtl.BindingName)).ToList().ForEach(bindingCtl =>
            {
                // A binding control that is not a WinForms Control is skipped entirely: it adds
                // neither a value nor a caption.
                Control ctl = bindingCtl as Control;

                if (ctl != null)
                {
                    dicValues.Add(bindingCtl.BindingName, ctl.Text);
                    // The value is the control's current Text, and the caption is the control's
                    // Caption with the full-width colon removed. For example, a caption written as
                    // 仓库 followed by that colon becomes just 仓库.
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format("Parameters!{0}.Value", bindingCtl.BindingName), ChineseName = bindingCtl.Caption.Replace("：", string.Empty) });
                }
            });

            // Captions for the three seeded parameters are added after the control loop, and each
            // one matches a key put into dicValues at the start of this method.
            RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!sheet_no.Value", ChineseName = "单号" });
            RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!cus_name.Value", ChineseName = "公司名称" });
            RdlEngine.Utils.NameDictItem.AddNameDictItem("QueryParameter", new RdlEngine.Utils.NameDictItem() { EnglishName = "Parameters!oper_name.Value", ChineseName = "登录操作员" });

            // Every print column becomes a body caption from its ColumnName and HeadText, so the
            // template's dataset fields must use the same column names.
            printColumns.ToList().ForEach(c =>
            {
                string dataField = string.Format("Fields!{0}.Value", c.ColumnName);

                RdlEngine.Utils.NameDictItem.AddNameDictItem("BodyDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = dataField, ChineseName = c.HeadText });
            });

            // Format string for header dataset captions, for example "Fields!sheet_no.Value".
            // Production templates take header values from a TitleDataSet rather than from
            // parameters alone.
            string parListName = "Fields!{0}.Value";
            // The template name comes from the enum member name. For example, SheetTransNo.MC
            // becomes "SheetMC.rdl".
            string rdlName = string.Format("Sheet{0}.rdl", transNo);
            string title = string.Empty;

            #region 界面单据表头和明细DataSource值配置
            // Each production type sets its title and registers the header dataset captions. The
            // types differ only in the title and in whether branch_no and branch_name are labelled
            // as the product warehouse or the raw-material warehouse. A transNo without a case
            // prints with an empty title and no TitleDataSet captions.
            switch (transNo)
            {
                // Decorated-product receipts also caption the combined item, its quantity and its
                // price in the header dataset.
                case SheetTransNo.MC://裱花入库
                    title = "裱花入库单";
                    //添加标题配置
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "sheet_no"), ChineseName = "单据编号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "branch_no"), ChineseName = "仓库编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "branch_name"), ChineseName = "仓库名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "comb_item_no"), ChineseName = "商品编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "comb_item_name"), ChineseName = "商品名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "com_item_qty"), ChineseName = "数量" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "price"), ChineseName = "单价" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "order_man"), ChineseName = "业务员编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "order_name"), ChineseName = "业务员姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "oper_id"), ChineseName = "操作员编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "oper_name"), ChineseName = "操作员姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "oper_date"), ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "confirm_man"), ChineseName = "审核人编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "confirm_name"), ChineseName = "审核人姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "work_date"), ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "memo"), ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "approve_status"), ChineseName = "单据状态" });
                    break;

                // Requisition issues label the branch as the raw-material warehouse and have no
                // product header fields.
                case SheetTransNo.ME://领料出库
                    title = "领料出库单";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "sheet_no"), ChineseName = "单据编号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "branch_no"), ChineseName = "原料仓库编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "branch_name"), ChineseName = "原料仓库名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "order_man"), ChineseName = "业务员编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "order_name"), ChineseName = "业务员姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "oper_id"), ChineseName = "操作员编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "oper_name"), ChineseName = "操作员姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "oper_date"), ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "confirm_man"), ChineseName = "审核人编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "confirm_name"), ChineseName = "审核人姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "work_date"), ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "memo"), ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "approve_status"), ChineseName = "单据状态" });
                    break;

                case SheetTransNo.RE://领料退回
                    title = "领料退回单";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "sheet_no"), ChineseName = "单据编号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "branch_no"), ChineseName = "原料仓库编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "branch_name"), ChineseName = "原料仓库名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "order_man"), ChineseName = "业务员编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "order_name"), ChineseName = "业务员姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "oper_id"), ChineseName = "操作员编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "oper_name"), ChineseName = "操作员姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "oper_date"), ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "confirm_man"), ChineseName = "审核人编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "confirm_name"), ChineseName = "审核人姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "work_date"), ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "memo"), ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "approve_status"), ChineseName = "单据状态" });
                    break;

                // Fresh-baked receipts add bom_branch_name as the raw-material warehouse alongside
                // the product warehouse.
                case SheetTransNo.MB://现烤入库
                    title = "现烤入库单";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "sheet_no"), ChineseName = "单据编号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "branch_no"), ChineseName = "仓库编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "branch_name"), ChineseName = "仓库名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "bom_branch_name"), ChineseName = "原料仓库" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "order_man"), ChineseName = "业务员编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "order_name"), ChineseName = "业务员姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "oper_id"), ChineseName = "操作员编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "oper_name"), ChineseName = "操作员姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "oper_date"), ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "confirm_man"), ChineseName = "审核人编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "confirm_name"), ChineseName = "审核人姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "work_date"), ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "memo"), ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "approve_status"), ChineseName = "单据状态" });
                    break;

                case SheetTransNo.MK://现烤退回
                    title = "现烤退回单";
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "sheet_no"), ChineseName = "单据编号" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "branch_no"), ChineseName = "原料仓库编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "branch_name"), ChineseName = "原料仓库名称" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "order_man"), ChineseName = "业务员编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "order_name"), ChineseName = "业务员姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "oper_id"), ChineseName = "操作员编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "oper_name"), ChineseName = "操作员姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "oper_date"), ChineseName = "制单日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "confirm_man"), ChineseName = "审核人编码" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "confirm_name"), ChineseName = "审核人姓名" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "work_date"), ChineseName = "审核日期" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "memo"), ChineseName = "备注" });
                    RdlEngine.Utils.NameDictItem.AddNameDictItem("TitleDataSet", new RdlEngine.Utils.NameDictItem() { EnglishName = string.Format(parListName, "approve_status"), ChineseName = "单据状态" });
                    break;
            }
            #endregion

            // Production templates are looked up in the rdlcn folder under the application
            // directory. No ini override is consulted, and there is no separate File.Exists check.
            rdlName = Path.Combine(Application.StartupPath, "rdlcn", rdlName);
            // The same global ini as PrintSheet, built from a literal file name.
            string globalIni = Path.Combine(Application.StartupPath, "SetPrint.ini"); //全局变量配置

            // Built the same way as in PrintSheet, from the current AppInfo settings.
            string connectString = DBHelper.GetConnectString(AppInfo.ServerName, AppInfo.ServerPort, AppInfo.DbName, AppInfo.DbLoginID, AppInfo.DbLoginPwd, AppInfo.AppCode);

            // Unlike PrintSheet, no columns are masked here and zeros are not replaced. The report
            // is always modal, and no detail query is placed in the shared slot, so the template
            // has to supply its own data.
            RdlEngine.RdlEngine.ReportArgument args = new RdlEngine.RdlEngine.ReportArgument()
            {
                Name = title,
                CurrentOperator = Global.GOper.OperId,
                DatabaseConnectionString = connectString, //计算机名(或IP),如果没有端口的话写默认端口1433，数据库名称,数据库登录帐号，数据库密码，打印的数据库文件
                ReportFile = rdlName,  //单据模版
                QueryParameters = dicValues,
                ApplicationInitinalizationFile = globalIni,  //全局变量配置
                ShowAsDialog = true,   //预览单据时默认情况下设置为以模态方式显示，单据运行单据时设置为以非模态方式显示
                IsDemoVersion = LockInfo.IsDemo //是否是试用版
            };

            // The argument set, including the template path, is checked by RdlFileChecker before
            // anything is opened. A failed check shows only a generic template-error message.
            if (RdlFileChecker.CheckRdlFileValid(args))
            {
                RdlEngine.RdlEngine.ReportHelper.ShowReportDesigner(args, false);
            }
            else
            {
                // The message does not name the template file, so when diagnosing, the expected
                // name follows the Sheet{transNo}.rdl pattern under rdlcn.
                MsgBox.Show("单据模版错误，请检查！");
            }
        }

        #endregion

        /// <summary>
        /// Adds one definition to an RDL file and writes the file back. type "ReportParameters"
        /// adds a ReportParameter, and type "Fields" adds a Field to the first DataSet. It adds
        /// nothing when a matching definition already exists. For any other type value, the file is
        /// still loaded and saved unchanged in content.
        /// </summary>
        public static void UpDateClientLocalXml(string rdlFilePath, string type, string parameterName, string parameterType)
        {
            // Starts as "already present" so the Fields branch adds nothing unless the raw-name
            // scan below proves the field is missing. It is only changed when type is "Fields".
            bool isRepeatedColumn = true;

            // The first pass reads the file with namespace processing off, so an unprefixed XPath
            // like Field[@Name='x'] matches elements even when the RDL root declares a default
            // namespace.
            if (type == "Fields")
            {
                System.Xml.XmlTextReader xmlRef = new System.Xml.XmlTextReader(rdlFilePath);

                // With Namespaces false, element names are taken literally as written. That is
                // what lets the unprefixed lookup below find fields in a namespaced file.
                xmlRef.Namespaces = false;
                // A null resolver stops external DTDs or entities referenced by the file from
                // being fetched while loading.
                xmlRef.XmlResolver = null;

                // The document used for the raw-name check is discarded afterward, and only its
                // result in isRepeatedColumn carries over.
                System.Xml.XmlDocument reportXml = new System.Xml.XmlDocument();
                reportXml.XmlResolver = null;

                // The finally block closes the reader and releases the file even when Load throws
                // on malformed XML.
                try
                {
                    reportXml.Load(xmlRef);
                }
                finally
                {
                    xmlRef.Close();
                }

                // The string indexers return the first child element with each name, so only the
                // first DataSet is inspected. A file without DataSets, DataSet or Fields makes
                // this chain throw NullReferenceException.
                XmlElement dsFields = reportXml.DocumentElement["DataSets"]["DataSet"]["Fields"];

                // parameterName is inserted into the XPath as is, so a name containing a single
                // quote makes the expression invalid and SelectSingleNode throws.
                XmlElement field = (XmlElement)dsFields.SelectSingleNode(string.Format("Field[@Name='{0}']", parameterName));

                // Only a miss in this namespace-blind scan marks the field as new. A Field found
                // here blocks the add even when the namespace-aware lookup later misses.
                if (field == null)
                {
                    isRepeatedColumn = false;
                }

                xmlRef.Close();
            }

            // The file is loaded a second time, now namespace-aware, and this document is the one
            // that gets modified and saved.
            XmlDocument reportXmlDoc = new System.Xml.XmlDocument();
            reportXmlDoc.XmlResolver = null;

            // XmlDocument.Load by path keeps the file closed between this read and the Save at the
            // end. If another writer changes the file in between, Save overwrites those changes.
            reportXmlDoc.Load(rdlFilePath);

            // The manager lets the rd-prefixed lookups below resolve against the document's name
            // table.
            XmlNamespaceManager xmlnsManager = new XmlNamespaceManager(reportXmlDoc.NameTable);

            // Binds the rd prefix to the report-definition namespace URI given here. rd-prefixed
            // lookups then match only elements in that exact namespace.
            xmlnsManager.AddNamespace("rd", "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition");

            // Parameters are added under ReportParameters, which is created and appended to the
            // root when the template has none.
            if (type == "ReportParameters")
            {
                // The root's string indexer finds only a direct child named ReportParameters.
                XmlNode rptNode = reportXmlDoc.DocumentElement["ReportParameters"];

                // A template with no parameters section gets an empty one appended at the end of
                // the root, so the new parameter has somewhere to go.
                if (rptNode == null)
                {
                    rptNode = reportXmlDoc.CreateElement("ReportParameters");
                    reportXmlDoc.DocumentElement.AppendChild(rptNode);
                }

                // Three lookups cover the forms in which the parameter might already exist: an
                // element named parameterName under an rd ReportParameter, an unqualified
                // ReportParameter with that Name, or an rd ReportParameter with that Name. Any hit
                // means the parameter is left alone.
                XmlElement isExitParNode1 = (XmlElement)rptNode.SelectSingleNode(string.Format("descendant::rd:ReportParameter/{0}", parameterName), xmlnsManager);
                XmlNode isExitParNode2 = rptNode.SelectSingleNode("ReportParameter[@Name='" + parameterName + "']");
                XmlElement isExitParNode3 = (XmlElement)rptNode.SelectSingleNode(string.Format("descendant::rd:ReportParameter[@Name='{0}']", parameterName), xmlnsManager);

                // A new element is created only when all three lookups miss, so calling this
                // repeatedly with the same name adds at most one definition.
                if (isExitParNode1 == null && isExitParNode2 == null && isExitParNode3 == null)
                {
                    // The result is, for name "cusName" and type "String", a ReportParameter with
                    // Name cusName, DataType String, AllowBlank true and Prompt
                    // Report_Parameter_cusName.
                    isExitParNode1 = reportXmlDoc.CreateElement("ReportParameter");

                    isExitParNode1.SetAttribute("Name", parameterName);

                    // The DataType, AllowBlank and Prompt child elements are appended in that
                    // order, and the new parameter always allows blank values.
                    XmlElement pitemNode = reportXmlDoc.CreateElement("DataType");
                    // InnerXml parses its value as markup, so parameterType must be well-formed
                    // XML text. A value containing "<" or "&" throws XmlException.
                    pitemNode.InnerXml = parameterType;
                    isExitParNode1.AppendChild(pitemNode);
                    pitemNode = reportXmlDoc.CreateElement("AllowBlank");
                    pitemNode.InnerXml = "true";
                    isExitParNode1.AppendChild(pitemNode);
                    pitemNode = reportXmlDoc.CreateElement("Prompt");
                    pitemNode.InnerXml = "Report_Parameter_" + parameterName;
                    isExitParNode1.AppendChild(pitemNode);

                    // The new parameter goes after any existing ones inside ReportParameters.
                    rptNode.AppendChild(isExitParNode1);
                }
            }
            else if (type == "Fields")
            {
                // Same first-DataSet lookup as the first pass, this time on the namespace-aware
                // document. A missing element in the chain throws here too.
                XmlElement dsFields = reportXmlDoc.DocumentElement["DataSets"]["DataSet"]["Fields"];

                // A field counts as present if either this rd-qualified lookup or the earlier
                // raw-name scan finds it.
                XmlElement isExitParNode1 = (XmlElement)dsFields.SelectSingleNode(string.Format("descendant::rd:Field[@Name='{0}']", parameterName), xmlnsManager);

                // Both checks must miss before a Field is added, so a name found by either one
                // leaves the file's content unchanged.
                if (isExitParNode1 == null && !isRepeatedColumn)
                {
                    // The Field is created with an empty namespace URI. For name "send_amt" and
                    // type "System.Decimal", it gets a Name attribute, a DataField of send_amt and
                    // a TypeName of System.Decimal.
                    isExitParNode1 = reportXmlDoc.CreateElement("Field", string.Empty);

                    isExitParNode1.SetAttribute("Name", parameterName);

                    // DataField repeats parameterName, so the report field binds to a query column
                    // with exactly that name.
                    XmlElement pitemNode = reportXmlDoc.CreateElement("DataField");
                    pitemNode.InnerXml = parameterName;
                    isExitParNode1.AppendChild(pitemNode);

                    // TypeName is created with the rd prefix under the URI given here, which is
                    // not the one bound to rd in the namespace manager above. InnerXml parses
                    // parameterType as markup here as well.
                    pitemNode = reportXmlDoc.CreateElement("rd", "TypeName", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
                    pitemNode.InnerXml = parameterType;
                    isExitParNode1.AppendChild(pitemNode);

                    // The new field goes after the existing fields of the first DataSet.
                    dsFields.AppendChild(isExitParNode1);
                }
            }

            // The file is always saved back to the same path, even when nothing was added, so its
            // formatting can change on every call.
            reportXmlDoc.Save(rdlFilePath);
        }
    }
}
