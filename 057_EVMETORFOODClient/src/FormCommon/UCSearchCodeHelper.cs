/*
 * Maps each SearchCodeFlag value to what a code lookup needs: grid columns (GetColumnsList), query
 * conditions (GetListBllParms), the fetched rows (GetData) and the pair of column names taken as
 * key and display name of a picked row (GetKey). GetData is where a search runs: it appends % to
 * the typed text, builds a ListParams through GetListBllParms and passes it to the GCommonBll
 * method picked by the same flag. The four methods are static and switch on the flag separately,
 * so a new flag must be added to each switch that should handle it. Filters combine fixed values
 * with GVar session values and system parameters read through GCommonBll.GetSysParm at call time.
 * An unmatched flag yields an empty column list, an empty parameter set, a null table or a null
 * key pair.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.FormCommon
{
    /// <summary>
    /// 【快捷助手类】
    /// </summary>
    public class UCSearchCodeHelper
    {
        /// <summary>
        /// Backing fields for the four instance properties below; the static methods of this class
        /// receive their flag and search text as arguments and do not read these fields.
        /// </summary>
        private SearchCodeFlag searchCodeFlag;
        private ListParams listParams;
        private List<object> list;
        private string lbText;

        /// <summary>
        /// 搜索帮助标记，决定获取哪些列内容
        /// </summary>
        public SearchCodeFlag SearchCodeFlag
        {
            get { return searchCodeFlag; }
            set { searchCodeFlag = value; }
        }

        public ListParams ListParams
        {
            get { return listParams; }
            set { listParams = value; }
        }

        /// <summary>
        /// Has the same element type, List&lt;object&gt;, as the column list GetColumnsList
        /// returns, so that result can be stored here.
        /// </summary>
        public List<object> List
        {
            get { return list; }
            set { list = value; }
        }

        public string LbText
        {
            get { return lbText; }
            set { lbText = value; }
        }

        BaseSheetBll _itemInfoBll = null;
        BaseSheetBll _branchInfoBll = null;
        BaseSheetBll _clsInfoBll = null;
        BaseSheetBll _operatorBll = null;
        BaseSheetBll _supcustclsBll = null;
        BaseSheetBll _salemanBll = null;
        public BaseSheetBll _baseCodeBll = null;
        public BaseSheetBll _vipTypeBll = null;



        /// <summary>
        /// 根据不同的SearchCodeFlag来获取列参数集
        /// </summary>
        public static List<object> GetColumnsList(SearchCodeFlag searchCodeFlag)
        {
            //编写SearchCodeFlag的枚举，先获取相对应的字段参数集，然后在获取相对应的select方法
            List<object> list = new List<object>();
            // Flags that fall through to one block share one column set, for example the four
            // branch flags all get the same eight columns. Each entry is a DataColumnParm boxed as
            // object: the first argument is a field name, the second a caption, and the list keeps
            // the order in which entries are added.
            switch (searchCodeFlag)
            {
                case SearchCodeFlag.Branch:
                case SearchCodeFlag.ALLBranchNO:
                case SearchCodeFlag.BranchPO:
                case SearchCodeFlag.BranchPO_APP:
                    {
                        // Only field name and caption are passed for these eight columns, so width
                        // and alignment are whatever the two-argument DataColumnParm constructor
                        // sets.
                        list.Add(new DataColumnParm("branch_no", "仓库编码"));
                        list.Add(new DataColumnParm("branch_name", "仓库名称"));
                        list.Add(new DataColumnParm("branch_man", "联系人"));
                        list.Add(new DataColumnParm("address", "地址"));
                        list.Add(new DataColumnParm("zip", "邮编"));
                        list.Add(new DataColumnParm("branch_email", "电子邮件"));
                        list.Add(new DataColumnParm("branch_tel", "电话"));
                        list.Add(new DataColumnParm("branch_fax", "传真"));
                        break;
                    }
                case SearchCodeFlag.ItemCls:
                    {
                        // From here on most small lookups pass a width as the third argument; for
                        // categories the code column gets 150 and the name column 200.
                        list.Add(new DataColumnParm("item_clsno", "类别编码", 150));
                        list.Add(new DataColumnParm("item_clsname", "类别名称", 200));
                        break;
                    }
                case SearchCodeFlag.Item:
                case SearchCodeFlag.Item_XZ_or_JX:
                case SearchCodeFlag.Item_TS_and_TG:
                    {
                        // The three item flags share these nine columns; the two filtered flags
                        // then append one more, below.
                        list.Add(new DataColumnParm("item_no", "商品编码", 120));
                        list.Add(new DataColumnParm("item_subno", "自编码"));
                        list.Add(new DataColumnParm("item_name", "商品名称"));
                        list.Add(new DataColumnParm("item_clsno", "商品类别"));
                        list.Add(new DataColumnParm("unit_no", "单位"));
                        list.Add(new DataColumnParm("item_size", "规格"));
                        // The two price columns use the six-argument form: width 100, 右靠
                        // alignment, 单价 formatting and a PriceGrantType, 采购部门 for the purchase
                        // price and 销售部门 for the retail price, so each price column carries its
                        // own grant type.
                        list.Add(new DataColumnParm("price", "进价", 100, AlignmentMethod.右靠, GlobalFormatType.单价, PriceGrantType.采购部门));
                        list.Add(new DataColumnParm("sale_price", "零售价", 100, AlignmentMethod.右靠, GlobalFormatType.单价, PriceGrantType.销售部门));
                        list.Add(new DataColumnParm("main_supcust", "主供应商"));
                        // Only Item_XZ_or_JX and Item_TS_and_TG add item_stock, passed with width
                        // 0 and false as fourth argument; those two flags yield ten entries while
                        // plain Item yields nine.
                        if (searchCodeFlag == SearchCodeFlag.Item_XZ_or_JX || searchCodeFlag == SearchCodeFlag.Item_TS_and_TG)
                        {
                            list.Add(new DataColumnParm("item_stock", "管理库存", 0, false));
                        }
                        break;
                    }
                case SearchCodeFlag.Supcust:
                    {
                        list.Add(new DataColumnParm("supcust_no", "供应商编码"));
                        list.Add(new DataColumnParm("sup_name", "供应商名称"));
                        // GVar.TradeType is read on every call: when it equals "4" the supplier
                        // grid has just code and name, and for any other value five contact
                        // columns follow, giving seven.
                        if (GVar.TradeType != "4")
                        {
                            list.Add(new DataColumnParm("sup_addr", "地址", 200));
                            list.Add(new DataColumnParm("sup_man", "联系人"));
                            list.Add(new DataColumnParm("mobile", "手机"));
                            list.Add(new DataColumnParm("sup_tel", "电话"));
                            list.Add(new DataColumnParm("zip", "邮编"));
                        }
                        break;
                    }
                // Customer and CustomerPO always get all seven columns; unlike Supcust there is no
                // trade type check here, although the field names match the supplier ones.
                case SearchCodeFlag.Customer:
                case SearchCodeFlag.CustomerPO:
                    {
                        list.Add(new DataColumnParm("supcust_no", "客户编码"));
                        list.Add(new DataColumnParm("sup_name", "客户名称"));
                        list.Add(new DataColumnParm("sup_addr", "地址", 200));
                        list.Add(new DataColumnParm("sup_man", "联系人"));
                        list.Add(new DataColumnParm("mobile", "手机"));
                        list.Add(new DataColumnParm("sup_tel", "电话"));
                        list.Add(new DataColumnParm("zip", "邮编"));
                        break;
                    }
                // Operator and Operator_Not_Checked produce the same two columns; the two flags
                // differ only in the conditions GetListBllParms builds for them.
                case SearchCodeFlag.Operator:
                    {
                        list.Add(new DataColumnParm("oper_id", "操作员编码", 150));
                        list.Add(new DataColumnParm("oper_name", "操作员姓名", 200));
                        break;
                    }
                case SearchCodeFlag.Operator_Not_Checked://操作员选择点击相应的行时不回车检查功能
                    {
                        list.Add(new DataColumnParm("oper_id", "操作员编码", 150));
                        list.Add(new DataColumnParm("oper_name", "操作员姓名", 200));
                        break;
                    }

                case SearchCodeFlag.CustomerArea:
                    {
                        list.Add(new DataColumnParm("supcust_clsno", "区域编码", 150));
                        list.Add(new DataColumnParm("supcust_clsname", "区域名称", 200));
                        break;
                    }
                case SearchCodeFlag.ItemBrand:
                    {
                        list.Add(new DataColumnParm("item_brandno", "品牌编码", 150));
                        list.Add(new DataColumnParm("item_brandname", "品牌名称", 200));
                        break;
                    }
                // CheckNo and APP_CHECKNO get identical four-column layouts; GetData sends them to
                // different GCommonBll methods.
                case SearchCodeFlag.CheckNo:
                    {
                        list.Add(new DataColumnParm("sheet_no", "盘点批号", 120));
                        list.Add(new DataColumnParm("branch_no", "盘点仓库", 100));
                        list.Add(new DataColumnParm("oper_range_name", "盘点范围", 100));
                        list.Add(new DataColumnParm("check_cls_name", "品牌类别", 160));
                        break;
                    }
                case SearchCodeFlag.APP_CHECKNO:
                    {
                        list.Add(new DataColumnParm("sheet_no", "盘点批号", 120));
                        list.Add(new DataColumnParm("branch_no", "盘点仓库", 100));
                        list.Add(new DataColumnParm("oper_range_name", "盘点范围", 100));
                        list.Add(new DataColumnParm("check_cls_name", "品牌类别", 160));
                        break;

                    }
                // Five columns of width 200 each; GetData fetches VipList rows with the raw search
                // text rather than the ListParams.
                case SearchCodeFlag.VipList:
                    {
                        list.Add(new DataColumnParm("card_id", "会员ID", 200));
                        list.Add(new DataColumnParm("card_no", "卡号", 200));
                        list.Add(new DataColumnParm("vip_name", "姓名", 200));
                        list.Add(new DataColumnParm("vip_start_date", "开始有效期", 200));
                        list.Add(new DataColumnParm("vip_end_date", "结束有效期", 200));
                        break;
                    }
                // POList shows supplier and validity columns; SSList and SOList below show
                // customer and salesperson columns instead.
                case SearchCodeFlag.POList:
                    {
                        list.Add(new DataColumnParm("sheet_no", "单据号", 200));
                        list.Add(new DataColumnParm("order_status", "订单状态", 100));
                        list.Add(new DataColumnParm("supcust_no", "供应商ID", 100));
                        list.Add(new DataColumnParm("sup_name", "供应商名称", 200));
                        list.Add(new DataColumnParm("oper_date", "操作日期", 80));
                        list.Add(new DataColumnParm("oper_id", "操作员ID", 100));
                        list.Add(new DataColumnParm("valid_date", "订货有效期", 80));
                        list.Add(new DataColumnParm("memo", "备注", 200));
                        break;
                    }
                // SSList and SOList have the same eight columns; GetListBllParms tells them apart
                // only by the trans_no value SS or SO.
                case SearchCodeFlag.SSList:
                    {
                        list.Add(new DataColumnParm("sheet_no", "单据号", 200));
                        list.Add(new DataColumnParm("supcust_no", "客户编号", 100));
                        list.Add(new DataColumnParm("sup_name", "客户名称", 200));
                        list.Add(new DataColumnParm("order_man", "业务员编码", 100));
                        list.Add(new DataColumnParm("oper_name", "业务员名称", 100));
                        list.Add(new DataColumnParm("oper_date", "操作日期", 80));
                        list.Add(new DataColumnParm("oper_id", "操作员编号", 100));
                        list.Add(new DataColumnParm("valid_date", "有效日期", 80));
                        break;
                    }
                case SearchCodeFlag.SOList:
                    {
                        list.Add(new DataColumnParm("sheet_no", "单据号", 200));
                        list.Add(new DataColumnParm("supcust_no", "客户编号", 100));
                        list.Add(new DataColumnParm("sup_name", "客户名称", 200));
                        list.Add(new DataColumnParm("order_man", "业务员编码", 100));
                        list.Add(new DataColumnParm("oper_name", "业务员名称", 100));
                        list.Add(new DataColumnParm("oper_date", "操作日期", 80));
                        list.Add(new DataColumnParm("oper_id", "操作员编号", 100));
                        list.Add(new DataColumnParm("valid_date", "有效日期", 80));
                        break;
                    }
                // The commission rate columns return_rate and sale_duty_rate are given plain
                // widths with no alignment or number format.
                case SearchCodeFlag.SaleMan:
                    {
                        list.Add(new DataColumnParm("sale_id", "营业员编号", 200));
                        list.Add(new DataColumnParm("sale_name", "营业员名称", 100));
                        list.Add(new DataColumnParm("return_rate", "销售提成率", 120));
                        list.Add(new DataColumnParm("sale_dutyName", "职务", 200));
                        list.Add(new DataColumnParm("sale_duty_rate", "职务提成率", 100));
                        list.Add(new DataColumnParm("memo", "备注", 100));
                        break;
                    }
                // PosPayWay and PayWay share this layout; GetListBllParms matches PosPayWay as a
                // prefix and PayWay anywhere in the code.
                case SearchCodeFlag.PosPayWay:
                    {
                        list.Add(new DataColumnParm("pay_way", "编码", 100));
                        list.Add(new DataColumnParm("pay_name", "名称", 100));
                        break;
                    }
                case SearchCodeFlag.PayWay:
                    {
                        list.Add(new DataColumnParm("pay_way", "编码", 100));
                        list.Add(new DataColumnParm("pay_name", "名称", 100));
                        break;
                    }
                // Unlike the item flags, this layout starts with item_subno and adds item_subname;
                // its price columns use the same format and grant types as the item grid.
                case SearchCodeFlag.PlaceNo:
                    {
                        list.Add(new DataColumnParm("item_subno", "自编码", 100));
                        list.Add(new DataColumnParm("item_no", "货号", 100));
                        list.Add(new DataColumnParm("item_name", "品名", 100));
                        list.Add(new DataColumnParm("item_subname", "简称", 100));
                        list.Add(new DataColumnParm("item_clsno", "类别", 100));
                        list.Add(new DataColumnParm("unit_no", "单位", 100));
                        list.Add(new DataColumnParm("price", "进价", 100, AlignmentMethod.右靠, GlobalFormatType.单价, PriceGrantType.采购部门));
                        list.Add(new DataColumnParm("sale_price", "售价", 100, AlignmentMethod.右靠, GlobalFormatType.单价, PriceGrantType.销售部门));
                        break;

                    }
                // PlaceNoForGood lists shelf places, not items; its filter in GetListBllParms is a
                // prefix match on place_no.
                case SearchCodeFlag.PlaceNoForGood:
                    {
                        list.Add(new DataColumnParm("place_no", "货架编号", 100));
                        list.Add(new DataColumnParm("place_name", "货架名称", 100));
                        break;
                    }
                case SearchCodeFlag.BillCode:
                    {
                        list.Add(new DataColumnParm("sheet_id", "单据类型", 100));
                        list.Add(new DataColumnParm("sheet_name", "单据名称", 100));
                        break;
                    }
                // The three BranchListTo flags share a two-column layout; their filters in
                // GetListBllParms differ in which branches are excluded.
                case SearchCodeFlag.BranchListToAO:
                    {
                        list.Add(new DataColumnParm("branch_no", "仓库编码"));
                        list.Add(new DataColumnParm("branch_name", "仓库名称"));
                        break;
                    }
                case SearchCodeFlag.BranchListToDY:
                    {
                        list.Add(new DataColumnParm("branch_no", "仓库编码"));
                        list.Add(new DataColumnParm("branch_name", "仓库名称"));
                        break;
                    }
                case SearchCodeFlag.BranchListToDO:
                    {
                        list.Add(new DataColumnParm("branch_no", "仓库编码"));
                        list.Add(new DataColumnParm("branch_name", "仓库名称"));
                        break;
                    }

                // Transfer sheets need both ends, so branch_no and d_branch_no appear each with a
                // name column, nine columns in all.
                case SearchCodeFlag.DISelectDOSheetNO:
                    {
                        list.Add(new DataColumnParm("sheet_no", "单据号", 150));
                        list.Add(new DataColumnParm("branch_no", "调出仓库", 80));
                        list.Add(new DataColumnParm("branch_name", "调出仓库名称", 100));
                        list.Add(new DataColumnParm("d_branch_no", "目的仓库", 80));
                        list.Add(new DataColumnParm("d_branch_name", "目的仓库名称", 100));
                        list.Add(new DataColumnParm("order_man", "业务员ID", 100));
                        list.Add(new DataColumnParm("order_name", "业务员名称", 100));
                        list.Add(new DataColumnParm("oper_date", "操作日期", 80));
                        list.Add(new DataColumnParm("oper_id", "操作员编号", 100));
                        break;

                    }

                // DOSelectAP, DOSelectPI, DOSelectRO, DOSelectMD and ROSelect all get this
                // five-column layout of sheet number, salesperson, date and operator.
                case SearchCodeFlag.DOSelectAP:
                    {

                        list.Add(new DataColumnParm("sheet_no", "单据号", 200));
                        list.Add(new DataColumnParm("order_man", "业务员ID", 100));
                        list.Add(new DataColumnParm("order_name", "业务员名称", 100));
                        list.Add(new DataColumnParm("oper_date", "操作日期", 80));
                        list.Add(new DataColumnParm("oper_id", "操作员编号", 100));
                        break;

                    }
                case SearchCodeFlag.DOSelectPI:
                    {
                        list.Add(new DataColumnParm("sheet_no", "单据号", 200));
                        list.Add(new DataColumnParm("order_man", "业务员ID", 100));
                        list.Add(new DataColumnParm("order_name", "业务员名称", 100));
                        list.Add(new DataColumnParm("oper_date", "操作日期", 80));
                        list.Add(new DataColumnParm("oper_id", "操作员编号", 100));
                        break;
                    }
                // DOSelectRO and DOSelectMD share columns here, but GetData calls
                // GetDOSelectDYSheetNO for the first and GetDOSelectMDSheetNO for the second.
                case SearchCodeFlag.DOSelectRO:
                case SearchCodeFlag.DOSelectMD:
                    {
                        list.Add(new DataColumnParm("sheet_no", "单据号", 200));
                        list.Add(new DataColumnParm("order_man", "业务员ID", 100));
                        list.Add(new DataColumnParm("order_name", "业务员名称", 100));
                        list.Add(new DataColumnParm("oper_date", "操作日期", 80));
                        list.Add(new DataColumnParm("oper_id", "操作员编号", 100));
                        break;
                    }

                case SearchCodeFlag.ROSelect:
                    {
                        list.Add(new DataColumnParm("sheet_no", "单据号", 200));
                        list.Add(new DataColumnParm("order_man", "业务员ID", 100));
                        list.Add(new DataColumnParm("order_name", "业务员名称", 100));
                        list.Add(new DataColumnParm("oper_date", "操作日期", 80));
                        list.Add(new DataColumnParm("oper_id", "操作员编号", 100));
                        break;
                    }
                // ROSelectRT uses narrower widths than the other sheet lists, between 60 and 120,
                // over six columns.
                case SearchCodeFlag.ROSelectRT:
                    {
                        list.Add(new DataColumnParm("sheet_no", "单据号", 120));
                        list.Add(new DataColumnParm("order_status", "订单状态", 65));
                        list.Add(new DataColumnParm("supcust_no", "供应商", 60));
                        list.Add(new DataColumnParm("oper_date", "操作日期", 100));
                        list.Add(new DataColumnParm("oper_id", "操作员编号", 80));
                        list.Add(new DataColumnParm("valid_date", "订货有效期", 100));
                        break;
                    }

                // All twelve BASECODE flags show code_id and code_name; GetListBllParms separates
                // them by the type_no value each one filters on.
                case SearchCodeFlag.BASECODE_IN:
                case SearchCodeFlag.BASECODE_OO:
                case SearchCodeFlag.BASECODE_WW:
                case SearchCodeFlag.BASECODE_V1:
                case SearchCodeFlag.BASECODE_V2:
                case SearchCodeFlag.BASECODE_V3:
                case SearchCodeFlag.BASECODE_V4:
                case SearchCodeFlag.BASECODE_V5:
                case SearchCodeFlag.BASECODE_V6:
                case SearchCodeFlag.BASECODE_V7:
                case SearchCodeFlag.BASECODE_V8:
                case SearchCodeFlag.BASECODE_V9:
                    {
                        list.Add(new DataColumnParm("code_id", "编码", 200));
                        list.Add(new DataColumnParm("code_name", "名称", 100));
                        break;
                    }
                // Same two fields as the BASECODE flags but with a width of 100 for the code
                // column instead of 200.
                case SearchCodeFlag.SaleWayFrm:
                    {
                        list.Add(new DataColumnParm("code_id", "编码", 100));
                        list.Add(new DataColumnParm("code_name", "名称", 100));
                        break;
                    }
                case SearchCodeFlag.计算器分店帮助卡:
                    {
                        list.Add(new DataColumnParm("branch_no", "编码", 100));
                        list.Add(new DataColumnParm("branch_name", "仓库名称", 150));
                        break;
                    }
                // The POS lookup reuses the field names branch_no and branch_name with different
                // captions, so GetKey can return the same pair as the branch lookup.
                case SearchCodeFlag.计算器分POS帮助卡:
                    {
                        list.Add(new DataColumnParm("branch_no", "POS编码", 100));
                        list.Add(new DataColumnParm("branch_name", "计算机名称", 150));
                        break;
                    }
                // Each of the five 计算器会员 flags shows one visible field and adds tempother with
                // width 0 and false; the visible field is the same one GetData passes to GetVipSch
                // for that flag.
                case SearchCodeFlag.计算器会员证帮助卡:
                    {
                        list.Add(new DataColumnParm("card_id", "卡ID", 200));
                        list.Add(new DataColumnParm("tempother", "卡ID", 0, false));
                        break;
                    }
                case SearchCodeFlag.计算器会员卡帮助卡:
                    {
                        list.Add(new DataColumnParm("card_no", "卡号", 200));
                        list.Add(new DataColumnParm("tempother", "卡ID", 0, false));
                        break;
                    }
                case SearchCodeFlag.计算器会员姓名帮助卡:
                    {
                        list.Add(new DataColumnParm("vip_name", "姓名", 250));
                        list.Add(new DataColumnParm("tempother", "卡ID", 0, false));
                        break;
                    }
                case SearchCodeFlag.计算器会员开始有效期帮助卡:
                    {
                        list.Add(new DataColumnParm("vip_start_date", "开始有效期", 250));
                        list.Add(new DataColumnParm("tempother", "卡ID", 0, false));

                        break;
                    }
                case SearchCodeFlag.计算器会员结束有效期帮助卡:
                    {
                        list.Add(new DataColumnParm("vip_end_date", "结束有效期", 250));
                        list.Add(new DataColumnParm("tempother", "卡ID", 0, false));
                        break;

                    }
                // This layout has columns, but GetData has no case for 锁定时内容检查卡, so GetData
                // returns null for it.
                case SearchCodeFlag.锁定时内容检查卡:
                    {
                        list.Add(new DataColumnParm("posid", "POS编码", 100));
                        list.Add(new DataColumnParm("hostname", "计算机名称", 150));
                        list.Add(new DataColumnParm("branch_no", "分店编号", 100));
                        list.Add(new DataColumnParm("branch_name", "分店", 150));
                        break;
                    }
                // Unmatched flags, such as SupplyCls, OTC_Customer or Branch_AP, get an empty
                // list, never null, although GetListBllParms and GetKey do handle them.
                default:
                    {
                        break;
                    }
            }
            return list;
        }

        /// <summary>
        /// 根据传入的参数获取相对应的DataTable
        /// </summary>
        public static DataTable GetData(SearchCodeFlag searchCodeFlag, string value, string branchNo)
        {
            // Every search text gets a trailing %, so a condition that uses value unchanged
            // becomes a prefix match. Example: typing A1 sends A1% on, and for Item that gives
            // item_no LIKE A1% or item_name LIKE %A1%. Cases that wrap value again as %{0}%
            // produce %A1%%, which in SQL LIKE matches the same rows as %A1% because consecutive %
            // wildcards act as one. The parameters are built for every flag before the switch,
            // even where the call below uses the raw value.
            ListParams listParams = GetListBllParms(searchCodeFlag, SIString.TryStr(value) + "%", branchNo);//加"%"是为了STR_LIKE的功能
            // dt stays null for any flag without a case below, such as SupplyCls or 锁定时内容检查卡, so
            // callers can receive null rather than an empty table.
            DataTable dt = null;
            switch (searchCodeFlag)
            {
                // Branch, ALLBranchNO, BranchPO and BranchPO_APP all reach
                // GetBranchSearchFormData; their results differ only through the trade_type
                // conditions GetListBllParms adds for each.
                case SearchCodeFlag.Branch:
                case SearchCodeFlag.ALLBranchNO:
                    {
                        dt = GCommonBll.GetBranchSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.BranchPO:
                    {
                        dt = GCommonBll.GetBranchSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.BranchPO_APP:
                    {
                        dt = GCommonBll.GetBranchSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.ItemCls:
                    {
                        dt = GCommonBll.GetClsSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.Item:
                case SearchCodeFlag.Item_XZ_or_JX:
                case SearchCodeFlag.Item_TS_and_TG:
                    {
                        // The three item flags share one BLL method; the combine_sta and sale_flag
                        // conditions built for the two filtered flags are what make their results
                        // differ.
                        dt = GCommonBll.GetItemSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.Supcust:
                    {
                        dt = GCommonBll.GetSupplySearchFormData(listParams);
                        // With GPAR2.IsReplaceSupcustName set, each supplier name in the returned
                        // table is overwritten with *** after the query, so the sup_name condition
                        // still matches real names while the grid shows only the mask. The null
                        // and Contains checks keep this from throwing when no table comes back or
                        // the table has no sup_name column.
                        if (GPAR2.IsReplaceSupcustName)
                        {
                            if (dt != null)
                            {
                                if (dt.Columns.Contains("sup_name"))
                                {
                                    foreach (DataRow dr in dt.Rows)
                                    {
                                        // In ADO.NET, assigning a column value marks an Unchanged
                                        // row as Modified, so masked rows report changes until
                                        // AcceptChanges is called on the table.
                                        dr["sup_name"] = "***";
                                    }
                                }
                            }
                        }
                        break;
                    }
                case SearchCodeFlag.Customer:
                case SearchCodeFlag.CustomerPO:
                    {
                        // Customer and CustomerPO both go to GetCustomerSearchFormData; their
                        // conditions from GetListBllParms are identical, so results differ only if
                        // that method treats them apart.
                        dt = GCommonBll.GetCustomerSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.Operator:
                    {
                        // Both operator flags call the same method; Operator_Not_Checked gets a
                        // single oper_id condition that ignores the typed text.
                        dt = GCommonBll.GetOpertorSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.Operator_Not_Checked://操作员选择点击相应的行时不回车检查功能
                    {
                        dt = GCommonBll.GetOpertorSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.CustomerArea:
                    {
                        dt = GCommonBll.GetCustomerAreaSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.ItemBrand:
                    {
                        dt = GCommonBll.GetBrandNoSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.CheckNo:
                    {
                        // CheckNo and APP_CHECKNO build the same conditions but go to different
                        // BLL methods, GetCheckNoSearchFormData and GetCheckNoAppSearchFormData.
                        dt = GCommonBll.GetCheckNoSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.APP_CHECKNO:
                    {
                        dt = GCommonBll.GetCheckNoAppSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.VipList:
                    {
                        // The VipList search passes value exactly as typed, without the appended
                        // %, instead of the ListParams built above.
                        dt = GCommonBll.GetVipListSearchFormData(value);
                        break;
                    }
                case SearchCodeFlag.POList:
                    {
                        // POList, SSList and SOList each call a method whose name pairs them with
                        // another sheet type; their date window and trans_no come from the
                        // conditions built in GetListBllParms.
                        dt = GCommonBll.GetPOListForPISearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.SSList:
                    {
                        dt = GCommonBll.GetSSListForSOSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.SOList:
                    {
                        dt = GCommonBll.GetSOListForSSSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.SaleMan:
                    {
                        dt = GCommonBll.GetSaleManSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.PosPayWay:
                    {
                        dt = GCommonBll.GetPosPayWaySearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.PayWay:
                    {
                        dt = GCommonBll.GetPayWaySearchFormData(listParams);
                        break;
                    }
                // PlaceNo goes to GetItemSubnoSearchFormData, matching its conditions on
                // item_subno, while PlaceNoForGood below queries places.
                case SearchCodeFlag.PlaceNo:
                    {
                        dt = GCommonBll.GetItemSubnoSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.PlaceNoForGood:
                    {
                        dt = GCommonBll.GetPlaceNoSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.BillCode:
                    {
                        dt = GCommonBll.GetTransNoSearchFormData(listParams);
                        break;
                    }
                case SearchCodeFlag.BranchListToAO:
                    {
                        // Each BranchListTo flag has its own BLL method in addition to its own
                        // condition set.
                        dt = GCommonBll.GetBranchListToAO(listParams);
                        break;
                    }
                case SearchCodeFlag.BranchListToDY:
                    {
                        dt = GCommonBll.GetBranchListToDY(listParams);
                        break;
                    }
                case SearchCodeFlag.BranchListToDO:
                    {
                        dt = GCommonBll.GetBranchListToDO(listParams);
                        break;
                    }
                case SearchCodeFlag.DISelectDOSheetNO:
                    {
                        dt = GCommonBll.GetDISelectDOSheetNO(listParams);
                        break;
                    }
                case SearchCodeFlag.DOSelectAP:
                    {
                        dt = GCommonBll.GetDOSelectAPSheetNO(listParams);
                        break;
                    }
                case SearchCodeFlag.DOSelectPI:
                    {
                        dt = GCommonBll.GetDOSelectPISheetNO(listParams);
                        break;
                    }
                // The BLL method name for DOSelectRO does not follow the flag name; it is
                // GetDOSelectDYSheetNO.
                case SearchCodeFlag.DOSelectRO:
                    {
                        dt = GCommonBll.GetDOSelectDYSheetNO(listParams);
                        break;
                    }
                case SearchCodeFlag.ROSelect:
                    {
                        dt = GCommonBll.GetROSelectDISheetNO(listParams);
                        break;
                    }
                case SearchCodeFlag.DOSelectMD:
                    {
                        dt = GCommonBll.GetDOSelectMDSheetNO(listParams);
                        break;
                    }
                case SearchCodeFlag.ROSelectRT:
                    {
                        dt = GCommonBll.GetROSelectRTSheetNO(listParams);
                        break;
                    }
                case SearchCodeFlag.BASECODE_IN:
                case SearchCodeFlag.BASECODE_OO:
                case SearchCodeFlag.BASECODE_WW:
                case SearchCodeFlag.BASECODE_V1:
                case SearchCodeFlag.BASECODE_V2:
                case SearchCodeFlag.BASECODE_V3:
                case SearchCodeFlag.BASECODE_V4:
                case SearchCodeFlag.BASECODE_V5:
                case SearchCodeFlag.BASECODE_V6:
                case SearchCodeFlag.BASECODE_V7:
                case SearchCodeFlag.BASECODE_V8:
                case SearchCodeFlag.BASECODE_V9:
                    {
                        // One method serves all twelve BASECODE flags; the type_no condition in
                        // listParams is the only thing telling them apart.
                        dt = GCommonBll.GetBaseCode(listParams);
                        break;
                    }
                case SearchCodeFlag.SaleWayFrm:
                    {
                        dt = GCommonBll.GetSaleWay(listParams);
                        break;
                    }
                case SearchCodeFlag.计算器分店帮助卡:
                    {
                        // The store and POS lookups call separate system parameter methods, each
                        // with conditions that exclude one branch number.
                        dt = GCommonBll.GetSysDefaultParam(listParams);
                        break;
                    }
                case SearchCodeFlag.计算器分POS帮助卡:
                    {
                        dt = GCommonBll.GetSysDefaultPOSParam(listParams);
                        break;
                    }
                // The five 计算器会员 flags pass a field name and the raw text to GetVipSch;
                // GetListBllParms has no case for them, so the listParams built above stays empty.
                case SearchCodeFlag.计算器会员证帮助卡:
                    {
                        dt = GCommonBll.GetVipSch("card_id", value);
                        break;
                    }
                case SearchCodeFlag.计算器会员卡帮助卡:
                    {
                        dt = GCommonBll.GetVipSch("card_no", value);
                        break;
                    }
                case SearchCodeFlag.计算器会员姓名帮助卡:
                    {
                        dt = GCommonBll.GetVipSch("vip_name", value);
                        break;
                    }
                case SearchCodeFlag.计算器会员开始有效期帮助卡:
                    {
                        dt = GCommonBll.GetVipSch("vip_start_date", value);
                        break;
                    }
                case SearchCodeFlag.计算器会员结束有效期帮助卡:
                    {
                        dt = GCommonBll.GetVipSch("vip_end_date", value);
                        break;
                    }
                // Flags with no case leave dt null.
                default:
                    {
                        break;
                    }
            }
            return dt;
        }

        /// <summary>
        /// 根据传入的参数获取列参数集
        /// </summary>
        public static ListParams GetListBllParms(SearchCodeFlag searchCodeFlag, string value, string branchNo)
        {
            // queryDay is assigned only inside the cases that build a date window; each of those
            // assigns it before use, which C# definite assignment requires.
            int queryDay;
            // There is no default case, so any flag not handled below returns this empty set, for
            // example the five 计算器会员 flags and 锁定时内容检查卡.
            ListParams listParams = new ListParams();
            switch (searchCodeFlag)
            {
                // Code is matched as a prefix and name anywhere: with A1% coming from GetData,
                // item_no LIKE A1% and item_name LIKE %A1%, the second condition tagged Or and
                // neither bracketed.
                case SearchCodeFlag.Item:
                    {
                        listParams.Add("item_no", ComparOperators.Like, ParamDataType.DBNull, value);
                        listParams.Add("item_name", ComparOperators.Like, ParamDataType.DBNull, "%" + value, LogicalOperator.Or);
                        break;
                    }
                case SearchCodeFlag.Item_XZ_or_JX:
                    {
                        // Here the code and name conditions are bracketed, Begin on the first and
                        // End on the second with Or between them, so the combine_sta and sale_flag
                        // conditions stand outside that pair. Item_XZ_or_JX requires combine_sta
                        // "3" and Item_TS_and_TG below requires "2"; both exclude sale_flag "2".
                        listParams.Add("item_no", ComparOperators.Like, ParamDataType.DBNull, value, LogicalOperator.And, BracketPart.Begin);
                        listParams.Add("item_name", ComparOperators.Like, ParamDataType.DBNull, "%" + value, LogicalOperator.Or, BracketPart.End);
                        listParams.Add("combine_sta", ComparOperators.Equal, ParamDataType.DBNull, "3");
                        listParams.Add("sale_flag", ComparOperators.NotEqual, ParamDataType.DBNull, "2");
                        break;
                    }
                case SearchCodeFlag.Item_TS_and_TG:
                    {
                        listParams.Add("item_no", ComparOperators.Like, ParamDataType.DBNull, value, LogicalOperator.And, BracketPart.Begin);
                        listParams.Add("item_name", ComparOperators.Like, ParamDataType.DBNull, "%" + value, LogicalOperator.Or, BracketPart.End);
                        listParams.Add("combine_sta", ComparOperators.Equal, ParamDataType.DBNull, "2");
                        listParams.Add("sale_flag", ComparOperators.NotEqual, ParamDataType.DBNull, "2");
                        break;
                    }
                case SearchCodeFlag.Branch:
                case SearchCodeFlag.ALLBranchNO:
                    {
                        // Branches must start with GVar.BranchUp, must not have trade_type 0, 5 or
                        // 6 (three separate NotEqual conditions on one column), must contain the
                        // typed text and must not have status "1". With BranchUp B and text A1
                        // this gives branch_no LIKE B% and branch_no LIKE %A1%%.
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("{0}%", GVar.BranchUp));
                        listParams.Add("trade_type", ComparOperators.NotEqual, ParamDataType.DBNull, "0");
                        listParams.Add("trade_type", ComparOperators.NotEqual, ParamDataType.DBNull, "5");
                        listParams.Add("trade_type", ComparOperators.NotEqual, ParamDataType.DBNull, "6");
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        listParams.Add("status", ComparOperators.NotEqual, ParamDataType.DBNull, "1");
                        break;
                    }
                case SearchCodeFlag.BranchPO:
                    {
                        // BranchPO keeps the prefix, text and status conditions but adds no
                        // trade_type condition, so it admits every trade type.
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("{0}%", GVar.BranchUp));
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        listParams.Add("status", ComparOperators.NotEqual, ParamDataType.DBNull, "1");
                        break;
                    }
                case SearchCodeFlag.BranchPO_APP:
                    {
                        // BranchPO_APP excludes trade_type 0 and 6 but, unlike Branch, not 5.
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("{0}%", GVar.BranchUp));
                        listParams.Add("trade_type", ComparOperators.NotEqual, ParamDataType.DBNull, "0");
                        listParams.Add("trade_type", ComparOperators.NotEqual, ParamDataType.DBNull, "6");
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        listParams.Add("status", ComparOperators.NotEqual, ParamDataType.DBNull, "1");
                        break;
                    }
                case SearchCodeFlag.ItemBrand:
                    {
                        // Brand codes are matched anywhere in item_brandno; names are not
                        // searched.
                        listParams.Add("item_brandno", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                case SearchCodeFlag.ItemCls:
                    {
                        // branchNo doubles as a mode switch here and must not be null, since
                        // calling Equals on null throws a NullReferenceException. With SaleCls the
                        // category must also have a cls_parent that is DBNull or equal to the
                        // empty string, the two bracketed and joined with Or.
                        if (branchNo.Equals("SaleCls"))
                        {
                            listParams.Add("item_clsno", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                            listParams.Add("cls_parent", ComparOperators.Is, ParamDataType.Integer, System.DBNull.Value, LogicalOperator.And, BracketPart.Begin);
                            listParams.Add("cls_parent", ComparOperators.Equal, ParamDataType.DBNull, "", LogicalOperator.Or, BracketPart.End);
                        }
                        else
                        {
                            listParams.Add("item_clsno", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        }
                        break;
                    }
                case SearchCodeFlag.Customer:
                case SearchCodeFlag.CustomerPO:
                    {
                        // The use_cust_zb system parameter, defaulting to "0", decides whether
                        // customers owned by branch "000" are offered as well as those of the
                        // current branch.
                        string use_cust_zb = "0";
                        use_cust_zb = GCommonBll.GetSysParm("000", "use_cust_zb", "0");
                        // When the parameter is "0" or GVar.TradeType is "4", only customers whose
                        // mbranch_no matches GVar.BranchNo qualify; otherwise a bracketed Or pair
                        // admits GVar.BranchNo or "000".
                        if (use_cust_zb == "0" || GVar.TradeType == "4")
                            listParams.Add("mbranch_no", ComparOperators.Like, ParamDataType.DBNull, GVar.BranchNo);
                        else
                        {
                            listParams.Add("mbranch_no", ComparOperators.Like, ParamDataType.DBNull, GVar.BranchNo, LogicalOperator.And, BracketPart.Begin);
                            listParams.Add("mbranch_no", ComparOperators.Like, ParamDataType.DBNull, "000", LogicalOperator.Or, BracketPart.End);
                        }
                        // supcust_flag C keeps customers only; the code or name condition is
                        // bracketed, so text in either qualifies.
                        listParams.Add("supcust_flag", ComparOperators.Equal, ParamDataType.DBNull, "C");
                        listParams.Add("supcust_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value), LogicalOperator.And, BracketPart.Begin);
                        listParams.Add("sup_name", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value), LogicalOperator.Or, BracketPart.End);
                        break;
                    }
                case SearchCodeFlag.Supcust:
                    {
                        // Suppliers are flagged S. The three text conditions use %{0}, which with
                        // the trailing % from GetData becomes a match anywhere: text A1 gives
                        // %A1%. Begin opens on supcust_no and End closes on sub_no, so code, name
                        // or sub_no can match.
                        listParams.Add("supcust_flag", ComparOperators.Equal, ParamDataType.DBNull, "S");
                        listParams.Add("supcust_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}", value), LogicalOperator.And, BracketPart.Begin);
                        listParams.Add("sup_name", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}", value), LogicalOperator.Or);
                        listParams.Add("sub_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}", value), LogicalOperator.Or, BracketPart.End);
                        break;
                    }
                case SearchCodeFlag.Operator:
                    {
                        // The bracketed group admits operator "1001", operators whose branch_no is
                        // 全部, or those whose branch_no matches GVar.StockNo; outside the group,
                        // oper_id must then start with the typed text.
                        listParams.Add("oper_id", ComparOperators.Equal, ParamDataType.DBNull, "1001", LogicalOperator.Or, BracketPart.Begin);
                        listParams.Add("branch_no", ComparOperators.Equal, ParamDataType.DBNull, "全部", LogicalOperator.Or);
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, GVar.StockNo, LogicalOperator.Or, BracketPart.End);
                        listParams.Add("oper_id", ComparOperators.Like, ParamDataType.DBNull, value);
                        break;
                    }
                case SearchCodeFlag.Operator_Not_Checked:
                    {
                        // Operator_Not_Checked ignores value and branchNo and builds a single
                        // condition, oper_id equal to "1001", tagged Or.
                        listParams.Add("oper_id", ComparOperators.Equal, ParamDataType.DBNull, "1001", LogicalOperator.Or);
                        break;
                    }
                case SearchCodeFlag.SupplyCls:
                    {
                        // SupplyCls and CustomerArea share supcust_clsno as the prefix condition
                        // and differ only in supcust_flag, S for suppliers and C for customers.
                        listParams.Add("supcust_flag", ComparOperators.Equal, ParamDataType.DBNull, "S");
                        listParams.Add("supcust_clsno", ComparOperators.Like, ParamDataType.DBNull, value);
                        break;
                    }
                case SearchCodeFlag.CustomerArea:
                    {
                        listParams.Add("supcust_flag", ComparOperators.Equal, ParamDataType.DBNull, "C");
                        listParams.Add("supcust_clsno", ComparOperators.Like, ParamDataType.DBNull, value);
                        break;
                    }
                case SearchCodeFlag.SaleMan:
                    {
                        // Salespeople of the current branch or of branch ALL qualify, the second
                        // tagged Or; sale_id must start with the typed text, and no brackets are
                        // set.
                        listParams.Add("branch_no", ComparOperators.Equal, ParamDataType.DBNull, GVar.BranchNo);
                        listParams.Add("branch_no", ComparOperators.Equal, ParamDataType.DBNull, "ALL", LogicalOperator.Or);
                        listParams.Add("sale_id", ComparOperators.Like, ParamDataType.DBNull, value);
                        break;
                    }
                case SearchCodeFlag.OTC_Customer:
                    {
                        // OTC_Customer and DO_Supcust filter on order_flag, OTC_Supcust and
                        // RO_Customer on pay_flag, each with LIKE "0" and a prefix match on
                        // supcust_no. GetData has no case for these four flags.
                        listParams.Add("supcust_flag", ComparOperators.Equal, ParamDataType.DBNull, "C");
                        listParams.Add("order_flag", ComparOperators.Like, ParamDataType.DBNull, "0");
                        listParams.Add("supcust_no", ComparOperators.Like, ParamDataType.DBNull, value);
                        break;
                    }
                case SearchCodeFlag.OTC_Supcust:
                    {
                        listParams.Add("supcust_flag", ComparOperators.Equal, ParamDataType.DBNull, "S");
                        listParams.Add("pay_flag", ComparOperators.Like, ParamDataType.DBNull, "0");
                        listParams.Add("supcust_no", ComparOperators.Like, ParamDataType.DBNull, value);
                        break;
                    }
                case SearchCodeFlag.RO_Customer:
                    {
                        listParams.Add("supcust_flag", ComparOperators.Equal, ParamDataType.DBNull, "C");
                        listParams.Add("pay_flag", ComparOperators.Like, ParamDataType.DBNull, "0");
                        listParams.Add("supcust_no", ComparOperators.Like, ParamDataType.DBNull, value);
                        break;
                    }
                case SearchCodeFlag.DO_Supcust:
                    {
                        listParams.Add("supcust_flag", ComparOperators.Equal, ParamDataType.DBNull, "S");
                        listParams.Add("order_flag", ComparOperators.Like, ParamDataType.DBNull, "0");
                        listParams.Add("supcust_no", ComparOperators.Like, ParamDataType.DBNull, value);
                        break;
                    }
                case SearchCodeFlag.Branch_AP:
                    {
                        // Branch_AP excludes trade_type "3" and matches branch_no against
                        // GVar.BranchNo; the typed text is not used.
                        listParams.Add("trade_type", ComparOperators.NotEqual, ParamDataType.DBNull, "3");
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, GVar.BranchNo);
                        break;
                    }
                case SearchCodeFlag.BranchDiao_AO:
                    {
                        // BranchDiao_AO matches type_id as a prefix; GetKey pairs it with
                        // type_name.
                        listParams.Add("type_id", ComparOperators.Like, ParamDataType.DBNull, value);
                        break;
                    }
                case SearchCodeFlag.VipList:
                    {
                        // Both card conditions carry Or and add another %, so text 12 arriving as
                        // 12% becomes 12%%, a prefix match on card_id or card_no.
                        listParams.Add("card_id", ComparOperators.Like, ParamDataType.DBNull, SIString.TryStr(value) + "%", LogicalOperator.Or);
                        listParams.Add("card_no", ComparOperators.Like, ParamDataType.DBNull, SIString.TryStr(value) + "%", LogicalOperator.Or);
                        break;
                    }
                case SearchCodeFlag.POList:
                    {
                        // Query_day, defaulting to "30", sets how far back sheets are listed: the
                        // window starts at midnight queryDay days before today and ends at
                        // 23:59:59.997 today, both sent as DateTime values.
                        queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                        listParams.Add("branch_no", ComparOperators.Equal, ParamDataType.DBNull, GVar.BranchNo);
                        // POList matches sheet_no as a prefix using value as received; SSList and
                        // SOList wrap it as %{0}% and match anywhere.
                        listParams.Add("sheet_no", ComparOperators.Like, ParamDataType.DBNull, value);
                        listParams.Add("trans_no", ComparOperators.Equal, ParamDataType.DBNull, "PO");
                        listParams.Add("oper_date", ComparOperators.GreaterAndEqual, ParamDataType.DateTime, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                        listParams.Add("oper_date", ComparOperators.LessAndEqual, ParamDataType.DateTime, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                        break;
                    }
                case SearchCodeFlag.SSList:
                    {
                        queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                        listParams.Add("branch_no", ComparOperators.Equal, ParamDataType.DBNull, GVar.BranchNo);
                        // Same shape as POList, with trans_no SS and sheet_no matched anywhere.
                        listParams.Add("sheet_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        listParams.Add("trans_no", ComparOperators.Equal, ParamDataType.DBNull, "SS");
                        listParams.Add("oper_date", ComparOperators.GreaterAndEqual, ParamDataType.DateTime, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                        listParams.Add("oper_date", ComparOperators.LessAndEqual, ParamDataType.DateTime, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                        break;
                    }
                case SearchCodeFlag.SOList:
                    {
                        queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                        listParams.Add("branch_no", ComparOperators.Equal, ParamDataType.DBNull, GVar.BranchNo);
                        // Same as SSList except for trans_no SO.
                        listParams.Add("sheet_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        listParams.Add("trans_no", ComparOperators.Equal, ParamDataType.DBNull, "SO");
                        listParams.Add("oper_date", ComparOperators.GreaterAndEqual, ParamDataType.DateTime, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                        listParams.Add("oper_date", ComparOperators.LessAndEqual, ParamDataType.DateTime, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                        break;
                    }
                case SearchCodeFlag.PosPayWay:
                    {
                        // PosPayWay matches pay_way as a prefix, whereas PayWay below matches it
                        // anywhere.
                        listParams.Add("pay_way", ComparOperators.Like, ParamDataType.DBNull, value);
                        break;
                    }
                case SearchCodeFlag.PayWay:
                    {
                        listParams.Add("pay_way", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                #region 商品货位帮助卡
                case SearchCodeFlag.PlaceNo:
                    {
                        // PlaceNo, PlaceNoForGood and BillCode each take value unchanged, so they
                        // are prefix matches on item_subno, place_no and sheet_id.
                        listParams.Add("item_subno", ComparOperators.Like, ParamDataType.DBNull, value);
                        break;
                    }
                case SearchCodeFlag.PlaceNoForGood:
                    {
                        listParams.Add("place_no", ComparOperators.Like, ParamDataType.DBNull, value);
                        break;
                    }
                case SearchCodeFlag.BillCode:
                    {
                        listParams.Add("sheet_id", ComparOperators.Like, ParamDataType.DBNull, value);
                        break;
                    }

                case SearchCodeFlag.BranchListToAO:
                    {
                        // Targets must sit under GVar.BranchUp but not be BranchUp itself or the
                        // current GVar.BranchNo, must contain the typed text, and must not have
                        // trade_type "6" or status "1".
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("{0}%", GVar.BranchUp));
                        listParams.Add("branch_no", ComparOperators.NotEqual, ParamDataType.DBNull, GVar.BranchUp);
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        listParams.Add("trade_type", ComparOperators.NotEqual, ParamDataType.DBNull, "6");
                        listParams.Add("branch_no", ComparOperators.NotEqual, ParamDataType.DBNull, GVar.BranchNo);
                        listParams.Add("status", ComparOperators.NotEqual, ParamDataType.DBNull, "1");
                        break;
                    }

                case SearchCodeFlag.BranchListToDY:
                    {
                        // Like BranchListToAO but without excluding GVar.BranchUp itself, so the
                        // parent branch can be chosen.
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("{0}%", GVar.BranchUp));
                        listParams.Add("branch_no", ComparOperators.NotEqual, ParamDataType.DBNull, GVar.BranchNo);
                        listParams.Add("trade_type", ComparOperators.NotEqual, ParamDataType.DBNull, "6");
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        listParams.Add("status", ComparOperators.NotEqual, ParamDataType.DBNull, "1");
                        break;
                    }
                case SearchCodeFlag.BranchListToDO:
                    {
                        // The same five conditions as BranchListToDY, added in another order.
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("{0}%", GVar.BranchUp));
                        listParams.Add("trade_type", ComparOperators.NotEqual, ParamDataType.DBNull, "6");
                        listParams.Add("branch_no", ComparOperators.NotEqual, ParamDataType.DBNull, GVar.BranchNo);
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        listParams.Add("status", ComparOperators.NotEqual, ParamDataType.DBNull, "1");
                        break;
                    }

                case SearchCodeFlag.DISelectDOSheetNO:
                    {
                        // Matches on d_branch_no, so it lists sheets whose destination is the
                        // current branch, within the Query_day window.
                        queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                        listParams.Add("d_branch_no", ComparOperators.Equal, ParamDataType.DBNull, GVar.BranchNo);
                        listParams.Add("sheet_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        listParams.Add("oper_date", ComparOperators.GreaterAndEqual, ParamDataType.DateTime, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                        listParams.Add("oper_date", ComparOperators.LessAndEqual, ParamDataType.DateTime, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                        break;
                    }
                case SearchCodeFlag.DOSelectAP:
                    {
                        queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                        listParams.Add("branch_no", ComparOperators.Equal, ParamDataType.DBNull, GVar.BranchNo);
                        listParams.Add("sheet_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        listParams.Add("oper_date", ComparOperators.GreaterAndEqual, ParamDataType.DateTime, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                        listParams.Add("oper_date", ComparOperators.LessAndEqual, ParamDataType.DateTime, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                        // With part_approve_in_hq equal to "1", only sheets whose other_appr_flag
                        // is "1" are listed; otherwise any sheet whose flag is not "4" qualifies.
                        if (GCommonBll.GetSysParm("000", "part_approve_in_hq", "0") == "1")
                        { listParams.Add("other_appr_flag", ComparOperators.Equal, ParamDataType.DBNull, "1"); }
                        else
                        { listParams.Add("other_appr_flag", ComparOperators.NotEqual, ParamDataType.DBNull, "4"); }
                        break;
                    }
                case SearchCodeFlag.DOSelectRO:
                    {
                        queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                        // An empty branchNo falls back to GVar.BranchNo as the destination; a
                        // caller passing a branch number lists sheets headed there instead. A null
                        // branchNo is not equal to "", so it would be passed through as the value.
                        listParams.Add("d_branch_no", ComparOperators.Equal, ParamDataType.DBNull, branchNo == "" ? GVar.BranchNo : branchNo);
                        listParams.Add("sheet_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        listParams.Add("oper_date", ComparOperators.GreaterAndEqual, ParamDataType.DateTime, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                        listParams.Add("oper_date", ComparOperators.LessAndEqual, ParamDataType.DateTime, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                        break;
                    }
                case SearchCodeFlag.DOSelectMD:
                    {
                        // DOSelectMD has no date window, so sheets of any age match on branch and
                        // number.
                        listParams.Add("branch_no", ComparOperators.Equal, ParamDataType.DBNull, GVar.BranchNo);
                        listParams.Add("sheet_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                case SearchCodeFlag.DOSelectPI:
                    {
                        // Same shape as DOSelectAP without the approval condition.
                        queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                        listParams.Add("branch_no", ComparOperators.Equal, ParamDataType.DBNull, GVar.BranchNo);
                        listParams.Add("sheet_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        listParams.Add("oper_date", ComparOperators.GreaterAndEqual, ParamDataType.DateTime, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                        listParams.Add("oper_date", ComparOperators.LessAndEqual, ParamDataType.DateTime, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                        break;
                    }
                case SearchCodeFlag.ROSelect:
                    {
                        queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                        // ROSelect filters on destination d_branch_no, while ROSelectRT below
                        // filters on source branch_no.
                        listParams.Add("d_branch_no", ComparOperators.Equal, ParamDataType.DBNull, GVar.BranchNo);
                        listParams.Add("sheet_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        listParams.Add("oper_date", ComparOperators.GreaterAndEqual, ParamDataType.DateTime, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                        listParams.Add("oper_date", ComparOperators.LessAndEqual, ParamDataType.DateTime, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                        break;
                    }
                case SearchCodeFlag.ROSelectRT:
                    {
                        queryDay = SIString.TryInt(GCommonBll.GetSysParm("000", "Query_day", "30"));
                        listParams.Add("branch_no", ComparOperators.Equal, ParamDataType.DBNull, GVar.BranchNo);
                        listParams.Add("sheet_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        listParams.Add("oper_date", ComparOperators.GreaterAndEqual, ParamDataType.DateTime, DateTime.Now.AddDays(-queryDay).ToString("yyyy-MM-dd 00:00:00"));
                        listParams.Add("oper_date", ComparOperators.LessAndEqual, ParamDataType.DateTime, DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                        break;
                    }
                #endregion

                #region 各种编码帮助卡
                case SearchCodeFlag.BASECODE_IN:
                    {
                        // Each BASECODE flag fixes one type_no and matches code_id anywhere in the
                        // code; names are not searched.
                        listParams.Add("type_no", ComparOperators.Equal, ParamDataType.DBNull, "IN");
                        listParams.Add("code_id", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                case SearchCodeFlag.BASECODE_OO:
                    {
                        listParams.Add("type_no", ComparOperators.Equal, ParamDataType.DBNull, "OO");
                        listParams.Add("code_id", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                case SearchCodeFlag.BASECODE_V1:
                    {
                        listParams.Add("type_no", ComparOperators.Equal, ParamDataType.DBNull, "V1");
                        listParams.Add("code_id", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                case SearchCodeFlag.BASECODE_V2:
                    {
                        listParams.Add("type_no", ComparOperators.Equal, ParamDataType.DBNull, "V2");
                        listParams.Add("code_id", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                case SearchCodeFlag.BASECODE_V3:
                    {
                        listParams.Add("type_no", ComparOperators.Equal, ParamDataType.DBNull, "V3");
                        listParams.Add("code_id", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                case SearchCodeFlag.BASECODE_V4:
                    {
                        listParams.Add("type_no", ComparOperators.Equal, ParamDataType.DBNull, "V4");
                        listParams.Add("code_id", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                case SearchCodeFlag.BASECODE_V5:
                    {
                        listParams.Add("type_no", ComparOperators.Equal, ParamDataType.DBNull, "V5");
                        listParams.Add("code_id", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                case SearchCodeFlag.BASECODE_V6:
                    {
                        listParams.Add("type_no", ComparOperators.Equal, ParamDataType.DBNull, "V6");
                        listParams.Add("code_id", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                case SearchCodeFlag.BASECODE_V7:
                    {
                        listParams.Add("type_no", ComparOperators.Equal, ParamDataType.DBNull, "V7");
                        listParams.Add("code_id", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                case SearchCodeFlag.BASECODE_V8:
                    {
                        listParams.Add("type_no", ComparOperators.Equal, ParamDataType.DBNull, "V8");
                        listParams.Add("code_id", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                case SearchCodeFlag.BASECODE_V9:
                    {
                        listParams.Add("type_no", ComparOperators.Equal, ParamDataType.DBNull, "V9");
                        listParams.Add("code_id", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                case SearchCodeFlag.BASECODE_WW:
                    {
                        // BASECODE_WW filters on type_no V0, not on WW.
                        listParams.Add("type_no", ComparOperators.Equal, ParamDataType.DBNull, "V0");
                        listParams.Add("code_id", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                case SearchCodeFlag.SaleWayFrm:
                    {
                        // SaleWayFrm matches code_id but sets no type_no condition.
                        listParams.Add("code_id", ComparOperators.Like, ParamDataType.DBNull, string.Format("%{0}%", value));
                        break;
                    }
                case SearchCodeFlag.APP_CHECKNO:
                    {
                        // APP_CHECKNO and CheckNo both match branch_no as a prefix of
                        // GVar.BranchNo and sheet_no as a prefix, value arriving as 12% becoming
                        // 12%%.
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("{0}%", GVar.BranchNo));
                        listParams.Add("sheet_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("{0}%", value));
                        break;
                    }
                case SearchCodeFlag.CheckNo:
                    {
                        listParams.Add("branch_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("{0}%", GVar.BranchNo));
                        listParams.Add("sheet_no", ComparOperators.Like, ParamDataType.DBNull, string.Format("{0}%", value));
                        break;
                    }

                #endregion
                case SearchCodeFlag.计算器分店帮助卡:
                    {
                        // The store lookup ignores value and excludes the branch equal to
                        // GVar.StockNo.
                        listParams.Add("branch_no", ComparOperators.NotEqual, ParamDataType.DBNull, string.Format("{0}", GVar.StockNo));
                        break;
                    }
                case SearchCodeFlag.计算器分POS帮助卡:
                    {
                        // The POS lookup excludes rows whose branch_no equals value as received;
                        // called through GetData that value carries the trailing %, for example
                        // A1%.
                        listParams.Add("branch_no", ComparOperators.NotEqual, ParamDataType.DBNull, string.Format("{0}", value));
                        break;
                    }
            }
            return listParams;
        }

        /// <summary>
        /// 获取返回数据的键，名称对
        /// </summary>
        public static ListItem GetKey(SearchCodeFlag searchCodeFlag)
        {
            // Starts as an empty pair; every matched case overwrites both ID and Name, and the
            // default case replaces the whole item with null.
            ListItem listItem = new ListItem(string.Empty, string.Empty);
            switch (searchCodeFlag)
            {
                // Only plain Item has a key pair; Item_XZ_or_JX and Item_TS_and_TG fall through to
                // the default and get null.
                case SearchCodeFlag.Item:
                    {
                        listItem.ID = "item_no";
                        listItem.Name = "item_name";
                        break;
                    }
                // Branch and ALLBranchNO get a pair, while BranchPO and BranchPO_APP have no case
                // and return null.
                case SearchCodeFlag.Branch:
                case SearchCodeFlag.ALLBranchNO:
                    {
                        listItem.ID = "branch_no";
                        listItem.Name = "branch_name";
                        break;
                    }
                case SearchCodeFlag.ItemBrand:
                    {
                        listItem.ID = "item_brandno";
                        listItem.Name = "item_brandname";
                        break;
                    }
                case SearchCodeFlag.ItemCls:
                    {
                        listItem.ID = "item_clsno";
                        listItem.Name = "item_clsname";
                        break;
                    }
                // The customer, supplier, OTC and RO/DO flags all return supcust_no and sup_name,
                // matching the columns in their column lists.
                case SearchCodeFlag.Customer:
                case SearchCodeFlag.CustomerPO:
                    {
                        listItem.ID = "supcust_no";
                        listItem.Name = "sup_name";
                        break;
                    }
                case SearchCodeFlag.Supcust:
                    {
                        listItem.ID = "supcust_no";
                        listItem.Name = "sup_name";
                        break;
                    }
                // Both operator flags return oper_id and oper_name.
                case SearchCodeFlag.Operator:
                    {
                        listItem.ID = "oper_id";
                        listItem.Name = "oper_name";
                        break;
                    }
                case SearchCodeFlag.Operator_Not_Checked:
                    {
                        listItem.ID = "oper_id";
                        listItem.Name = "oper_name";
                        break;
                    }
                case SearchCodeFlag.PayWay:
                    {
                        listItem.ID = "pay_way";
                        listItem.Name = "pay_name";
                        break;
                    }
                case SearchCodeFlag.PosPayWay:
                    {
                        listItem.ID = "pay_way";
                        listItem.Name = "pay_name";
                        break;
                    }
                // SupplyCls and CustomerArea return the same class columns; they differ only in
                // supcust_flag in GetListBllParms.
                case SearchCodeFlag.SupplyCls:
                    {
                        listItem.ID = "supcust_clsno";
                        listItem.Name = "supcust_clsname";
                        break;
                    }
                case SearchCodeFlag.CustomerArea:
                    {
                        listItem.ID = "supcust_clsno";
                        listItem.Name = "supcust_clsname";
                        break;
                    }
                case SearchCodeFlag.SaleMan:
                    {
                        listItem.ID = "sale_id";
                        listItem.Name = "sale_name";
                        break;
                    }
                case SearchCodeFlag.OTC_Customer:
                    {
                        listItem.ID = "supcust_no";
                        listItem.Name = "sup_name";
                        break;
                    }
                case SearchCodeFlag.OTC_Supcust:
                    {
                        listItem.ID = "supcust_no";
                        listItem.Name = "sup_name";
                        break;
                    }
                case SearchCodeFlag.RO_Customer:
                    {
                        listItem.ID = "supcust_no";
                        listItem.Name = "sup_name";
                        break;
                    }
                case SearchCodeFlag.DO_Supcust:
                    {
                        listItem.ID = "supcust_no";
                        listItem.Name = "sup_name";
                        break;
                    }
                case SearchCodeFlag.Branch_AP:
                    {
                        listItem.ID = "branch_no";
                        listItem.Name = "branch_name";
                        break;
                    }
                // BranchDiao_AO names type_id and type_name, fields GetColumnsList has no layout
                // for.
                case SearchCodeFlag.BranchDiao_AO:
                    {
                        listItem.ID = "type_id";
                        listItem.Name = "type_name";
                        break;
                    }
                case SearchCodeFlag.BranchListToAO:
                    {
                        listItem.ID = "branch_no";
                        listItem.Name = "branch_name";
                        break;
                    }
                case SearchCodeFlag.BranchListToDY:
                    {
                        listItem.ID = "branch_no";
                        listItem.Name = "branch_name";
                        break;
                    }
                case SearchCodeFlag.BranchListToDO:
                    {
                        listItem.ID = "branch_no";
                        listItem.Name = "branch_name";
                        break;
                    }
                // All twelve BASECODE flags and SaleWayFrm below share code_id and code_name.
                case SearchCodeFlag.BASECODE_IN:
                case SearchCodeFlag.BASECODE_OO:
                case SearchCodeFlag.BASECODE_WW:
                case SearchCodeFlag.BASECODE_V1:
                case SearchCodeFlag.BASECODE_V2:
                case SearchCodeFlag.BASECODE_V3:
                case SearchCodeFlag.BASECODE_V4:
                case SearchCodeFlag.BASECODE_V5:
                case SearchCodeFlag.BASECODE_V6:
                case SearchCodeFlag.BASECODE_V7:
                case SearchCodeFlag.BASECODE_V8:
                case SearchCodeFlag.BASECODE_V9:
                    {
                        listItem.ID = "code_id";
                        listItem.Name = "code_name";
                        break;
                    }
                case SearchCodeFlag.SaleWayFrm:
                    {
                        listItem.ID = "code_id";
                        listItem.Name = "code_name";
                        break;
                    }
                // The VipList key is card_id while the display name comes from vip_name, not from
                // card_no.
                case SearchCodeFlag.VipList:
                    {
                        listItem.ID = "card_id";
                        listItem.Name = "vip_name";
                        break;
                    }
                // The store and POS lookups both return branch_no and branch_name, matching the
                // shared field names in their column lists.
                case SearchCodeFlag.计算器分店帮助卡:
                    {
                        listItem.ID = "branch_no";
                        listItem.Name = "branch_name";
                        break;
                    }
                case SearchCodeFlag.计算器分POS帮助卡:
                    {
                        listItem.ID = "branch_no";
                        listItem.Name = "branch_name";
                        break;
                    }
                // For these sheet lists ID and Name are both sheet_no, so the key and the
                // displayed text are the same value.
                case SearchCodeFlag.POList:
                case SearchCodeFlag.SSList:
                case SearchCodeFlag.SOList:
                case SearchCodeFlag.DOSelectPI:
                case SearchCodeFlag.ROSelectRT:
                case SearchCodeFlag.ROSelect:
                    {
                        listItem.ID = "sheet_no";
                        listItem.Name = "sheet_no";
                        break;
                    }
                // Flags without a case, including CheckNo, APP_CHECKNO, DISelectDOSheetNO,
                // DOSelectAP, DOSelectRO, DOSelectMD, PlaceNo, PlaceNoForGood, BillCode, the 计算器会员
                // flags and 锁定时内容检查卡, get null, so callers must check the result before reading ID
                // or Name.
                default:
                    {
                        listItem = null;
                        break;
                    }
            }
            return listItem;
        }
    }
}
