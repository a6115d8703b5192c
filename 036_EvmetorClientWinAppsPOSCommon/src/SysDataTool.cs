/*
 * Builds the two catalogues of master-data downloads for a POS client. GetDownlistData lists the
 * endpoints for a full pull and GetIncrementalDownlistData lists the matching incremental
 * endpoints. Each DownListData entry pairs a display label, a URL (a SysConfig constant or a
 * literal "api/..." path) and the local table that the downloaded rows are saved to. Both methods
 * return 45 entries that cover the same 45 SaveTablename values, so switching between full and
 * incremental sync does not change which tables are touched. Nothing is cached between calls: each
 * call builds a new result, a new list and new entries.
 */
using System.Collections.Generic;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DataExchange;

namespace Evmetor.Client.WinApps.POS.Common
{
    /// <summary>
    /// Holds no fields. Both methods are static and read only SysConfig constants and
    /// SysEnvironment.IsClique, so two calls give lists that differ only if those values differ.
    /// </summary>
    public class SysDataTool
    {
        /// <summary>
        /// Returns the full-download catalogue of 45 entries. Entries are added in a fixed sequence
        /// and the list keeps that insertion order. Only Data is assigned on the returned
        /// SQLResult; every other member keeps whatever the SQLResult constructor gives it.
        /// </summary>
        public static SQLResult<List<DownListData>> GetDownlistData()
        {
            // The wrapper is created first, but Data is not assigned until after 34 entries have
            // been added further down.
            var result = new SQLResult<List<DownListData>>();

            // A new list is built on every call, so a caller that edits or reorders it does not
            // affect later calls or the incremental catalogue.
            List<DownListData> dataList = new List<DownListData>();
            // Each entry sets DataName, Url and SaveTablename. SaveTablename is the value that
            // links a download to its local table, so a new entry needs a table name that matches
            // the local table as written, including its case.
            DownListData downListData = new DownListData
            {
                DataName = "门店信息",
                Url = SysConfig.API_DOWN_BRANCHS,
                SaveTablename = "branchs"
            };
            dataList.Add(downListData);

            DownListData paymentDown = new DownListData
            {
                DataName = "付款方式",
                Url = SysConfig.API_DOWN_PAYMENTS,
                SaveTablename = "payments"
            };
            dataList.Add(paymentDown);

            DownListData categoryDown = new DownListData
            {
                DataName = "品项类别",
                Url = SysConfig.API_DOWN_CATEGORIES,
                SaveTablename = "categories"
            };
            dataList.Add(categoryDown);

            DownListData itemsDown = new DownListData
            {
                DataName = "品项档案",
                Url = SysConfig.API_DOWN_ITMES,
                SaveTablename = "items"
            };
            dataList.Add(itemsDown);

            // The variable is named mustCodeDown, but its rows come from API_DOWN_MULTCODES and
            // are saved to ItemDetail. Go by SaveTablename rather than by the variable name when
            // locating an entry.
            DownListData mustCodeDown = new DownListData
            {
                DataName = "套餐明细",
                Url = SysConfig.API_DOWN_MULTCODES,
                SaveTablename = "ItemDetail"
            };
            dataList.Add(mustCodeDown);

            DownListData operatorsDown = new DownListData
            {
                DataName = "操作员",
                Url = SysConfig.API_DOWN_OPERATORS,
                SaveTablename = "operators"
            };
            dataList.Add(operatorsDown);

            // categoriesDown saves to membercategories. The plain categories table is filled by
            // categoryDown further up, so the two must not be confused when an entry is edited.
            DownListData categoriesDown = new DownListData
            {
                DataName = "会员类别",
                Url = SysConfig.API_DOWN_MEMBERCATEGORIES,
                SaveTablename = "membercategories"
            };
            dataList.Add(categoriesDown);

            DownListData flavorsDown = new DownListData
            {
                DataName = "口味",
                Url = SysConfig.API_DOWN_FLAVORS,
                SaveTablename = "flavors"
            };
            dataList.Add(flavorsDown);

            DownListData flavorTypesDown = new DownListData
            {
                DataName = "口味类别",
                Url = SysConfig.API_DOWN_FLAVORTYPES,
                SaveTablename = "flavorTypes"
            };
            dataList.Add(flavorTypesDown);

            // This URL constant and the following ones up to API_QUEUETYPES have no DOWN_ in their
            // names, unlike the entries above. Each is still a separate SysConfig value, so
            // renaming one does not affect the others.
            DownListData promotionitemsDown = new DownListData
            {
                DataName = "促销",
                Url = SysConfig.API_PROMOTIONITEMS,
                SaveTablename = "promotionitems"
            };
            dataList.Add(promotionitemsDown);

            DownListData discountschemedetailsDown = new DownListData
            {
                DataName = "折扣方案",
                Url = SysConfig.API_DISCOUNTSCHEMEDETAILS,
                SaveTablename = "discountschemedetails"
            };
            dataList.Add(discountschemedetailsDown);

            DownListData itemspecsDown = new DownListData
            {
                DataName = "规格",
                Url = SysConfig.API_ITEMSPECS,
                SaveTablename = "itemspecs"
            };
            dataList.Add(itemspecsDown);

            DownListData tablesDown = new DownListData
            {
                DataName = "桌位",
                Url = SysConfig.API_TABLES,
                SaveTablename = "tables"
            };
            dataList.Add(tablesDown);

            DownListData tableareasDown = new DownListData
            {
                DataName = "桌位区域",
                Url = SysConfig.API_TABLEAREAS,
                SaveTablename = "tableareas"
            };
            dataList.Add(tableareasDown);

            // The table name selrofen_bt_queuetype is spelled differently from the other tables. It
            // must match the local table exactly as written.
            DownListData queueTypeDown = new DownListData
            {
                DataName = "排号桌类",
                Url = SysConfig.API_QUEUETYPES,
                SaveTablename = "selrofen_bt_queuetype"
            };
            dataList.Add(queueTypeDown);

            DownListData premiumitemsDown = new DownListData
            {
                DataName = "附加费",
                Url = SysConfig.API_PREMIUMITEMS,
                SaveTablename = "premiumitems"
            };
            dataList.Add(premiumitemsDown);

            DownListData ingredientcategoriesDown = new DownListData
            {
                DataName = "加料类别",
                Url = SysConfig.API_INGREDIENTCATEGORIES,
                SaveTablename = "ingredientcategories"
            };
            dataList.Add(ingredientcategoriesDown);

            DownListData ingredientsDown = new DownListData
            {
                DataName = "加料",
                Url = SysConfig.API_INGREDIENTS,
                SaveTablename = "Ingredients"
            };
            dataList.Add(ingredientsDown);

            // The URL is written inline instead of coming from SysConfig. The incremental list
            // uses the same literal, so changing the endpoint means editing it in both methods.
            DownListData systemSettingDown = new DownListData
            {
                DataName = "系统参数",
                Url = "api/clientsystem/clientsetting",
                SaveTablename = "SysParms"
            };
            dataList.Add(systemSettingDown);

            // The incremental list uses the same API_POSDISPLAIES constant for this table, so both
            // sync modes fetch it from one endpoint.
            DownListData posdisplaiesdown = new DownListData
            {
                DataName = "客显信息",
                Url = SysConfig.API_POSDISPLAIES,
                SaveTablename = "PosDisplaies"
            };
            dataList.Add(posdisplaiesdown);



            // This entry and the next three (SavingGiftSheets, SmallSavingSheets, SellOff) use
            // literal paths. Their incremental counterparts use SysConfig.API_INCREMENT_DOWN_*
            // constants, so the full and incremental endpoints for these tables are maintained in
            // different places.
            DownListData takeawayItemDown = new DownListData
            {
                DataName = "外卖映射品项",
                Url = "api/clientitem/takeawayitems",
                SaveTablename = "TakeawayItems"
            };
            dataList.Add(takeawayItemDown);



            DownListData savingGiftItemDown = new DownListData
            {
                DataName = "充值赠送",
                Url = "api/clientitem/SavingGiftItems",
                SaveTablename = "SavingGiftSheets"
            };
            dataList.Add(savingGiftItemDown);


            DownListData smallSavingItemDown = new DownListData
            {
                DataName = "小额浮动充值",
                Url = "api/clientitem/SmallSavingItems",
                SaveTablename = "SmallSavingSheets"
            };
            dataList.Add(smallSavingItemDown);


            DownListData sellOffDown = new DownListData
            {
                DataName = "沽清",
                Url = "api/clientitem/SellOffItems",
                SaveTablename = "SellOff"
            };
            dataList.Add(sellOffDown);


            DownListData itemSaleTimeDown = new DownListData
            {
                DataName = "生效时间",
                Url = SysConfig.API_DOWN_ITEMSALETIME,
                SaveTablename = "ItemSaleTimes"
            };
            dataList.Add(itemSaleTimeDown);


            // From here on the variables are named md, md1, mdd and so on, and the names say
            // nothing about the content. The same name holds a different table in the incremental
            // method (md44 is ItemPositions here and InvoiceSets there).
            DownListData md = new DownListData
            {
                DataName = "套餐分组",
                Url = SysConfig.API_DOWN_ITEMPACKAGEGROUP,
                SaveTablename = "ItemPackageGroups"
            };
            dataList.Add(md);


            DownListData md1 = new DownListData
            {
                DataName = "厨打方案",
                Url = SysConfig.API_DOWN_KITCHENPRINTSCHEMES,
                SaveTablename = "KitchenPrintSchemes"
            };
            dataList.Add(md1);


            DownListData md2 = new DownListData
            {
                DataName = "加料关联",
                Url = SysConfig.API_DOWN_ITEMINGREDIENTS,
                SaveTablename = "ItemIngredients"
            };
            dataList.Add(md2);


            DownListData md3 = new DownListData
            {
                DataName = "口味关联",
                Url = SysConfig.API_DOWN_ITEMFLAVORS,
                SaveTablename = "ItemFlavors"
            };
            dataList.Add(md3);


            DownListData md4 = new DownListData
            {
                DataName = "小类",
                Url = SysConfig.API_DOWN_SUBDS,
                SaveTablename = "Subds"
            };
            dataList.Add(md4);


            DownListData md5 = new DownListData
            {
                DataName = "区域厨打方案",
                Url = SysConfig.API_DOWN_REGIONALDETAILS,
                SaveTablename = "RegionalDetails"
            };
            dataList.Add(md5);


            DownListData mdd = new DownListData
            {
                DataName = "区域厨打关联",
                Url = SysConfig.API_DOWN_ITEMREGIONALS,
                SaveTablename = "ItemRegionals"
            };
            dataList.Add(mdd);


            DownListData md6 = new DownListData
            {
                DataName = "推荐菜关联",
                Url = SysConfig.API_DOWN_ITEMRECOMMENDS,
                SaveTablename = "ItemRecommends"
            };
            dataList.Add(md6);

            // This is the 34th entry. The list is attached to the result right after it, and
            // entries are still added after that point.
            DownListData md7 = new DownListData
            {
                DataName = "计时档案",
                Url = SysConfig.API_DOWN_CHRONOGRAPHY,
                SaveTablename = "chronographyconfigs"
            };
            dataList.Add(md7);

            // Data receives a reference to the same List instance, not a snapshot. The 11 entries
            // added after this line therefore still appear in result.Data. For example, the count
            // reads 34 at this point and 45 when the method returns.
            result.Data = dataList;


            // StartId is set explicitly to 0 for TablePrintSchemes, MarketSettings and LoginImages
            // only. All other entries leave StartId at DownListData's own initial value. The
            // incremental list sets it only for LoginImages.
            DownListData md11 = new DownListData
            {
                DataName = "桌位打印方案",
                Url = SysConfig.API_DOWN__TABLEPRINTSCHEMES,
                SaveTablename = "TablePrintSchemes",
                StartId = 0
            };
            dataList.Add(md11);


            DownListData md22 = new DownListData
            {
                DataName = "市别设置",
                Url = SysConfig.API_DOWN_MARKETSETTINGS,
                SaveTablename = "MarketSettings",
                StartId = 0
            };
            dataList.Add(md22);


            DownListData md33 = new DownListData
            {
                DataName = "下载登录图片",
                Url = SysConfig.API_DOWN_LOGINIMAGES,
                SaveTablename = "LoginImages",
                StartId = 0
            };
            dataList.Add(md33);


            DownListData md44 = new DownListData
            {
                DataName = "品项部位",
                Url = SysConfig.API_DOWN__ITEMPOSITIONS,
                SaveTablename = "ItemPositions"
            };
            dataList.Add(md44);

            // This stores the same list reference again. result.Data already points to dataList,
            // so the assignment changes neither the contents nor the order.
            result.Data = dataList;

            DownListData md55 = new DownListData
            {
                DataName = "口味做法厨打",
                Url = SysConfig.API_DOWN_FlavorRegionals,
                SaveTablename = "FlavorRegionals"
            };
            dataList.Add(md55);

            // This is again the same reference as before, so FlavorRegionals, added just above, is
            // already visible through Data.
            result.Data = dataList;

            DownListData md66 = new DownListData
            {
                DataName = "发票设置",
                Url = SysConfig.API_DOWN_INVOICESETDOWNS,
                SaveTablename = "InvoiceSets"
            };
            dataList.Add(md66);

            // Re-assigning Data here is harmless. Removing this line or any of the similar lines
            // leaves the returned list identical, because the line at 304 already links result and
            // list.
            result.Data = dataList;
            // DeleteSaleItems is fetched and saved like any other table in this list, and its
            // position near the end is the only ordering the code gives it.
            DownListData md77 = new DownListData
            {
                DataName = "清除数据同步处理",
                Url = SysConfig.API_DOWN_DeleteSaleItems,
                SaveTablename = "DeleteSaleItems"
            };
            dataList.Add(md77);

            // This is the last re-assignment of the same reference. The four entries added after
            // it still reach the caller through the shared list.
            result.Data = dataList;

            // The allowance endpoint is a literal path here, while the incremental list takes it
            // from SysConfig.API_INCREMENT_DOWN_ALLOWANCESHEETS.
            DownListData md88 = new DownListData
            {
                DataName = "补贴方案",
                Url = "api/clientitem/GetAllowanceItems",
                SaveTablename = "AllowanceSheets"
            };
            dataList.Add(md88);


            // The IsClique flag switches both the label and the endpoint, but both branches save
            // to MemberStoredTicketSheets. Either way exactly one entry is added and the table
            // count stays at 45. The flag is read when the list is built, so a later change to it
            // does not affect a list that was already returned.
            DownListData md89 = new DownListData
            {
                DataName = SysEnvironment.IsClique ? "会员权益包" : "会员储值购券方案",
                Url = SysEnvironment.IsClique ? SysConfig.API_DOWN_GetMemberPackItems: SysConfig.API_DOWN_GetMemberStoredTicketItems,
                SaveTablename = "MemberStoredTicketSheets"
            };
            dataList.Add(md89);

            // Ticket settings are saved to CustomPrintParams. The table name and the label differ,
            // so searches should use SaveTablename.
            DownListData md91 = new DownListData
            {
                DataName = "票据设置",
                Url = SysConfig.API_DOWN_GETTICKETSETLIST,
                SaveTablename = "CustomPrintParams"
            };
            dataList.Add(md91);

            DownListData md92 = new DownListData
            {
                DataName = "订单渠道",
                Url = SysConfig.API_DOWN_GETGETORDERCHANNELS,
                SaveTablename = "OrderChannels"
            };
            dataList.Add(md92);
            // No final assignment is needed here because Data has pointed to dataList since the
            // line at 304. The 45th entry, OrderChannels, is already included.
            return result;
        }


        /// <summary>
        /// Returns the incremental catalogue. It has the same 45 SaveTablename values as
        /// GetDownlistData, and most URLs are the API_INCREMENT_DOWN_* counterparts. Data is
        /// assigned once, after every entry is added. The order matches the full list except that
        /// InvoiceSets comes before ItemPositions.
        /// </summary>
        public static SQLResult<List<DownListData>> GetIncrementalDownlistData()
        {
            var result = new SQLResult<List<DownListData>>();

            List<DownListData> dataList = new List<DownListData>();
            // Adding a table to the full catalogue without adding a matching entry here would
            // leave that table out of incremental sync. The two methods do not share a definition.
            DownListData downListData = new DownListData
            {
                DataName = "门店信息",
                Url = SysConfig.API_INCREMENT_DOWN_BRANCHS,
                SaveTablename = "branchs"
            };
            dataList.Add(downListData);

            DownListData paymentDown = new DownListData
            {
                DataName = "付款方式",
                Url = SysConfig.API_INCREMENT_DOWN_PAYMENTS,
                SaveTablename = "payments"
            };
            dataList.Add(paymentDown);

            DownListData categoryDown = new DownListData
            {
                DataName = "品项类别",
                Url = SysConfig.API_INCREMENT_DOWN_CATEGORIES,
                SaveTablename = "categories"
            };
            dataList.Add(categoryDown);

            DownListData itemsDown = new DownListData
            {
                DataName = "品项档案",
                Url = SysConfig.API_INCREMENT_DOWN_ITMES,
                SaveTablename = "items"
            };
            dataList.Add(itemsDown);

            DownListData mustCodeDown = new DownListData
            {
                DataName = "套餐明细",
                Url = SysConfig.API_INCREMENT_DOWN_MULTCODES,
                SaveTablename = "ItemDetail"
            };
            dataList.Add(mustCodeDown);

            DownListData operatorsDown = new DownListData
            {
                DataName = "操作员",
                Url = SysConfig.API_INCREMENT_DOWN_OPERATORS,
                SaveTablename = "operators"
            };
            dataList.Add(operatorsDown);

            // Unlike its neighbours, this entry uses the full-download constant
            // API_DOWN_MEMBERCATEGORIES, so member categories come from the same endpoint in both
            // modes.
            DownListData categoriesDown = new DownListData
            {
                DataName = "会员类别",
                Url = SysConfig.API_DOWN_MEMBERCATEGORIES,
                SaveTablename = "membercategories"
            };
            dataList.Add(categoriesDown);

            DownListData flavorsDown = new DownListData
            {
                DataName = "口味",
                Url = SysConfig.API_INCREMENT_DOWN_FLAVORS,
                SaveTablename = "flavors"
            };
            dataList.Add(flavorsDown);

            DownListData flavorTypesDown = new DownListData
            {
                DataName = "口味类别",
                Url = SysConfig.API_INCREMENT_DOWN_FLAVORTYPES,
                SaveTablename = "flavorTypes"
            };
            dataList.Add(flavorTypesDown);

            DownListData promotionitemsDown = new DownListData
            {
                DataName = "促销",
                Url = SysConfig.API_INCREMENT_DOWN_PROMOTIONITEMS,
                SaveTablename = "promotionitems"
            };
            dataList.Add(promotionitemsDown);

            DownListData discountschemedetailsDown = new DownListData
            {
                DataName = "折扣方案",
                Url = SysConfig.API_INCREMENT_DOWN_DISCOUNTSCHEMEDETAILS,
                SaveTablename = "discountschemedetails"
            };
            dataList.Add(discountschemedetailsDown);

            DownListData itemspecsDown = new DownListData
            {
                DataName = "规格",
                Url = SysConfig.API_INCREMENT_DOWN_ITEMSPECS,
                SaveTablename = "itemspecs"
            };
            dataList.Add(itemspecsDown);

            DownListData tablesDown = new DownListData
            {
                DataName = "桌位",
                Url = SysConfig.API_INCREMENT_DOWN_TABLES,
                SaveTablename = "tables"
            };
            dataList.Add(tablesDown);

            DownListData tableareasDown = new DownListData
            {
                DataName = "桌位区域",
                Url = SysConfig.API_INCREMENT_DOWN_TABLEAREAS,
                SaveTablename = "tableareas"
            };
            dataList.Add(tableareasDown);

            // The queue-type table name has the same spelling as in the full list, so both modes
            // write to one local table.
            DownListData queueTypeDown = new DownListData
            {
                DataName = "排号桌类",
                Url = SysConfig.API_INCREMENT_DOWN_QUEUETYPES,
                SaveTablename = "selrofen_bt_queuetype"
            };
            dataList.Add(queueTypeDown);

            DownListData premiumitemsDown = new DownListData
            {
                DataName = "附加费",
                Url = SysConfig.API_INCREMENT_DOWN_PREMIUMITEMS,
                SaveTablename = "premiumitems"
            };
            dataList.Add(premiumitemsDown);

            DownListData ingredientcategoriesDown = new DownListData
            {
                DataName = "加料类别",
                Url = SysConfig.API_INCREMENT_DOWN_INGREDIENTCATEGORIES,
                SaveTablename = "ingredientcategories"
            };
            dataList.Add(ingredientcategoriesDown);

            DownListData ingredientsDown = new DownListData
            {
                DataName = "加料",
                Url = SysConfig.API_INCREMENT_DOWN_INGREDIENTS,
                SaveTablename = "Ingredients"
            };
            dataList.Add(ingredientsDown);

            // This uses the same inline clientsetting path as the full list, so it is the one URL
            // duplicated as a literal across both methods.
            DownListData systemSettingDown = new DownListData
            {
                DataName = "系统参数",
                Url = "api/clientsystem/clientsetting",
                SaveTablename = "SysParms"
            };
            dataList.Add(systemSettingDown);

            // API_POSDISPLAIES is again the non-incremental constant, shared with GetDownlistData.
            DownListData posdisplaiesdown = new DownListData
            {
                DataName = "客显信息",
                Url = SysConfig.API_POSDISPLAIES,
                SaveTablename = "PosDisplaies"
            };
            dataList.Add(posdisplaiesdown);



            // The full list fetches TakeawayItems from a literal path, while this entry uses the
            // SysConfig.API_INCREMENT_DOWN_TAKEAWAYITEMS constant.
            DownListData takeawayItemDown = new DownListData
            {
                DataName = "外卖映射品项",
                Url = SysConfig.API_INCREMENT_DOWN_TAKEAWAYITEMS,
                SaveTablename = "TakeawayItems"
            };
            dataList.Add(takeawayItemDown);



            // SavingGiftSheets, SmallSavingSheets and SellOff use SysConfig incremental constants
            // here, and the full list uses literal paths for them.
            DownListData savingGiftItemDown = new DownListData
            {
                DataName = "充值赠送",
                Url = SysConfig.API_INCREMENT_DOWN_SAVINGGIFTSHEETS,
                SaveTablename = "SavingGiftSheets"
            };
            dataList.Add(savingGiftItemDown);


            DownListData smallSavingItemDown = new DownListData
            {
                DataName = "小额浮动充值",
                Url = SysConfig.API_INCREMENT_DOWN_SMALLSAVINGSHEETS,
                SaveTablename = "SmallSavingSheets"
            };
            dataList.Add(smallSavingItemDown);


            DownListData sellOffDown = new DownListData
            {
                DataName = "沽清",
                Url = SysConfig.API_INCREMENT_DOWN_SELLOFFITEMS,
                SaveTablename = "SellOff"
            };
            dataList.Add(sellOffDown);


            DownListData itemSaleTimeDown = new DownListData
            {
                DataName = "生效时间",
                Url = SysConfig.API_INCREMENT_DOWN_ITEMSALETIME,
                SaveTablename = "ItemSaleTimes"
            };
            dataList.Add(itemSaleTimeDown);


            DownListData md = new DownListData
            {
                DataName = "套餐分组",
                Url = SysConfig.API_INCREMENT_DOWN_ITEMPACKAGEGROUP,
                SaveTablename = "ItemPackageGroups"
            };
            dataList.Add(md);


            DownListData md1 = new DownListData
            {
                DataName = "厨打方案",
                Url = SysConfig.API_INCREMENT_DOWN_KITCHENPRINTSCHEMES,
                SaveTablename = "KitchenPrintSchemes"
            };
            dataList.Add(md1);


            DownListData md2 = new DownListData
            {
                DataName = "加料关联",
                Url = SysConfig.API_INCREMENT_DOWN_ITEMINGREDIENTS,
                SaveTablename = "ItemIngredients"
            };
            dataList.Add(md2);


            DownListData md3 = new DownListData
            {
                DataName = "口味关联",
                Url = SysConfig.API_INCREMENT_DOWN_ITEMFLAVORS,
                SaveTablename = "ItemFlavors"
            };
            dataList.Add(md3);


            DownListData md4 = new DownListData
            {
                DataName = "小类",
                Url = SysConfig.API_INCREMENT_DOWN_SUBDS,
                SaveTablename = "Subds"
            };
            dataList.Add(md4);


            DownListData md5 = new DownListData
            {
                DataName = "区域厨打方案",
                Url = SysConfig.API_INCREMENT_DOWN_REGIONALDETAILS,
                SaveTablename = "RegionalDetails"
            };
            dataList.Add(md5);


            DownListData mdd = new DownListData
            {
                DataName = "区域厨打关联",
                Url = SysConfig.API_INCREMENT_DOWN_ITEMREGIONALS,
                SaveTablename = "ItemRegionals"
            };
            dataList.Add(mdd);


            DownListData md6 = new DownListData
            {
                DataName = "推荐菜关联",
                Url = SysConfig.API_INCREMENT_DOWN_ITEMRECOMMENDS,
                SaveTablename = "ItemRecommends"
            };
            dataList.Add(md6);

            DownListData md7 = new DownListData
            {
                DataName = "计时档案",
                Url = SysConfig.API_INCREMENT_DOWN_CHRONOGRAPHY,
                SaveTablename = "chronographyconfigs"
            };
            // chronographyconfigs is the 34th entry, as in the full list. Up to this point both
            // methods add the same tables in the same order.
            dataList.Add(md7);

           


            // StartId is not set here, although the full list sets it to 0 for TablePrintSchemes.
            // The entry therefore carries DownListData's initial value, whatever that is. The
            // label also differs slightly from the full list, while the table name is the same.
            DownListData md11 = new DownListData
            {
                DataName = "桌台打印方案",
                Url = SysConfig.API_INCREMENT_DOWN_TABLEPRINTSCHEMES,
                SaveTablename = "TablePrintSchemes"
            };
            dataList.Add(md11);


            // As with the entry above, MarketSettings gets StartId = 0 in the full list but no
            // explicit StartId in this list.
            DownListData md22 = new DownListData
            {
                DataName = "市别设置",
                Url = SysConfig.API_INCREMENT_DOWN_MARKETSETTINGS,
                SaveTablename = "MarketSettings"
            };
            dataList.Add(md22);


            // LoginImages is the only incremental entry with an explicit StartId of 0, which
            // matches its full-list counterpart.
            DownListData md33 = new DownListData
            {
                DataName = "下载登录图片",
                Url = SysConfig.API_INCREMENT_DOWN_LOGINIMAGES,
                SaveTablename = "LoginImages",
                StartId = 0
            };
            dataList.Add(md33);


            // InvoiceSets is added before ItemPositions here, while the full list adds them the
            // other way round. Code that pairs entries of the two lists by index would mismatch
            // from position 38 onward and should match by SaveTablename instead.
            DownListData md44 = new DownListData
            {
                DataName = "发票设置",
                Url = SysConfig.API_INCREMENT_DOWN_INVOICESETDOWNS,
                SaveTablename = "InvoiceSets"
            };
            dataList.Add(md44);

            // md55 holds ItemPositions here, but in GetDownlistData md55 is FlavorRegionals. The
            // numbered variable names do not line up between the two methods.
            DownListData md55 = new DownListData
            {
                DataName = "品项部位",
                Url = SysConfig.API_INCREMENT_DOWN_ITEMPOSITIONS,
                SaveTablename = "ItemPositions"
            };
            dataList.Add(md55);

            DownListData md66 = new DownListData
            {
                DataName = "口味做法厨打",
                Url = SysConfig.API_INCREMENT_DOWN_FlavorRegionals,
                SaveTablename = "FlavorRegionals"
            };
            dataList.Add(md66);


            // DeleteSaleItems keeps position 41 in both lists, because the InvoiceSets and
            // ItemPositions swap only affects positions 38 and 39.
            DownListData md77 = new DownListData
            {
                DataName = "清除数据同步处理",
                Url = SysConfig.API_INCREMENT_DOWN_DeleteSaleItems,
                SaveTablename = "DeleteSaleItems"
            };
            dataList.Add(md77);

            DownListData md88 = new DownListData
            {
                DataName = "补贴方案",
                Url = SysConfig.API_INCREMENT_DOWN_ALLOWANCESHEETS,
                SaveTablename = "AllowanceSheets"
            };
            dataList.Add(md88);


            // This is the same IsClique switch as in the full list, using the incremental
            // constants. Both branches still save to MemberStoredTicketSheets, so the entry count
            // does not depend on the flag.
            DownListData md89 = new DownListData
            {
                DataName = SysEnvironment.IsClique ? "会员权益包" : "会员储值购券方案",
                Url = SysEnvironment.IsClique ? SysConfig.API_INCREMENT_DOWN_GetMemberPackItems : SysConfig.API_INCREMENT_DOWN_GetMemberStoredTicketItems,
                SaveTablename = "MemberStoredTicketSheets"
            };
            dataList.Add(md89);
            DownListData md91 = new DownListData
            {
                DataName = "票据设置",
                Url = SysConfig.API_INCREMENT_DOWN_GETTICKETSETLIST,
                SaveTablename = "CustomPrintParams"
            };
            dataList.Add(md91);

            // OrderChannels is the 45th and final entry. After it, the set of table names is
            // identical to that of GetDownlistData.
            DownListData md92 = new DownListData
            {
                DataName = "订单渠道",
                Url = SysConfig.API_INCREMENT_DOWN_GETGETORDERCHANNELS,
                SaveTablename = "OrderChannels"
            };
            dataList.Add(md92);
           
            // Data is attached once, after all 45 Adds. Moving this line earlier would still
            // expose later entries, because Data holds a reference to the list rather than a copy.
            result.Data = dataList;
            return result;
        }
    }
}
