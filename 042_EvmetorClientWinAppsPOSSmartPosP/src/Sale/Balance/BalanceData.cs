using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.Balance
{
    /// <summary>
    /// 称重数据
    /// </summary>
    [Serializable]
    public class BalanceData
    {
        /// <summary>
        /// A fresh reading counts as stable until the scale data says otherwise. Every other flag
        /// starts false.
        /// </summary>
        public BalanceData()
        {
            IsWD = true;
        }

        /// <summary>
        /// 是否称重成功
        /// </summary>
        public bool IsSuecess { get; set; }

        /// <summary>
        /// 净重
        /// </summary>
        public decimal Net { get; set; }

        /// <summary>
        /// 毛重
        /// </summary>
        public decimal Trae { get; set; }

        /// <summary>
        /// 是否稳定
        /// </summary>
        public bool IsWD { get; set; }

        /// <summary>
        /// 是否零位
        /// </summary>
        public bool IsLW { get; set; }

        /// <summary>
        /// 是否皮重
        /// </summary>
        public bool IsPZ { get; set; }

        /// <summary>
        /// 提示
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 称重净重字符串
        /// </summary>
        public string NetStr { get; set; }

        /// <summary>
        /// 称重毛重字符串
        /// </summary>
        public string TraeStr { get; set; }

        /// <summary>
        /// 是否欠载
        /// </summary>
        public bool IsUnderLoad { get; set; }

        /// <summary>
        /// 是否超载
        /// </summary>
        public bool IsOverLoad { get; set; }
    
    }
}
