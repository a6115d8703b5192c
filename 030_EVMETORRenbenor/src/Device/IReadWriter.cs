namespace EVMETOR.Renbenor.Device
{
    /// <summary>
    /// 会员卡读写器（IC卡/M1卡）
    /// </summary>
    public interface IReadWriter
    {
        /// <summary>
        /// 初始化读写器
        /// </summary>
        void Init(string port, int baudrate, string devRwPass);

        /// <summary>
        /// 发卡
        /// </summary>
        void MakCard(string cardId);

        string GetCardId();

        void SetCardId(string cardId);

        void SetCardPass(string cardId, string password);

        void SetCardAmt(string cardId, decimal amount);

        /// <summary>
        /// 设置读写器密码
        /// </summary>
        bool SetIcrwPass();

        bool SetCardNumber(string cardId, int cardNum);
    }
}
