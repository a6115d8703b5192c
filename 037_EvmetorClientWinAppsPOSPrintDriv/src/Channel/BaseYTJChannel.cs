/*
 * Gives print channels a default for opening the cash drawer, cutting paper and font-taking
 * writes: each sends its bytes unchanged through the subclass's Write. Opening, closing and raw
 * writing are left to subclasses.
 */
using Evmetor.Client.WinApps.POS.PrintDriver.Param;

namespace Evmetor.Client.WinApps.POS.PrintDriver.Channel
{

    public abstract class BaseYTJChannel : IPrintChannel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        protected BaseYTJChannel()
        {
            
        }

        public abstract void Open(ChannelInitParam initParam);

        public abstract void Close();

        public abstract void Write(byte[] byteSend);

        public virtual void OpenCashDrawer(byte[] byteSend)
        {
            this.Write(byteSend);
        }

        public virtual void CutPaper(byte[] byteSend)
        {
            this.Write(byteSend);
        }

        public virtual void PrintOut(PrintOutContent printOutContent)
        {

        }

        public virtual void Write(byte[] byteSend, System.Drawing.Font font)
        {
            this.Write(byteSend);
        }

        /// <summary>
        /// Sends the data and reports byteSend.Length as the count; nothing is read back and
        /// receiveData is left as passed.
        /// </summary>
        public int Write(byte[] byteSend, ref byte[] receiveData)
        {
            this.Write(byteSend);
            return byteSend.Length;
        }
    }
}
