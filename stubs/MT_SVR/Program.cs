// Stand-in for MT_SVR.exe, the DCB service host program (not in the source). The DCB monitor
// (026 FrmDCBMain) starts it beside itself on load and does not wait on it; the host itself is
// not rebuilt, so this one starts and ends at once.
namespace MT_SVR
{
    static class Program
    {
        static void Main()
        {
        }
    }
}
