using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.SmallSaving.SmallSavingData
{
    /// <summary>
    /// Top-up gift rule for one member category over a date window; dates are kept as strings, so
    /// any comparison depends on their text format.
    /// </summary>
    [Serializable]
    public class SmallSavingData:Common.ComBase.BaseData
    {
        #region ..private..
        /// <summary>
        /// 赠送编码
        /// </summary>
        private long m_smallSavingId;
        /// <summary>
        /// 名称
        /// </summary>
        private string m_name;
        /// <summary>
        /// 适用的会员类别
        /// </summary>
        private long m_memvercategoryid;
        /// <summary>
        /// 开始日期
        /// </summary>
        private string m_begindate;
        /// <summary>
        /// 结束日期
        /// </summary>
        private string m_enddate;
        /// <summary>
        /// 奖励状态
        /// </summary>
        private Int16 m_status;
        /// <summary>
        /// 建立人
        /// </summary>
        private long m_operid;
        /// <summary>
        /// 建立时间
        /// </summary>
        private string m_operdate;
        /// <summary>
        /// 备注
        /// </summary>
        private string m_memo;
        /// <summary>
        /// 是否线上数据
        /// </summary>
        private Int16 m_isonline;
        /// <summary>
        /// 浮动率
        /// </summary>
        private decimal m_floatrate;
        /// <summary>
        /// 赠送比例
        /// </summary>
        private decimal m_giftrate;
        /// <summary>
        /// 最小金额
        /// </summary>
        private decimal m_minimumamount;
        #endregion
        #region..public..
        public long SmallSavingId
        {
            get { return m_smallSavingId; }
            set { m_smallSavingId = value; }
        }
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public long MemberCategoryId
        {
            get { return m_memvercategoryid; }
            set { m_memvercategoryid = value; }
        }
        public string BeginDate
        {
            get { return m_begindate; }
            set { m_begindate = value; }
        }
        public string EndDate
        {
            get { return m_enddate; }
            set { m_enddate = value; }
        }
        public Int16 Status
        {
            get { return m_status; }
            set { m_status = value; }
        }
        public long OperId
        {
            get { return m_operid; }
            set { m_operid = value; }
        }
        public string OperDate
        {
            get { return m_operdate; }
            set { m_operdate = value; }
        }
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }
        public Int16 IsOnline
        {
            get { return m_isonline; }
            set { m_isonline = value; }
        }
        public decimal FloatRate
        {
            get { return m_floatrate; }
            set { m_floatrate = value; }
        }       
        #region..储值送的比率..
        /// <summary>
        /// Gift ratio applied to a top-up of at least MinimumAmount, e.g. a rate of 0.1 on 200
        /// would give 20, if the rate is read as a fraction.
        /// </summary>
        public decimal GiftRate
        {
            get { return m_giftrate; }
            set { m_giftrate = value; }
        }

        /// <summary>
        /// 储值的最小金额
        /// </summary>
        public decimal MinimumAmount
        {
            get { return m_minimumamount; }
            set { m_minimumamount = value; }
        }
        #endregion
        #endregion
    }
}
