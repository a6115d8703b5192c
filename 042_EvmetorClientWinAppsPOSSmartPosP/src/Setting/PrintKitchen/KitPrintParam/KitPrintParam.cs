/*
 * Bundles what a kitchen print job needs as read-write properties: the order, its item list, the
 * print type, an area name and the operation source.
 */
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintKitchen.KitPrintParam
{
    /// <summary>
    /// 厨打参数函数
    /// </summary>
    public class KitPrintParam
    {
        private SaleOrderData m_saleOrderData;
        private List<SaleItemData> m_saleItemDataList;

        private KitPrintType m_printType;
        private string m_sourceAreaName;

        /// <summary>
        /// The parameterless constructor sets nothing, so Source is null instead of "" and every
        /// other member is null or its default.
        /// </summary>
        public KitPrintParam()
        { }
   
        /// <summary>
        /// sourceAreaName defaults to null and source defaults to "", so callers that omit them get
        /// a null area name and an empty Source. The list is stored by reference, not copied, so
        /// later changes the caller makes to it also show through SaleItemDataList.
        /// </summary>
        public KitPrintParam(SaleOrderData orderData, List<SaleItemData> itemDatas, KitPrintType printType,string sourceAreaName=null,string source="")
        {
            Source = source;
            m_saleOrderData=orderData;
            m_saleItemDataList=itemDatas;
            m_printType = printType;
            m_sourceAreaName = sourceAreaName;
        }
       
        /// <summary>
        /// 订单信息
        /// </summary>
        public SaleOrderData SaleOrderData
        {
            get { return m_saleOrderData; }
            set { m_saleOrderData = value; }
        }

       /// <summary>
       /// 菜品明细
       /// </summary>
        public List<SaleItemData> SaleItemDataList
        {
            get { return m_saleItemDataList; }
            set { m_saleItemDataList = value; }
        }

        /// <summary>
        /// 厨打打印类型
        /// </summary>
        public KitPrintType PrintType
        {
            get { return m_printType; }
            set { m_printType = value; }
        }

        /// <summary>
        /// 操作来源，""为点菜，"Adjust"为加减菜
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 打印区位名称
        /// </summary>
        public string SourceAreaName
        {
            get { return m_sourceAreaName; }
            set { m_sourceAreaName = value; }
        }
    }
}
