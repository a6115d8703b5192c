/*
 * Record of one saved copy of system settings. It holds the settings text in DataOfSetting, the
 * device number, a remark, a numeric backup type, and the operator and time of the save. Every
 * property just stores and returns its field, so the class does no checks and leaves the settings
 * format to callers.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BackupSysParms
{
    public class BackupSysParmsData
    {
        private long id;
        private string remark;
        private string deviceNo;
        private string dataOfSetting;
        private long operId;
        private string operName;
        private int backupType;
        /// <summary>
        /// OperDate is a DateTime value, so it reads as DateTime.MinValue until set.
        /// </summary>
        private DateTime m_OperData;
        public BackupSysParmsData()
        {
        }
        public long Id
        {
            set { id = value; }
            get { return id; }
        }

        public string Remark
        {
            set { remark = value; }
            get { return remark; }
        }

        public string DeviceNo
        {
            set { deviceNo = value; }
            get { return deviceNo; }
        }

        public string DataOfSetting
        {
            set { dataOfSetting = value; }
            get { return dataOfSetting; }
        }

        public long OperId
        {
            set { operId = value; }
            get { return operId; }
        }

        public string OperName
        {
            set { operName = value; }
            get { return operName; }
        }

        public int BackupType
        {
            set { backupType = value; }
            get { return backupType; }
        }

        //operation date time
        public DateTime OperDate
        {
            get { return m_OperData; }
            set { m_OperData = value; }
        }

 
    }
}
