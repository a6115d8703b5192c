// Plain stand-in for the bank MIS terminal's COM class SYJCOMLib.SyjClass (a device, not had
// here): the three calls bank adapter 051 makes. No terminal or PIN pad is connected, so every
// transaction call answers nothing and leaves error code -1.
namespace SYJCOMLib
{
    public class SyjClass
    {
        private const short NoTerminal = -1;

        private short errorCode;

        public void SetUserDirectory2(string directory)
        {
        }

        public string trans_proc(string request)
        {
            errorCode = NoTerminal;
            return string.Empty;
        }

        public short GetErrorCode()
        {
            return errorCode;
        }
    }
}
