/*
 * Serializable description of a database table or view: its name, id, description and column list.
 * The constructor starts Columns as an empty list, so it can be filled without a null check.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Branch.Core.Data.Schema
{
    /// <summary>
    /// 数据库表字典
    /// </summary>
    [Serializable]
    public class Table
    {
        public string TableName
        {
            get;
            set;
        }

        public int TableId
        {
            get;
            set;
        }

        public bool IsView
        {
            get;
            set;
        }

        public string TableDescription
        {
            get;
            set;
        }

        public IList<Column> Columns
        {
            get;
            set;
        }

        public Table()
        {
            Columns = new List<Column>();
        }
    }
}
