// Stand-in for line B's M1 contactless card reader (read/write member cards through the reader's
// vendor library, which is not in the source). No reader is attached here: Init keeps the port
// settings, and every card operation fails with the reader's "initialisation failed" error, as the
// other readers of 061 (TBOX, RW_SLE4442) report a missing device; the callers show that message.
using System;
using EVMETOR.Renbenor.Device;

namespace EVMETOR.FOOD.Device
{
    public class RW_X86_MW_RF35LT_M1 : IReadWriter
    {
        private string _port;

        public void Init(string port, int baudrate, string devRwPass)
        {
            _port = port;
        }

        private void Open()
        {
            throw new ApplicationException("读卡器初始化失败！端口：" + _port);
        }

        public void MakCard(string cardId)
        {
            Open();
        }

        public string GetCardId()
        {
            Open();
            return string.Empty;
        }

        public void SetCardId(string cardId)
        {
            Open();
        }

        public void SetCardPass(string cardId, string password)
        {
            Open();
        }

        public void SetCardAmt(string cardId, decimal amount)
        {
            Open();
        }

        public bool SetIcrwPass()
        {
            Open();
            return false;
        }

        public bool SetCardNumber(string cardId, int cardNum)
        {
            Open();
            return false;
        }
    }
}
