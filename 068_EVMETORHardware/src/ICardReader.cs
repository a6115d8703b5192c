namespace EVMETOR.Hardware
{
	/// <summary>
	/// 卡读取器接口
	/// </summary>
	public interface ICardReader
	{
		/// <summary>
		/// 名称
		/// </summary>
		string Name { get; }

		/// <summary>
		/// 取得卡Id
		/// </summary>
		string GetCardId(string defautpass = "");
        /// <summary>
        /// Returns the card id without the encryption applied by GetCardId; takes the same optional
        /// reader password, empty by default.
        /// </summary>
        string GetCardId_UnEncrypted(string defautpass = "");
        string GetZ7MemberNo(string defautpass = "");
        /// <summary>
        /// Writes the given card id to the card, so callers should pass an id in the form GetCardId
        /// returns.
        /// </summary>
        void MakCard(string cardId);

        /// <summary>
        /// 初始化
        /// </summary>
        void Init(string port, int baudrate, string devRwPass);

		/// <summary>
		/// 设置卡余额功能.
		/// </summary>
		void SetCardAmt(string cardId, decimal amount);

		/// <summary>
		/// 读取卡内余额
		/// </summary>
		/// <returns></returns>
		decimal GetCardAmt();
	}

}
