/*
 * Holds optional colour settings and one image for the cashier screen regions named by its
 * properties. Every colour is a nullable Color, so an unset value stays null rather than becoming
 * Color.Empty, which lets a consumer tell "not configured" apart from a chosen colour. EmptyImage
 * also starts null, and the class has no behaviour beyond its auto-properties.
 */
using System.Drawing;

namespace Evmetor.Client.WinApps.POS.Common.Skin
{
    /// <summary>
    /// 收银界面分区区域专属颜色参数
    /// frm_CALC.cs
    /// </summary>
    public class DetailSkin
    {
        public string SkinName { get; set; }
        public Color? BackGroundColor { get; set; }
        public Color? DetailColor { get; set; }
        public Color? RightBackColor { get; set; }
        public Color? BrowserBackColor { get; set; }
        public Color? BottomBackColor { get; set; }
        public Color? BottomPayBackColor { get; set; }
        public Color? PayBtnBackColor { get; set; }
        public Color? PayBtnForeColor { get; set; }
        public Color? SummaryBackColor { get; set; }
        public Color? HeadBackColor { get; set; }
        public Color? FontColor { get; set; }
        public Color? DgFontColor { get; set; }
        public Color? DgSelectFontColor { get; set; }
        public Color? DisableColor { get; set; }
        public Color? BoldColor { get; set; }
        public Color? BottomPayFontColor { get; set; }
        public Color? GridSelectBackColor { get; set; }
        public Color? ButtonBackGroundColor { get; set; }
        public Color? ButtonFontColor { get; set; }
        public Color? SummaryFontColor { get; set; }
        public Color? BorderColor { get; set; }
        public Color? BtnPeriousFontColor { get; set; }
        public Color? BtnPeriousBackColor { get; set; }
        public Color? BtnPeriousDisableBackColor { get; set; }
        public Image EmptyImage { get; set; }

    }
}
