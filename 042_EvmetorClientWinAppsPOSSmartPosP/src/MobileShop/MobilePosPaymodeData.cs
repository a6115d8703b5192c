/*
 * Defines the criteria and the row for reading payment modes. IpadMobilePosPaymodeQuery filters by
 * code, name, two validity flags and kind, and its constructor sets kind to "0", so every query
 * starts with that value unless a caller changes it. IpadMobilePosPaymodeData holds one mode:
 * code, name, type, rate, shortcut, maximum face value and a set of text flags. It has mostly the
 * same fields as PayModeModel under prefixed names, with ch_validflag_pos in place of Paymodeid
 * and EVMETOR_wx_sub_openid.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop
{
    /// <summary>
    /// 付款方式明细表 数据实体类
    /// </summary>
    public class IpadMobilePosPaymodeQuery : BaseQuery
    {
        /// <summary>
        /// 付款方式代码
        /// </summary>
        private string m_paymodeno;
        /// <summary>
        /// 付款名称
        /// </summary>
        private string m_paymode;
        /// <summary>
        /// 是否有效
        /// </summary>
        private string m_validflag;
        /// <summary>
        /// 是否有效(pos机)
        /// </summary>
        private string m_validflag_pos;
        /// <summary>
        /// Unlike the other criteria, it is never null on a new query, because the constructor
        /// assigns it.
        /// </summary>
        private string m_kind;
        public IpadMobilePosPaymodeQuery()
        {
            // Setting kind to another value or to null after construction replaces this default.
            kind = "0"; //手机不显示积分，微信，支付宝
        }

        /// <summary>
        /// 付款方式代码 
        /// </summary>
        public string ch_paymodeno
        {
            get { return this.m_paymodeno; }
            set { this.m_paymodeno = value; }
        }
        /// <summary>
        /// 付款名称 
        /// </summary>
        public string vch_paymode
        {
            get { return this.m_paymode; }
            set { this.m_paymode = value; }
        }
        /// <summary>
        /// 是否有效 
        /// </summary>
        public string ch_validflag
        {
            get { return this.m_validflag; }
            set { this.m_validflag = value; }
        }
        /// <summary>
        /// Kept apart from ch_validflag, so a mode carries two validity flags and the query carries
        /// both.
        /// </summary>
        public string ch_validflag_pos
        {
            get { return this.m_validflag_pos; }
            set { this.m_validflag_pos = value; }
        }
        public string kind
        {
            get { return this.m_kind; }
            set { this.m_kind = value; }
        }
    }
    public class IpadMobilePosPaymodeData : BaseData
    {
        #region Model

        private string m_paymodeno;
        private string m_paymode;
        private string m_type;
        private decimal m_rate;
        private string m_shortcut;
        private decimal m_maxface;
        private string m_pointflag;
        private string m_check;
        private string m_ticketno;
        private string m_validflag;
        /// <summary>
        /// The first ten fields are private, but the eight from here on are public. Callers can
        /// write them directly as well as through their properties, and both paths use the same
        /// storage.
        /// </summary>
        public string m_hang;
        public string m_member;
        public string m_bus;
        public string m_incomeflag;
        public string m_ctrl;
        public string m_free;
        public string m_receivedflag;
        public string m_validflag_pos;
        #endregion Model
        /// <summary>
        /// Empty constructor: all strings start null and both decimals 0.
        /// </summary>
        public IpadMobilePosPaymodeData()
        {
        }


        /// <summary>
        ///付款方式代码 
        /// </summary>
        public string ch_paymodeno
        {
            get { return this.m_paymodeno; }
            set { this.m_paymodeno = value; }
        }

        /// <summary>
        ///付款名称 
        /// </summary>
        public string vch_paymode
        {
            get { return this.m_paymode; }
            set { this.m_paymode = value; }
        }

        /// <summary>
        ///类型 
        /// </summary>
        public string ch_type
        {
            get { return this.m_type; }
            set { this.m_type = value; }
        }


        /// <summary>
        ///费率 
        /// </summary>
        public decimal num_rate
        {
            // A decimal that reads 0 when not set, which zeroes any amount multiplied by it.
            get { return this.m_rate; }
            set { this.m_rate = value; }
        }

        /// <summary>
        ///快捷键 
        /// </summary>
        public string ch_shortcut
        {
            get { return this.m_shortcut; }
            set { this.m_shortcut = value; }
        }

        /// <summary>
        ///面值 
        /// </summary>
        public decimal num_maxface
        {
            // A decimal with no range check, 0 until set.
            get { return this.m_maxface; }
            set { this.m_maxface = value; }
        }

        /// <summary>
        ///积分标记 
        /// </summary>
        public string ch_pointflag
        {
            get { return this.m_pointflag; }
            set { this.m_pointflag = value; }
        }

        /// <summary>
        ///是否核对 
        /// </summary>
        public string ch_check
        {
            get { return this.m_check; }
            set { this.m_check = value; }
        }

        /// <summary>
        ///小票编码 
        /// </summary>
        public string ch_ticketno
        {
            get { return this.m_ticketno; }
            set { this.m_ticketno = value; }
        }

        /// <summary>
        ///是否有效 
        /// </summary>
        public string ch_validflag
        {
            get { return this.m_validflag; }
            set { this.m_validflag = value; }
        }
        /// <summary>
        /// These string flags take whatever text is stored; no allowed values such as "Y" or "N"
        /// are enforced here.
        /// </summary>
        public string ch_hang
        {
            get { return this.m_hang; }
            set { this.m_hang = value; }
        }
        public string ch_member
        {
            get { return this.m_member; }
            set { this.m_member = value; }
        }
        public string ch_bus
        {
            get { return this.m_bus; }
            set { this.m_bus = value; }
        }
        public string ch_incomeflag
        {
            get { return this.m_incomeflag; }
            set { this.m_incomeflag = value; }
        }
        public string ch_ctrl
        {
            get { return this.m_ctrl; }
            set { this.m_ctrl = value; }
        }
        public string ch_free
        {
            get { return this.m_free; }
            set { this.m_free = value; }
        }
        public string ch_receivedflag
        {
            get { return this.m_receivedflag; }
            set { this.m_receivedflag = value; }
        }
        public string ch_validflag_pos
        {
            get { return this.m_validflag_pos; }
            set { this.m_validflag_pos = value; }
        }
    }
}
