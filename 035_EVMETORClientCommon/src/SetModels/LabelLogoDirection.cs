namespace EVMETOR.Client.Common
{
    /// <summary>
    /// 标签 logo 位置(LabelPrintSetting.LableLogoDirection 的取值,0 不打印 logo)
    /// </summary>
    public enum LabelLogoDirection
    {
        None = 0,
        /// <summary>横向右边</summary>
        LTR = 1,
        /// <summary>横向左边</summary>
        LTL = 2,
        /// <summary>纵向上边(右)</summary>
        LBR = 3,
        /// <summary>纵向下边(左)</summary>
        LBL = 4,
    }
}
