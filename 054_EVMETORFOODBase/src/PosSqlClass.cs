/*
 * Bundles one SQL statement with its parameter list and a flag telling whether the text names a
 * stored procedure, for a caller to execute.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;

namespace EVMETOR.FOOD.Base
{
    public class PosSqlClass
    {
        /// <summary>
        /// sql脚本
        /// </summary>
        private string _sql = string.Empty;
        public string Sql
        {
            get { return _sql; }
            set { _sql = value; }
        }
        /// <summary>
        /// The list starts empty, not null, so callers can Add parameters at once; the setter still
        /// accepts a replacement, including null.
        /// </summary>
        private List<SqlParameter> _paramDetail = new List<SqlParameter>();
        public List<SqlParameter> paramDetail
        {
            get { return _paramDetail; }
            set { _paramDetail = value; }
        }
        /// <summary>
        /// 是否为存储过程
        /// </summary>
        private bool _isStore = false;
        /// <summary>
        /// 是否为存储过程
        /// </summary>
        public bool IsStore
        {
            get { return _isStore; }
            set { _isStore = value; }
        }
    }
}
