/*
 * Two serializable row types carry one ordered dish line. DishOutQuery, a BaseQuery, holds the
 * row's columns as plain fields. DishOutData, a BaseData, holds the same columns plus item, area,
 * member, main-bill and category links and a progress state. Every property reads and writes its
 * backing field directly, except DishOutData.DishName, whose getter checks Progressstate on each
 * call and adds a prefix for hung-up lines. Date-named values are kept as strings, and nothing
 * here parses them, checks quantities against each other or validates any value.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode
{
    /// <summary>
    /// 缓菜单
    /// </summary>
    [Serializable]
    public class DishOutQuery : BaseQuery
    {
        /// <summary>
        /// Backing fields use the stored row's column-style names. Because the class is marked
        /// Serializable, these private field names are part of its runtime-serialized form, so
        /// renaming one stops previously serialized data from filling it.
        /// </summary>
        private long int_flowid;
        private string ch_billno;
        private string ch_tableno;
        private string vch_tablenam;
        private string ch_dishno;
        private string vch_dishname;
        private string vch_spec;
        /// <summary>
        /// int_id is a string despite its prefix, so Id carries text, unlike the long FlowId and
        /// Barcode.
        /// </summary>
        private string int_id;
        private decimal num_num;
        private decimal num_out;
        private decimal num_price;
        private string vch_print_memo;
        /// <summary>
        /// dt_operdate, dt_warn, dt_warn2 and dt_lastcall are strings; any date text stored is
        /// returned unchanged, with no parsing or format check.
        /// </summary>
        private string dt_operdate;
        private string dt_warn;
        private string dt_warn2;
        private long int_barcode;
        private string vch_memo;
        private string ch_printflag;
        private string ch_hurry;
        private string ch_dishflag;
        private string ch_getfoodno;
        private string dt_lastcall;
        private string category_name;
        public long FlowId
        {
            get { return int_flowid; }
            set { int_flowid = value; }
        }
        public string BillNo
        {
            get { return ch_billno; }
            set { ch_billno = value; }
        }
        public string TableNo
        {
            get { return ch_tableno; }
            set { ch_tableno = value; }
        }
        public string TableName
        {
            get { return vch_tablenam; }
            set { vch_tablenam = value; }
        }
        public string DishNo
        {
            get { return ch_dishno; }
            set { ch_dishno = value; }
        }
        public string DishName
        {
            get { return vch_dishname; }
            set { vch_dishname = value; }
        }
        public string Spec
        {
            get { return vch_spec; }
            set { vch_spec = value; }
        }
        public string Id
        {
            get { return int_id; }
            set { int_id = value; }
        }
        /// <summary>
        /// Num and Price are stored as given, with no sign or range check, so zero or negative
        /// values pass through.
        /// </summary>
        public decimal Num
        {
            get { return num_num; }
            set { num_num = value; }
        }
        public decimal Price
        {
            get { return num_price; }
            set { num_price = value; }
        }
        public string PrintMemo
        {
            get { return vch_print_memo; }
            set { vch_print_memo = value; }
        }
        public string Operdate
        {
            get { return dt_operdate; }
            set { dt_operdate = value; }
        }

        public string Warn
        {
            get { return dt_warn; }
            set { dt_warn = value; }
        }
        public string Warn2
        {
            get { return dt_warn2; }
            set { dt_warn2 = value; }
        }
        public long Barcode
        {
            get { return int_barcode; }
            set { int_barcode = value; }
        }
        public string Memo
        {
            get { return vch_memo; }
            set { vch_memo = value; }
        }
        /// <summary>
        /// Printflag, Hurry and Dishflag are free-form strings; no set of allowed values is
        /// enforced here.
        /// </summary>
        public string Printflag
        {
            get { return ch_printflag; }
            set { ch_printflag = value; }
        }
        public string Hurry
        {
            get { return ch_hurry; }
            set { ch_hurry = value; }
        }
        public string Dishflag
        {
            get { return ch_dishflag; }
            set { ch_dishflag = value; }
        }
        public string GetfoodNo
        {
            get { return ch_getfoodno; }
            set { ch_getfoodno = value; }
        }
        public string LastCall
        {
            get { return dt_lastcall; }
            set { dt_lastcall = value; }
        }
        public string CategoryName
        {
            get { return category_name; }
            set { category_name = value; }
        }
    }
    /// <summary>
    /// DishOutData repeats every DishOutQuery column and adds NumOut, which DishOutQuery does not
    /// expose, plus the link and status members declared after CategoryName.
    /// </summary>
    [Serializable]
    public class DishOutData : BaseData
    {
        private long int_flowid;
        private string ch_billno;
        private string ch_tableno;
        private string vch_tablenam;
        private string ch_dishno;
        private string vch_dishname;
        private string vch_spec;
        private string int_id;
        private decimal num_num;
        private decimal num_out;
        private decimal num_price;
        private string vch_print_memo;
        private string dt_operdate;
        private string dt_warn;
        private string dt_warn2;
        private long int_barcode;
        private string vch_memo;
        private string ch_printflag;
        private string ch_hurry;
        private string ch_dishflag;
        private string ch_getfoodno;
        private string dt_lastcall;
        private string category_name;


        public long FlowId
        {
            get { return int_flowid; }
            set { int_flowid = value; }
        }
        public string BillNo
        {
            get { return ch_billno; }
            set { ch_billno = value; }
        }
        public string TableNo
        {
            get { return ch_tableno; }
            set { ch_tableno = value; }
        }

        public string TableName
        {
            get { return vch_tablenam; }
            set { vch_tablenam = value; }
        }
        public string DishNo
        {
            get { return ch_dishno; }
            set { ch_dishno = value; }
        }
        public string DishName
        {
            get
            {
                // The check runs on every read, so changing Progressstate later changes what
                // DishName returns without touching the stored name.
                if (this.Progressstate == LocalMode.BizCom.SaleItemProgressStatus.Hangup)
                {
                    // Example: a stored name of 'Fish' with Progressstate Hangup reads as
                    // '[待]Fish'; a null stored name reads as '[待]', because string concatenation
                    // treats null as empty.
                    return "[待]" + vch_dishname;
                }
                else
                {
                    // Any state other than Hangup returns the stored name as is, which may be
                    // null.
                    return vch_dishname;
                }
            }
            // The setter stores text unchanged. A value read from a hung-up DishName and assigned
            // back keeps the '[待]' prefix in the field, so reading it again while still hung up
            // gives '[待][待]Fish'.
            set { vch_dishname = value; }
        }
        public string Spec
        {
            get { return vch_spec; }
            set { vch_spec = value; }
        }
        public string Id
        {
            get { return int_id; }
            set { int_id = value; }
        }
        public decimal Num
        {
            get { return num_num; }
            set { num_num = value; }
        }
        /// <summary>
        /// NumOut is stored independently of Num; nothing here keeps it at or below Num.
        /// </summary>
        public decimal NumOut
        {
            get { return num_out; }
            set { num_out = value; }
        }
        public decimal Price
        {
            get { return num_price; }
            set { num_price = value; }
        }
        public string PrintMemo
        {
            get { return vch_print_memo; }
            set { vch_print_memo = value; }
        }
        public string Operdate
        {
            get { return dt_operdate; }
            set { dt_operdate = value; }
        }

        public string Warn
        {
            get { return dt_warn; }
            set { dt_warn = value; }
        }
        public string Warn2
        {
            get { return dt_warn2; }
            set { dt_warn2 = value; }
        }
        public long Barcode
        {
            get { return int_barcode; }
            set { int_barcode = value; }
        }
        public string Memo
        {
            get { return vch_memo; }
            set { vch_memo = value; }
        }
        public string Printflag
        {
            get { return ch_printflag; }
            set { ch_printflag = value; }
        }
        public string Hurry
        {
            get { return ch_hurry; }
            set { ch_hurry = value; }
        }
        public string Dishflag
        {
            get { return ch_dishflag; }
            set { ch_dishflag = value; }
        }
        public string GetfoodNo
        {
            get { return ch_getfoodno; }
            set { ch_getfoodno = value; }
        }
        public string LastCall
        {
            get { return dt_lastcall; }
            set { dt_lastcall = value; }
        }
        public string CategoryName
        {
            get { return category_name; }
            set { category_name = value; }
        }
        /// <summary>
        /// The members from here on exist only on DishOutData; they stay 0 or null until set.
        /// </summary>
        private long itemid;

        public long ItemId
        {
            get { return itemid; }
            set { itemid = value; }
        }

        private string memoall;

        /// <summary>
        /// MemoAll is its own field; it is not built from Memo or PrintMemo here.
        /// </summary>
        public string MemoAll
        {
            get { return memoall; }
            set { memoall = value; }
        }

        private string mainTableName;

        /// <summary>
        /// MainTableName is stored separately from TableName; neither is derived from the other.
        /// </summary>
        public string MainTableName
        {
            get { return mainTableName; }
            set { mainTableName = value; }
        }
        /// <summary>
        /// 是否提醒状态
        /// </summary>
        public Int32 RemindStatus { get; set; }

        private string m_unitName;
        public string UnitName
        {
            get { return m_unitName; }
            set { m_unitName = value; }
        }
        private long m_areaid;
        public long AreaId
        {
            get { return m_areaid; }
            set { m_areaid = value; }
        }
        private string m_dineType;
        /// <summary>
        /// 用餐类型
        /// </summary>
        public string DineType
        {
            get { return m_dineType; }
            set { m_dineType = value; }
        }

        private long memberId;
        /// <summary>
        /// 会员编码
        /// </summary>
        public long MemberId
        {
            get { return memberId; }
            set { memberId = value; }
        }
        private string mainBillNo;
        /// <summary>
        /// 子单号
        /// </summary>
        public string MainBillNo
        {
            get { return mainBillNo; }
            set { mainBillNo = value; }
        }
        private long subdId;
        /// <summary>
        /// 同一菜点的区别编号
        /// </summary>
        public long SubdId
        {
            get { return subdId; }
            set { subdId = value; }
        }
        private string positionMemo;

        public string PositionMemo
        {
            get { return positionMemo; }
            set { positionMemo = value; }
        }
        /// <summary>
        /// progressstate starts at the enum's zero value until assigned, and DishName adds its
        /// prefix only when the value equals Hangup.
        /// </summary>
        private LocalMode.BizCom.SaleItemProgressStatus progressstate;

        public LocalMode.BizCom.SaleItemProgressStatus Progressstate
        {
            get { return progressstate; }
            set { progressstate = value; }
        }
        /// <summary>
        /// CategoryId and CategoryName are set independently and never checked against each other.
        /// </summary>
        private long categoryid;

        public long CategoryId
        {
            get { return categoryid; }
            set { categoryid = value; }
        }
    }
}
