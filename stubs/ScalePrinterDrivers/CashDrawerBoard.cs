// Stand-in for the driver of the cash drawer on the till's drive board (底板钱箱: the drawer
// wired to the all-in-one till's board rather than to a port or the receipt printer). No such
// board is attached here: nothing opens, and the drawer is always reported still closed.
namespace EVMETOR.Hardware.Balance
{
    public static class CashDrawerBoard
    {
        public static int HSInitCashDrawer(int drawerType) { return -1; }
        public static int HSOpenCashDrawer(int drawerType) { return -1; }
        /// <summary>true: the drawer is (still) closed.</summary>
        public static bool HSCheckCashDrawer(int drawerType) { return true; }
        public static int HSClosePortService() { return 0; }
    }
}
