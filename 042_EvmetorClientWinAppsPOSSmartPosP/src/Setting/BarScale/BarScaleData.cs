/*
 * Holds one item's row for a barcode scale. It has tenant, branch and part numbers, the item code
 * and name, sale price, weighing and barcode settings, unit, tare and packing values, and eight
 * spare text slots. IsDiscount, packtype, packerror, account and other1 to other8 start as "0",
 * while the other text fields, such as weighing, usedate, bartype and unit, start as null. Every
 * property stores and returns its field without checks, so callers must convert values to a
 * scale's format.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BarScale
{
    public class BarScaleData
    {
        private int _flow;
        private long _tenantid;
        private long _branchid;
        private string _branch_no;
        private string _partno;
        /// <summary>
        /// The id is held as a string, while tenantid and branchid are longs, so comparing ids
        /// means comparing text.
        /// </summary>
        private string _id;
        private string _item_no;
        private string _itemName;
        /// <summary>
        /// The sale price is a decimal with no rounding here, so callers must apply any precision
        /// limit on the scale side.
        /// </summary>
        private decimal _salePrice;
        /// <summary>
        /// IsDiscount starts as "0", and the class does not limit it to any set of values.
        /// </summary>
        private string _isDiscount = "0";
        private string _weighing;
        private string _usedate;
        private string _bartype;
        private string _unit;
        /// <summary>
        /// Tare and packweight are decimals with no unit stated in code, and both start at zero.
        /// </summary>
        private decimal _tare;
        private string _packtype = "0";
        private decimal _packweight;
        private string _packerror = "0";
        private string _account = "0";
        /// <summary>
        /// The spare slots other1 to other8 each start as "0" rather than null, so a caller writing
        /// them out gets "0" for any slot never set.
        /// </summary>
        private string _other1 = "0";
        private string _other2 = "0";
        private string _other3 = "0";
        private string _other4 = "0";
        private string _other5 = "0";
        private string _other6 = "0";
        private string _other7 = "0";
        private string _other8 = "0";
        /// <summary>
        /// IsNew starts false on each new object, and nothing in the class sets it.
        /// </summary>
        private bool _isNew;

        public BarScaleData() { }

        public int flow
        {
            get { return _flow; }
            set { _flow = value; }
        }

        public long tenantid
        {
            get { return _tenantid; }
            set { _tenantid = value; }
        }

        public long branchid
        {
            get { return _branchid; }
            set { _branchid = value; }
        }

        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        public string partno
        {
            get { return _partno; }
            set { _partno = value; }
        }

        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }

        public decimal SalePrice
        {
            get { return _salePrice; }
            set { _salePrice = value; }
        }

        public string IsDiscount
        {
            get { return _isDiscount; }
            set { _isDiscount = value; }
        }

        public string weighing
        {
            get { return _weighing; }
            set { _weighing = value; }
        }

        public string usedate
        {
            get { return _usedate; }
            set { _usedate = value; }
        }

        public string bartype
        {
            get { return _bartype; }
            set { _bartype = value; }
        }

        public string unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        public decimal tare
        {
            get { return _tare; }
            set { _tare = value; }
        }

        public string packtype
        {
            get { return _packtype; }
            set { _packtype = value; }
        }

        public decimal packweight
        {
            get { return _packweight; }
            set { _packweight = value; }
        }

        public string packerror
        {
            get { return _packerror; }
            set { _packerror = value; }
        }

        public string account
        {
            get { return _account; }
            set { _account = value; }
        }

        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }

        public string other2
        {
            get { return _other2; }
            set { _other2 = value; }
        }

        public string other3
        {
            get { return _other3; }
            set { _other3 = value; }
        }

        public string other4
        {
            get { return _other4; }
            set { _other4 = value; }
        }

        public string other5
        {
            get { return _other5; }
            set { _other5 = value; }
        }

        public string other6
        {
            get { return _other6; }
            set { _other6 = value; }
        }

        public string other7
        {
            get { return _other7; }
            set { _other7 = value; }
        }

        public string other8
        {
            get { return _other8; }
            set { _other8 = value; }
        }

        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
    }
}
