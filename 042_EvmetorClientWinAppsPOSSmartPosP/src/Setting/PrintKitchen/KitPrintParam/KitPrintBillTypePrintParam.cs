/*
 * Extends KitPrintParam with a primary KitPrintSchemesData, a backup KitPrintSchemesData and a
 * KitPrintCategory. One object can then carry the order, its items and the schemes to print them
 * with.
 */
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintKitchen.KitPrintParam
{
    public class KitPrintBillTypePrintParam : KitPrintParam
    {
        private KitPrintSchemesData m_kitPrintSchemesData;
        private KitPrintSchemesData m_kitBackUpPrintSchemesData;
        private KitPrintCategory m_kitPrintCategory;

        public KitPrintBillTypePrintParam()
        { }

        /// <summary>
        /// The inherited members are filled through their property setters after the base
        /// parameterless constructor has run. As a result, Source stays null here instead of the ""
        /// that the base's own constructor would give, and KitPrintCategory keeps its default until
        /// it is set.
        /// </summary>
        public KitPrintBillTypePrintParam(KitPrintSchemesData printScheme, KitPrintSchemesData backupPrintScheme, KitPrintType printType, SaleOrderData orderData, List<SaleItemData> itemDataList,string sourceAreaName)
        {
            m_kitPrintSchemesData = printScheme;
            m_kitBackUpPrintSchemesData = backupPrintScheme;
            SaleOrderData = orderData;
            SaleItemDataList = itemDataList;
            PrintType = printType;
            SourceAreaName = sourceAreaName;
        }

        public KitPrintSchemesData KitPrintSchemesData
        {
            get { return m_kitPrintSchemesData; }
            set { m_kitPrintSchemesData = value; }
        }
        /// <summary>
        /// 厨打类型
        /// </summary>
        public KitPrintCategory KitPrintCategory
        {
            get { return m_kitPrintCategory; }
            set { m_kitPrintCategory = value; }
        }

        /// <summary>
        /// Stored separately from KitPrintSchemesData. The constructor takes it as its own
        /// argument, and nothing here copies one scheme into the other.
        /// </summary>
        public KitPrintSchemesData KitBackUpPrintSchemesData
        {
            get { return m_kitBackUpPrintSchemesData; }
            set { m_kitBackUpPrintSchemesData = value; }
        }
    }
}
