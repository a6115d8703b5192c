/*
 * Wraps query results for transport. In SQLData, each accessor falls back to another: Table uses
 * the DataSet's first table, DataSet is built on demand around Table, Row and Value read the first
 * row and first cell, and Data defaults to Table. SQLResult<M> carries a typed result with the
 * same error fields.
 */
using System;
using System.Data;


namespace Microsoft.Common
{
  [Serializable]
  public class SQLData
  {
	  #region 变量
	 private DataSet        m_dataSet;
	 private DataTable   	m_table;
	 private object			m_value;
	 private object			m_data;
	 private object			m_tag;

     private string         m_errKey;
	 private string			m_errMessage;
	 #endregion	

	 public SQLData()
	 { 
	 }
     [System.Runtime.Serialization.DataMember]
     public DataSet DataSet
     {
         get
         {
             // Built once and cached, so a Table assigned later does not reach this DataSet. A
             // table that already belongs to another DataSet is copied, because a DataTable can
             // belong to only one DataSet.
             if(m_dataSet == null)
             {
                 m_dataSet = new DataSet();
                 if(m_table != null)
                     m_dataSet.Tables.Add(m_table.DataSet == null ? m_table : m_table.Copy());
             }
             return m_dataSet;
         }
         set
         {
             m_dataSet = value;
             // An empty or null DataSet leaves the previously assigned table in place.
             if (m_dataSet != null && m_dataSet.Tables.Count > 0)
                 m_table = m_dataSet.Tables[0];
         }
     }
     [System.Runtime.Serialization.DataMember]
     public DataTable Table 
	 { 
		get 
        { 
            // Falls back to the DataSet's first table without caching it in m_table.
            if(m_table == null && m_dataSet != null && m_dataSet.Tables.Count > 0)
                return m_dataSet.Tables[0];

            return m_table; 
        }
		set { m_table = value; }
	 }
     [System.Runtime.Serialization.DataMember]
     public DataRow Row
     {
         get
         {
             if (this.Table != null && this.Table.Rows.Count > 0)
                 return this.Table.Rows[0];

             return null;
         }
     }
     [System.Runtime.Serialization.DataMember]
     public object Value
     {
         get 
         {
             // An explicitly set value takes priority. Otherwise the first column of the first row
             // is used, unless it holds DBNull, in which case m_value, here null, is returned.
             if (m_value == null && this.Table != null && this.Table.Rows.Count > 0 &&
                 this.Table.Rows[0][0] != DBNull.Value)
                 return this.Table.Rows[0][0];

             return m_value; 
         }
         set { m_value = value; }
     }

     [System.Runtime.Serialization.DataMember]
     public object Data
     {
         get
         {
             // When nothing has been assigned, callers get the current Table.
             if (m_data == null)
                 return this.Table;
             return m_data;
         }
         set { m_data = value; }
     }
     [System.Runtime.Serialization.DataMember]
     public object Tag
     {
         get { return m_tag; }
         set { m_tag = value; }
     }

     [System.Runtime.Serialization.DataMember]
	 public  string ErrKey
     {
         get { return m_errKey; }
         set { m_errKey = value; }
     }
     [System.Runtime.Serialization.DataMember]
	 public  string ErrMessage
     {
         get { return m_errMessage; }
         set { m_errMessage = value; }
     }
  }

  #region SQLResult
  [Serializable]
  public class SQLResult<M>
  {
	  #region 变量
	  private M              m_data;
      private object         m_tag;

      private string         m_errKey;
	  private string		 m_errMessage;
	  #endregion	


      public SQLResult()
      { 
      }
      [System.Runtime.Serialization.DataMember]
      public M Data
      {
          get { return m_data; }
          set { m_data = value; }
      }
      /// <summary>
      /// Tag has no DataMember attribute, unlike the other properties of SQLResult.
      /// </summary>
      public object Tag
      {
          get { return m_tag; }
          set { m_tag = value; }
      }
      [System.Runtime.Serialization.DataMember]
      public string ErrKey
      {
          get { return m_errKey; }
          set { m_errKey = value; }
      }
      [System.Runtime.Serialization.DataMember]
      public string ErrMessage
      {
          get { return m_errMessage; }
          set { m_errMessage = value; }
      }
  }
    #endregion
}
