/*
 * Holds one print setting for a cooking method: the print type it applies to, the number of
 * copies, the general print setting it belongs to, the printer given both by Id and by number, its
 * kitchen and product partition types, and whether a bill is printed. It derives from BaseData and
 * is Serializable. Each property is a plain wrapper over its private field with no checks, so a
 * zero or negative copy count passes through unchanged.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.RegionalPrint
{
    /// <summary>
    /// 做法分区设置
    /// </summary>
    [Serializable]
    public class FlavorRegionalData : BaseData
    {
        /// <summary>
        /// After the empty constructor every int and enum field holds 0, PrinterNo is null and
        /// PrintBill is false until the caller sets them.
        /// </summary>
        private int m_id;
        private PrintType m_printType;
        private int m_flavorId;
        private int m_number;
        /// <summary>
        /// SettingId is a bare number; whether a matching general setting exists is not checked
        /// here.
        /// </summary>
        private int m_settingId;
        /// <summary>
        /// PrinterId and PrinterNo are set separately, and nothing here keeps them pointing at the
        /// same printer.
        /// </summary>
        private int m_printerId;
        private string m_printerNo;
        private KitchenRegionalType m_kitchenRegionalType;
        private ProductRegionalType m_productRegionalType;
        private bool m_printBill;

        public FlavorRegionalData()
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
        /// 做法Id
        /// </summary>
        public int FlavorId
        {
            get { return m_flavorId; }
            set { m_flavorId = value; }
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
    }
}
