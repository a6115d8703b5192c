using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.CardReader.Device
{
    /// <summary>
    /// Contract for the IC card reader-writer devices.
    /// </summary>
    public interface IReadWriter
    {
        /// <summary>
        /// 读取IC卡R20-M20接口初始化
        /// </summary>
        /// <param name="port">端口</param>
        /// <param name="baudrate"></param>
        /// <param name="devRwPass">读卡器读写密码</param>
        /// <param name="devRwPassType">读取密码方式</param>
        void Init(string port, int baudrate, string devRwPass, int devRwPassType = 0);

        /// <summary>
        /// 卡片初始化
        /// </summary>
        /// <param name="cardId">卡号</param>
        void MakCard(string cardId);

        /// <summary>
        /// 读取卡号
        /// </summary>
        /// <returns></returns>
        string GetCardId();

        /// <summary>
        /// 写卡号
        /// </summary>
        /// <param name="cardId"></param>
        void SetCardId(string cardId);

        /// <summary>
        /// 读取密码
        /// </summary>
        /// <returns></returns>
        string GetCardPass();

        /// <summary>
        /// 写密码
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="password"></param>
        void SetCardPass(string cardId, string password);

        /// <summary>
        /// 读取卡片余额
        /// </summary>
        /// <returns></returns>
        decimal GetCardAmt();

        /// <summary>
        /// 设置卡片余额
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <param name="amount">金额</param>
        void SetCardAmt(string cardId, decimal amount);

        /// <summary>
        /// 卡片销毁
        /// </summary>
        /// <param name="cardId">卡号</param>
        void BlankOut(string cardId);

        /// <summary>
        /// 写入卡号
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="cardNum"></param>
        bool SetCardNumber(string cardId, int cardNum);

        /// <summary>
        /// 设置读写器读写器密码
        /// </summary>
        /// <returns></returns>
        bool SetIcrwPass();
    }
}
