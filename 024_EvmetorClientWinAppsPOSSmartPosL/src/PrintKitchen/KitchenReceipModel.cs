/*
 * Holds kitchen printing settings: switches for kitchen printing, a total dish bill and one bill
 * per dish, a dispatch setting, a paper setting, and address and port pairs for four kitchen
 * printers plus a KitList pair. Addresses and ports are kept as strings, so parsing and validation
 * happen wherever they are read. The only logic is KitchenCharCount, which turns the paper setting
 * into a characters-per-line figure.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PrintKitchen
{
    using System.Runtime.CompilerServices;

    public class KitchenReceipModel
    {
        private bool isKitchenPrint;
        private bool isPrintTotalDishBill;
        private bool isOneDishOneBill;
        /// <summary>
        /// Despite its Is prefix this is a string, not a bool, so callers test its text rather than
        /// a truth value.
        /// </summary>
        private string isDishDispatch;
        private string kitchenPage;
        /// <summary>
        /// Four numbered IP and port pairs follow, the first without a suffix; each is text and is
        /// passed through unchanged, null or empty included.
        /// </summary>
        private string kitchenIP;
        private string kitchenPort;
        private string kitchenIP2;
        private string kitchenPort2;
        private string kitchenIP3;
        private string kitchenPort3;
        private string kitchenIP4;
        private string kitchenPort4;
        /// <summary>
        /// A separate KitList address pair, independent of the four numbered kitchen pairs.
        /// </summary>
        private string kitListIP;
        private string kitListPort;

        public bool IsKitchenPrint
        {
            get { return this.isKitchenPrint; }
            set { this.isKitchenPrint = value; }
        }

        public bool IsPrintTotalDishBill
        {
            get { return this.isPrintTotalDishBill; }
            set { this.isPrintTotalDishBill = value; }
        }

        public bool IsOneDishOneBill
        {
            get { return this.isOneDishOneBill; }
            set { this.isOneDishOneBill = value; }
        }

        public string IsDishDispatch
        {
            get { return this.isDishDispatch; }
            set { this.isDishDispatch = value; }
        }


        public string KitchenPage
        {
            get { return this.kitchenPage; }
            set { this.kitchenPage = value; }
        }
        /// <summary>
        /// 一行数
        /// </summary>
        public int KitchenCharCount
        {
            // Only an exact ordinal match with "1" selects 42 characters. Any other value gives
            // 32, including null, empty, " 1" and "2". For example, KitchenPage = "1" returns 42
            // and KitchenPage = null returns 32.
            get
            {
                if (this.kitchenPage == "1") return 42;
                else return 32;
            }
        }
        public string KitchenIP
        {
            get { return this.kitchenIP; }
            set { this.kitchenIP = value; }
        }

        public string KitchenPort
        {
            get { return this.kitchenPort; }
            set { this.kitchenPort = value; }
        }

        public string KitchenIP2
        {
            get { return this.kitchenIP2; }
            set { this.kitchenIP2 = value; }
        }

        public string KitchenPort2
        {
            get { return this.kitchenPort2; }
            set { this.kitchenPort2 = value; }
        }

        public string KitchenIP3
        {
            get { return this.kitchenIP3; }
            set { this.kitchenIP3 = value; }
        }

        public string KitchenPort3
        {
            get { return this.kitchenPort3; }
            set { this.kitchenPort3 = value; }
        }

        public string KitchenIP4
        {
            get { return this.kitchenIP4; }
            set { this.kitchenIP4 = value; }
        }

        public string KitchenPort4
        {
            get { return this.kitchenPort4; }
            set { this.kitchenPort4 = value; }
        }

        public string KitListIP
        {
            get { return this.kitListIP; }
            set { this.kitListIP = value; }
        }

        public string KitListPort
        {
            get { return this.kitListPort; }
            set { this.kitListPort = value; }
        }
    }
}
