/*
 * Holds one print setting for a menu item with the same shape as the cooking-method setting, plus
 * a dining area Id and a SubdId value: print type, number of copies, general setting Id, printer
 * by Id and by number, kitchen and product partition types, and whether a bill is printed. It
 * derives from BaseData and is Serializable, and every property stores its value without checks.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.RegionalPrint
{
    /// <summary>
    /// 项目分区设置
    /// </summary>
    [Serializable]
    public class ItemRegionalData : BaseData
    {
        /// <summary>
        /// All int and enum fields start at 0, PrinterNo at null and PrintBill at false; the empty
        /// constructor changes none of them.
        /// </summary>
        private int m_id;
        private PrintType m_printType;
        private int m_itemId;
        /// <summary>
        /// AreaId stores the dining area, and ItemRegionalQuery can filter on it together with
        /// ItemId.
        /// </summary>
        private int m_areaId;
        private int m_number;
        private int m_settingId;
        /// <summary>
        /// As in the cooking-method setting, PrinterId and PrinterNo are independent and are not
        /// kept in step.
        /// </summary>
        private int m_printerId;
        private string m_printerNo;
        private KitchenRegionalType m_kitchenRegionalType;
        private ProductRegionalType m_productRegionalType;
        private bool m_printBill;

        public ItemRegionalData()
        {
        }

        /// <summary>
        /// 主健Id
        /// </summary>
        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// 打印类型
        /// </summary>
        public PrintType PrintType
        {
            get { return m_printType; }
            set { m_printType = value; }
        }

        /// <summary>
        /// 项目Id
        /// </summary>
        public int ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        /// <summary>
        /// 餐饮区域
        /// </summary>
        public int AreaId
        {
            get { return m_areaId; }
            set { m_areaId = value; }
        }

        /// <summary>
        /// 打印份数
        /// </summary>
        public int Number
        {
            get { return m_number; }
            set { m_number = value; }
        }

        /// <summary>
        /// 通用打印ID
        /// </summary>
        public int SettingId
        {
            get { return m_settingId; }
            set { m_settingId = value; }
        }

        /// <summary>
        /// 打印机Id
        /// </summary>
        public int PrinterId
        {
            get { return m_printerId; }
            set { m_printerId = value; }
        }

        /// <summary>
        /// 打印机编号
        /// </summary>
        public string PrinterNo
        {
            get { return m_printerNo; }
            set { m_printerNo = value; }
        }

        /// <summary>
        /// 厨打分区
        /// </summary>
        public KitchenRegionalType KitchenRegionalType
        {
            get { return m_kitchenRegionalType; }
            set { m_kitchenRegionalType = value; }
        }

        /// <summary>
        /// 做法分区类型
        /// </summary>
        public ProductRegionalType ProductRegionalType
        {
            get { return m_productRegionalType; }
            set { m_productRegionalType = value; }
        }

        /// <summary>
        /// 打印账单
        /// </summary>
        public bool PrintBill
        {
            get { return m_printBill; }
            set { m_printBill = value; }
        }

        /// <summary>
        /// SubdId is an auto-property rather than a field-backed one; it also starts at 0 and, like
        /// the other Ids, is not checked.
        /// </summary>
        public int SubdId { get; set; }


 
    }
}
