using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.POS.Transfer
{
    public class UploadTableModel
    {
        /// <summary>
        /// 上传的表类型
        /// </summary>
        private UploadTableType _tableType;

        /// <summary>
        /// 上传的表类型
        /// </summary>
        public UploadTableType TableType
        {
            get { return _tableType; }
            set { _tableType = value; }
        }

        /// <summary>
        /// 营业日期索引
        /// </summary>
        private int _oper_date_index = -1;

        /// <summary>
        /// 营业日期索引
        /// </summary>
        public int Oper_Date_Index
        {
            get { return _oper_date_index; }
            set { _oper_date_index = value; }
        }

        /// <summary>
        /// 流水号索引
        /// </summary>
        private int _flow_no_index = -1;

        /// <summary>
        /// 流水号索引
        /// </summary>
        public int Flow_No_Index
        {
            get { return _flow_no_index; }
            set { _flow_no_index = value; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        private string _fileName = string.Empty;

        /// <summary>
        /// 表名
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// 营业日期名称
        /// </summary>
        private string _oper_date_name = string.Empty;

        /// <summary>
        /// 营业日期名称
        /// </summary>
        public string Oper_Date_Name
        {
            get { return _oper_date_name; }
            set { _oper_date_name = value; }
        }

        /// <summary>
        /// 流水号名称
        /// </summary>
        private string _flow_no_name = string.Empty;

        /// <summary>
        /// 流水号名称
        /// </summary>
        public string Flow_No_Name
        {
            get { return _flow_no_name; }
            set { _flow_no_name = value; }
        }

        /// <summary>
        /// 执行语句
        /// </summary>
        private string _execSql = string.Empty;

        /// <summary>
        /// 执行语句
        /// </summary>
        public string ExecSql
        {
            get { return _execSql; }
            set { _execSql = value; }
        }
    }
}
