/*
 * Three holders for the same lookup: IpadDownDetailQuery carries the device id, ch_seriesno and a
 * type string as criteria, IpadDownDetailData carries the same two strings with the type as an
 * int, and IpadDownDetailReturnData carries the rows that come back as No, Name and a Choosed
 * marker. All are bare field-backed properties built on BaseData or BaseQuery.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop
{
    /// <summary>
    /// 出登记表 数据实体类
    /// </summary>
    public class IpadDownDetailReturnData : BaseData
    {
        #region Model
        private string m_no;
        private string m_name;
        /// <summary>
        /// An int rather than a bool, so any number can be stored; a new row starts at 0.
        /// </summary>
        private int m_Choosed;
        #endregion
        public IpadDownDetailReturnData()
        {
        }

        public string No
        {
            get { return this.m_no; }
            set { this.m_no = value; }
        }
        public string Name
        {
            get { return this.m_name; }
            set { this.m_name = value; }
        }
        public int Choosed
        {
            get { return this.m_Choosed; }
            set { this.m_Choosed = value; }
        }
    }

    public class IpadDownDetailData : BaseData
    {
        /// <summary>
        /// 手机IPAD号
        /// </summary>
        private string m_iPadUid;
        private string m_ch_seriesno;
        /// <summary>
        /// The same kind of value as IpadDownDetailQuery.type but typed int, so moving it between
        /// the two needs an explicit conversion.
        /// </summary>
        private int m_intType; //查询类型 pay p 标签
        public IpadDownDetailData()
        {
        }

        /// <summary>
        /// 手机IPAD号 
        /// </summary>
        public string iPadUid
        {
            get { return this.m_iPadUid; }
            set { this.m_iPadUid = value; }
        }
        public string ch_seriesno
        {
            get { return this.m_ch_seriesno; }
            set { this.m_ch_seriesno = value; }
        }
        public int intType
        {
            get { return this.m_intType; }
            set { this.m_intType = value; }
        }
    }
    public class IpadDownDetailQuery : BaseQuery
    {
        private string m_iPadUid;
        private string m_ch_seriesno;
        private string m_type; //查询类型 pay p 结账 (key,tag) t 标签
        public IpadDownDetailQuery()
        {
        }

        public string iPadUid
        {
            get { return this.m_iPadUid; }
            set { this.m_iPadUid = value; }
        }
        public string ch_seriesno
        {
            get { return this.m_ch_seriesno; }
            set { this.m_ch_seriesno = value; }
        }
        public string type
        {
            get { return this.m_type; }
            set { this.m_type = value; }
        }
    }
}
