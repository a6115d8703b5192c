using System;
using System.Linq;
using System.Text;
using EVMETOR.Hardware.Device;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 秤内小票打印机(并口):按PosPrintModel的初始化、放大、切纸命令输出文字
    /// </summary>
    public class EvmetorPosPrint : IDisposable
    {
        private PortLpt _lpt;
        private byte[] _bigCmd;
        private int _bigTextPosition = -1;
        private byte[] _cutCmd;

        private static byte[] ParseCmd(string cmd, out int textPosition)
        {
            textPosition = -1;
            if (string.IsNullOrWhiteSpace(cmd)) return null;
            string[] parts = cmd.Split(',');
            var bytes = new byte[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                string p = parts[i].Trim();
                if (p == "d" || p == "D")
                {
                    textPosition = i;
                }
                else
                {
                    bytes[i] = Convert.ToByte(Convert.ToInt16(p));
                }
            }
            return bytes;
        }

        /// <summary>
        /// 打开打印机端口(model为null时不发初始化命令、不放大、不切纸)
        /// </summary>
        public virtual bool OpenPrinter(PosPrintModel model, string port)
        {
            ClosePrinter();
            _lpt = new PortLpt();
            if (!_lpt.Open(port))
            {
                _lpt = null;
                return false;
            }
            int position;
            byte[] init = ParseCmd(model == null ? null : model.printer_init, out position);
            _bigCmd = ParseCmd(model == null ? null : model.printer_big, out _bigTextPosition);
            _cutCmd = ParseCmd(model == null ? null : model.printer_cut, out position);
            if (init != null) _lpt.Write(init);
            return true;
        }

        public virtual void PrintOut(string text)
        {
            if (_lpt != null && !string.IsNullOrEmpty(text)) _lpt.Write(Encoding.Default.GetBytes(text));
        }

        /// <summary>
        /// 放大打印:文字放在放大命令的d位置;没有放大命令时按普通打印
        /// </summary>
        public virtual void PrintOutBig(string text)
        {
            if (_bigCmd == null || _bigTextPosition < 0)
            {
                PrintOut(text);
                return;
            }
            if (_lpt == null || string.IsNullOrEmpty(text)) return;
            byte[] data = _bigCmd.Take(_bigTextPosition).Concat(Encoding.Default.GetBytes(text)).Concat(_bigCmd.Skip(_bigTextPosition + 1)).ToArray();
            _lpt.Write(data);
        }

        public virtual void ClosePrinter()
        {
            if (_lpt != null)
            {
                if (_cutCmd != null) _lpt.Write(_cutCmd);
                _lpt.Close();
                _lpt = null;
            }
        }

        public void Dispose()
        {
            ClosePrinter();
        }
    }

    /// <summary>
    /// 衡顶1800A秤内的小票打印机
    /// </summary>
    public class Evmetor1800APrint : EvmetorPosPrint
    {
    }
}
