/*
 * Holds the colour settings of one skin. The constructor parses each default from a #RRGGBB
 * string, so a new instance has a value in every colour property while SkinName starts null.
 */
using System.Drawing;

namespace Evmetor.Client.WinApps.POS.Common.Skin
{
    /// <summary>
    /// 皮肤参数
    /// PayByWxAliForm.cs
    /// Frm_TableSet.cs
    /// frmWorkTaskWei.cs
    /// ClientSkinAtt.IsFrameForm == false
    /// </summary>
    public class ClientParamSkinObject
    {
        public ClientParamSkinObject()
        {
            // FormBackgroundColor and DialogBackgroundColor receive the same default string, as
            // CommonForeColor and HighlightForeColor do further down. Assigning a property after
            // construction replaces only that one default.
            this.FormBackgroundColor = ColorTranslator.FromHtml("#E2EBF4");
            this.ControlBackgroundColor = ColorTranslator.FromHtml("#FFFFFF");
            this.DialogBackgroundColor = ColorTranslator.FromHtml("#E2EBF4");
            this.CommonForeColor = ColorTranslator.FromHtml("#000000");
            this.HighlightForeColor = ColorTranslator.FromHtml("#000000");
        }
        /// <summary>
        /// 皮肤名称，SkinName
        /// </summary>
        public string SkinName { get; set; }
        /// <summary>
        /// 窗体背景颜色，FormBackground
        /// </summary>
        public Color FormBackgroundColor { get; set; }
        /// <summary>
        /// 普通控件背景颜色，ControlBackground
        /// </summary>
        public Color ControlBackgroundColor { get; set; }
        /// <summary>
        /// 非主窗体背景颜色，DialogBackground
        /// </summary>
        public Color DialogBackgroundColor { get; set; }
        /// <summary>
        /// 常用字体颜色，CommonForeColor
        /// </summary>
        public Color CommonForeColor { get; set; }
        /// <summary>
        /// 高亮字体颜色，HighlightForeColor
        /// </summary>
        public Color HighlightForeColor { get; set; }
    }
}
