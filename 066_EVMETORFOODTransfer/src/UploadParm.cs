using System.Xml.Serialization;


namespace EVMETOR.FOOD.Transfer
{
    public class UploadParm
    {
        /// <summary>
        /// 表显示名称
        /// </summary>
        private string _dispalyName = string.Empty;

        /// <summary>
        /// 表显示名称
        /// </summary>
        public string DispalyName
        {
            get { return _dispalyName; }
            set { _dispalyName = value; }
        }

        /// <summary>
        /// 上传默认上传的表名
        /// </summary>
        private string _tableName = string.Empty;
        /// <summary>
        /// 上传默认上传的表名
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }


        /// <summary>
        /// Each upload item gets its own progress object, so Result is never null unless a caller
        /// assigns null.
        /// </summary>
        private ResultParam _resultData = new ResultParam();
        /// <summary>
        /// 第一次结果集
        /// </summary>
        public ResultParam Result
        {
            get { return _resultData; }
            set { _resultData = value; }
        }

        /// <summary>
        /// Stays 0 until the caller records it; no unit is set here.
        /// </summary>
        public long CostTime = 0;


        /// <summary>
        /// 小票号
        /// </summary>
        private string _sheet_no = string.Empty;

        /// <summary>
        /// 小票号
        /// </summary>
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
    }

    /// <summary>
    /// 表定义信息
    /// </summary>
    public class UploadTableModel
    {
        private UploadTableType _tableType;
        /// <summary>
        /// 表类型
        /// </summary>
        public UploadTableType TableType
        {
            get { return _tableType; }
            set { _tableType = value; }
        }


        /// <summary>
        /// -1 means no column position has been set; a caller must check for it before using it as
        /// an index.
        /// </summary>
        private int _oper_date_index = -1;
        /// <summary>
        /// 操作日期索引
        /// </summary>
        public int Oper_Date_Index
        {
            get { return _oper_date_index; }
            set { _oper_date_index = value; }
        }

        private int _flow_no_index = -1;
        /// <summary>
        ///  操作流水号索引
        /// </summary>
        public int Flow_No_Index
        {
            get { return _flow_no_index; }
            set { _flow_no_index = value; }
        }


        private string _fileName = string.Empty;

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        private string _oper_date_name = string.Empty;

        /// <summary>
        /// 操作型日期名称（用于sql）
        /// </summary>
        public string Oper_Date_Name
        {
            get { return _oper_date_name; }
            set { _oper_date_name = value; }
        }

        private string _flow_no_name = string.Empty;

        /// <summary>
        ///  操作流水号名称（用于sql）
        /// </summary>
        public string Flow_No_Name
        {
            get { return _flow_no_name; }
            set { _flow_no_name = value; }
        }

        private string _execSql = string.Empty;
        /// <summary>
        /// 执行的sql
        /// </summary>
        public string ExecSql
        {
            get { return _execSql; }
            set { _execSql = value; }
        }


    }

    /// <summary>
    /// The numbers match the three tables that DeleteRenbenorData purges: sale flow, pay flow and member
    /// account list.
    /// </summary>
    public enum UploadTableType
    {
        saleflow = 0,//销售流水表
        payflow = 1,//付款流水表
        acclist = 2//会员账户流水表
    }
}
