/*
 * Describes one configurable item on a printed bill: its name and text, enabled flag, font size
 * and weight, image size, sort order and a parent name used for merging. The constructors fill
 * different subsets for plain, merged and custom text or image items. FontWidth and FontHeight
 * turn the FontSize enum into width and height multipliers through ToFontSize. CustomPrintQuery
 * selects parameters by print type and branch, and PrintParamTypeModel groups parameters under a
 * title, creating its list on the first add.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintTakeout
{
    /// <summary>
    /// 单据打印参数
    /// </summary>
    [Serializable]
    public class CustomPrintParamData : BaseData
    {

        /// <summary>
        /// Sets no Type, so it stays at the enum's zero value, as it does with the three-argument
        /// constructor.
        /// </summary>
        public CustomPrintParamData()
        {

        }

        /// <summary>
        /// 单据打印参数构造器(带换行)
        /// </summary>
        /// <param name="name">参数名</param>
        /// <param name="text">参数值</param>
        /// <param name="enabled">是否启用</param>
        /// <param name="fontSize">同CustomPrintFontSize</param>
        /// <param name="fontBold">是否加粗</param>
        /// <param name="sortNo">参数序号</param>
        public CustomPrintParamData(string name, string text, bool enabled, CustomPrintFontSize fontSize, bool fontBold, int sortNo=0)
        {
            // Type is forced to Default; ParentName, DisplayText and the image sizes stay unset.
            Type = CustomPrintParamType.Default;
            Name = name;
            Text = text;
            Enabled = enabled;
            FontSize = fontSize;
            FontBold = fontBold;
            SortNo = sortNo;
        }

        /// <summary>
        /// 单据打印参数构造器(不带换行)
        /// </summary>
        /// <param name="name">参数名</param>
        /// <param name="text">参数值</param>
        /// <param name="enabled">是否启用</param>
        /// <param name="parentName">合并参数</param>
        public CustomPrintParamData(string name, string text, bool enabled, string parentName)
        {
            // FontSize, FontBold and SortNo keep their defaults; the item is linked only through
            // ParentName.
            Type = CustomPrintParamType.Default;
            Name = name;
            Text = text;
            Enabled = enabled;
            ParentName = parentName;
        }

        /// <summary>
        /// 单据打印参数构造器(自定义文字和自定义图片使用)
        /// </summary>
        /// <param name="name">参数名</param>
        /// <param name="type">自定义文字(CustomText)和自定义图片(CustomImage)</param>
        public CustomPrintParamData(string name, CustomPrintParamType type)
        {
            Type = type;
            // Only CustomText gets a display text and a small, non-bold font. CustomImage and
            // other types keep zero image width and height, so callers must set those.
            if (Type == CustomPrintParamType.CustomText)
            {
                DisplayText = "自定义文本";
                FontSize = CustomPrintFontSize.Small;
                FontBold = false;
            }

            Name = name;
            // Enabled is always true here; Text stays null for both custom types.
            Enabled = true;
        }

        /// <summary>
        /// 单据打印参数构造器
        /// </summary>
        /// <param name="name">参数名</param>
        /// <param name="text">参数值</param>
        /// <param name="enabled">是否启用</param>
        public CustomPrintParamData(string name, string text, bool enabled)
        {
            Name = name;
            Text = text;
            Enabled = enabled;
        }

        public long Id { get; set; }

        /// <summary>
        /// 打印方案ID
        /// </summary>
        public long MasterId { get; set; }

        /// <summary>
        /// 单据打印参数名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 单据打印参数文本(中文)
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 单据打印参数类型
        /// </summary> 
        public CustomPrintParamType Type { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// 字体大小
        /// </summary>
        public CustomPrintFontSize FontSize { get; set; }

        /// <summary>
        /// 字体宽度
        /// </summary>
        public int FontWidth
        {
            // Each read builds a new two-element array through ToFontSize and takes index 0; for
            // example, Medium gives 2.
            get
            {
                return ToFontSize()[0];
            }
        }

        /// <summary>
        /// 字体高度
        /// </summary>
        public int FontHeight
        {
            // Index 1 of the same array; Medium gives 1, so Medium is double width but normal
            // height.
            get
            {
                return ToFontSize()[1];
            }
        }

        /// <summary>
        /// 字体粗黑
        /// </summary>
        public bool FontBold { get; set; }

        /// <summary>
        /// 显示文本
        /// </summary>
        public string DisplayText { get; set; }

        /// <summary>
        /// 打印图片宽度
        /// </summary>
        public int ImageWidth { get; set; }

        /// <summary>
        /// 打印图片高度
        /// </summary>
        public int ImageHeight { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNo { get; set; }

        /// <summary>
        /// 父属性(用于参数合并)
        /// </summary>
        public string ParentName { get; set; }

        /// <summary>
        /// 单据打印参数的字体大小枚举=>XxY(X=字宽,Y=字高)
        /// </summary>
        /// <returns></returns>
        private int[] ToFontSize()
        {
            int[] fontSize = new int[2];
            // Small is 1x1, Medium 2x1, Large 2x2 and ExtraLarge 4x4. Any undefined enum value
            // falls back to 1x1, so FontWidth and FontHeight never return 0.
            switch (FontSize)
            {
                case CustomPrintFontSize.Small:
                    fontSize[0] = 1;
                    fontSize[1] = 1;
                    break;
                case CustomPrintFontSize.Medium:
                    fontSize[0] = 2;
                    fontSize[1] = 1;
                    break;
                case CustomPrintFontSize.Large:
                    fontSize[0] = 2;
                    fontSize[1] = 2;
                    break;
                case CustomPrintFontSize.ExtraLarge:
                    fontSize[0] = 4;
                    fontSize[1] = 4;
                    break;
                default:
                    fontSize[0] = 1;
                    fontSize[1] = 1;
                    break;
            }
            return fontSize;
        }
    }

    /// <summary>
    /// 单据打印参数查询
    /// </summary>
    [Serializable]
    public class CustomPrintQuery : BaseQuery
    {
        public CustomPrintQuery()
        {

        }

        /// <summary>
        /// 打印类型，查询交接班、日结、营业单据、外卖结算单、车辆识别打印参数
        /// </summary>
        public CustomPrintType PrintType { get; set; }

        public long BranchId { get; set; }
    }

    public class PrintParamTypeModel
    {
        /// <summary>
        /// Memo defaults to an empty string, while PrintParams stays null until the first AddParam
        /// call.
        /// </summary>
        public PrintParamTypeModel(string title, string memo = "")
        {
            this.Title = title;
            this.Memo = memo;
        }

        public string Title { get; set; }

        public string Memo { get; set; }

        public List<CustomPrintParamData> PrintParams { get; set; }

        public void AddParam(CustomPrintParamData data)
        {
            // The list is created even when data is null, so after AddParam(null) PrintParams is
            // an empty list rather than null.
            if (this.PrintParams == null)
            {
                this.PrintParams = new List<CustomPrintParamData>();
            }
            if (data != null)
            {
                // Appends in call order without a duplicate check, so the same instance can be
                // added twice.
                this.PrintParams.Add(data);
            }
        }
    }
}
