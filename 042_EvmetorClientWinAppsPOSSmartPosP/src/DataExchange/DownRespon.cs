/*
 * Holds one reply of a data download as a plain settable container: a total, a count, an object
 * payload, a list of long ids and a second object slot. Nothing is validated or computed, so
 * callers fill and read the fields directly.
 */
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DataExchange
{
    public class DownRespon
    {
        #region ......
        private int m_total;
        /// <summary>
        /// 符合确切数量
        /// </summary>
        public int Total
        {
            get { return m_total; }
            set { m_total = value; }
        }
        private int m_count;
        /// <summary>
        /// 回传数量
        /// </summary>
        public int Count
        {
            get { return m_count; }
            set { m_count = value; }
        }
        private object m_partialEntityList;
        /// <summary>
        /// 返回的部分数据
        /// </summary>
        public Object PartialEntityList
        {
            get { return m_partialEntityList; }
            set { m_partialEntityList = value; }
        }

        /// <summary>
        /// Stays null until assigned because the constructor does not create the list, so callers
        /// must set it before adding ids.
        /// </summary>
        private List<long> m_entityIdList;
        public List<long> EntityIdList
        {
            get { return m_entityIdList; }
            set { m_entityIdList = value; }
        }

        private object m_model;
        public object model
        {
            get { return m_model; }
            set { m_model = value; }
        }
        #endregion

        public DownRespon()
        {
        }


    }


}
