/*
 * Defines a label template that prints one labelled field per line for a single sale item.
 * GetDefaultParams supplies seventeen style entries. SetParamsValue formats store, item, price,
 * shelf-life, print-time and remark values as prefixed text and stores each in the entry with the
 * matching NameEx through SetParamValue. Create gives every entry in Params its own full-width
 * line. GetData computes the same fields with simpler formatting, writes them all the same way and
 * also returns the text for one requested key, and FlavorsFormat supplies the taste and condiment
 * text to both.
 */
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting
{
    public class GHTemplate3 : GHTemplate
    {
        /// <summary>
        /// 默认字体
        /// </summary>
        public readonly string _familyName = "微软雅黑";

        public GHTemplate3(float width) : base(width)
        {
        }

        /// <summary>
        /// Every entry uses 6.5-point text and is checked, and only item_price_unitName has Wrap
        /// turned off. item_code is the only entry marked IsCode and takes SortNo 18, above
        /// custom2's 17, while 7 is not assigned.
        /// </summary>
        public override List<PrintLabelStyleData> GetDefaultParams()
        {
            return new List<PrintLabelStyleData>()
            {
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="branch_name", Name="店名",         SortNo=1,  Check=true, Wrap=true, IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="item_name", Name="名称(规格)",    SortNo=2,  Check=true, Wrap=true, IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="flavors",   Name="口味",           SortNo=3,  Check=true, Wrap=true, IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="item_num",       Name="数量",           SortNo=4,  Check=true, Wrap=true, IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="item_price_unitName", Name="单价/单位",SortNo=5,  Check=true, Wrap=false,IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="item_amount",    Name="金额",           SortNo=6,  Check=true, Wrap=true, IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="item_code",      Name="品码",          SortNo=18, Check=true, Wrap=true, IsBold=false, IsCode=true, },
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="item_auxiliaryCode",   Name="辅助编码",SortNo=8,  Check=true, Wrap=true, IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="item_shelfLife",   Name="保质期",       SortNo=9,  Check=true, Wrap=true, IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="item_manufactureDate",  Name="生产日期",  SortNo=10, Check=true, Wrap=true, IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="item_newShelfLife",     Name="鲜保质期",  SortNo=11, Check=true, Wrap=true, IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="print_date",     Name="打印日期",     SortNo=12, Check=true, Wrap=true, IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="print_time",     Name="打印时间",     SortNo=13,  Check=true, Wrap=true, IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="branch_phone",   Name="门店电话",     SortNo=14, Check=true, Wrap=true, IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="description",    Name="备注",         SortNo=15, Check=true, Wrap=true, IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="custom1",        Name="自定义1",      SortNo=16, Check=true, Wrap=true, IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="custom2",        Name="自定义2",      SortNo=17, Check=true, Wrap=true, IsBold=false,},
            };
        }
        /// <summary>
        /// Each call rewrites all seventeen entries through SetParamValue, not just the one named,
        /// and then returns the labelled text for name, or an empty string for a key outside the
        /// switch. Unlike SetParamsValue, it prints the raw RetailPrice and SaleAmount, leaves
        /// shelf life and both dates blank and uses a two-digit-year print date. It also has no
        /// order-memo fallback and attaches no image to item_code.
        /// </summary>
        private string GetData(string name, string branchName, string branchPhone, SaleOrderData order, SaleItemData item, string custom
            , int current, int total)
        {
            var _branchName = branchName ?? string.Empty;
            // The spec property's name is added in brackets, so item Latte with spec Large becomes
            // Latte(Large), and an item without a spec keeps its plain name.
            // AttachPropertyItemList is dereferenced directly and must not be null.
            string itemSpec = item.AttachPropertyItemList.FirstOrDefault(x => x.PropertyCode == "spec")?.PropertyItemName ?? string.Empty;
            var _itemName = item.ItemName + (string.IsNullOrWhiteSpace(itemSpec) ? string.Empty : $"({itemSpec})");
            var _flavors = FlavorsFormat(item);
            var _itemNum = item.SaleQuantity.ToString();
            var _itemPriceUnitName = item.ItemData.PriceData.RetailPrice.ToString() + (string.IsNullOrWhiteSpace(item.ItemData.UnitName) ? "" : $"/{item.ItemData.UnitName}");
            var _itemAmount = item.SaleAmount.ToString();
            var _itemCode = item.ItemData.ItemCode;
            var _itemAuxiliaryCode = item.ItemData.AuxiliaryCode;
            var _itemShelfLife = "";
            var _itemManufactureDate = "";
            var _itemNewShelfLife = "";
            var _printDate = DateTime.Now.ToString("yy-MM-dd");
            var _printTime = DateTime.Now.ToString("HH:mm");
            var _branchPhone = branchPhone;
            // The memos Premium and PremiumItem are printed as an empty remark. Memo must be
            // non-null because Equals is called on it.
            var _description = (item.Memo.Equals("Premium") || item.Memo.Equals("PremiumItem")) ? "" : item.Memo;
            var _custom1 = "";
            var _custom2 = "";
            SetParamValue("branch_name", $"门店：{_branchName}");
            SetParamValue("item_name", $"品项：{_itemName}");
            SetParamValue("flavors", $"口味：{_flavors}");
            SetParamValue("item_num", $"数量：{_itemNum}");
            SetParamValue("item_price_unitName", $"单价/单位：{_itemPriceUnitName}");
            SetParamValue("item_amount", $"金额：{_itemAmount}");
            SetParamValue("item_code", $"品码：{_itemCode}");
            SetParamValue("item_auxiliaryCode", $"辅助编码：{_itemAuxiliaryCode}");
            SetParamValue("item_shelfLife", $"保质期：{_itemShelfLife}");
            SetParamValue("item_manufactureDate", $"生产日期：{_itemManufactureDate}");
            SetParamValue("item_newShelfLife", $"鲜保质期：{_itemNewShelfLife}");
            SetParamValue("print_date", $"打印日期：{_printDate}");
            SetParamValue("print_time", $"打印时间：{_printTime}");
            SetParamValue("branch_phone", $"门店电话：{_branchPhone}");
            SetParamValue("description", $"备注：{_description}");
            SetParamValue("custom1", $"自定义1：{_custom1}");
            SetParamValue("custom2", $"自定义2：{_custom2}");
            var value = "";
            // These cases repeat the strings written just above, so a label change must be made in
            // both places to keep the returned text and the stored entry alike.
            switch (name)
            {
                case "branch_name":
                    value = $"门店：{_branchName}";
                    break;
                case "item_name":
                    value = $"品项：{_itemName}";
                    break;
                case "flavors":
                    value = $"口味：{_flavors}";
                    break;
                case "item_num":
                    value = $"数量：{_itemNum}";
                    break;
                case "item_price_unitName":
                    value = $"单价/单位：{_itemPriceUnitName}";
                    break;
                case "item_amount":
                    value = $"金额：{_itemAmount}";
                    break;
                case "item_code":
                    value = $"品码：{_itemCode}";
                    break;
                case "item_auxiliaryCode":
                    value = $"辅助编码：{_itemAuxiliaryCode}";
                    break;
                case "item_shelfLife":
                    value = $"保质期：{_itemShelfLife}";
                    break;
                case "item_manufactureDate":
                    value = $"生产日期：{_itemManufactureDate}";
                    break;
                case "item_newShelfLife":
                    value = $"鲜保质期：{_itemNewShelfLife}";
                    break;
                case "print_date":
                    value = $"打印日期：{_printDate}";
                    break;
                case "print_time":
                    value = $"打印时间：{_printTime}";
                    break;
                case "branch_phone":
                    value = $"门店电话：{_branchPhone}";
                    break;
                case "description":
                    value = $"备注：{_description}";
                    break;
                case "custom1":
                    value = $"自定义1：{_custom1}";
                    break;
                case "custom2":
                    value = $"自定义2：{_custom2}";
                    break;
           
            }
            return value;
        }

        public override void SetParamsValue(string branchName, string branchPhone, SaleOrderData order, SaleItemData item, string custom
            , int current, int total, Image image)
        {
            var bizDate = DateTime.Now;
            // The manufacture date comes from the item's CreateTime, and TryParse leaves
            // DateTime.MinValue on failure, so the current time replaces it.
            if (!DateTime.TryParse(item.CreateTime, out bizDate)) bizDate = DateTime.Now;
            var _branchName = branchName ?? string.Empty;

            string itemSpec = item.AttachPropertyItemList.FirstOrDefault(x => x.PropertyCode == "spec")?.PropertyItemName ?? string.Empty;
            var _itemName = item.ItemName + (string.IsNullOrWhiteSpace(itemSpec) ? string.Empty : $"({itemSpec})");
            var _flavors = FlavorsFormat(item);
            var _itemNum = item.SaleQuantity.ToString();
            // f2 always prints two decimals, so a RetailPrice of 12.5 with unit cup gives
            // 12.50/cup. An empty or blank UnitName drops the slash part.
            var _itemPriceUnitName = item.ItemData.PriceData.RetailPrice.ToString("f2") + (string.IsNullOrWhiteSpace(item.ItemData.UnitName) ? "" : $"/{item.ItemData.UnitName}");
            // The amount uses SaleMoney, so 25 prints as 25.00.
            var _itemAmount = item.SaleMoney.ToString("f2");
            var _itemCode = item.ItemData.ItemCode;
            var _itemAuxiliaryCode = item.ItemData.AuxiliaryCode;
            var _itemShelfLife = item.ItemData.ShelfLife.ToString();
            var _itemManufactureDate = bizDate.ToString("yyyy-MM-dd");
            // The fresh-until date counts ShelfLife days from the moment of printing, not from the
            // manufacture date, so ShelfLife 3 always prints the date three days after today.
            var _itemNewShelfLife = DateTime.Now.AddDays(item.ItemData.ShelfLife).ToString("yyyy-MM-dd");
            var _printDate = DateTime.Now.ToString("yyyy-MM-dd");
            var _printTime = DateTime.Now.ToString("HH:mm");
            var _branchPhone = branchPhone;
            var _description = (item.Memo.Equals("Premium") || item.Memo.Equals("PremiumItem")) ? "" : item.Memo;
            // With no usable item remark, the label falls back to the baking book order's memo and
            // then to the order's memo, and order itself may be null. ?? skips only nulls, so an
            // empty BakingBookOrder.Memo ends the chain with a blank remark.
            if (string.IsNullOrEmpty(_description))
            {
                _description = order?.BakingBookOrder?.Memo ?? order?.Memo ?? "";
            }
            var _custom1 = "";
            var _custom2 = "";
            SetParamValue("branch_name", $"门店：{_branchName}");
            SetParamValue("item_name", $"品项：{_itemName}");
            SetParamValue("flavors", $"口味：{_flavors}");
            SetParamValue("item_num", $"数量：{_itemNum}");
            SetParamValue("item_price_unitName", $"单价/单位：{_itemPriceUnitName}");
            SetParamValue("item_amount", $"金额：{_itemAmount}");
            // Only item_code is passed the image, which matches the one entry flagged IsCode in
            // the defaults.
            SetParamValue("item_code", $"品码：{_itemCode}", image);
            SetParamValue("item_auxiliaryCode", $"辅助编码：{_itemAuxiliaryCode}");
            // ShelfLife is printed as a day count with the days character added, so 7 prints as 7
            // followed by that character.
            SetParamValue("item_shelfLife", $"保质期：{_itemShelfLife}天");
            SetParamValue("item_manufactureDate", $"生产日期：{_itemManufactureDate}");
            SetParamValue("item_newShelfLife", $"鲜保质期：{_itemNewShelfLife}");
            SetParamValue("print_date", $"打印日期：{_printDate}");
            SetParamValue("print_time", $"打印时间：{_printTime}");
            SetParamValue("branch_phone", $"门店电话：{_branchPhone}");
            SetParamValue("description", $"备注：{_description}");
            SetParamValue("custom1", $"自定义1：{_custom1}");
            SetParamValue("custom2", $"自定义2：{_custom2}");
        }

        /// <summary>
        /// The order of Params decides the print order. Each entry gets a new line with one
        /// near-aligned area of width 12, so an empty Params produces no lines.
        /// </summary>
        protected override void Create()
        {
            var line = new GHLine(Width, 1);
            foreach (var p in Params)
            {
                line = new GHLine(Width, 1);
                line.AddArea(12, StringAlignment.Near, p);
                Lines.Add(line);
            }
        }

        /// <summary>
        /// Puts all taste entries first and then all condiments, each written as name*quantity and
        /// separated by slashes, such as Sweet*1/Jelly*2. It returns an empty string when the item
        /// has neither.
        /// </summary>
        protected override String FlavorsFormat(SaleItemData item)
        {
            List<String> all = new List<string>();
            List<String> Taste = item.AttachPropertyItemList.Where(attch => attch.PropertyCode //口味
               == "taste").Select(x => x.PropertyItemName + "*" + x.Quantity).ToList();

            List<String> Condiments = item.AttachPropertyItemList.Where(attch => attch.PropertyCode //加料
              == "condiments").Select(x => x.PropertyItemName + "*" + x.Quantity).ToList();
            all.AddRange(Taste);
            all.AddRange(Condiments);
            return string.Join("/", all);
        }

    }
}
