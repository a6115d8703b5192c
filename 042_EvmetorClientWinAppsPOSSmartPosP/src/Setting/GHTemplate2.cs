/*
 * Defines a six-line label layout for a single sale item. GetDefaultParams supplies nine style
 * entries keyed by NameEx. SetParamsValue turns the order, item and store data into display
 * strings and stores each one in the entry with the same key through SetParamValue. Create then
 * places those entries onto lines. Each key appears in the default list, in SetParamsValue and in
 * Create, so renaming a NameEx means changing all three places; FlavorsFormat builds the flavour
 * text that SetParamsValue uses.
 */
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting
{
    public class GHTemplate2 : GHTemplate
    {
        /// <summary>
        /// 默认字体
        /// </summary>
        public readonly string _familyName = "微软雅黑";

        public GHTemplate2(float width) : base(width)
        {
        }

        /// <summary>
        /// Only item_name uses 9.5-point text; the rest use 6.5 points. Only count has Wrap set,
        /// and SortNo runs 1 to 9 in list order.
        /// </summary>
        public override List<PrintLabelStyleData> GetDefaultParams()
        {
            return new List<PrintLabelStyleData>()
            {
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="take_out", Name="牌号\\流水号",SortNo=1,    Check=true, Wrap=false,IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="count",    Name="杯数",       SortNo=2,    Check=true, Wrap=true, IsBold=false,},
            new PrintLabelStyleData(_familyName, 9.5f){ NameEx="item_name",Name="名称(规格)", SortNo=3,    Check=true, Wrap=false,IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="flavors",  Name="口味\\加料", SortNo=4,    Check=true, Wrap=false,IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="date",     Name="日期",       SortNo=5,    Check=true, Wrap=false,IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="amount",   Name="金额",       SortNo=6,    Check=true, Wrap=false,IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="branch_name",Name="门店",      SortNo=7,    Check=true, Wrap=false,IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="branch_phone",Name="门店电话", SortNo=8,    Check=true, Wrap=false,IsBold=false,},
            new PrintLabelStyleData(_familyName, 6.5f){ NameEx="custom",   Name="自定义",     SortNo=9,    Check=true, Wrap=false,IsBold=false,},
            };
        }

        public override void SetParamsValue(string branchName, string branchPhone, SaleOrderData order, SaleItemData item, string custom
            , int current, int total, Image image)
        {
            var bizDate = DateTime.Now;
            // TryParse sets bizDate to DateTime.MinValue when BillDate is null or cannot be
            // parsed, so the current time is put back in that case.
            if (!DateTime.TryParse(order.BillDate, out bizDate)) bizDate = DateTime.Now;
            string spec = item.AttachPropertyItemList.FirstOrDefault(x => x.PropertyCode == "spec")?.PropertyItemName ?? string.Empty;//规格
            var date = bizDate.ToString("yy-MM-dd HH:mm");
            // current is zero-based: current 0 with total 3 prints 1/3.
            var count = $"{(current + 1).ToString()}/{total.ToString()}";
            // The price adds the base, attachment and child attachment prices and keeps up to four
            // decimals, dropping trailing zeros. For example, 12 + 0.5 + 0 prints the currency
            // symbol followed by 12.5.
            var amount = $"{EasyConfig.EasyGParam.CurrencySymbol}" + (item.SalePrice + item.AttcahPrice + item.ChildAttcahPrice).ToString("#0.####");
            var productSpec = item.ItemName + (string.IsNullOrWhiteSpace(spec) ? string.Empty : $"({spec})");
            String flavors = FlavorsFormat(item);
            // Dine-in numbers join the source and the card number with a dash, and takeaway
            // numbers join them with a hash. For example, FromTypeStr A and CardNo 12 give A-12 or
            // A#12.
            string takeNo = $"{order.FromTypeStr}-{order.CardNo}";
            if (order.IsTakeaway) takeNo = $"{order.FromTypeStr}#{order.CardNo}";


            SetParamValue("take_out", takeNo);
            SetParamValue("count", count);
            SetParamValue("item_name", productSpec );
            SetParamValue("flavors", flavors );
            SetParamValue("date", date);
            SetParamValue("amount", amount);
            SetParamValue("branch_name", branchName);
            SetParamValue("branch_phone", branchPhone);
            SetParamValue("custom", custom);
        }

        protected override void Create()
        {
            // The area widths in each line add up to 12, and a two-area line puts the first area
            // near-aligned and the second far-aligned. FirstOrDefault yields null when Params
            // holds no entry with the key.
            var line1 = new GHLine(Width, 1);
            line1.AddArea(8, StringAlignment.Near, Params.FirstOrDefault(x => x.NameEx == "take_out"));
            line1.AddArea(4, StringAlignment.Far, Params.FirstOrDefault(x => x.NameEx == "count"));
            Lines.Add(line1);

            var line2 = new GHLine(Width, 1);
            line2.AddArea(12, StringAlignment.Near, Params.FirstOrDefault(x => x.NameEx == "item_name"));
            Lines.Add(line2);


            var line3 = new GHLine(Width, 1);
            line3.AddArea(12, StringAlignment.Near, Params.FirstOrDefault(x => x.NameEx == "flavors"));
            Lines.Add(line3);

            var line4 = new GHLine(Width, 1);
            line4.AddArea(8, StringAlignment.Near, Params.FirstOrDefault(x => x.NameEx == "date"));
            line4.AddArea(4, StringAlignment.Far, Params.FirstOrDefault(x => x.NameEx == "amount"));
            Lines.Add(line4);

            var line5 = new GHLine(Width, 1);
            line5.AddArea(6, StringAlignment.Near, Params.FirstOrDefault(x => x.NameEx == "branch_name"));
            line5.AddArea(6, StringAlignment.Far, Params.FirstOrDefault(x => x.NameEx == "branch_phone"));
            Lines.Add(line5);

            var line6 = new GHLine(Width, 1);
            line6.AddArea(12, StringAlignment.Near, Params.FirstOrDefault(x => x.NameEx == "custom"));
            Lines.Add(line6);

        }

        /// <summary>
        /// Lists all taste entries before all condiment entries, each written as name*quantity and
        /// joined by slashes. Taste Less ice x1 and condiment Pearl x2 give Less ice*1/Pearl*2, and
        /// an item with neither gives an empty string.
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
