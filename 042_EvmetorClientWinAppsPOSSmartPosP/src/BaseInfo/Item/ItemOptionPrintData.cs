/*
 * Holds an item's print options: a printer number and a label flag, both as strings, an IsCustom
 * flag, and the sub-item print settings. None of the fields has a default, so PrinterNo and
 * LabelPrintOpened are null until set and the bools start false.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item
{
    /// <summary>
    /// 商品小票，厨打，标签打印机选项
    /// </summary>
    [Serializable]
    public class ItemOptionPrintData
    {
        private string m_printerNo;
        /// <summary>
        /// 厨打,出品打印机编号
        /// </summary>
        public string PrinterNo
        {
            get { return m_printerNo; }
            set { m_printerNo = value; }
        }
        /// <summary>
        /// The label flag is a string, whereas IsCustom and IsSubdPrint are bools, so each needs
        /// its own style of comparison.
        /// </summary>
        private string m_labelPrintOpened;
        /// <summary>
        ///  打印标签
        /// </summary>
        public string LabelPrintOpened
        {
            get { return m_labelPrintOpened; }
            set { m_labelPrintOpened = value; }
        }
        private bool m_isCustom;
        public bool IsCustom
        {
            get { return m_isCustom; }
            set { m_isCustom = value; }
        }


        /// <summary>
        /// 是否开启 子商品打印方式
        /// </summary>
        public bool IsSubdPrint { get; set; }
        /// <summary>
        /// 子商品打印方式 
        /// 做为子商品时，间隔打印的 打印机ID
        /// </summary>
        public int SubdId { get; set; }

    }
}
