/*
 * Holds the style settings and runtime text of one label field: its NameEx key, caption, sort
 * order, check state, wrap, font family, size, weight, and whether it prints as a code image.
 * Templates build lists of these and fill Value before laying them out. Members marked JsonIgnore
 * are left out of Newtonsoft.Json output, so Value, Title and Visible are not kept through a save
 * and reload.
 */
using Newtonsoft.Json;
using System;
using System.Drawing;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting
{
    public class PrintLabelStyleData
    {
        private String m_name;
        private Boolean m_check;
        private int m_sortNo;

        private String fontSize;
        private String textAlign;
        /// <summary>
        /// Wrap starts as true until a setter changes it.
        /// </summary>
        private Boolean m_wrap = true;

        /// <summary>
        /// The parameterless constructor falls back to a fixed font family and a 9-point size,
        /// while the other constructor takes both from the caller. Both set FontSizeEx, not the
        /// string FontSize.
        /// </summary>
        public PrintLabelStyleData()
        {
            FamilyName= "宋体";
            FontSizeEx = 9;

        }
        public PrintLabelStyleData(string familyName, float size)
        {
            FamilyName = familyName;
            FontSizeEx = size;
        }
        /// <summary>
        /// Name
        /// </summary>
        public String Name { get { return m_name; } set { m_name = value; } }

        public Boolean Check { get { return m_check; } set { m_check = value; } }

        public int SortNo { get { return m_sortNo; } set { m_sortNo = value; } }

        public String FontSize { get { return fontSize; } set { fontSize = value; } }

        public String TextAlign { get { return textAlign; } set { textAlign = value; } }

        public Boolean Wrap { get { return m_wrap; } set { m_wrap = value; } }

        /// <summary>
        /// 名称
        /// </summary>
        public String NameEx { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        [JsonIgnore]
        public string Title { get { return Name; } }

        /// <summary>
        /// 数值
        /// </summary>
        [JsonIgnore]
        public string Value { get; set; }
        /// <summary>
        /// 字体大小
        /// </summary>
        public float FontSizeEx { get; set; }
        /// <summary>
        /// 是否粗体
        /// </summary>
        public bool IsBold { get; set; }

        /// <summary>
        /// 显示
        /// </summary>
        [JsonIgnore]
        public bool Visible
        {
            // Visible returns Check, so the two always agree.
            get =>  Check;
        }
        /// <summary>
        /// 选中
        /// </summary>
        public bool Selected { get; set; }
        /// <summary>
        /// 字体
        /// </summary>
        public string FamilyName { get; set; }

        /// <summary>
        /// 是否条形码/二维码
        /// </summary>
        public bool IsCode { get; set; }
        /// <summary>
        /// 条形码/二维码对象
        /// </summary>
        public Image BarCodeImage { get; set; }
    }
}
