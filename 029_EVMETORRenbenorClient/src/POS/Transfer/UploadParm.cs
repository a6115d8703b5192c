
/*
 * Holds the settings and results for uploading one table: its display text, table name, sheet
 * number, the entity list to send, a count, an elapsed time, the table type and an upload point.
 * The class has no logic of its own. Every field either starts with a default value or stays null
 * until a caller assigns it.
 */
namespace EVMETOR.Renbenor.Client.POS.Transfer
{
    /// <summary>
    /// 上传参数
    /// </summary>
    public class UploadParm
    {
        /// <summary>
        /// 描述
        /// </summary>
        private string _dispalyName = string.Empty;

        /// <summary>
        /// 描述
        /// </summary>
        public string DispalyName
        {
            get { return _dispalyName; }
            set { _dispalyName = value; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        private string _tableName = string.Empty;

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        /// <summary>
        /// 上传数据缺省值
        /// </summary>
        private ResultParam _resultData = new ResultParam();

        /// <summary>
        /// 上传数据缺省值
        /// </summary>
        public ResultParam Result
        {
            // Starts as a new ResultParam, so reading Result never gives null unless a caller
            // assigns null.
            get { return _resultData; }
            set { _resultData = value; }
        }

        /// <summary>
        /// Starts as an empty string, not null, until a caller assigns a sheet number.
        /// </summary>
        private string _sheet_no = string.Empty;

        /// <summary>
        /// 上传数据的系统流水
        /// </summary>
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        /// <summary>
        /// 上传数据的实体集合
        /// </summary>
        private System.Collections.Generic.List<object> _lstParam;

        /// <summary>
        /// 上传数据的实体集合
        /// </summary>
        public System.Collections.Generic.List<object> LstParam
        {
            // No default is set, so the list is null until assigned; callers must check for null
            // before iterating.
            get { return _lstParam; }
            set { _lstParam = value; }
        }

        /// <summary>
        /// 集合个数
        /// </summary>
        private int _paramCount;

        /// <summary>
        /// 集合个数
        /// </summary>
        public int ParamCount
        {
            // Stored separately from LstParam; this class does not keep it equal to the list's
            // Count.
            get { return _paramCount; }
            set { _paramCount = value; }
        }

        /// <summary>
        /// 执行的时间
        /// </summary>
        private double _costTime;

        /// <summary>
        /// 执行的时间
        /// </summary>
        public double CostTime
        {
            get { return _costTime; }
            set { _costTime = value; }
        }

        /// <summary>
        /// 当前执行表的类型
        /// </summary>
        private EVMETOR.Renbenor.Model.TableType _tableType = EVMETOR.Renbenor.Model.TableType.Ordinary;

        /// <summary>
        /// 当前上传的表类型
        /// </summary>
        public EVMETOR.Renbenor.Model.TableType UploadTableType
        {
            // Defaults to TableType.Ordinary when not set.
            get { return _tableType; }
            set { _tableType = value; }
        }

        private int _uploadPoint;

        public int UploadPoint
        {
            // Starts at 0; this class only stores the value and never reads it itself.
            get { return _uploadPoint; }
            set { _uploadPoint = value; }
        }
    }
}
