namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.CardReader.Device
{
    /// <summary>
    /// 天宝TBOX读卡器: 068's TBOX driver as the till's IReadWriter (the card calls are 068's).
    /// </summary>
    public class TBOX : EVMETOR.Hardware.Card.TBOX, IReadWriter
    {
        public void Init(string port, int baudrate, string devRwPass, int devRwPassType = 0)
        {
            base.Init(port, baudrate, devRwPass);
        }

        public string GetCardId()
        {
            return base.GetCardId("");
        }
    }
}
