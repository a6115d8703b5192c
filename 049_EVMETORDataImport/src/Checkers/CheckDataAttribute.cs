/*
 * Tags a checker class with the name of the database table it validates. Only classes can carry
 * it, and the constructor stores that name in CheckTable.
 */
using System;

namespace EVMETOR.DataImport.Checkers
{
    [AttributeUsage(AttributeTargets.Class)]
    public class CheckDataAttribute : Attribute
    {
        private string _checkTable;

        public string CheckTable
        {
            get { return _checkTable; }
            set { _checkTable = value; }
        }

        public CheckDataAttribute(string tableName)
        {
            this.CheckTable = tableName;
        }
    }
}
