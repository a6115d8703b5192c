using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item
{
    /// <summary>
    /// 位置与服务加价
    /// </summary>
    [System.Serializable]
    public class AttachPositionItemData
    {
        public AttachPositionItemData()
        {
            // The flavour list starts empty, so code can add to it without a null check.
            AttachPropertyItemList = new List<AttachPropertyItemData>();
        }
        /// <summary>
        /// 选位ID
        /// </summary>
        public long PositionId { get; set; }
        /// <summary>
        /// 位置名称
        /// </summary>
        public string PositionName { get; set; }
        /// <summary>
        /// 位置服务编码
        /// </summary>
        public string PositionCode { get; set; }
        /// <summary>
        /// 其他口味对应的选位ID
        /// </summary>
        public long FlavorId { get; set; }
        public TempFlavorModel TempFlavor { get; set; }
        
       
        /// <summary>
        /// 关联的口味列表
        /// </summary>
        public List<AttachPropertyItemData> AttachPropertyItemList { get; set; }
       

    }

    /// <summary>
    /// 其他口味
    /// </summary>
    [System.Serializable]
    public class TempFlavorModel
    {
        /// <summary>
        /// 口味记录的名称
        /// </summary>
        public string FlavorName { get; set; }
        /// <summary>
        /// 其他口味的价格
        /// </summary>
        public decimal FlavorPrice { get; set; }
        /// <summary>
        /// 厨打的打印机
        /// </summary>
        public string FlavorKitchPrintId { get; set; }
        /// <summary>
        /// 出品厨打的打印机
        /// </summary>
        public string FlavorProductPrintId { get; set; }
    }
}
