// Stand-in for the vendor's dongle SDK. There is no dongle here, so it always refuses: the lock
// is neither registered nor a demo lock, it names no dongle, its ciphers and its grant check fail,
// and the serial/parallel/print calls it routes through the dongle driver open nothing.
using System;

namespace IssSDK
{
    public class LibSDK
    {
        private static Exception NoDongle()
        {
            return new InvalidOperationException("未检测到加密锁");
        }

        public bool IsDemo() { return false; }

        public bool IsRegistered() { return false; }

        public string GetDongleId() { return string.Empty; }

        public string GetSerailNo() { return string.Empty; }

        public string GetGrantUser() { return string.Empty; }

        public string GetRegDate() { return string.Empty; }

        public string GetAreaName() { return string.Empty; }

        public string GetAgentsName() { return string.Empty; }

        public string ClientGetGrantInfoInSever(string info) { throw NoDongle(); }

        public string PriradexEncrypt(string source) { throw NoDongle(); }

        public string PriradexDecrypt(string source) { throw NoDongle(); }

        public string strEncrypt2004(string source) { throw NoDongle(); }

        public string strDecrypt2004(string source) { throw NoDongle(); }

        public string of_amt_encrypt(decimal amount) { throw NoDongle(); }

        public decimal of_amt_decrypt(string source) { throw NoDongle(); }

        public IntPtr CommOpen(int portNum, int baudRate, sbyte parity, byte byteSize, byte stopBits) { return IntPtr.Zero; }

        public bool CommClose(IntPtr handle) { return false; }

        public int CommSend(IntPtr handle, byte[] buffer) { return 0; }

        public byte[] CommRead(IntPtr handle, int size) { return new byte[0]; }

        public IntPtr LptOpen(string port) { return IntPtr.Zero; }

        public void LptClose(IntPtr handle) { }

        public bool LptSend(IntPtr handle, byte[] buffer) { return false; }

        public void AddPrintData(uint row, string text, int type) { }

        public bool WinDrvPrint(string printerName, uint count, string fontName, int fontSize) { return false; }
    }
}
