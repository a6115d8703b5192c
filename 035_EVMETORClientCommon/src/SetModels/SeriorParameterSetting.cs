/*
 * Holds the meal-box auto-print switch, the price per box and the box's material number.
 */
using EVMETOR.Middleware.Models;

namespace EVMETOR.Client.Common.SetModels
{
    public class SeriorParameterSetting : Setting, ILocalSetting
    {
        public SeriorParameterSetting()
        {
            this.EnableBoxTee = false;
            // 0.00M keeps two decimal places, so the default prints as 0.00; BoxMarterialNo is
            // left unassigned and stays null.
            this.BoxPerPrice = 0.00M;
        }

        /// <summary>
        /// 是否启用餐盒自动打印
        /// </summary>
        public bool EnableBoxTee { get; set; }
        /// <summary>
        /// 餐盒单价
        /// </summary>
        public decimal BoxPerPrice { get; set; }
        /// <summary>
        /// 餐盒物料
        /// </summary>
        public string BoxMarterialNo { get; set; }
        /// <summary>
        /// LocalSetting的名称，子类返回属性的名称，注意避免重名覆盖
        /// </summary>
        public string LocalSettingName
        {
            get { return "SeriorParameterSetting"; }
        }
    }
}
