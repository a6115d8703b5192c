/*
 * Holds one item record exchanged with a bar-code scale. It carries a flow number; branch, part
 * and item codes; name and sale price; weighing, date and barcode settings; unit, tare and packing
 * data; eight spare text slots; and an IsNew flag. Most properties keep the lowercase,
 * underscore-style names of their fields. Any reflection-based serializer or data binding
 * therefore sees exactly those names. Each getter and setter only copies its field: numbers
 * default to 0, strings to null and IsNew to false.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.BarScale
{
    public class BarScaleData
    {
        /// <summary>
        /// Flow is the only integer identifier; branch_no, partno, id and item_no are strings, so
        /// leading zeros in codes such as "007" are preserved.
        /// </summary>
        private int _flow;
        private string _branch_no;
        private string _partno;
        private string _id;
        private string _item_no;
        private string _itemName;
        /// <summary>
        /// Decimal keeps prices such as 12.50 exact, without binary floating-point rounding.
        /// </summary>
        private decimal _salePrice;
        private string _weighing;
        /// <summary>
        /// usedate is text, not DateTime, so its format is whatever the writer used; it is never
        /// parsed here.
        /// </summary>
        private string _usedate;
        private string _bartype;
        private string _unit;
        /// <summary>
        /// tare and packweight are decimal, but packerror is a string, so the tolerance cannot take
        /// part in arithmetic inside this class.
        /// </summary>
        private decimal _tare;
        private string _packtype;
        private decimal _packweight;
        private string _packerror;
        private string _account;
        /// <summary>
        /// Eight numbered spare strings; this class gives them no meaning and stores whatever is
        /// written.
        /// </summary>
        private string _other1;
        private string _other2;
        private string _other3;
        private string _other4;
        private string _other5;
        private string _other6;
        private string _other7;
        private string _other8;
        /// <summary>
        /// Defaults to false, and no member of this class ever changes it.
        /// </summary>
        private bool _isNew;

        public int flow
        {
            get { return _flow; }
            set { _flow = value; }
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
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }
        /// <summary>
        /// 售价
        /// </summary>
        public decimal SalePrice
        {
            get { return _salePrice; }
            set { _salePrice = value; }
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
        /// <summary>
        /// 是否包装称
        /// </summary>
        public string packtype
        {
            get { return _packtype; }
            set { _packtype = value; }
        }
        /// <summary>
        ///包装物质量
        /// </summary>
        public decimal packweight
        {
            get { return _packweight; }
            set { _packweight = value; }
        }
        /// <summary>
        /// 允许误差
        /// </summary>
        public string packerror
        {
            get { return _packerror; }
            set { _packerror = value; }
        }
        /// <summary>
        /// 调帐
        /// </summary>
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
