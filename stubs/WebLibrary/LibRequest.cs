// Stand-in for LibRequest, the dongle cipher library that the WCT3 helper's services (091) use for
// the amounts and texts of the 星食客3 product. No dongle can be had here, so it always refuses:
// every cipher call throws.
using System;

namespace WebLibrary
{
    public class LibRequest : IDisposable
    {
        private static Exception NoDongle()
        {
            return new InvalidOperationException("未检测到加密锁");
        }

        public string of_amt_encrypt(decimal amount) { throw NoDongle(); }

        public decimal of_amt_decrypt(string source) { throw NoDongle(); }

        public string PriradexEncrypt(string source) { throw NoDongle(); }

        public void Dispose() { }
    }
}
