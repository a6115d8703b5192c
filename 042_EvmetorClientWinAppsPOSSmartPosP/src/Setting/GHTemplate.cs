/*
 * Produces label layouts for single sale items. A factory picks a template by number. Its Params
 * list holds style entries keyed by NameEx; SetParamsValue turns an order and item into display
 * strings for those keys. Paint then calls Create to turn the parameters into GHLine rows and
 * paints each one, and every row moves the origin down. Params must therefore be filled, for
 * example from GetDefaultParams, and given values before Paint runs. Create finds each entry by
 * key, so any key missing from Params gives an empty row.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting
{
    /// <summary>
    /// Maps ids 1, 2 and 3 to a template of the given width; any other id returns null.
    /// </summary>
    public class GHTemplateFactory
    {
        public static GHTemplate GetGHTemplate(int Id, float width)
        {
            GHTemplate template = null;
            switch (Id)
            {
                case 1:
                    template = new GHTemplate1((float)width);
                    break;
                case 2:
                    template = new GHTemplate2((float)width);
                    break;
                case 3:
                    template = new GHTemplate3((float)width);
                    break;
            }
            return template;
        }
    }

    public abstract class GHTemplate
    {
        public GHTemplate(float width)
        {
            Width = width;
            Lines = new List<GHLine>();
            Params = new List<PrintLabelStyleData>();
        }

        public float Width { get; set; }
        protected List<GHLine> Lines { get; set; }
        /// <summary>
        /// Starts empty. Entries are matched by NameEx, and the first match wins.
        /// </summary>
        public List<PrintLabelStyleData> Params { get; set; }
        public abstract List<PrintLabelStyleData> GetDefaultParams();

        public abstract void SetParamsValue(string branchName, string branchPhone, SaleOrderData order, SaleItemData item, string custom, int current, int total, Image image = null);

        /// <summary>
        /// Builds the rows from the current Params on every call, then paints them in order so each
        /// sits below the previous one.
        /// </summary>
        public virtual void Paint(Graphics graphics)
        {
            Create();

            if (Lines != null)
            {
                Lines.ForEach(line =>
                {
                    line.Paint(graphics);
                });
            }
        }

        /// <summary>
        /// An unknown key is ignored. The image is overwritten on each call, so passing none clears
        /// any image set before.
        /// </summary>
        public virtual void SetParamValue(string key, string value, Image image = null)
        {
            var param = Params.FirstOrDefault(x => x.NameEx == key);
            if (param != null)
            {
                param.Value = value;
                param.BarCodeImage = image;
            }
        }

        protected abstract void Create();

        /// <summary>
        /// Joins the names of the condiments properties with "+" and adds a leading "+": items A
        /// and B give "+A+B", and no items give an empty string.
        /// </summary>
        protected virtual string CondimentsFormat(SaleItemData item)
        {
            //加料 +小料
            var condiments = item.AttachPropertyItemList.Where(attch => attch.PropertyCode == "condiments")
                .Select(x => x.PropertyItemName);
            var str = string.Join("+", condiments);
            if (!string.IsNullOrEmpty(str))
            {
                str = "+" + str;
            }

            return str;
        }

        /// <summary>
        /// Joins the taste names with ", " inside brackets, for example "[A, B]". With no taste
        /// entries it returns an empty string, not "[]".
        /// </summary>
        protected virtual string FlavorsFormat(SaleItemData item)
        {
            //口味
            var taste = item.AttachPropertyItemList.Where(attch => attch.PropertyCode == "taste")
                .Select(x => x.PropertyItemName);

            var tasteStr = string.Join(", ", taste);
            if (!string.IsNullOrEmpty(tasteStr))
            {
                tasteStr = "[" + tasteStr + "]";
            }

            return tasteStr;
        }
    }

    /// <summary>
    /// The first layout uses nine keyed parameters over eight rows, and only the order number and
    /// count share a row.
    /// </summary>
    public class GHTemplate1 : GHTemplate
    {
        public readonly string _familyName = "微软雅黑";

        public GHTemplate1(float width) : base(width)
        {
        }

        /// <summary>
        /// The item name uses 9-point bold and every other field 6.5-point regular. The NameEx keys
        /// here must match those used in SetParamsValue and Create.
        /// </summary>
        public override List<PrintLabelStyleData> GetDefaultParams()
        {
            return new List<PrintLabelStyleData>
            {
                new  PrintLabelStyleData(_familyName, 9)
                {
                     NameEx = "item_name", Name = "名称(规格)", SortNo = 0, Check = true, Wrap = false, IsBold = true
                },
                new  PrintLabelStyleData(_familyName, 6.5f)
                {
                     NameEx = "flavors", Name = "口味", SortNo = 1, Check = true, Wrap = false, IsBold = false
                },
                new  PrintLabelStyleData(_familyName, 6.5f)
                {
                     NameEx = "item_unit", Name = "单位", SortNo = 2, Check = true, Wrap = false, IsBold = false
                },
                new  PrintLabelStyleData(_familyName, 6.5f)
                {
                     NameEx = "order_no", Name = "订单号", SortNo = 3, Check = true, Wrap = false, IsBold = false
                },
                new  PrintLabelStyleData(_familyName, 6.5f)
                {
                     NameEx = "count", Name = "杯数", SortNo = 4, Check = true, Wrap = false, IsBold = false
                },
                new  PrintLabelStyleData(_familyName, 6.5f)
                {
                     NameEx = "date", Name = "日期", SortNo = 5, Check = true, Wrap = false, IsBold = false
                },
                new  PrintLabelStyleData(_familyName, 6.5f)
                {
                     NameEx = "custom", Name = "自定义", SortNo = 6, Check = true, Wrap = false, IsBold = false
                },
                new  PrintLabelStyleData(_familyName, 6.5f)
                {
                     NameEx = "take_out", Name = "牌号\\流水号", SortNo = 7, Check = true, Wrap = false, IsBold = false
                },
                new  PrintLabelStyleData(_familyName, 6.5f)
                {
                     NameEx = "take_no", Name = "取餐号", SortNo = 8, Check = true, Wrap = false, IsBold = false
                }
            };
        }

        public override void SetParamsValue(string branchName, string branchPhone, SaleOrderData order, SaleItemData item, string custom, int current, int total, Image image = null)
        {
            // A BillDate that does not parse falls back to the current time.
            if (!System.DateTime.TryParse(order.BillDate, out var data)) data = System.DateTime.Now;
            var itemSpec = item.AttachPropertyItemList.FirstOrDefault(x => x.PropertyCode == "spec")?.PropertyItemName;

            var date = $"{data.ToString("yyyy-MM-dd HH:mm:ss")}";
            // current is zero-based: current 0 with total 3 shows "1/3".
            var countStr = $"{(current + 1).ToString()}/{total.ToString()}";

            // The first spec property, if present, is added in parentheses, so "Latte" with spec
            // "Large" becomes "Latte(Large)".
            var itemName = item.ItemName + (string.IsNullOrWhiteSpace(itemSpec) ? string.Empty : $"({itemSpec})");
            var unit = string.IsNullOrWhiteSpace(item.UnitName) ? "无" : item.UnitName;
            var flavors = FlavorsFormat(item);
            // Keeps the last four characters ("A1234567" becomes "4567"); a blank number or one
            // shorter than four shows "0".
            var orderNo = string.IsNullOrWhiteSpace(order.OrderNo) || order.OrderNo.Length < 4 ? "0" : order.OrderNo.Substring(order.OrderNo.Length - 4, 4);
            // Uses FlowNo when it is present and otherwise falls back to CardNo; the take number
            // below falls back the same way.
            var takeout = $"台牌:{SaleOrderTool.GetFromTypeText(order.FromType)}-{(!string.IsNullOrWhiteSpace(order.FlowNo) ? order.FlowNo : order.CardNo)}";
            var takeNo = $"取餐号:{(!string.IsNullOrWhiteSpace(order.TakeNo) ? order.TakeNo : order.CardNo)}";

            SetParamValue("item_name", itemName);
            SetParamValue("flavors", flavors);
            SetParamValue("item_unit", unit);
            SetParamValue("order_no", orderNo);
            SetParamValue("count", countStr);
            SetParamValue("date", date);
            SetParamValue("custom", custom);
            SetParamValue("take_out", takeout);
            SetParamValue("take_no", takeNo);
        }

        /// <summary>
        /// Every row spans all twelve columns except the fourth.
        /// </summary>
        protected override void Create()
        {
            var line1 = new GHLine(Width, 1);
            line1.AddArea(12, System.Drawing.StringAlignment.Near, Params.FirstOrDefault(x => x.NameEx == "item_name"));
            Lines.Add(line1);

            var line2 = new GHLine(Width, 1);
            line2.AddArea(12, System.Drawing.StringAlignment.Near, Params.FirstOrDefault(x => x.NameEx == "flavors"));
            Lines.Add(line2);

            var line3 = new GHLine(Width, 1);
            line3.AddArea(12, System.Drawing.StringAlignment.Near, Params.FirstOrDefault(x => x.NameEx == "item_unit"));
            Lines.Add(line3);

            var line4 = new GHLine(Width, 1);
            // Order number takes 3 of 12 columns and count the other 9, so count starts after a
            // quarter of the width.
            line4.AddArea(3, System.Drawing.StringAlignment.Near, Params.FirstOrDefault(x => x.NameEx == "order_no"));
            line4.AddArea(9, System.Drawing.StringAlignment.Near, Params.FirstOrDefault(x => x.NameEx == "count"));
            Lines.Add(line4);

            var line5 = new GHLine(Width, 1);
            line5.AddArea(12, System.Drawing.StringAlignment.Near, Params.FirstOrDefault(x => x.NameEx == "date"));
            Lines.Add(line5);

            var line6 = new GHLine(Width, 1);
            line6.AddArea(12, System.Drawing.StringAlignment.Near, Params.FirstOrDefault(x => x.NameEx == "custom"));
            Lines.Add(line6);

            var line7 = new GHLine(Width, 1);
            line7.AddArea(12, System.Drawing.StringAlignment.Near, Params.FirstOrDefault(x => x.NameEx == "take_out"));
            Lines.Add(line7);

            var line8 = new GHLine(Width, 1);
            line8.AddArea(12, System.Drawing.StringAlignment.Near, Params.FirstOrDefault(x => x.NameEx == "take_no"));
            Lines.Add(line8);
        }

        /// <summary>
        /// Unlike the base version, this lists taste entries and then condiments, each with its
        /// quantity: a taste A with quantity 1 and a condiment B with quantity 2 give "[A*1, B*2]".
        /// </summary>
        protected override string FlavorsFormat(SaleItemData item)
        {
            //口味
            var taste = item.AttachPropertyItemList.Where(attch => attch.PropertyCode == "taste")
                .Select(x => $"{x.PropertyItemName}*{x.Quantity.ToString()}").ToList();

            //加料 +小料
            var condiments = item.AttachPropertyItemList.Where(attch => attch.PropertyCode == "condiments")
                .Select(x => $"{x.PropertyItemName}*{x.Quantity.ToString()}").ToList();

            taste.AddRange(condiments);

            var str = string.Join(", ", taste);

            if (!string.IsNullOrEmpty(str))
            {
                str = "[" + str + "]";
            }

            return str;
        }
    }
}
