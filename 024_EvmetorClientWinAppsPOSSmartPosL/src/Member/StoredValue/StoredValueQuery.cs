/*
 * Filter object for stored-value transactions by client GUID, upload state, upload count and card
 * number. It mirrors fields of the same names on StoredValueData.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.StoredValue
{
    /// <summary>
    /// Being serializable, private fields travel with the object when it is copied by the runtime.
    /// </summary>
    [Serializable]
    public class StoredValueQuery : BaseQuery
    {
        /// <summary>
        /// 客户端GUID
        /// </summary>
        private string m_guid;
        /// <summary>
        /// 客户端GUID
        /// </summary>
        public string Guid
        {
            get
            {
                return m_guid;
            }
            set
            {
                m_guid = value;
            }
        }

        /// <summary>
        /// 提交状态
        /// </summary>
        private UploadState m_uploadState;
        /// <summary>
        /// 提交状态
        /// </summary>
        public UploadState UploadState
        {
            // Starts at the enum's zero value, so a new query already holds a state value, not "no
            // filter".
            get
            {
                return m_uploadState;
            }
            set
            {
                m_uploadState = value;
            }
        }

        /// <summary>
        /// 上传次数
        /// </summary>
        private int m_frequency;
        /// <summary>
        /// 上传次数
        /// </summary>
        public int Frequency
        {
            // Starts at 0, like Frequency on StoredValueData.
            get
            {
                return m_frequency;
            }
            set
            {
                m_frequency = value;
            }
        }
        /// <summary>
        /// 付款卡号
        /// </summary>
        private string m_PayCardNo;
        /// <summary>
        /// 付款卡号
        /// </summary>
        public string PayCardNo
        {
            // Text card number matching PayCardNo on StoredValueData.
            get
            {
                return m_PayCardNo;
            }
            set
            {
                m_PayCardNo = value;
            }
        }
    }
}
