namespace EVMETOR.FOOD.Device
{
    /// <summary>
    /// IC card reader-writer (RW_SLE4428, RW_SLE4442, TBOX), as GReader and GVip use it.
    /// </summary>
    public interface IReadWriter
    {
        void Init(string port, int baudrate, string devRwPass);

        void MakCard(string cardId);

        string GetCardId();

        void SetCardId(string cardId);

        void SetCardPass(string cardId, string password);

        void SetCardAmt(string cardId, decimal amount);

        bool SetCardNumber(string cardId, int cardNum);

        bool SetIcrwPass();
    }
}
