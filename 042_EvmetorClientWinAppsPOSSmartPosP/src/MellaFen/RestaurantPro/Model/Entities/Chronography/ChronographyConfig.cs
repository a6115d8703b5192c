/*
 * ServiceChargeData holds service-charge settings: an on/off flag, a normal-time-unit flag, start
 * and end times as strings, an amount, and a ChargeType that defaults to Proportionally. It also
 * holds a ServiceChargeTimeData table of four ServiceNotEnoughTime/ServiceChargeAmout pairs, whose
 * times default to 15, 30, 45 and 45 and whose amounts default to 0.
 */
namespace MellaFen.RestaurantPro.Model.Entities.Chronography
{
    public class ServiceChargeData
    {
        public bool IsOpen { set; get; }
        public bool IsNormalTimeUnitCharge { set; get; }
        public string StartTime { set; get; }
        public string EndTime { set; get; }
        public decimal ChargeAmout { set; get; }
        public Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig.NotEnoughTimeTpye ChargeType { set; get; } = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig.NotEnoughTimeTpye.Proportionally;
        /// <summary>
        /// ChargeData is created with each instance, so it is non-null unless set to null.
        /// </summary>
        public ServiceChargeTimeData ChargeData { set; get; } = new ServiceChargeTimeData ();

    }

    public class ServiceChargeTimeData
    {
        public decimal ServiceNotEnoughTime1 { set; get; } =  15;
        public decimal ServiceChargeAmout1 { set; get; }
        public decimal ServiceNotEnoughTime2 { set; get; } =30;
        public decimal ServiceChargeAmout2 { set; get; }
        public decimal ServiceNotEnoughTime3 { set; get; } = 45;
        public decimal ServiceChargeAmout3 { set; get; }
        public decimal ServiceNotEnoughTime4 { set; get; } = 45;
        public decimal ServiceChargeAmout4 { set; get; }
    }
}
