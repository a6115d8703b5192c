/*
 * Maps each SearchCodeFlag lookup kind to what a code-search popup needs: the grid columns to show
 * (GetColumnsList), the filter conditions (GetListBllParms), the matching rows (GetData) and the
 * columns that hold the chosen code and its display name (GetKey). GetData appends a trailing "%"
 * to the typed text and passes it to GetListBllParms to build a ListParams, then hands that to the
 * GCommonBll query picked by the same flag; the VIP cases skip ListParams and pass the raw text
 * instead. Several column sets and filters read system parameters through GCommonBll.GetSysParm,
 * and the current branch and operator from Global, so results depend on that global state at call
 * time. The four switches are separate, so a flag must appear in each one that should handle it. A
 * flag missing from a switch gives an empty column list, an empty parameter list, a null table or
 * a null key.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections.Generic;

using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;


namespace EVMETOR.Renbenor.Client.FormCommon
{
    /// <summary>
    /// Holds a few settable members for callers, while all lookup logic sits in the static methods
    /// below, which take the flag and the search text as parameters and read no instance state.
    /// </summary>
    public class UCSearchCodeHelper
    {
        public BaseSheetBll _baseCodeBll;
        public BaseSheetBll _vipTypeBll;

        private SearchCodeFlag searchCodeFlag;

        public SearchCodeFlag SearchCodeFlag
        {
            get { return searchCodeFlag; }
            set { searchCodeFlag = value; }
        }

        private ListParams listParams;

        public ListParams ListParams
        {
            get { return listParams; }
            set { listParams = value; }
        }

        private List<object> list;

        public List<object> List
        {
            get { return list; }
            set { list = value; }
        }

        private string lbText;

        public string LbText
        {
            get { return lbText; }
            set { lbText = value; }
        }

        /// <summary>
        /// 得到搜索码帮助对象数组
        /// </summary>
        /// <param name="searchCodeFlag">搜索帮助的类型</param>
        public static List<DataColumnParm> GetColumnsList(SearchCodeFlag searchCodeFlag)
        {
            // A new list is built on every call, so callers may change it freely. The columns are
            // added in the order they should reach the caller. A flag with no case here falls
            // through the switch and returns this list empty rather than null. The field names
            // given here must match the column names in the table that GetData returns for the
            // same flag, and the ID and Name fields that GetKey picks should be among them.
            List<DataColumnParm> dataColumnParms = new List<DataColumnParm>();
            switch (searchCodeFlag)
            {
                // Both quotation flags share one warehouse column layout. The rows come from
                // different queries in GetData, though: InMaintenanceQuotation uses
                // GetBranchSearchFormData and InDirectNegotiationQuotation uses
                // GetALLStockSearchFormData. Those queries must both return the branch_* fields
                // listed here.
                case SearchCodeFlag.InMaintenanceQuotation:
                case SearchCodeFlag.InDirectNegotiationQuotation:
                    dataColumnParms.Add(new DataColumnParm("branch_no", "仓库编码"));
                    dataColumnParms.Add(new DataColumnParm("branch_name", "仓库名称"));
                    dataColumnParms.Add(new DataColumnParm("branch_man", "联系人"));
                    dataColumnParms.Add(new DataColumnParm("address", "地址"));
                    dataColumnParms.Add(new DataColumnParm("zip", "邮编"));
                    dataColumnParms.Add(new DataColumnParm("branch_email", "电子邮件"));
                    dataColumnParms.Add(new DataColumnParm("branch_tel", "电话"));
                    dataColumnParms.Add(new DataColumnParm("branch_fax", "传真"));
                    break;
                case SearchCodeFlag.InAllStock:
                // These two flags differ from the warehouse layouts above only in their header
                // text, which reads branch/warehouse. The field names stay branch_no and
                // branch_name, so GetKey can resolve them the same way for all branch flags.
                case SearchCodeFlag.Branch:    // 店铺信息: the branch and warehouse file, as InAllStock
                    dataColumnParms.Add(new DataColumnParm("branch_no", "分店/仓库编码"));
                    dataColumnParms.Add(new DataColumnParm("branch_name", "分店/仓库名称"));
                    dataColumnParms.Add(new DataColumnParm("branch_man", "联系人"));
                    dataColumnParms.Add(new DataColumnParm("address", "地址"));
                    dataColumnParms.Add(new DataColumnParm("zip", "邮编"));
                    dataColumnParms.Add(new DataColumnParm("branch_email", "电子邮件"));
                    dataColumnParms.Add(new DataColumnParm("branch_tel", "电话"));
                    dataColumnParms.Add(new DataColumnParm("branch_fax", "传真"));
                    break;
                // This layout is the same as the InStock one below. The two flags are kept in
                // separate cases, so a header change made to one does not reach the other.
                case SearchCodeFlag.InStockCheckInMaintenance:
                    dataColumnParms.Add(new DataColumnParm("branch_no", "仓库编码"));
                    dataColumnParms.Add(new DataColumnParm("branch_name", "仓库名称"));
                    dataColumnParms.Add(new DataColumnParm("branch_man", "联系人"));
                    dataColumnParms.Add(new DataColumnParm("address", "地址"));
                    dataColumnParms.Add(new DataColumnParm("zip", "邮编"));
                    dataColumnParms.Add(new DataColumnParm("branch_email", "电子邮件"));
                    dataColumnParms.Add(new DataColumnParm("branch_tel", "电话"));
                    dataColumnParms.Add(new DataColumnParm("branch_fax", "传真"));
                    break;
                case SearchCodeFlag.InStock:
                    dataColumnParms.Add(new DataColumnParm("branch_no", "仓库编码"));
                    dataColumnParms.Add(new DataColumnParm("branch_name", "仓库名称"));
                    dataColumnParms.Add(new DataColumnParm("branch_man", "联系人"));
                    dataColumnParms.Add(new DataColumnParm("address", "地址"));
                    dataColumnParms.Add(new DataColumnParm("zip", "邮编"));
                    dataColumnParms.Add(new DataColumnParm("branch_email", "电子邮件"));
                    dataColumnParms.Add(new DataColumnParm("branch_tel", "电话"));
                    dataColumnParms.Add(new DataColumnParm("branch_fax", "传真"));
                    break;
                // Only the class code and class name are shown. These are also the ID and Name
                // fields that GetKey returns for InClass.
                case SearchCodeFlag.InClass:
                    dataColumnParms.Add(new DataColumnParm("item_clsno", "类别编码"));
                    dataColumnParms.Add(new DataColumnParm("item_clsname", "类别名称"));
                    break;
                // For items, item_no is given an explicit size of 120, while the other text
                // columns take the DataColumnParm default. The price columns further down use the
                // longer constructor that also sets alignment and formatting.
                case SearchCodeFlag.InItemInfo:
                    dataColumnParms.Add(new DataColumnParm("item_no", "商品编码", 120));
                    dataColumnParms.Add(new DataColumnParm("item_subno", "自编码"));
                    dataColumnParms.Add(new DataColumnParm("item_name", "商品名称"));
                    dataColumnParms.Add(new DataColumnParm("item_clsno", "商品类别"));
                    dataColumnParms.Add(new DataColumnParm("unit_no", "单位"));
                    dataColumnParms.Add(new DataColumnParm("item_size", "规格"));
                    // Purchase price and retail price are right-aligned, use the Price format and
                    // carry different PriceGrantType values, InPrice and SalePrice, so each price
                    // column is tagged with its own grant kind.
                    dataColumnParms.Add(new DataColumnParm("price", "进价", 100, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.InPrice));
                    dataColumnParms.Add(new DataColumnParm("sale_price", "零售价", 100, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.SalePrice));
                    dataColumnParms.Add(new DataColumnParm("main_supcust", "主供应商"));
                    break;
                // Supplier lookups always show the code, the name and the sub_no mnemonic. The
                // address and contact columns depend on the system parameter checked next.
                case SearchCodeFlag.InSupply:
                    dataColumnParms.Add(new DataColumnParm("supcust_no", "供应商编码"));
                    dataColumnParms.Add(new DataColumnParm("sup_name", "供应商名称"));
                    dataColumnParms.Add(new DataColumnParm("sub_no", "助记码"));
                    // The parameter sup_only_code_name falls back to "0" when it is not set, and
                    // "0" adds the five address and contact columns. Any other value, for example
                    // "1", leaves only the three columns above.
                    if (GCommonBll.GetSysParm("000", "sup_only_code_name", "0") == "0")
                    {
                        dataColumnParms.Add(new DataColumnParm("sup_addr", "地址", 200));
                        dataColumnParms.Add(new DataColumnParm("sup_man", "联系人"));
                        dataColumnParms.Add(new DataColumnParm("mobile", "手机"));
                        dataColumnParms.Add(new DataColumnParm("sup_tel", "电话"));
                        dataColumnParms.Add(new DataColumnParm("zip", "邮编"));
                    }
                    break;
                // Both customer flags share one layout. It is built in three steps: fixed code,
                // name and mnemonic columns; optional contact columns driven by two parameter
                // groups; and two trailing flag columns.
                case SearchCodeFlag.InCustomer:
                case SearchCodeFlag.InCustomer2:
                    dataColumnParms.Add(new DataColumnParm("supcust_no", "客户编码"));
                    dataColumnParms.Add(new DataColumnParm("sup_name", "客户名称"));
                    dataColumnParms.Add(new DataColumnParm("sub_no", "助记码"));
                    // This works like the supplier test above, but reads cust_only_code_name
                    // instead of sup_only_code_name.
                    if (GCommonBll.GetSysParm("000", "cust_only_code_name", "0") == "0")
                    {
                        dataColumnParms.Add(new DataColumnParm("sup_addr", "地址", 200));
                        dataColumnParms.Add(new DataColumnParm("sup_man", "联系人"));
                        dataColumnParms.Add(new DataColumnParm("mobile", "手机"));
                        dataColumnParms.Add(new DataColumnParm("sup_tel", "电话"));
                        dataColumnParms.Add(new DataColumnParm("zip", "邮编"));
                    }
                    //显示是否要直接显示客户的地址、联系人手机、电话,由参数控制
                    if (GCommonBll.GetSysParm("000", "show_customername", "0") == "1")
                    {
                        // show_message_cust is read as a string of "0"/"1" characters with the
                        // default "000000". Only positions 1 to 5 are tested below, in this order:
                        // address, contact, mobile, phone, zip. Position 0 is not read here.
                        string renbenorSelect = SIString.TryStr(GCommonBll.GetSysParm("000", "show_message_cust", "000000"));
                        // For example, with "011001" position 1 adds the address column, position
                        // 2 adds the contact column, positions 3 and 4 add nothing, and position 5
                        // adds the zip column. Substring(i, 1) reads exactly one character at each
                        // position.
                        if (renbenorSelect.Substring(1, 1) == "1")
                        {
                            dataColumnParms.Add(new DataColumnParm("sup_addr", "地址", 200));
                        }
                        if (renbenorSelect.Substring(2, 1) == "1")
                        {
                            dataColumnParms.Add(new DataColumnParm("sup_man", "联系人"));
                        }
                        if (renbenorSelect.Substring(3, 1) == "1")
                        {
                            dataColumnParms.Add(new DataColumnParm("mobile", "手机"));
                        }
                        if (renbenorSelect.Substring(4, 1) == "1")
                        {
                            dataColumnParms.Add(new DataColumnParm("sup_tel", "电话"));
                        }
                        if (renbenorSelect.Substring(5, 1) == "1")
                        {
                            dataColumnParms.Add(new DataColumnParm("zip", "邮编"));
                        }
                    }
                    // pay_flag and order_flag are added for every customer lookup, whatever the
                    // parameters above say. They take a size of 100 and a false fourth argument,
                    // unlike the plain text columns.
                    dataColumnParms.Add(new DataColumnParm("pay_flag", "冻结账款", 100, false));
                    dataColumnParms.Add(new DataColumnParm("order_flag", "冻结业务", 100, false));
                    break;
                // InOper and SingleOper show the same two operator columns with explicit sizes.
                // They differ only in the filter that GetListBllParms builds for each.
                case SearchCodeFlag.InOper:
                    dataColumnParms.Add(new DataColumnParm("oper_id", "操作员编码", 150));
                    dataColumnParms.Add(new DataColumnParm("oper_name", "操作员姓名", 200));
                    break;
                case SearchCodeFlag.SingleOper:
                    dataColumnParms.Add(new DataColumnParm("oper_id", "操作员编码", 150));
                    dataColumnParms.Add(new DataColumnParm("oper_name", "操作员姓名", 200));
                    break;
                case SearchCodeFlag.InCustomerArea:
                    dataColumnParms.Add(new DataColumnParm("code_id", "区域编码", 150));
                    dataColumnParms.Add(new DataColumnParm("code_name", "区域名称", 200));
                    break;
                case SearchCodeFlag.InBrand:
                    dataColumnParms.Add(new DataColumnParm("code_id", "品牌编码", 150));
                    dataColumnParms.Add(new DataColumnParm("code_name", "品牌名称", 200));
                    break;
                // Both check-batch flags show the same four columns. In GetData they call
                // different queries: GetCheckNoSearchFormData for InCheckNo and
                // GetCheckNoAppSearchFormData for InAPPCheckNo.
                case SearchCodeFlag.InCheckNo:
                    dataColumnParms.Add(new DataColumnParm("sheet_no", "盘点批号", 120));
                    dataColumnParms.Add(new DataColumnParm("branch_no", "盘点仓库", 100));
                    dataColumnParms.Add(new DataColumnParm("oper_range_name", "盘点范围", 100));
                    dataColumnParms.Add(new DataColumnParm("check_cls_name", "品牌类别", 160));
                    break;
                case SearchCodeFlag.InAPPCheckNo:
                    dataColumnParms.Add(new DataColumnParm("sheet_no", "盘点批号", 120));
                    dataColumnParms.Add(new DataColumnParm("branch_no", "盘点仓库", 100));
                    dataColumnParms.Add(new DataColumnParm("oper_range_name", "盘点范围", 100));
                    dataColumnParms.Add(new DataColumnParm("check_cls_name", "品牌类别", 160));
                    break;
                // The VIP list shows card_id, card number, name and the validity dates. GetKey
                // uses card_id as the ID and vip_name as the name for this flag.
                case SearchCodeFlag.InVipList:
                    dataColumnParms.Add(new DataColumnParm("card_id", "会员ID", 200));
                    dataColumnParms.Add(new DataColumnParm("card_no", "卡号", 200));
                    dataColumnParms.Add(new DataColumnParm("vip_name", "姓名", 200));
                    dataColumnParms.Add(new DataColumnParm("vip_start_date", "开始有效期", 200));
                    dataColumnParms.Add(new DataColumnParm("vip_end_date", "结束有效期", 200));
                    break;
                // Purchase-order lookups list the sheet number, order status, supplier, operator
                // and the order validity date. The filter in GetListBllParms restricts the rows to
                // trans_no "PO" within the query-day window.
                case SearchCodeFlag.InPO:
                    dataColumnParms.Add(new DataColumnParm("sheet_no", "单据号", 200));
                    dataColumnParms.Add(new DataColumnParm("order_status", "订单状态", 100));
                    dataColumnParms.Add(new DataColumnParm("supcust_no", "供应商ID", 100));
                    dataColumnParms.Add(new DataColumnParm("sup_name", "供应商名称", 200));
                    dataColumnParms.Add(new DataColumnParm("oper_date", "操作日期", 80));
                    dataColumnParms.Add(new DataColumnParm("oper_id", "操作员ID", 100));
                    dataColumnParms.Add(new DataColumnParm("valid_date", "订货有效期", 80));
                    dataColumnParms.Add(new DataColumnParm("memo", "备注", 200));
                    break;
                // InSS and InCHSelectCH share the customer-sheet layout, which is the same as InSO
                // below. The rows come from different queries: GetSSListForSOSearchFormData for
                // InSS and GetCHSelectCH for InCHSelectCH.
                case SearchCodeFlag.InSS:
                case SearchCodeFlag.InCHSelectCH:
                    dataColumnParms.Add(new DataColumnParm("sheet_no", "单据号", 200));
                    dataColumnParms.Add(new DataColumnParm("supcust_no", "客户编号", 100));
                    dataColumnParms.Add(new DataColumnParm("sup_name", "客户名称", 200));
                    dataColumnParms.Add(new DataColumnParm("order_man", "业务员编码", 100));
                    dataColumnParms.Add(new DataColumnParm("oper_name", "业务员名称", 100));
                    dataColumnParms.Add(new DataColumnParm("oper_date", "操作日期", 80));
                    dataColumnParms.Add(new DataColumnParm("oper_id", "操作员编号", 100));
                    dataColumnParms.Add(new DataColumnParm("valid_date", "有效日期", 80));
                    break;
                case SearchCodeFlag.InSO:
                    dataColumnParms.Add(new DataColumnParm("sheet_no", "单据号", 200));
                    dataColumnParms.Add(new DataColumnParm("supcust_no", "客户编号", 100));
                    dataColumnParms.Add(new DataColumnParm("sup_name", "客户名称", 200));
                    dataColumnParms.Add(new DataColumnParm("order_man", "业务员编码", 100));
                    dataColumnParms.Add(new DataColumnParm("oper_name", "业务员名称", 100));
                    dataColumnParms.Add(new DataColumnParm("oper_date", "操作日期", 80));
                    dataColumnParms.Add(new DataColumnParm("oper_id", "操作员编号", 100));
                    dataColumnParms.Add(new DataColumnParm("valid_date", "有效日期", 80));
                    break;
                // Salesperson lookups show the sales commission rate and the duty commission rate
                // next to the salesperson's ID, name and duty.
                case SearchCodeFlag.InSale:
                    dataColumnParms.Add(new DataColumnParm("sale_id", "营业员编号", 200));
                    dataColumnParms.Add(new DataColumnParm("sale_name", "营业员名称", 100));
                    dataColumnParms.Add(new DataColumnParm("return_rate", "销售提成率", 120));
                    dataColumnParms.Add(new DataColumnParm("sale_dutyName", "职务", 200));
                    dataColumnParms.Add(new DataColumnParm("sale_duty_rate", "职务提成率", 100));
                    dataColumnParms.Add(new DataColumnParm("memo", "备注", 100));
                    break;
                // All payment-method flags show the same code and name columns. Their GetData
                // queries and their LIKE patterns differ: the POS variants match the typed text as
                // a prefix, and PayWay/InGRPayWay match it anywhere.
                case SearchCodeFlag.InPosPayWay:
                    dataColumnParms.Add(new DataColumnParm("pay_way", "编码", 100));
                    dataColumnParms.Add(new DataColumnParm("pay_name", "名称", 100));
                    break;
                case SearchCodeFlag.InPosNoSavPayWay:
                    dataColumnParms.Add(new DataColumnParm("pay_way", "编码", 100));
                    dataColumnParms.Add(new DataColumnParm("pay_name", "名称", 100));
                    break;
                case SearchCodeFlag.PayWay:
                case SearchCodeFlag.InGRPayWay:
                    dataColumnParms.Add(new DataColumnParm("pay_way", "编码", 100));
                    dataColumnParms.Add(new DataColumnParm("pay_name", "名称", 100));
                    break;
                // This is the sub-number variant of the item lookup. item_subno is placed first, a
                // short-name column is added and the main supplier is left out. The two price
                // columns keep the same grant tags as InItemInfo.
                case SearchCodeFlag.InItemInfoSubno:
                    dataColumnParms.Add(new DataColumnParm("item_subno", "自编码", 100));
                    dataColumnParms.Add(new DataColumnParm("item_no", "货号", 100));
                    dataColumnParms.Add(new DataColumnParm("item_name", "品名", 100));
                    dataColumnParms.Add(new DataColumnParm("item_subname", "简称", 100));
                    dataColumnParms.Add(new DataColumnParm("item_clsno", "类别", 100));
                    dataColumnParms.Add(new DataColumnParm("unit_no", "单位", 100));
                    dataColumnParms.Add(new DataColumnParm("price", "进价", 100, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.InPrice));
                    dataColumnParms.Add(new DataColumnParm("sale_price", "售价", 100, AlignmentMethod.Right, GlobalFormatType.Price, PriceGrantType.SalePrice));
                    break;
                case SearchCodeFlag.InPlaceNo:
                    dataColumnParms.Add(new DataColumnParm("place_no", "货架编号", 100));
                    dataColumnParms.Add(new DataColumnParm("place_name", "货架名称", 100));
                    break;
                case SearchCodeFlag.InTransNo:
                    dataColumnParms.Add(new DataColumnParm("sheet_id", "单据类型", 100));
                    dataColumnParms.Add(new DataColumnParm("sheet_name", "单据名称", 100));
                    break;
                // The three branch-list flags for transfer sheets all show only code and name,
                // with different header text. The rows they return are chosen by the filters in
                // GetListBllParms.
                case SearchCodeFlag.InBranchListToAO:
                    dataColumnParms.Add(new DataColumnParm("branch_no", "仓库编码"));
                    dataColumnParms.Add(new DataColumnParm("branch_name", "仓库名称"));
                    break;
                case SearchCodeFlag.InBranchListToDY:
                    dataColumnParms.Add(new DataColumnParm("branch_no", "分店编码"));
                    dataColumnParms.Add(new DataColumnParm("branch_name", "分店名称"));
                    break;
                case SearchCodeFlag.InBranchListToDO:
                    dataColumnParms.Add(new DataColumnParm("branch_no", "仓库编码"));
                    dataColumnParms.Add(new DataColumnParm("branch_name", "仓库名称"));
                    break;
                // Transfer-out sheet lookups show both the source branch (branch_no/branch_name)
                // and the destination branch (d_branch_no/d_branch_name). Which rows appear can
                // also depend on the area-manager check in GetData.
                case SearchCodeFlag.InDISelectDOSheetNO:
                    dataColumnParms.Add(new DataColumnParm("sheet_no", "单据号", 150));
                    dataColumnParms.Add(new DataColumnParm("branch_no", "调出仓库", 80));
                    dataColumnParms.Add(new DataColumnParm("branch_name", "调出仓库名称", 100));
                    dataColumnParms.Add(new DataColumnParm("d_branch_no", "目的仓库", 80));
                    dataColumnParms.Add(new DataColumnParm("d_branch_name", "目的仓库名称", 100));
                    dataColumnParms.Add(new DataColumnParm("order_man", "业务员ID", 100));
                    dataColumnParms.Add(new DataColumnParm("order_name", "业务员名称", 100));
                    dataColumnParms.Add(new DataColumnParm("oper_date", "操作日期", 80));
                    dataColumnParms.Add(new DataColumnParm("oper_id", "操作员编号", 100));
                    break;
                case SearchCodeFlag.InDOSelectAPSheetNO:
                    dataColumnParms.Add(new DataColumnParm("sheet_no", "单据号", 200));
                    dataColumnParms.Add(new DataColumnParm("order_man", "业务员ID", 100));
                    dataColumnParms.Add(new DataColumnParm("order_name", "业务员名称", 100));
                    dataColumnParms.Add(new DataColumnParm("oper_date", "操作日期", 80));
                    dataColumnParms.Add(new DataColumnParm("oper_id", "操作员编号", 100));
                    break;
                // These four sheet-number flags share one layout. In GetData each flag calls its
                // own query, so every one of those queries must return order_man, order_name,
                // oper_date and oper_id.
                case SearchCodeFlag.InDOSelectPISheetNO:
                case SearchCodeFlag.InDOSelectDYSheetNO:
                case SearchCodeFlag.InDOSelectMDSheetNO:
                case SearchCodeFlag.InRptSelectDYSheetNO:
                    dataColumnParms.Add(new DataColumnParm("sheet_no", "单据号", 200));
                    dataColumnParms.Add(new DataColumnParm("order_man", "业务员ID", 100));
                    dataColumnParms.Add(new DataColumnParm("order_name", "业务员名称", 100));
                    dataColumnParms.Add(new DataColumnParm("oper_date", "操作日期", 80));
                    dataColumnParms.Add(new DataColumnParm("oper_id", "操作员编号", 100));
                    break;
                case SearchCodeFlag.InROSelectDISheetNO:
                    dataColumnParms.Add(new DataColumnParm("sheet_no", "单据号", 200));
                    dataColumnParms.Add(new DataColumnParm("order_man", "业务员ID", 100));
                    dataColumnParms.Add(new DataColumnParm("order_name", "业务员名称", 100));
                    dataColumnParms.Add(new DataColumnParm("oper_date", "操作日期", 80));
                    dataColumnParms.Add(new DataColumnParm("oper_id", "操作员编号", 100));
                    break;
                // All of these base-code flags read one code table through GetBaseCode. Only the
                // type_no value set in GetListBllParms tells them apart, so they share the generic
                // code and name headers.
                case SearchCodeFlag.InIncomeWay:
                case SearchCodeFlag.InPayCostType:
                case SearchCodeFlag.InOCSoure:
                case SearchCodeFlag.InClothesRateType:
                case SearchCodeFlag.InDZorSDType:
                case SearchCodeFlag.InClothesType:
                case SearchCodeFlag.InSeaSon:
                case SearchCodeFlag.InYear:
                case SearchCodeFlag.InItemSex:
                case SearchCodeFlag.InMakeCountry:
                case SearchCodeFlag.InHaveFormula:
                case SearchCodeFlag.InPayCostAccntType:
                    dataColumnParms.Add(new DataColumnParm("code_id", "编码", 200));
                    dataColumnParms.Add(new DataColumnParm("code_name", "名称", 100));
                    break;
                case SearchCodeFlag.InSaleWay:
                    dataColumnParms.Add(new DataColumnParm("code_id", "编码", 100));
                    dataColumnParms.Add(new DataColumnParm("code_name", "名称", 100));
                    break;
                // The big-branch lookup reads from GetSysDefaultParam but presents the rows as
                // branch code and branch name.
                case SearchCodeFlag.InBigBranch:
                    dataColumnParms.Add(new DataColumnParm("branch_no", "编码", 100));
                    dataColumnParms.Add(new DataColumnParm("branch_name", "分店名称", 150));
                    break;
                // This flag reuses the branch_no and branch_name fields, but labels them POS code
                // and computer name, so the query behind it must expose those values under these
                // field names.
                case SearchCodeFlag.SearchForSysDefault:
                    dataColumnParms.Add(new DataColumnParm("branch_no", "POS编码", 100));
                    dataColumnParms.Add(new DataColumnParm("branch_name", "计算机名称", 150));
                    break;
                // Each single-field VIP lookup shows one searchable column with size 200 or 250
                // and a tempother column with size 0 and a false flag. GetKey names tempother as
                // the display name for the card-ID, card-number and name variants.
                case SearchCodeFlag.InVipCardID:
                    dataColumnParms.Add(new DataColumnParm("card_id", "卡ID", 200));
                    dataColumnParms.Add(new DataColumnParm("tempother", "卡ID", 0, false));
                    break;
                case SearchCodeFlag.InVipCardNO:
                    dataColumnParms.Add(new DataColumnParm("card_no", "卡号", 200));
                    dataColumnParms.Add(new DataColumnParm("tempother", "卡ID", 0, false));
                    break;
                case SearchCodeFlag.InVipName:
                    dataColumnParms.Add(new DataColumnParm("vip_name", "姓名", 250));
                    dataColumnParms.Add(new DataColumnParm("tempother", "卡ID", 0, false));
                    break;
                case SearchCodeFlag.InVipStartDate:
                    dataColumnParms.Add(new DataColumnParm("vip_start_date", "开始有效期", 250));
                    dataColumnParms.Add(new DataColumnParm("tempother", "卡ID", 0, false));
                    break;
                case SearchCodeFlag.InVipEndDate:
                    dataColumnParms.Add(new DataColumnParm("vip_end_date", "结束有效期", 250));
                    dataColumnParms.Add(new DataColumnParm("tempother", "卡ID", 0, false));
                    break;
                case SearchCodeFlag.InBranchListBill:
                    dataColumnParms.Add(new DataColumnParm("branch_no", "仓库编码"));
                    dataColumnParms.Add(new DataColumnParm("branch_name", "仓库名称"));
                    break;
                // This lookup shows the sheet, warehouse, operator and date. Its filter in
                // GetListBllParms limits rows by branch prefix and the date window but has no
                // sheet_no condition.
                case SearchCodeFlag.InCRSelectYPSheetNO:
                    dataColumnParms.Add(new DataColumnParm("sheet_no", "单据号", 160));
                    dataColumnParms.Add(new DataColumnParm("branch_no", "仓库", 80));
                    dataColumnParms.Add(new DataColumnParm("oper_id", "操作员", 80));
                    dataColumnParms.Add(new DataColumnParm("oper_date", "操作日期", 120));
                    break;
                // In this sheet lookup the customer code comes from cust_no, where other sheet
                // lookups use supcust_no. GetKey uses sheet_no as both the ID and the name for
                // this flag.
                case SearchCodeFlag.InQBSelectYPSheetNO_New:
                    dataColumnParms.Add(new DataColumnParm("sheet_no", "单据号", 160));
                    dataColumnParms.Add(new DataColumnParm("cust_no", "客户", 80));
                    dataColumnParms.Add(new DataColumnParm("sheet_status", "订单状态", 160));
                    dataColumnParms.Add(new DataColumnParm("sup_name", "客户名称", 80));
                    dataColumnParms.Add(new DataColumnParm("oper_date", "操作日期", 120));
                    dataColumnParms.Add(new DataColumnParm("oper_id", "操作员编码", 120));
                    dataColumnParms.Add(new DataColumnParm("memo", "备注", 120));
                    break;
            }

            // Returns the list even when no case matched, so callers get an empty list and never
            // null from this method.
            return dataColumnParms;
        }

        /// <summary>
        /// 得到搜索码帮助数据
        /// </summary>
        public static DataTable GetData(SearchCodeFlag searchCodeFlag, string value)
        {
            // The trailing "%" is added before the filter is built. GetListBllParms then wraps the
            // text again in many cases. For example, "ab" becomes "ab%" here, stays "ab%" where a
            // case uses the value as-is (a prefix match), and becomes "%ab%%" where a case formats
            // it as "%{0}%".
            ListParams lp = GetListBllParms(searchCodeFlag, SIString.TryStr(value) + "%");

            // dtCur stays null for any flag without a case below, for example InVipType or the
            // NotInclude* flags, even though GetListBllParms and GetKey handle them.
            DataTable dtCur = null;

            switch (searchCodeFlag)
            {
                // These branch flags all call GetBranchSearchFormData but get different rows,
                // because each built a different ListParams. For example, InStock limits by
                // trade_type and status, while InAllStock filters on branch_no alone.
                case SearchCodeFlag.InStock:
                case SearchCodeFlag.InBranchListBill:
                    dtCur = GCommonBll.GetBranchSearchFormData(lp);
                    break;
                case SearchCodeFlag.InMaintenanceQuotation:
                case SearchCodeFlag.InAllStock:
                case SearchCodeFlag.Branch:    // 店铺信息: the branch and warehouse file, as InAllStock
                    dtCur = GCommonBll.GetBranchSearchFormData(lp);
                    break;
                // This quotation flag shares its columns with InMaintenanceQuotation but uses the
                // all-stock query. Its filter keeps status "0" and matches branch_no, with no
                // trade_type test.
                case SearchCodeFlag.InDirectNegotiationQuotation:
                    dtCur = GCommonBll.GetALLStockSearchFormData(lp);
                    break;
                case SearchCodeFlag.InStockCheckInMaintenance:
                    dtCur = GCommonBll.GetBranchSearchFormData(lp);
                    break;
                case SearchCodeFlag.InClass:
                    dtCur = GCommonBll.GetClsSearchFormData(lp);
                    break;
                case SearchCodeFlag.InItemInfo:
                    dtCur = GCommonBll.GetItemSearchFormData(lp);
                    break;
                case SearchCodeFlag.InSupply:
                    dtCur = GCommonBll.GetSupplySearchFormData(lp);
                    break;
                // Both customer flags use one query. The filter handed to it keeps the current
                // branch or "000" rows, flagged "C", whose code, name or mnemonic starts with the
                // typed text.
                case SearchCodeFlag.InCustomer:
                case SearchCodeFlag.InCustomer2:
                    dtCur = GCommonBll.GetCustomerSearchFormData(lp);
                    break;
                case SearchCodeFlag.InOper:
                    dtCur = GCommonBll.GetOpertorSearchFormData(lp);
                    break;
                case SearchCodeFlag.SingleOper:
                    dtCur = GCommonBll.GetOpertorSearchFormData(lp);
                    break;
                case SearchCodeFlag.InCustomerArea:
                    dtCur = GCommonBll.GetCustomerAreaSearchFormData(lp);
                    break;
                case SearchCodeFlag.InBrand:
                    dtCur = GCommonBll.GetBrandNoSearchFormData(lp);
                    break;
                case SearchCodeFlag.InCheckNo:
                    dtCur = GCommonBll.GetCheckNoSearchFormData(lp);
                    break;
                case SearchCodeFlag.InAPPCheckNo:
                    dtCur = GCommonBll.GetCheckNoAppSearchFormData(lp);
                    break;
                // The VIP list passes the raw typed text, without the "%" added above, so any
                // wildcard handling is up to GetVipListSearchFormData. The ListParams built for
                // InVipList is not passed on.
                case SearchCodeFlag.InVipList:
                    dtCur = GCommonBll.GetVipListSearchFormData(value);
                    break;
                case SearchCodeFlag.InPO:
                    dtCur = GCommonBll.GetPOListForPISearchFormData(lp);
                    break;
                case SearchCodeFlag.InSS:
                    dtCur = GCommonBll.GetSSListForSOSearchFormData(lp);
                    break;
                case SearchCodeFlag.InSO:
                    dtCur = GCommonBll.GetSOListForSSSearchFormData(lp);
                    break;
                case SearchCodeFlag.InSale:
                    dtCur = GCommonBll.GetSaleManSearchFormData(lp);
                    break;
                case SearchCodeFlag.InPosPayWay:
                    dtCur = GCommonBll.GetPosPayWaySearchFormData(lp);
                    break;
                case SearchCodeFlag.InPosNoSavPayWay:
                    dtCur = GCommonBll.GetPosNoSavPayWaySearchFormData(lp);
                    break;
                case SearchCodeFlag.PayWay:
                case SearchCodeFlag.InGRPayWay:
                    dtCur = GCommonBll.GetPayWaySearchFormData(lp);
                    break;
                case SearchCodeFlag.InItemInfoSubno:
                    dtCur = GCommonBll.GetItemSubnoSearchFormData(lp);
                    break;
                case SearchCodeFlag.InPlaceNo:
                    dtCur = GCommonBll.GetPlaceNoSearchFormData(lp);
                    break;
                case SearchCodeFlag.InTransNo:
                    dtCur = GCommonBll.GetTransNoSearchFormData(lp);
                    break;
                case SearchCodeFlag.InBranchListToAO:
                    dtCur = GCommonBll.GetBranchListToAO(lp);
                    break;
                case SearchCodeFlag.InBranchListToDY:
                    dtCur = GCommonBll.GetBranchListToDY(lp);
                    break;
                case SearchCodeFlag.InBranchListToDO:
                    dtCur = GCommonBll.GetBranchListToDO(lp);
                    break;
                case SearchCodeFlag.InDISelectDOSheetNO:
                    // The area number is passed only when restrict_dm_branch is "1" and the
                    // current operator is an area manager. In every other case an empty string is
                    // passed, so the same query runs without that restriction.
                    if (GCommonBll.GetSysParm("000", "restrict_dm_branch", "0") == "1" && Global.GOper.AreaManager)
                    {
                        dtCur = GCommonBll.GetDISelectDOSheetNO(lp, Global.GOper.AreaNo);
                    }
                    else
                    {
                        dtCur = GCommonBll.GetDISelectDOSheetNO(lp, "");
                    }
                    break;

                case SearchCodeFlag.InDOSelectAPSheetNO:
                    dtCur = GCommonBll.GetDOSelectAPSheetNO(lp);
                    break;
                case SearchCodeFlag.InDOSelectPISheetNO:
                    dtCur = GCommonBll.GetDOSelectPISheetNO(lp);
                    break;
                case SearchCodeFlag.InDOSelectDYSheetNO:
                    dtCur = GCommonBll.GetDOSelectDYSheetNO(lp);
                    break;
                case SearchCodeFlag.InRptSelectDYSheetNO:
                    dtCur = GCommonBll.GetRptSelectDYDheetN0(lp);
                    break;
                case SearchCodeFlag.InROSelectDISheetNO:
                    dtCur = GCommonBll.GetROSelectDISheetNO(lp);
                    break;
                case SearchCodeFlag.InDOSelectMDSheetNO:
                    dtCur = GCommonBll.GetDOSelectMDSheetNO(lp);
                    break;
                case SearchCodeFlag.InIncomeWay:
                case SearchCodeFlag.InPayCostType:
                case SearchCodeFlag.InOCSoure:
                case SearchCodeFlag.InClothesRateType:
                case SearchCodeFlag.InDZorSDType:
                case SearchCodeFlag.InClothesType:
                case SearchCodeFlag.InSeaSon:
                case SearchCodeFlag.InYear:
                case SearchCodeFlag.InItemSex:
                case SearchCodeFlag.InMakeCountry:
                case SearchCodeFlag.InHaveFormula:
                case SearchCodeFlag.InPayCostAccntType:
                    // One call serves all the base-code flags. The type_no condition in lp, for
                    // example "V4" for InSeaSon, selects which set of codes comes back.
                    dtCur = GCommonBll.GetBaseCode(lp);
                    break;

                case SearchCodeFlag.InSaleWay:
                    dtCur = GCommonBll.GetSaleWay(lp);
                    break;
                case SearchCodeFlag.InBigBranch:
                    dtCur = GCommonBll.GetSysDefaultParam(lp);
                    break;
                case SearchCodeFlag.SearchForSysDefault:
                    dtCur = GCommonBll.GetSysDefaultPOSParam(lp);
                    break;
                case SearchCodeFlag.InVipCardID:
                    // The single-field VIP lookups name the column to search and pass the raw
                    // text, without the added "%", directly to GetVipSch. lp is not used for them.
                    dtCur = GCommonBll.GetVipSch("card_id", value);
                    break;
                case SearchCodeFlag.InVipCardNO:
                    dtCur = GCommonBll.GetVipSch("card_no", value);
                    break;
                case SearchCodeFlag.InVipName:
                    dtCur = GCommonBll.GetVipSch("vip_name", value);
                    break;
                case SearchCodeFlag.InVipStartDate:
                    dtCur = GCommonBll.GetVipSch("vip_start_date", value);
                    break;
                case SearchCodeFlag.InVipEndDate:
                    dtCur = GCommonBll.GetVipSch("vip_end_date", value);
                    break;
                case SearchCodeFlag.InCHSelectCH:
                    // InCHSelectCH has its own query but uses the same customer-sheet columns as
                    // InSS and InSO.
                    dtCur = GCommonBll.GetCHSelectCH(lp);
                    break;
                case SearchCodeFlag.InCRSelectYPSheetNO:
                    dtCur = GCommonBll.GetCRSelectYPSheetNO(lp);
                    break;
                case SearchCodeFlag.InQBSelectYPSheetNO_New:
                    dtCur = GCommonBll.GetQBSelectYPSheetNO(lp);
                    break;
            }

            // May be null, either for an unmatched flag or when the chosen query itself returns
            // null.
            return dtCur;
        }
        /// <summary>
        /// 取得帮助的查询参数
        /// searchCodeFlag 搜索帮助的标志
        /// value 搜索关键词
        /// </summary>
        public static ListParams GetListBllParms(SearchCodeFlag searchCodeFlag, string value)
        {
            // Assigned only in the cases that apply a date window. Each of those reads the
            // Query_day system parameter, which defaults to "30", just before it is used.
            int queryDay;
            // A fresh ListParams is built on each call. A flag with no case below returns it
            // without conditions. The conditions are added in order, and each Add call can carry a
            // joining operator and an open or close bracket mark.
            ListParams lp = new ListParams();
            switch (searchCodeFlag)
            {
                // The text is matched anywhere in the item number, sub number, name or class code,
                // with the last three marked Or. For example, "ab%" from GetData becomes "%ab%%"
                // for each of the four fields.
                case SearchCodeFlag.InItemInfo:    //商品信息
                    lp.Add("item_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    lp.Add("item_subno", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value), LogicalOperator.Or);
                    lp.Add("item_name", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value), LogicalOperator.Or);
                    lp.Add("item_clsno", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value), LogicalOperator.Or);
                    break;
                case SearchCodeFlag.InStock:
                    // The two trade_type tests carry open and close bracket marks and Or, so the
                    // row needs either value "3" or "4". The status and branch_no conditions then
                    // follow outside the brackets.
                    lp.Add("trade_type", ComparOperators.Equal, ParamDataType.Varchar, "3", LogicalOperator.Or, BracketPart.OpenBracket);
                    lp.Add("trade_type", ComparOperators.Equal, ParamDataType.Varchar, "4", LogicalOperator.Or, BracketPart.CloseBracket);
                    lp.Add("status", ComparOperators.Equal, ParamDataType.Varchar, "0");
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InAllStock:
                case SearchCodeFlag.Branch:    // 店铺信息: the branch and warehouse file, as InAllStock
                    // These two flags filter only on the branch number containing the typed text,
                    // with no status or trade_type condition.
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InDirectNegotiationQuotation:
                    // This flag keeps rows with status "0" whose branch number contains the typed
                    // text, with no trade_type condition.
                    lp.Add("status", ComparOperators.Equal, ParamDataType.Varchar, "0");
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InMaintenanceQuotation:
                    // This works like InStock, but the bracketed group holds three trade_type
                    // values ("0", "3", "4") instead of two. The middle value carries Or and no
                    // bracket mark.
                    lp.Add("trade_type", ComparOperators.Equal, ParamDataType.Varchar, "0", LogicalOperator.Or, BracketPart.OpenBracket);
                    lp.Add("trade_type", ComparOperators.Equal, ParamDataType.Varchar, "3", LogicalOperator.Or);
                    lp.Add("trade_type", ComparOperators.Equal, ParamDataType.Varchar, "4", LogicalOperator.Or, BracketPart.CloseBracket);
                    lp.Add("status", ComparOperators.Equal, ParamDataType.Varchar, "0");
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InStockCheckInMaintenance:
                    // branch_no is tested twice. It must start with the current branch number and
                    // also contain the typed text. For example, with current branch "01" and text
                    // "5", "015" passes and "025" does not.
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("{0}%", Global.GVar.BranchNo));
                    // These are two separate NotEqual tests, so trade_type "0" and "6" are both
                    // left out.
                    lp.Add("trade_type", ComparOperators.NotEqual, ParamDataType.Varchar, "0");
                    lp.Add("trade_type", ComparOperators.NotEqual, ParamDataType.Varchar, "6");
                    lp.Add("status", ComparOperators.Equal, ParamDataType.Varchar, "0");
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InBrand:
                    // The brand type code "PP" is added first. Then the code and name LIKE tests
                    // are bracketed and joined by Or, so the typed text can match either field.
                    lp.Add("type_no", ComparOperators.Equal, ParamDataType.Varchar, "PP", LogicalOperator.Nothing);
                    //商品品牌信息
                    lp.Add("code_id", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value), LogicalOperator.Nothing, BracketPart.OpenBracket);
                    lp.Add("code_name", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value), LogicalOperator.Or, BracketPart.CloseBracket);
                    break;
                case SearchCodeFlag.InClass:    //商品类别
                    lp.Add("item_clsno", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    lp.Add("item_clsname", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value), LogicalOperator.Or);
                    break;
                case SearchCodeFlag.InCustomer2:
                case SearchCodeFlag.InCustomer:    //客户信息
                    GCommonBll.GetSysParm("000", "use_cust_zb", "0");
                    // This bracketed group keeps customers whose branch_no matches the current
                    // branch or "000". The current branch is used with no wildcard of its own, so
                    // it acts as an exact LIKE pattern unless it contains one.
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, Global.GVar.BranchNo, LogicalOperator.Nothing, BracketPart.OpenBracket);
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, "000", LogicalOperator.Or, BracketPart.CloseBracket);
                    lp.Add("supcust_flag", ComparOperators.Equal, ParamDataType.Varchar, "C");
                    // For customers, the code, name and mnemonic must all start with the typed
                    // text, since no leading "%" is added. "ab%" from GetData becomes "ab%%".
                    lp.Add("supcust_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("{0}%", value), LogicalOperator.Nothing, BracketPart.OpenBracket);
                    lp.Add("sup_name", ComparOperators.Like, ParamDataType.Varchar, string.Format("{0}%", value), LogicalOperator.Or);
                    lp.Add("sub_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("{0}%", value), LogicalOperator.Or, BracketPart.CloseBracket);
                    break;

                case SearchCodeFlag.InSupply:    //供应商信息
                    lp.Add("supcust_flag", ComparOperators.Equal, ParamDataType.Varchar, "S");
                    // For suppliers, the code must start with the typed text, while the mnemonic
                    // and name may contain it anywhere. For example, "ab%" gives "ab%%" for the
                    // code and "%ab%%" for the other two fields.
                    lp.Add("supcust_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("{0}%", value), LogicalOperator.Nothing, BracketPart.OpenBracket);
                    lp.Add("sub_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value), LogicalOperator.Or);
                    lp.Add("sup_name", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value), LogicalOperator.Or, BracketPart.CloseBracket);
                    break;

                case SearchCodeFlag.InOper:    //操作员
                    // The bracket admits an oper_id of "1001", a branch_no of "ALL", or the
                    // current branch. The operator must also have an ID matching the typed prefix
                    // and a status of "正常".
                    lp.Add("oper_id", ComparOperators.Equal, ParamDataType.Varchar, "1001", LogicalOperator.Or, BracketPart.OpenBracket);
                    lp.Add("branch_no", ComparOperators.Equal, ParamDataType.Varchar, "ALL", LogicalOperator.Or);
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, Global.GVar.BranchNo, LogicalOperator.Or, BracketPart.CloseBracket);
                    lp.Add("oper_id", ComparOperators.Like, ParamDataType.Varchar, value);
                    lp.Add("oper_status", ComparOperators.Equal, ParamDataType.Varchar, "正常", LogicalOperator.Nothing);
                    break;

                case SearchCodeFlag.SingleOper:    //操作员
                    // SingleOper ignores the typed text. The pattern "%" matches every oper_id.
                    lp.Add("oper_id", ComparOperators.Like, ParamDataType.Varchar, "%");
                    break;

                case SearchCodeFlag.InLoseArea:    //供应商区域
                    lp.Add("supcust_flag", ComparOperators.Equal, ParamDataType.Varchar, "S");
                    // The typed text is used as-is for supcust_clsno. When it comes from GetData,
                    // that is a prefix match.
                    lp.Add("supcust_clsno", ComparOperators.Like, ParamDataType.Varchar, value);
                    break;

                case SearchCodeFlag.InCustomerArea:    //区域
                    // Only the type_no "RG" condition is set, so the typed text does not narrow
                    // the area list.
                    lp.Add("type_no", ComparOperators.Equal, ParamDataType.Varchar, "RG");
                    break;

                case SearchCodeFlag.InSale:    //营业员
                    // The bracket admits salespeople at the current branch or with branch_no
                    // "ALL". The sale_id must match the typed prefix.
                    lp.Add("branch_no", ComparOperators.Equal, ParamDataType.Varchar, Global.GVar.BranchNo, LogicalOperator.Nothing, BracketPart.OpenBracket);
                    lp.Add("branch_no", ComparOperators.Equal, ParamDataType.Varchar, "ALL", LogicalOperator.Or, BracketPart.CloseBracket);
                    lp.Add("sale_id", ComparOperators.Like, ParamDataType.Varchar, value);
                    break;

                // The four frozen-flag variants differ only in the supcust_flag ("C" or "S") and
                // in whether they test order_flag or pay_flag. Each one compares against "0" with
                // LIKE and matches supcust_no as a prefix.
                case SearchCodeFlag.NotIncludeCustStopOrder:    //非冻结订货客户
                    lp.Add("supcust_flag", ComparOperators.Equal, ParamDataType.Varchar, "C");
                    lp.Add("order_flag", ComparOperators.Like, ParamDataType.Varchar, "0");
                    lp.Add("supcust_no", ComparOperators.Like, ParamDataType.Varchar, value);
                    break;

                case SearchCodeFlag.OnlyIncludeStopPay:
                    lp.Add("supcust_flag", ComparOperators.Equal, ParamDataType.Varchar, "S");
                    lp.Add("pay_flag", ComparOperators.Like, ParamDataType.Varchar, "0");
                    lp.Add("supcust_no", ComparOperators.Like, ParamDataType.Varchar, value);
                    break;

                case SearchCodeFlag.NotIncludeStopPay:    //非冻结账款客户
                    lp.Add("supcust_flag", ComparOperators.Equal, ParamDataType.Varchar, "C");
                    lp.Add("pay_flag", ComparOperators.Like, ParamDataType.Varchar, "0");
                    lp.Add("supcust_no", ComparOperators.Like, ParamDataType.Varchar, value);
                    break;

                case SearchCodeFlag.NotIncludeSupStopOrder:    //非冻结订货供应商
                    lp.Add("supcust_flag", ComparOperators.Equal, ParamDataType.Varchar, "S");
                    lp.Add("order_flag", ComparOperators.Like, ParamDataType.Varchar, "0");
                    lp.Add("supcust_no", ComparOperators.Like, ParamDataType.Varchar, value);
                    break;

                case SearchCodeFlag.InBranchListBill:
                    lp.Add("trade_type", ComparOperators.Equal, ParamDataType.Varchar, "5");
                    // Adding "%" to the current branch number keeps branches whose number starts
                    // with it. The second branch_no test then applies the typed text as given.
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, Global.GVar.BranchNo + "%");
                    lp.Add("status", ComparOperators.Equal, ParamDataType.Varchar, "0");
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, value);
                    break;

                case SearchCodeFlag.InVipType:
                    lp.Add("type_id", ComparOperators.Like, ParamDataType.Varchar, value);
                    break;

                case SearchCodeFlag.InVipList:
                    // The card ID and card number each get another "%" on top of the typed text,
                    // and both are marked Or.
                    lp.Add("card_id", ComparOperators.Like, ParamDataType.Varchar, SIString.TryStr(value) + "%", LogicalOperator.Or);
                    lp.Add("card_no", ComparOperators.Like, ParamDataType.Varchar, SIString.TryStr(value) + "%", LogicalOperator.Or);
                    break;
                case SearchCodeFlag.InPO:    //采购订单
                    // Purchase orders must belong exactly to the current branch, have trans_no
                    // "PO" and have a sheet number that starts with the typed text.
                    queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                    lp.Add("branch_no", ComparOperators.Equal, ParamDataType.Varchar, Global.GVar.BranchNo);
                    lp.Add("sheet_no", ComparOperators.Like, ParamDataType.Varchar, value);
                    lp.Add("trans_no", ComparOperators.Equal, ParamDataType.Varchar, "PO");
                    // The window runs from midnight Query_day days ago through 23:59:59.997 today.
                    // With the default of 30, that is 31 calendar days counting today. With 0,
                    // only today's sheets match.
                    lp.Add("oper_date", ComparOperators.MoreOrEqual, ParamDataType.Date, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                    lp.Add("oper_date", ComparOperators.LessOrEqual, ParamDataType.Date, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                    break;
                case SearchCodeFlag.InSS:
                    queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                    // The branch test here is a prefix match and the sheet number may contain the
                    // typed text anywhere. Both differ from InPO, which uses an exact branch match
                    // and a prefix match on the sheet number.
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("{0}%", Global.GVar.BranchNo));
                    lp.Add("sheet_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    lp.Add("trans_no", ComparOperators.Equal, ParamDataType.Varchar, "SS");
                    lp.Add("oper_date", ComparOperators.MoreOrEqual, ParamDataType.Date, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                    lp.Add("oper_date", ComparOperators.LessOrEqual, ParamDataType.Date, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                    break;
                case SearchCodeFlag.InSO:    //批发订单
                    queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("{0}%", Global.GVar.BranchNo));
                    lp.Add("sheet_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    lp.Add("trans_no", ComparOperators.Equal, ParamDataType.Varchar, "SO");
                    lp.Add("oper_date", ComparOperators.MoreOrEqual, ParamDataType.Date, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                    lp.Add("oper_date", ComparOperators.LessOrEqual, ParamDataType.Date, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                    break;
                case SearchCodeFlag.InPosPayWay:    //支付方式
                    // Both POS payment-way flags use the typed text as-is, a prefix match when
                    // called from GetData. The two flags differ only in the query that GetData
                    // calls.
                    lp.Add("pay_way", ComparOperators.Like, ParamDataType.Varchar, value);
                    break;
                case SearchCodeFlag.InPosNoSavPayWay:
                    lp.Add("pay_way", ComparOperators.Like, ParamDataType.Varchar, value);
                    break;
                case SearchCodeFlag.PayWay:
                case SearchCodeFlag.InGRPayWay:    //支付方式
                    // Here the payment-way code may contain the typed text anywhere, unlike the
                    // two POS variants above.
                    lp.Add("pay_way", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InItemInfoSubno:
                    //商品信息
                    lp.Add("item_subno", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    lp.Add("item_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value), LogicalOperator.Or);
                    lp.Add("item_name", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value), LogicalOperator.Or);
                    lp.Add("item_subname", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value), LogicalOperator.Or);
                    lp.Add("item_clsno", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value), LogicalOperator.Or);
                    break;
                case SearchCodeFlag.InPlaceNo:
                    lp.Add("place_no", ComparOperators.Like, ParamDataType.Varchar, value);
                    break;
                case SearchCodeFlag.InTransNo:
                    lp.Add("sheet_id", ComparOperators.Like, ParamDataType.Varchar, value);
                    break;
                case SearchCodeFlag.InBranchListToAO:    //调拨订单
                    lp.Add("branch_no", ComparOperators.NotEqual, ParamDataType.Varchar, Global.GVar.BranchNo, LogicalOperator.Nothing);
                    // When the current trade type is "4", an empty string is compared instead, so
                    // the condition only matches rows whose trade_type is empty. Any other value,
                    // for example "3", requires that same trade_type.
                    lp.Add("trade_type", ComparOperators.Equal, ParamDataType.Varchar, Global.GVar.TradeType == "4" ? "" : Global.GVar.TradeType, LogicalOperator.Nothing);
                    lp.Add("status", ComparOperators.Equal, ParamDataType.Varchar, "0");
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InBranchListToDY:    //调出订单  branch_no like '000%'
                    // This lookup keeps active branches whose number starts with "000" and also
                    // contains the typed text. It does not depend on the current branch.
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, "000%");
                    lp.Add("status", ComparOperators.Equal, ParamDataType.Varchar, "0");
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InBranchListToDO:    //调拨订单
                    lp.Add("branch_no", ComparOperators.NotEqual, ParamDataType.Varchar, Global.GVar.BranchNo, LogicalOperator.Nothing);
                    // This works like InBranchListToAO, but the trade-type test is bracketed with
                    // Or so that trade_type "0" is also accepted.
                    lp.Add("trade_type", ComparOperators.Equal, ParamDataType.Varchar, Global.GVar.TradeType == "4" ? "" : Global.GVar.TradeType, LogicalOperator.Nothing, BracketPart.OpenBracket);
                    lp.Add("trade_type", ComparOperators.Equal, ParamDataType.Varchar, "0", LogicalOperator.Or, BracketPart.CloseBracket);
                    lp.Add("status", ComparOperators.Equal, ParamDataType.Varchar, "0");
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InDISelectDOSheetNO: //调拨出库单
                    queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                    // Here the destination branch (d_branch_no), not the source, must start with
                    // the current branch number, within the query-day window.
                    lp.Add("d_branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("{0}%", Global.GVar.BranchNo));
                    lp.Add("sheet_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    lp.Add("oper_date", ComparOperators.MoreOrEqual, ParamDataType.Date, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                    lp.Add("oper_date", ComparOperators.LessOrEqual, ParamDataType.Date, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                    break;
                case SearchCodeFlag.InDOSelectAPSheetNO: //调拨订货单
                    queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                    lp.Add("sheet_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    lp.Add("oper_date", ComparOperators.MoreOrEqual, ParamDataType.Date, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                    lp.Add("oper_date", ComparOperators.LessOrEqual, ParamDataType.Date, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                    // When part_approve_in_hq is "1", only sheets with other_appr_flag "1" are
                    // offered. Otherwise that field is not tested.
                    if (GCommonBll.GetSysParm("000", "part_approve_in_hq", "0") == "1")
                    {
                        lp.Add("other_appr_flag", ComparOperators.Equal, ParamDataType.Varchar, "1");
                    }
                    break;
                case SearchCodeFlag.InDOSelectDYSheetNO: //调拨订单
                    queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                    lp.Add("sheet_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    lp.Add("oper_date", ComparOperators.MoreOrEqual, ParamDataType.Date, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                    lp.Add("oper_date", ComparOperators.LessOrEqual, ParamDataType.Date, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                    break;
                case SearchCodeFlag.InRptSelectDYSheetNO:
                    queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                    lp.Add("sheet_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    lp.Add("oper_date", ComparOperators.MoreOrEqual, ParamDataType.Date, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                    lp.Add("oper_date", ComparOperators.LessOrEqual, ParamDataType.Date, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                    break;
                case SearchCodeFlag.InDOSelectMDSheetNO: //移动订单
                    // Unlike the other sheet lookups here, there is no oper_date window. Every
                    // matching sheet from branches starting with the current branch number
                    // qualifies.
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, Global.GVar.BranchNo + "%");
                    lp.Add("sheet_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InDOSelectPISheetNO: //采购入库单
                    queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("{0}%", Global.GVar.BranchNo));
                    lp.Add("sheet_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    lp.Add("oper_date", ComparOperators.MoreOrEqual, ParamDataType.Date, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                    lp.Add("oper_date", ComparOperators.LessOrEqual, ParamDataType.Date, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                    break;
                case SearchCodeFlag.InQBSelectYPSheetNO_New:
                    queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                    lp.Add("sheet_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    lp.Add("oper_date", ComparOperators.MoreOrEqual, ParamDataType.Date, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                    lp.Add("oper_date", ComparOperators.LessOrEqual, ParamDataType.Date, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                    break;
                case SearchCodeFlag.InROSelectDISheetNO: //调拨入库单
                    queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                    lp.Add("d_branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("{0}%", Global.GVar.BranchNo));
                    lp.Add("sheet_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    lp.Add("oper_date", ComparOperators.MoreOrEqual, ParamDataType.Date, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                    lp.Add("oper_date", ComparOperators.LessOrEqual, ParamDataType.Date, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                    break;
                case SearchCodeFlag.InIncomeWay:
                    // Each base-code flag pins type_no to its own code and matches code_id
                    // anywhere. IN and OO are used for income ways and pay-cost types, and V0 to
                    // V9 for the others.
                    lp.Add("type_no", ComparOperators.Equal, ParamDataType.Varchar, "IN");
                    lp.Add("code_id", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InPayCostType:
                    lp.Add("type_no", ComparOperators.Equal, ParamDataType.Varchar, "OO");
                    lp.Add("code_id", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InClothesRateType:    //系数方式 = v1
                    lp.Add("type_no", ComparOperators.Equal, ParamDataType.Varchar, "V1");
                    lp.Add("code_id", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InDZorSDType:    //读取电众或条码设置
                    lp.Add("type_no", ComparOperators.Equal, ParamDataType.Varchar, "V2");
                    lp.Add("code_id", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InClothesType:    //服装系列( = V3)
                    lp.Add("type_no", ComparOperators.Equal, ParamDataType.Varchar, "V3");
                    lp.Add("code_id", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InSeaSon:    //季节(v4)
                    lp.Add("type_no", ComparOperators.Equal, ParamDataType.Varchar, "V4");
                    lp.Add("code_id", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InYear:    //年份(v5)
                    lp.Add("type_no", ComparOperators.Equal, ParamDataType.Varchar, "V5");
                    lp.Add("code_id", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InItemSex:    //性别(v6)
                    lp.Add("type_no", ComparOperators.Equal, ParamDataType.Varchar, "V6");
                    lp.Add("code_id", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InMakeCountry:    //产地(v7)
                    lp.Add("type_no", ComparOperators.Equal, ParamDataType.Varchar, "V7");
                    lp.Add("code_id", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InHaveFormula:    //是否有配方(v8)
                    lp.Add("type_no", ComparOperators.Equal, ParamDataType.Varchar, "V8");
                    lp.Add("code_id", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InPayCostAccntType:    //付款账户类别 = v9
                    lp.Add("type_no", ComparOperators.Equal, ParamDataType.Varchar, "V9");
                    lp.Add("code_id", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InOCSoure:         //退场来源 = v0
                    lp.Add("type_no", ComparOperators.Equal, ParamDataType.Varchar, "V0");
                    lp.Add("code_id", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InSaleWay:
                    // No type_no is set here. GetSaleWay receives only the code_id condition.
                    lp.Add("code_id", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    break;
                case SearchCodeFlag.InCheckNo:    //盘点批号
                    // Check batches must come from a branch starting with the current branch
                    // number and have a batch number that starts with the typed text.
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("{0}%",Global.GVar.BranchNo));
                    lp.Add("sheet_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("{0}%", value));
                    break;
                case SearchCodeFlag.InAPPCheckNo:    //盘点批号
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("{0}%",Global.GVar.BranchNo));
                    lp.Add("sheet_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("{0}%", value));
                    break;
                case SearchCodeFlag.InBigBranch:    //取得帮助的分店信息
                    // Both branch-picker flags leave out the current branch and ignore the typed
                    // text.
                    lp.Add("branch_no", ComparOperators.NotEqual, ParamDataType.Varchar, string.Format("{0}", Global.GVar.BranchNo));
                    break;
                case SearchCodeFlag.SearchForSysDefault:
                    lp.Add("branch_no", ComparOperators.NotEqual, ParamDataType.Varchar, Global.GVar.BranchNo);
                    break;
                case SearchCodeFlag.InCHSelectCH:
                    queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                    // InCHSelectCH requires an exact branch match, like InPO, but a contains match
                    // on the sheet number, like InSS.
                    lp.Add("branch_no", ComparOperators.Equal, ParamDataType.Varchar, Global.GVar.BranchNo);
                    lp.Add("sheet_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("%{0}%", value));
                    lp.Add("oper_date", ComparOperators.MoreOrEqual, ParamDataType.Date, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                    lp.Add("oper_date", ComparOperators.LessOrEqual, ParamDataType.Date, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                    break;
                case SearchCodeFlag.InCRSelectYPSheetNO:
                    queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                    // Only the branch prefix and the date window are set. The typed text is not
                    // turned into a condition for this flag.
                    lp.Add("branch_no", ComparOperators.Like, ParamDataType.Varchar, string.Format("{0}%", Global.GVar.BranchNo));
                    lp.Add("oper_date", ComparOperators.MoreOrEqual, ParamDataType.Date, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                    lp.Add("oper_date", ComparOperators.LessOrEqual, ParamDataType.Date, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                    break;
            }

            // The caller gets the list even when empty. GetData passes it on whether or not any
            // condition was added.
            return lp;
        }

        /// <summary>
        /// 得到帮助查询用的关键字
        /// </summary>
        public static ListItem GetKey(SearchCodeFlag searchCodeFlag)
        {
            // Starts from empty ID and Name strings, which each case overwrites. ID is the field
            // that holds the code picked in the popup, and Name is the field shown beside it.
            ListItem li = new ListItem(string.Empty, string.Empty);
            switch (searchCodeFlag)
            {
                case SearchCodeFlag.InItemInfo:    //商品信息

                    li.ID = "item_no";
                    li.Name = "item_name";
                    break;
                case SearchCodeFlag.InStock:
                case SearchCodeFlag.InDirectNegotiationQuotation:
                case SearchCodeFlag.InAllStock:
                case SearchCodeFlag.Branch:    // 店铺信息: the branch and warehouse file, as InAllStock
                    li.ID = "branch_no";
                    li.Name = "branch_name";
                    break;
                case SearchCodeFlag.InBrand:
                    li.ID = "code_id";
                    li.Name = "code_name";
                    break;
                case SearchCodeFlag.InClass:    //类别信息

                    li.ID = "item_clsno";
                    li.Name = "item_clsname";
                    break;
                // Customer, supplier and all frozen-flag variants resolve to supcust_no and
                // sup_name, which match the columns listed for customers and suppliers.
                case SearchCodeFlag.InCustomer2:
                case SearchCodeFlag.InCustomer:
                    li.ID = "supcust_no";
                    li.Name = "sup_name";
                    break;
                case SearchCodeFlag.InSupply:    //供应商
                    li.ID = "supcust_no";
                    li.Name = "sup_name";
                    break;
                case SearchCodeFlag.InOper:    //操作员
                    li.ID = "oper_id";
                    li.Name = "oper_name";
                    break;
                case SearchCodeFlag.SingleOper:    //操作员
                    li.ID = "oper_id";
                    li.Name = "oper_name";
                    break;
                case SearchCodeFlag.InPosPayWay:    //支付方式
                    li.ID = "pay_way";
                    li.Name = "pay_name";
                    break;
                case SearchCodeFlag.InPosNoSavPayWay:
                    li.ID = "pay_way";
                    li.Name = "pay_name";
                    break;
                case SearchCodeFlag.PayWay:
                case SearchCodeFlag.InGRPayWay:    //支付方式
                    li.ID = "pay_way";
                    li.Name = "pay_name";
                    break;
                case SearchCodeFlag.InLoseArea:    //供应商区域
                    li.ID = "supcust_clsno";
                    li.Name = "supcust_clsname";
                    break;
                case SearchCodeFlag.InCustomerArea:    //客户区域
                    li.ID = "supcust_clsno";
                    li.Name = "supcust_clsname";
                    break;
                case SearchCodeFlag.InSale:    //营业员
                    li.ID = "sale_id";
                    li.Name = "sale_name";
                    break;
                case SearchCodeFlag.NotIncludeCustStopOrder:    //非冻结订货客户
                    li.ID = "supcust_no";
                    li.Name = "sup_name";
                    break;
                case SearchCodeFlag.OnlyIncludeStopPay:
                    li.ID = "supcust_no";
                    li.Name = "sup_name";
                    break;
                case SearchCodeFlag.NotIncludeStopPay:    //非冻结账款客户
                    li.ID = "supcust_no";
                    li.Name = "sup_name";
                    break;
                case SearchCodeFlag.NotIncludeSupStopOrder:    //非冻结订货供应商
                    li.ID = "supcust_no";
                    li.Name = "sup_name";
                    break;
                case SearchCodeFlag.InBranchListBill:
                    li.ID = "branch_no";
                    li.Name = "branch_name";
                    break;
                case SearchCodeFlag.InVipType:
                    // The VIP type key uses type_id and type_name. GetListBllParms filters on
                    // type_id, but GetData and GetColumnsList have no case for this flag.
                    li.ID = "type_id";
                    li.Name = "type_name";
                    break;
                case SearchCodeFlag.InBranchListToAO:
                    li.ID = "branch_no";
                    li.Name = "branch_name";
                    break;          
                case SearchCodeFlag.InBranchListToDY:
                    li.ID = "branch_no";
                    li.Name = "branch_name";
                    break;              
                case SearchCodeFlag.InBranchListToDO:
                    li.ID = "branch_no";
                    li.Name = "branch_name";
                    break;
                
                case SearchCodeFlag.InIncomeWay:
                case SearchCodeFlag.InPayCostType:
                case SearchCodeFlag.InOCSoure:     //退场来源 = v0
                case SearchCodeFlag.InClothesRateType:    //系数方式 = v1
                case SearchCodeFlag.InDZorSDType:    //读取电众或条码设置
                case SearchCodeFlag.InClothesType:    //服装系列( = V3)
                case SearchCodeFlag.InSeaSon:    //季节(v4)
                case SearchCodeFlag.InYear:    //年份(v5)
                case SearchCodeFlag.InItemSex:    //性别(v6)
                case SearchCodeFlag.InMakeCountry:    //产地(v7)
                case SearchCodeFlag.InHaveFormula:    //是否有配方(v8)
                case SearchCodeFlag.InPayCostAccntType:    //付款账户类别 = v9
                    li.ID = "code_id";
                    li.Name = "code_name";
                    break;
                case SearchCodeFlag.InSaleWay:
                    li.ID = "code_id";
                    li.Name = "code_name";
                    break;
                case SearchCodeFlag.InVipList:
                    li.ID = "card_id";
                    li.Name = "vip_name";
                    break;
                case SearchCodeFlag.InBigBranch:    //取得总部或配送中心
                    li.ID = "branch_no";
                    li.Name = "branch_name";
                    break;
                case SearchCodeFlag.SearchForSysDefault:
                    li.ID = "branch_no";
                    li.Name = "branch_name";
                    break;
                case SearchCodeFlag.InMaintenanceQuotation:
                    li.ID = "branch_no";
                    li.Name = "branch_name";
                    break;
                case SearchCodeFlag.InQBSelectYPSheetNO_New:
                    // The sheet number serves as both the code and the display text.
                    li.ID = "sheet_no";
                    li.Name = "sheet_no";
                    break;
                case SearchCodeFlag.InSS:    //批发订单
                case SearchCodeFlag.InSO:    //批发销售单
                    li.ID = "sheet_no";
                    // Picking a sheet returns its number, with the customer name shown as the
                    // display text.
                    li.Name = "sup_name";
                    break;
                case SearchCodeFlag.InVipCardID:    //会员卡ID
                    // For the VIP single-field lookups, the searched field is the ID and the
                    // tempother column, listed with size 0 in GetColumnsList, is the name.
                    li.ID = "card_id";
                    li.Name = "tempother";
                    break;
                case SearchCodeFlag.InVipCardNO:    //会员卡号
                    li.ID = "card_no";
                    li.Name = "tempother";
                    break;
                case SearchCodeFlag.InVipName:    //会员姓名
                    li.ID = "vip_name";
                    li.Name = "tempother";
                    break;
                default:
                    // Any flag not listed, for example InPO or InCheckNo, gets null rather than an
                    // empty ListItem, so callers must check for null before reading ID or Name.
                    li = null;
                    break;
            }
            // Returns the filled item, or null from the default branch.
            return li;
        }
    }
}
