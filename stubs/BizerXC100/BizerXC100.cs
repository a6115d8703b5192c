// Stand-in for the Bizer XC100 cash register (scale, ticket printer and cash drawer in one device,
// driven through its vendor library), which is not in the source. No XC100 is attached here:
// Init leaves the device closed (IsInit stays false), so the callers, which open it first and use
// it only once IsInit is true, print, weigh and open nothing through it.
namespace EVMETOR.FOOD.Device
{
    /// <summary>XC100 ticket printer.</summary>
    public static class BizerXC100Printer
    {
        public static bool IsInit { get; private set; }

        /// <summary>Opens the printer: no device is attached, so it stays closed.</summary>
        public static void Init()
        {
            IsInit = false;
        }

        public static void SetTicketMode()
        {
        }

        public static void ClearPrePrintBuffer()
        {
        }

        public static void PrePrintText(string text, int width)
        {
        }

        public static void BeginPrint(int mode = 0)
        {
        }

        public static void Dispos()
        {
            IsInit = false;
        }
    }

    /// <summary>XC100 cash drawer.</summary>
    public static class BizerXC100CashDrawer
    {
        public static void Open()
        {
        }
    }
}

namespace EVMETOR.FOOD.Device.Balance
{
    /// <summary>XC100 scale.</summary>
    public static class BizerXC100Scale
    {
        public static bool IsInit { get; private set; }

        /// <summary>Opens the scale: no device is attached, so it stays closed.</summary>
        public static void Init()
        {
            IsInit = false;
        }

        /// <summary>State of the reading: 4, no weight (no device).</summary>
        public static int GetState()
        {
            return 4;
        }

        public static decimal GetWeight()
        {
            return 0m;
        }

        public static decimal GetTare()
        {
            return 0m;
        }

        public static void SetTare()
        {
        }

        public static void ClearTare()
        {
        }

        public static void ClearScale()
        {
        }

        public static void Dispos()
        {
            IsInit = false;
        }
    }
}
