namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.Other
{
    /// <summary>
    /// 小票模式的提示
    /// </summary>
    public class CardNoTipData
    {
        /// <summary>
        ///配置中表 NoteConfig LimitSalePayToTicket 0 0  禁售票号签付  
        /// </summary>
        private bool m_cardnotip = true;



        /// <summary>
        /// 禁售票号签付
        /// </summary>
        public bool CardNoTip
        {
            // Starts true via the field, so a new instance has the tip on.
            get { return m_cardnotip; }
            set { m_cardnotip = value; }
        }
    }
}
