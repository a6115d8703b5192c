/*
 * Stores one bool setting, CardNoTip, which starts as true and is read and written directly.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.Other
{
    public class CardNoTipData
    { 
        public CardNoTipData()
        { }
      
        private bool m_cardnotip = true;
        public bool CardNoTip
        {
            get { return this.m_cardnotip; }
            set { this.m_cardnotip = value; }
        }
    }
}
