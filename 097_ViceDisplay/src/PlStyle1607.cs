/*
 * Defines a drawing style for the pay canvas. Subclasses supply the left width, the row height,
 * the separator colour and the text styles for the item list columns, plus the height and text
 * styles of the total panel. The shared FontName picks a font family from those installed on the
 * machine.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

namespace ViceDisplay
{
    /// <summary>
    /// 画布样式1607
    /// </summary>
    public abstract class PlStyle1607 
    {
        //样式公共部分
        #region 共用
        string fontName = string.Empty;
        public string FontName
        {
            get
            {
                // The lookup runs only while no name is stored, and later reads return the cached
                // name.
                if(string.IsNullOrEmpty(fontName))
                {
                    try
                    {
                        InstalledFontCollection fontCollection = new InstalledFontCollection();
                        FontFamily[] fonts = fontCollection.Families;
                        foreach(var font in fonts)
                        {
                            // Uses 微软雅黑 when it is among the installed families; if it is missing
                            // or enumeration fails, 宋体 is stored, so the property never returns an
                            // empty name.
                            if(font.Name=="微软雅黑")
                            {
                                fontName = "微软雅黑";
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogWriter.WriteErrLog(ex);
                    } 
                    if (string.IsNullOrEmpty(fontName))
                    {
                        fontName = "宋体";
                    }
                } 
                return fontName; 
            }
        }
        #endregion

        //支付
        #region 支付画布

        public abstract int PlLeftWidth
        {
            get;
        }
        #region 菜品列表
        public abstract int PlPay_dgvItems_Row_Height{get;}
        public abstract Color RowSeparatorLineColor { get; }
        public abstract TextStyle DgvItems_ItemIndex_Style { get; }
        public abstract TextStyle DgvItems_ItemName_Style { get; }
        public abstract TextStyle DgvItems_ItemNameAffix_Style { get; }
        public abstract TextStyle DgvItems_ItemQty_Style { get; }
        public abstract TextStyle DgvItems_ItemAmt_Style { get; }
        #endregion

        #region 画布底部
        public abstract int PlPay_plTotal_Height { get; }
        /// <summary>
        /// 合计标题样式
        /// </summary>
        public abstract TextStyle PlPay_plTotal_Title_Style { get; }
        /// <summary>
        /// 合计金额样式
        /// </summary>
        public abstract TextStyle PlTotal_Amt_Style { get; }
        #endregion

        #endregion


        
    }
}
